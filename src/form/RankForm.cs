using bririlin.unity.form;
using bririlin.unity.ui;
using main;

namespace form
{
    /// <summary>
    /// The high-score screen; SELECT closes it.
    /// </summary>
    public class RankForm : FormBase
    {
        public RankForm()
            : base(2)
        {
        }

        public override bool Update()
        {
            // Once SELECT is pulsed, the result of removing this form from the manager is
            // returned. Otherwise true is returned so the form stays open.
            if (Canvas.GetInstance().CheckKeyPulse(Canvas.KEY_SELECT))
                return FormManager.GetInstance().Remove(this);
            return true;
        }

        public override void Draw(Graphics g)
        {
            g.DrawString("ハイスコア", 120, 100, Graphics.CENTER);
            g.DrawString(AppData.GetInstance().GetHighScore().ToString(), 120, 120, Graphics.CENTER);
        }
    }
}
