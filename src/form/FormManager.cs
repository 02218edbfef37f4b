using System.Collections.Generic;
using bririlin.unity.form;

namespace form
{
    /// <summary>
    /// The form stack, the game field at the bottom. The top form is the current one: it gets
    /// Update each frame, and every form that has shown gets Draw from the bottom up. A form
    /// gets Init when it first becomes the top form.
    /// </summary>
    public class FormManager
    {
        private static FormManager instance_;

        private List<FormBase> forms_ = new List<FormBase>();
        // Who pushed each open form, and the forms whose Init has run.
        private Dictionary<FormBase, FormBase> pushers_ = new Dictionary<FormBase, FormBase>();
        private HashSet<FormBase> started_ = new HashSet<FormBase>();

        public static FormManager GetInstance()
        {
            if (instance_ == null)
                instance_ = new FormManager();
            return instance_;
        }

        public bool Push(FormBase f)
        {
            return Push(f, null);
        }

        /// <summary>
        /// f goes directly above pusher, so beneath the forms that pusher pushed before and that
        /// are still open: forms pushed in one frame show in push order. A pusher that has left
        /// the stack puts f beneath the first of those, else on top.
        /// </summary>
        public bool Push(FormBase f, FormBase pusher)
        {
            int at = pusher == null ? -1 : forms_.IndexOf(pusher) + 1;
            if (at <= 0)
            {
                at = forms_.Count;
                for (int i = forms_.Count - 1; i >= 0 && pusher != null; i--)
                {
                    if (pushers_[forms_[i]] == pusher)
                        at = i;
                }
            }
            forms_.Insert(at, f);
            pushers_[f] = pusher;
            StartTop();
            return true;
        }

        public bool Pop()
        {
            if (forms_.Count == 0)
                return false;
            return Remove(forms_[forms_.Count - 1]);
        }

        // Removes f wherever it stands (a form that has shown finishes); if it was on top, the
        // new top resumes (or starts).
        public bool Remove(FormBase f)
        {
            int i = forms_.IndexOf(f);
            if (i < 0)
                return false;
            forms_.RemoveAt(i);
            pushers_.Remove(f);
            if (started_.Remove(f))
                f.Finish();
            if (i == forms_.Count && forms_.Count > 0 && !StartTop())
                forms_[forms_.Count - 1].Resume();
            return true;
        }

        // Runs Init of a top form that has not shown yet; false when the top has started already.
        private bool StartTop()
        {
            FormBase top = GetTopForm();
            if (top == null || !started_.Add(top))
                return false;
            top.Init();
            return true;
        }

        // 0 is the bottom form.
        public FormBase GetForm(int index)
        {
            return forms_[index];
        }

        public FormBase GetTopForm()
        {
            return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
        }

        public int Count()
        {
            return forms_.Count;
        }

        /// <summary>
        /// Makes f the current form: a stacked form moves to the top and resumes, the forms it
        /// passes stay open below it; a form not on the stack is pushed.
        /// </summary>
        public bool ChangeCurrentForm(FormBase f, bool b)
        {
            int i = forms_.IndexOf(f);
            if (i < 0)
                return Push(f);
            if (i < forms_.Count - 1)
            {
                forms_.RemoveAt(i);
                forms_.Add(f);
                if (!StartTop())
                    f.Resume();
            }
            return true;
        }

        public bool RemoveAllForms()
        {
            List<FormBase> all = new List<FormBase>(forms_);
            forms_.Clear();
            pushers_.Clear();
            for (int i = all.Count - 1; i >= 0; i--)
            {
                if (started_.Remove(all[i]))
                    all[i].Finish();
            }
            return true;
        }

        // Forms that have not shown yet are not drawn.
        public void DrawAllForms()
        {
            for (int i = 0; i < forms_.Count; i++)
            {
                if (started_.Contains(forms_[i]))
                    forms_[i].Draw(main.Main.instance_.g_);
            }
        }
    }
}
