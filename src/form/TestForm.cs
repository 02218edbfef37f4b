using bririlin.unity.ui;
using main;

namespace form
{
    /// <summary>
    /// The game field, the bottom form (id 1). It shows the store, the date, the money and the
    /// top-help line; SOFT1 opens the main menu. The windows switch it into its modes.
    /// </summary>
    public partial class TestForm : MyFormBase
    {
        public static int VIEW_H = 240;
        // Set by the facility list each time it draws.
        public static int tenantAllNow;

        private const int STATE_NORMAL = 0;
        private const int STATE_BUILD = 1;
        private const int STATE_DESTRUCT = 2;
        private const int STATE_MOVE = 3;
        // ChangeState(5) is the sale set-up.

        public int buildEffectWait_;
        private int state_ = STATE_NORMAL;
        private int buildModel_ = -1;
        private int putTenantModel_ = -1;
        private string topHelp_;
        private int topHelpFrames_;

        public TestForm()
            : base(1)
        {
        }

        public override bool Init()
        {
            SetSoftLabel("メニュー", null, null, null);
            return base.Init();
        }

        public override bool Update()
        {
            if (topHelpFrames_ > 0)
                topHelpFrames_--;
            if (Canvas.GetInstance().CheckKeyPulse(Canvas.KEY_SOFT1))
                OpenMainMenu();
            return true;
        }

        // TestForm.Menu.cs pushes the main menu (type 3).
        partial void OpenMainMenu();

        public override void Draw(Graphics g)
        {
            AppData apdat = AppData.GetInstance();
            g.SetColor(255, 255, 255);
            g.DrawString(apdat.save_.strs[0], 4, 4);
            g.DrawString((apdat.save_.ints[1] + 1) + "年目 " + (apdat.save_.ints[2] + 1) + "月", 120, 4, Graphics.CENTER);
            g.DrawString(YEN("万円", apdat.save_.lngs[0]), 236, 4, Graphics.RIGHT);
            if (topHelpFrames_ > 0)
                g.DrawString(topHelp_, 120, 22, Graphics.CENTER);
        }

        // Records the capture; a type-1 capture (share to get a shop) marks the share as done.
        public void CaptureMode(int type)
        {
            System.Console.WriteLine("CAPTURE " + type);
            if (type == 1)
                AppData.GetInstance().sysSave_.ints[16] = 1;
        }

        public void ChangeState(int state)
        {
            state_ = state;
        }

        // The model whose placement rectangle the cursor takes; -1 for none.
        public void SetPutTenantRect(int modelId)
        {
            putTenantModel_ = modelId;
        }

        public bool DestructMode()
        {
            state_ = STATE_DESTRUCT;
            return true;
        }

        public bool TenantMoveMode()
        {
            state_ = STATE_MOVE;
            return true;
        }

        public bool BuildMode(int modelId)
        {
            state_ = STATE_BUILD;
            buildModel_ = modelId;
            return true;
        }

        // Every frame is drawn in full already.
        public void SetAllDraw()
        {
        }

        public void Regist_topHelp(string text)
        {
            Regist_topHelp(text, 60);
        }

        // Shows text in the top-help line for the given number of frames.
        public void Regist_topHelp(string text, int frames)
        {
            topHelp_ = text;
            topHelpFrames_ = frames;
        }
    }
}
