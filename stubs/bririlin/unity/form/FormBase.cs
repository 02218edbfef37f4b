// Stand-in for the porting framework's form: the overridables the form stack calls, soft-key captions and shared constants.
using bririlin.unity.ui;
using bririlin.unity.surface;

namespace bririlin.unity.form
{
	public class FormBase
	{
		// Key masks (the same as Canvas).
		public const int BT_LEFT = 1 << 16;
		public const int BT_UP = 1 << 17;
		public const int BT_RIGHT = 1 << 18;
		public const int BT_DOWN = 1 << 19;
		public const int BT_A = 1 << 20;
		public const int BT_B = 64;
		// Soft-label slot of the back key.
		public const int SLBT_RIGHT1 = 3;
		// Dialog result "yes".
		public const int DIALOG_YES = 0;
		// flg_newMark bits of menus 6 and 7.
		public const int NEWICON_LINE_2 = 2;
		public const int NEWICON_LINE_4 = 4;
		// Talk faces from 1000 on are clerks.
		public const int CHARA_CLERK = 1000;
		public const int CU_CLERK_MAX = 4;
		public const int MINI_CHARACTER = 4;
		public const int UP_HOSPITAL_MAX = 3;
		public const int SALERESULT_PRICE_PEACE = 0;
		// Report categories of player_income.
		public const int AP_COST_CONTRACTCLERK_RESIGN = 2;
		public const int AP_COST_DEVELOP = 3;
		public const int AP_COST_SHOPBUY_OTHER = 4;
		public const int AP_COST_SALE = 4;
		// Sound ids.
		public const int SE_KEIHINSHUTOKU = 2;
		public const int SE_RANKUP_IN = 3;
		public const int SE_EXPAND = 4;

		private int id_;
		private string leftLabel_;
		private string rightLabel_;

		public FormBase(int id)
		{
			id_ = id;
		}

		public int GetId()
		{
			return id_;
		}

		public virtual bool Init()
		{
			return true;
		}

		public virtual bool Update()
		{
			return true;
		}

		public virtual bool Finish()
		{
			return true;
		}

		public virtual bool Resume()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public virtual void SetTouchValue(int type, int value)
		{
		}

		// True means "not consumed": the view then applies the area's values.
		public virtual bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}

		// Only the two main captions are kept; the second pair is always null.
		public void SetSoftLabel(string left, string right, string left2, string right2)
		{
			leftLabel_ = left;
			rightLabel_ = right;
		}

		public string GetLeftSoftLabel()
		{
			return leftLabel_;
		}

		public string GetRightSoftLabel()
		{
			return rightLabel_;
		}
	}
}
