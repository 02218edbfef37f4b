using bririlin.unity.ui;
using data_kasa;
using main;
namespace form
{
    /// <summary>
    /// The game field, the bottom form (id 1). It shows the store floor by floor with a cursor,
    /// the date, the money and the top-help line, and runs the clock (TestForm.Clock.cs) while it
    /// is the top form. SOFT1 opens the main menu; the windows switch it into its modes, which
    /// SELECT acts in and SOFT2 ends.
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
        // ChangeState(5): the sale set-up.
        private const int STATE_SALE = 5;
        // The move cost that the build list shows (SubForm.DrawTalkAndMenus).
        private const int MOVE_COST = 50;
        // Report category of construction (SubForm.DrawTenantLists).
        private const int COST_BUILD = 0;
        public int buildEffectWait_;
        private int state_ = STATE_NORMAL;
        private int buildModel_ = -1;
        private int putTenantModel_ = -1;
        private string topHelp_;
        private int topHelpFrames_;
        // The message showing has been drawn: one registered after that replaces it.
        private bool topHelpDrawn_;
        // Messages registered before the one showing was drawn, each shown in turn.
        private System.Collections.Generic.Queue<(string, int)> topHelpQueue_ = new System.Collections.Generic.Queue<(string, int)>();
        // The cursor: floor index (5 is 1F) and house number.
        private int cursorFloor_ = 5;
        private int cursorHouse_;
        // Move mode: the tenant picked up.
        private Tenant moveTenant_;
        // Destruct mode: the TYPE_DESTRUCT window, read once it has closed.
        private SubForm destructForm_;
        private Tenant destructTenant_;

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
            if (topHelpFrames_ == 0 && topHelpQueue_.Count > 0)
            {
                (topHelp_, topHelpFrames_) = topHelpQueue_.Dequeue();
                topHelpDrawn_ = false;
            }
            FormManager fm = FormManager.GetInstance();
            if (destructForm_ != null)
                EndDestructWindow();
            if (UpdateGameEnd())
                return true;
            Canvas canvas = Canvas.GetInstance();
            MoveCursor(canvas);
            if (state_ == STATE_NORMAL)
            {
                if (canvas.CheckKeyPulse(Canvas.KEY_SOFT1))
                {
                    Push(new SubForm(SubForm.TYPE_MAIN_MENU));
                    return true;
                }
                if (canvas.CheckKeyPulse(Canvas.KEY_SELECT))
                    OpenTenantInfo();
            }
            else if (canvas.CheckKeyPulse(Canvas.KEY_SOFT2))
            {
                EndMode();
            }
            else if (canvas.CheckKeyPulse(Canvas.KEY_SELECT))
            {
                if (state_ == STATE_BUILD)
                    Build();
                else if (state_ == STATE_DESTRUCT)
                    Destruct();
                else if (state_ == STATE_MOVE)
                    Move();
                else if (state_ == STATE_SALE)
                    HoldSale();
            }
            // A window opened above stops the clock until it is closed.
            if (fm.GetTopForm() == this)
                UpdateClock();
            return true;
        }

        private void MoveCursor(Canvas canvas)
        {
            if (canvas.CheckKeyRepeat(Canvas.KEY_LEFT) && cursorHouse_ > 0)
                cursorHouse_--;
            if (canvas.CheckKeyRepeat(Canvas.KEY_RIGHT) && cursorHouse_ < PlayerData.now_HNNum - 1)
                cursorHouse_++;
            if (canvas.CheckKeyRepeat(Canvas.KEY_UP) && cursorFloor_ < 4 + PlayerData.now_FNum)
                cursorFloor_++;
            if (canvas.CheckKeyRepeat(Canvas.KEY_DOWN) && cursorFloor_ > 5 - PlayerData.now_BFNum)
                cursorFloor_--;
        }

        public override void Draw(Graphics g)
        {
            AppData apdat = AppData.GetInstance();
            g.SetColor(255, 255, 255);
            g.DrawString(apdat.save_.strs[0], 4, 4);
            g.DrawString((apdat.save_.ints[1] + 1) + "年目 " + (apdat.save_.ints[2] + 1) + "月", 120, 4, Graphics.CENTER);
            g.DrawString((apdat.save_.ints[3] / DAY_TIME + 1) + "日", 150, 4);
            g.DrawString(YEN("万円", apdat.save_.lngs[0]), 236, 4, Graphics.RIGHT);
            if (topHelpFrames_ > 0)
            {
                g.DrawString(topHelp_, 120, 22, Graphics.CENTER);
                topHelpDrawn_ = true;
            }
            // One line per floor, the top floor first: "1F [婦人服店]<    >[    ]...", the cursor
            // cells in angle brackets.
            int top = 4 + PlayerData.now_FNum;
            for (int f = top; f >= 5 - PlayerData.now_BFNum; f--)
            {
                System.Text.StringBuilder line = new System.Text.StringBuilder(FloorName(f));
                for (int h = 0; h < PlayerData.now_HNNum; h++)
                {
                    bool cursor = f == cursorFloor_ && h >= cursorHouse_ && h < cursorHouse_ + CursorWidth();
                    line.Append(cursor ? "<" : "[").Append(CellText(f, h)).Append(cursor ? ">" : "]");
                }
                g.DrawString(line.ToString(), 4, 40 + 13 * (top - f));
            }
            if (state_ != STATE_NORMAL)
                g.DrawString(ModeText(), 4, VIEW_H - 16);
        }

        // In build mode the cursor spans the width of the model set by SetPutTenantRect.
        private int CursorWidth()
        {
            if (state_ != STATE_BUILD || putTenantModel_ < 0)
                return 1;
            return AppData.GetInstance().chipModels_K_[putTenantModel_].size_yoko_;
        }

        private static string FloorName(int floor)
        {
            return floor >= 5 ? (floor - 4) + "F " : "B" + (5 - floor) + "F ";
        }

        // The tenant's name in its first cell, "--" in the others it covers, a step object after
        // "/"; a sale or the tenant being moved is marked.
        private string CellText(int floor, int house)
        {
            Tenant t = GetTenantAt(floor, house);
            if (t == null)
                return "    ";
            if (house != t.house_number)
                return "--";
            string s = t.chip_tenant.name_;
            if (t.chip_step != null)
                s += "/" + t.chip_step.name_;
            if (t.tenantData == saleTenant_)
                s += "(SALE)";
            if (t == moveTenant_)
                s = "*" + s;
            return s;
        }

        private string ModeText()
        {
            if (state_ == STATE_BUILD)
                return "建築: " + AppData.GetInstance().chipModels_K_[buildModel_].name_ + "  SELECT:建てる SOFT2:終了";
            if (state_ == STATE_DESTRUCT)
                return "撤去  SELECT:撤去する SOFT2:終了";
            if (state_ == STATE_MOVE)
                return (moveTenant_ == null ? "配置替え  SELECT:選ぶ" : "配置替え  SELECT:移す(" + YEN("万円", MOVE_COST) + ")") + " SOFT2:終了";
            return "SALE開催  SELECT:開催する SOFT2:終了";
        }

        /// <summary>
        /// The tenant whose cells cover (floor, house), or null.
        /// </summary>
        public Tenant GetTenantAt(int floor, int house)
        {
            java.util.Vector v = PlayerData.GetInstance().tenantData_v;
            for (int i = 0; i < v.Size(); i++)
            {
                Tenant t = ((TenantData)v.ElementAt(i)).parent;
                if (t.floor == floor && house >= t.house_number && house < t.house_number + t.size_yoko[0])
                    return t;
            }
            return null;
        }

        // True when width cells from house on floor are inside the store and free (the tenant
        // being moved does not count).
        private bool IsFree(int floor, int house, int width, Tenant ignore)
        {
            if (house + width > PlayerData.now_HNNum)
                return false;
            for (int h = house; h < house + width; h++)
            {
                Tenant t = GetTenantAt(floor, h);
                if (t != null && t != ignore)
                    return false;
            }
            return true;
        }

        // Stairs, escalators and elevators (chip types 2-4).
        private static bool IsStep(ChipModel m)
        {
            return m.type_ == 2 || m.type_ == 3 || m.type_ == 4;
        }

        private void OpenTenantInfo()
        {
            Tenant t = GetTenantAt(cursorFloor_, cursorHouse_);
            if (t == null)
                return;
            SubForm sub = new SubForm(SubForm.TYPE_TENANT_INFO_2);
            sub.SetTenant(t);
            Push(sub);
        }

        // Places the model at the cursor: on free cells, or a step object into a tenant's cell
        // that has none. It charges the cost, books it and uses one of the owned models.
        private void Build()
        {
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
            ChipModel m = apdat.chipModels_K_[buildModel_];
            Tenant t = GetTenantAt(cursorFloor_, cursorHouse_);
            bool intoStep = t != null && IsStep(m) && t.chip_step == null && !IsStep(t.chip_tenant);
            if (!intoStep && !IsFree(cursorFloor_, cursorHouse_, m.size_yoko_, null))
            {
                Regist_topHelp("ここには建てられません");
                return;
            }
            if (p_data.chipModel_haveNum[m.id_] <= 0)
            {
                Regist_topHelp("これ以上建てられません");
                return;
            }
            if (!apdat.SubMoney(m.build_cost_))
            {
                Regist_topHelp("資金が足りません");
                return;
            }
            p_data.AddReportMonthMinus(m.build_cost_, COST_BUILD, false);
            p_data.chipModel_haveNum[m.id_]--;
            if (intoStep)
                t.chip_step = m;
            else
                p_data.tenantData_v.AddElement(new Tenant(m, cursorFloor_, cursorHouse_).tenantData);
            p_data.SetDepartData();
            p_data.CalNumDepartObj();
        }

        // Removes what stands at the cursor; a cell with a tenant and a step asks which (TYPE_DESTRUCT).
        private void Destruct()
        {
            Tenant t = GetTenantAt(cursorFloor_, cursorHouse_);
            if (t == null)
                return;
            if (t.chip_step != null)
            {
                destructTenant_ = t;
                destructForm_ = new SubForm(SubForm.TYPE_DESTRUCT);
                destructForm_.SetTenant(t);
                Push(destructForm_);
                return;
            }
            RemoveTenant(t);
        }

        // The TYPE_DESTRUCT window has closed: 0 removes the tenant (its step stays), 1 the step,
        // -1 nothing.
        private void EndDestructWindow()
        {
            int result = destructForm_.result_;
            Tenant t = destructTenant_;
            destructForm_ = null;
            destructTenant_ = null;
            PlayerData p_data = PlayerData.GetInstance();
            if (result == 0)
            {
                ChipModel step = t.chip_step;
                RemoveTenant(t);
                p_data.tenantData_v.AddElement(new Tenant(step, t.floor, t.house_number).tenantData);
            }
            else if (result == 1)
            {
                p_data.chipModel_haveNum[t.chip_step.id_]++;
                t.chip_step = null;
            }
            p_data.SetDepartData();
            p_data.CalNumDepartObj();
        }

        // The tenant leaves the store and its model goes back to the owned ones.
        private void RemoveTenant(Tenant t)
        {
            PlayerData p_data = PlayerData.GetInstance();
            p_data.tenantData_v.RemoveElement(t.tenantData);
            p_data.chipModel_haveNum[t.chip_tenant.id_]++;
            if (t.tenantData == saleTenant_)
                saleTenant_ = null;
            p_data.SetDepartData();
            p_data.CalNumDepartObj();
        }

        // The first SELECT picks a tenant (not a step object), the second moves it to free cells
        // at the cursor for MOVE_COST; its step object stays where it was.
        private void Move()
        {
            Tenant t = GetTenantAt(cursorFloor_, cursorHouse_);
            if (moveTenant_ == null || t == moveTenant_)
            {
                if (t != null && IsStep(t.chip_tenant))
                    Regist_topHelp("階段などは移動できません");
                else
                    moveTenant_ = moveTenant_ == null ? t : null;
                return;
            }
            Tenant mt = moveTenant_;
            if (!IsFree(cursorFloor_, cursorHouse_, mt.size_yoko[0], mt))
            {
                Regist_topHelp("ここには移せません");
                return;
            }
            AppData apdat = AppData.GetInstance();
            PlayerData p_data = PlayerData.GetInstance();
            if (!apdat.SubMoney(MOVE_COST))
            {
                Regist_topHelp("資金が足りません");
                return;
            }
            p_data.AddReportMonthMinus(MOVE_COST, COST_BUILD, false);
            if (mt.chip_step != null)
            {
                p_data.tenantData_v.AddElement(new Tenant(mt.chip_step, mt.floor, mt.house_number).tenantData);
                mt.chip_step = null;
            }
            mt.floor = cursorFloor_;
            mt.house_number = cursorHouse_;
            moveTenant_ = null;
            p_data.SetDepartData();
            p_data.CalNumDepartObj();
        }

        // The tenant at the cursor holds this month's sale.
        private void HoldSale()
        {
            Tenant t = GetTenantAt(cursorFloor_, cursorHouse_);
            if (t == null || t.tenantData.GetIncome() <= 0)
                return;
            saleTenant_ = t.tenantData;
            Regist_topHelp(t.chip_tenant.name_ + "でSALE開催中");
        }

        private void EndMode()
        {
            state_ = STATE_NORMAL;
            moveTenant_ = null;
            SetSoftLabel("メニュー", null, null, null);
        }

        // A mode starts from the window on top (the build list or the action menu): it closes
        // with the menus and the field takes the keys.
        private void StartMode(int state)
        {
            SubForm caller = FormManager.GetInstance().GetTopForm() as SubForm;
            if (caller != null)
                caller.Pop();
            AppData.GetInstance().RemoveAllMenuForms();
            state_ = state;
            moveTenant_ = null;
            SetSoftLabel(null, "終了", null, null);
        }

        // Records the capture; a type-1 capture (share to get a shop) marks the share as done
        // and keeps the mark in the system save.
        public void CaptureMode(int type)
        {
            bririlin.unity.util.Log.Info("CAPTURE " + type);
            if (type == 1)
            {
                AppData.GetInstance().sysSave_.ints[16] = 1;
                AppData.GetInstance().SaveSystem();
            }
        }

        // The sale's tenant for the game save: its place in tenantData_v plus one, 0 for none.
        public int GetSaleTenant()
        {
            return PlayerData.GetInstance().tenantData_v.IndexOf(saleTenant_) + 1;
        }

        public void SetSaleTenant(int n)
        {
            saleTenant_ = n > 0 ? (TenantData)PlayerData.GetInstance().tenantData_v.ElementAt(n - 1) : null;
        }

        public void ChangeState(int state)
        {
            StartMode(state);
        }

        // The model whose placement rectangle the cursor takes; -1 for none.
        public void SetPutTenantRect(int modelId)
        {
            putTenantModel_ = modelId;
        }

        public bool DestructMode()
        {
            StartMode(STATE_DESTRUCT);
            return true;
        }

        public bool TenantMoveMode()
        {
            StartMode(STATE_MOVE);
            return true;
        }

        // Refused, with the list left open, when no more of the model may be built.
        public bool BuildMode(int modelId)
        {
            if (PlayerData.GetInstance().chipModel_haveNum[modelId] <= 0)
            {
                Regist_topHelp("これ以上建てられません");
                return false;
            }
            StartMode(STATE_BUILD);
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

        // Shows text in the top-help line for the given number of frames, after the messages
        // registered in the same frame before it; it replaces a message already drawn, and the
        // message showing now, registered again, starts over.
        public void Regist_topHelp(string text, int frames)
        {
            if (topHelpFrames_ > 0 && text != topHelp_ && !topHelpDrawn_)
            {
                topHelpQueue_.Enqueue((text, frames));
                return;
            }
            topHelp_ = text;
            topHelpFrames_ = frames;
            topHelpDrawn_ = false;
        }
    }
}
