using System.Collections.Generic;
using bririlin.unity.form;

namespace form
{
    /// <summary>
    /// The form stack, the game field at the bottom. The top form is the current one: it gets
    /// Update each frame, and every form gets Draw from the bottom up.
    /// </summary>
    public class FormManager
    {
        private static FormManager instance_;

        private List<FormBase> forms_ = new List<FormBase>();

        public static FormManager GetInstance()
        {
            if (instance_ == null)
                instance_ = new FormManager();
            return instance_;
        }

        // The form is on the stack before its Init runs, so Init may push above it or pop it.
        public bool Push(FormBase f)
        {
            forms_.Add(f);
            f.Init();
            return true;
        }

        public bool Pop()
        {
            if (forms_.Count == 0)
                return false;
            return Remove(forms_[forms_.Count - 1]);
        }

        // Removes f wherever it stands; if it was on top, the new top resumes.
        public bool Remove(FormBase f)
        {
            int i = forms_.IndexOf(f);
            if (i < 0)
                return false;
            forms_.RemoveAt(i);
            f.Finish();
            if (i == forms_.Count && forms_.Count > 0)
                forms_[forms_.Count - 1].Resume();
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
                f.Resume();
            }
            return true;
        }

        public bool RemoveAllForms()
        {
            List<FormBase> all = new List<FormBase>(forms_);
            forms_.Clear();
            for (int i = all.Count - 1; i >= 0; i--)
                all[i].Finish();
            return true;
        }

        public void DrawAllForms()
        {
            for (int i = 0; i < forms_.Count; i++)
                forms_[i].Draw(main.Main.instance_.g_);
        }
    }
}
