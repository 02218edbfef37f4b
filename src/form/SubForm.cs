/*
 * Part of the SubForm class: it declares the numeric form kinds, menu ids, configuration tables,
 * colours and the state the form works on, plus dialog factories, constructors and a small
 * bouncing-cursor animation. Many fields are static, so every SubForm instance reads and writes
 * the same copy of them. A form is created either through a constructor that sets type_ or through
 * MakeDialog and its variants, which split the button string before returning. The cursor
 * animation for slots 0 to 3 runs in order: SetParam_miniC stores start position, distance and
 * time and calls Init_miniC, Update_miniC advances it once per frame, and Draw_miniC renders it
 * from the fixed-point position.
 */
using System;
using java.lang;
using java.util;
using bririlin.unity.ui;
using bririlin.unity.util;
using data_kasa;
using main;
using game_kasa;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Form kinds stored in type_, numbered 0 through 83 without gaps; the parameterless
		/// constructor leaves type_ at 0, TYPE_TALK, until a factory overrides it.
		/// </summary>
		public const int TYPE_TALK = 0;
		public const int TYPE_DIALOG = 1;
		public const int TYPE_DIALOG_CHARA = 2;
		public const int TYPE_MAIN_MENU = 3;
		public const int TYPE_SETTING_MENU = 4;
		public const int TYPE_ACTION_MENU = 5;
		public const int TYPE_LIST_MENU = 6;
		public const int TYPE_INFO_MENU = 7;
		public const int TYPE_SYSTEM_MENU = 8;
		public const int TYPE_EVENT = 9;
		public const int TYPE_CONFIG = 10;
		public const int TYPE_MANUAL = 11;
		public const int TYPE_SAVE = 12;
		public const int TYPE_NEWS = 13;
		public const int TYPE_WAIT = 14;
		public const int TYPE_CLEARPOINT = 15;
		public const int TYPE_ENDING = 16;
		public const int TYPE_NO_MYMENU = 17;
		public const int TYPE_SAVE_MENU = 18;
		public const int TYPE_BUILD = 19;
		public const int TYPE_BUILD_INFO = 20;
		public const int TYPE_DESTRUCT = 21;
		public const int TYPE_DEPART_INFO = 22;
		public const int TYPE_DEPART_POLICY = 23;
		public const int TYPE_DEPART_POLICY_RANKUP = 24;
		public const int TYPE_DEPART_POLICY_EVENT_T = 25;
		public const int TYPE_DEPART_POLICY_CHANGE = 26;
		public const int TYPE_SPFLOOR_DICTIONARY = 27;
		public const int TYPE_SPFLOOR_DICTIONARY_TBUY = 28;
		public const int TYPE_TENANT_INFO = 29;
		public const int TYPE_TENANT_INFO_2 = 30;
		public const int TYPE_TENANT_INFO_BUILD = 31;
		public const int TYPE_TENANT_ALL = 32;
		public const int TYPE_TENANT_INCOME = 33;
		public const int TYPE_TENANT_LVUP = 34;
		public const int TYPE_TENANT_BONUS = 35;
		public const int TYPE_SKILL_ALL = 36;
		public const int TYPE_SKILL_EQUIP = 37;
		public const int TYPE_SKILL_EQUIPCHANGE = 38;
		public const int TYPE_SKILL_BUY_TOP = 39;
		public const int TYPE_SKILL_BUY = 40;
		public const int TYPE_SKILL_BUY_TENANT = 41;
		public const int TYPE_SKILL_BUY_SECRET = 42;
		public const int TYPE_SKILL_SELL = 43;
		public const int TYPE_SKILL_GET = 44;
		public const int TYPE_SERVICE_INTRODUCE = 45;
		public const int TYPE_SERVICE_INTRODUCE2 = 46;
		public const int TYPE_SERVICE_ONOFF = 47;
		public const int TYPE_SERVICE_CHANGE = 48;
		public const int TYPE_SERVICE_DEVELOP = 49;
		public const int TYPE_CUSTOMER_LIST = 50;
		public const int TYPE_CUSTOMER_APART_LIST = 51;
		public const int TYPE_CUSTOMER_REGULAR_INFO = 52;
		public const int TYPE_CUSTOMER_REGULAR_INFO_DEPART = 53;
		public const int TYPE_CUSTOMER_ITIGEN_INFO = 54;
		public const int TYPE_CUSTOMER_ITIGEN_INFO_DEPART = 55;
		public const int TYPE_AREA_TOP = 56;
		public const int TYPE_AREA_TOP2 = 57;
		public const int TYPE_AREA_ATTRACT = 58;
		public const int TYPE_AREA_INVEST_INFO = 59;
		public const int TYPE_AREA_INVEST_ADD = 60;
		public const int TYPE_AREA_INVEST_SALE = 61;
		public const int TYPE_AREA_LVUP = 62;
		public const int TYPE_AREA_CONST_SELECT = 63;
		public const int TYPE_AREA_BATTLE = 64;
		public const int TYPE_AREA_RIVAL_INFO = 65;
		public const int TYPE_CLERK_MANAGER = 66;
		public const int TYPE_CLERK_SELECT_INFO = 67;
		public const int TYPE_CLERK_INFO = 68;
		public const int TYPE_CLERK_INFO_DEPART = 69;
		public const int TYPE_SALE_RESULT = 70;
		public const int TYPE_SALE_RESULT_RANKUP = 71;
		public const int TYPE_ADVERTISE = 72;
		public const int TYPE_EVENT_EXPAND = 73;
		public const int TYPE_EVENT_NEWCUSTOMER = 74;
		public const int TYPE_EVENT_NEWREGULAR = 75;
		public const int TYPE_EVENT_NEWREGULAR_BONUS = 76;
		public const int TYPE_EVENT_RIVALAPPEAR = 77;
		public const int TYPE_EVENT_RIVALESCAPE = 78;
		public const int TYPE_EVENT_DEPART_RANKUP = 79;
		public const int TYPE_EVENT_PROJECT_WEATHER = 80;
		public const int TYPE_EVENT_PROJECT_BUSINESS = 81;
		public const int TYPE_MONTH_RANKUP = 82;
		public const int TYPE_TWITTED = 83;
		/// <summary>
		/// Menu ids 0 through 23, each indexing the label at the same position in MENU_STR, so
		/// MENU_SAVE (16) picks セーブ.
		/// </summary>
		private const int MENU_BUILD = 0;
		private const int MENU_AREA = 1;
		private const int MENU_ACTION = 2;
		private const int MENU_INFO = 3;
		private const int MENU_SYSTEM = 4;
		private const int MENU_SHARE = 5;
		private const int MENU_BUYTENANT = 6;
		private const int MENU_CLERK = 7;
		private const int MENU_ADVERTISE = 8;
		private const int MENU_SALE = 9;
		private const int MENU_DEPART = 10;
		private const int MENU_INCOME = 11;
		private const int MENU_DICTIONARY = 12;
		private const int MENU_STORE = 13;
		private const int MENU_CUSTOMER = 14;
		private const int MENU_RANKUP = 15;
		private const int MENU_SAVE = 16;
		private const int MENU_CONFIG = 17;
		private const int MENU_TUTORIAL = 18;
		private const int MENU_RANKING = 19;
		private const int MENU_EXIT = 20;
		private const int MENU_CONTINUE = 21;
		private const int MENU_NEWGAME = 22;
		private const int MENU_DELETE = 23;
		/// <summary>
		/// The static fields from here on are shared by all SubForm instances, so a value changed
		/// by one form is seen by every other.
		/// </summary>
		public static int main_menu_no = 4;
		public static int touchBuildTab = 0;
		public static int oldTouchBuildTab = -1;
		public static int newTouchBuildTab = 0;
		public static bool value_reset = false;
		public static int huwatype_ = 0;
		internal static readonly int ARROW_WIDTH = 84;
		internal static readonly int NEW_ZURE_Y = 4;
		/// <summary>
		/// Each entry is a two-element pair; entries written as new int[2] hold {0, 0}.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]{new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{7, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{19, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{52, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{3, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[2], new int[]{51, 3}, new int[]{50, 3}, new int[2], new int[2], new int[]{0, 3}, new int[]{52, 3}, new int[]{0, 3}, new int[]{51, 3}, new int[]{0, 3}, new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[2], new int[]{0, 3}, new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}, new int[2], new int[]{0, 3}, new int[]{0, 3}, new int[]{0, 3}};
		/// <summary>
		/// Indexes 0 to 5 into the parallel CONFIG_ arrays below, which must keep the same order
		/// and a length of six.
		/// </summary>
		internal static readonly int CONFIG_QUALITY = 0;
		internal static readonly int CONFIG_SPEED = 1;
		internal static readonly int CONFIG_BGM = 2;
		internal static readonly int CONFIG_SE = 3;
		internal static readonly int CONFIG_CURRENCY = 4;
		internal static readonly int CONFIG_ORIENTATION = 5;
		internal static readonly string[] CONFIG_NAMES = new string[]{"画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "通貨単位", "画面回転"};
		/// <summary>
		/// The BGM and SE rows are empty, while the other four rows each hold two names, matching
		/// their CONFIG_VALUE_MAX of 2.
		/// </summary>
		internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][]{new string[]{"描画優先", "速度優先"}, new string[]{"高速", "普通"}, new string[0], new string[0], new string[]{"円", "ドル"}, new string[]{"自動", "固定"}};
		/// <summary>
		/// Consecutive values step by 65536, one per setting in CONFIG order.
		/// </summary>
		internal static readonly int[] CONFIG_VALUES = new int[]{393216, 458752, 524288, 589824, 655360, 720896};
		/// <summary>
		/// True only for the quality and speed settings.
		/// </summary>
		internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[]{true, true, false, false, false, false};
		internal static readonly int[] CONFIG_VALUE_MAX = new int[]{2, 2, 6, 6, 2, 2};
		/// <summary>
		/// Twenty-four labels, one per MENU_ constant and in the same order.
		/// </summary>
		private static readonly string[] MENU_STR = new string[]{"建築", "投資", "行動", "情報", "ｼｽﾃﾑ", "撮影", "店舗購入", "店員変更", "宣伝する", "SALE開催", "全体情報", "収支一覧", "ﾌﾛｱ辞典", "施設一覧", "お客一覧", "ﾗﾝｸｱｯﾌﾟ", "セーブ", "設定変更", "遊び方", "ハイスコア ", "ｹﾞｰﾑ終了", "続きから", "最初から", "削除する"};
		/// <summary>
		/// Packed colours computed once by Graphics.GetColorOfRGB when the class is first
		/// initialised.
		/// </summary>
		private static readonly int SC_MAINMENU_SELECT = Graphics.GetColorOfRGB(255, 255, 255);
		private static readonly int SC_MAINMENU_NOTSELECT = Graphics.GetColorOfRGB(111, 192, 227);
		public static readonly int SC_BUILD_TAB_SELECT = Graphics.GetColorOfRGB(255, 255, 255);
		public static readonly int SC_BUILD_TAB_NOTSELECT = Graphics.GetColorOfRGB(102, 102, 102);
		private static readonly int SC_BUILD_NAME = Graphics.GetColorOfRGB(33, 36, 51);
		private static readonly int SC_BUILD_PRICE_BLACK = Graphics.GetColorOfRGB(99, 101, 112);
		private static readonly int SC_BUILD_PRICE_RED = Graphics.GetColorOfRGB(210, 0, 0);
		public static readonly int SC_WINDOW_TITLE = Graphics.GetColorOfRGB(245, 245, 245);
		public static readonly int SC_WINDOW_RED = Graphics.GetColorOfRGB(255, 100, 25);
		public static readonly int SC_WINDOW_SELECT = Graphics.GetColorOfRGB(248, 193, 108);
		public static readonly int SC_WINDOW_GRAY = Graphics.GetColorOfRGB(156, 155, 155);
		private static Vector model_v = new Vector();
		private static readonly int[] TBONUS_ELEMENT_ID = new int[]{0, 4};
		private static readonly int[] TBONUS_IMG_ID = new int[]{1, 3, 2, 4, 5};
		private static Vector service_v = new Vector();
		private static Vector tenant_v = new Vector();
		private static Vector spFloor_v = new Vector();
		public static Vector customer_v = new Vector();
		public static Vector nextCustomer_v = new Vector();
		private static bool[] temp_flgSetClerk = new bool[4];
		private static Vector clerk_v = new Vector();
		/// <summary>
		/// AREA_CX has four entries, matching AREA_NUM, while AREAAPART_CX takes its length from
		/// PlayerData.NUM_AREABLOCK.
		/// </summary>
		private static int[] AREA_CX = new int[4];
		private static int[] AREAAPART_CX = new int[PlayerData.NUM_AREABLOCK];
		public static int AREA_CAMERA_MOVE_FLG = 0;
		public static int AREA_CAMERA_MOVE_TIME = 12;
		private static int AREA_CAMERA_GOAL_INDEX = 1;
		public static int AREA_CURSOR_INIT_PY = 0;
		public static int AREA_CURSOR_MOVE_DIS = 0;
		public static int AREA_CURSOR_MOVE_TIME = 5;
		/// <summary>
		/// Ascending frame counts per animation; readonly fixes only the array reference, not its
		/// elements.
		/// </summary>
		private static readonly int[] equipChange_animeTime = new int[]{6, 26, 32, 52, 64};
		private static readonly int[] eventComeCustomer_animeTime = new int[]{50, 75};
		private static readonly int[] serviceDevelop_animeTime = new int[]{40, 50, 60, 90, 100, 130};
		private static readonly int[] saleResult_animeTime = new int[]{20, 120, 135};
		private static readonly int[] saleRankUp_animeTime = new int[]{70, 80, 95};
		private static Vector tBonusInfo_v = new Vector();
		/// <summary>
		/// Eight frame counts, one per CLEARPOINT_MODE_ value 0 to 7; the 9999 for
		/// CLEARPOINT_MODE_END is far longer than the rest.
		/// </summary>
		public static readonly int[] CLEARPOINT_ANIMETIME = new int[]{75, 75, 45, 45, 65, 45, 65, 9999};
		public static int    touchHowaLightFrame_ = 0;

		/// <summary>
		/// Per-frame vertical offsets: 27 for the happy motion, which falls from 13 to 0 and then
		/// bounces by up to 3, and 25 for the sad motion, which climbs to 7 and settles back.
		/// </summary>
		private int[] EVENT_HAPPY_ANIME_OY = new int[]{13, 11, 10, 9, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0, 0, 1, 1, 2, 3, 3, 2, 2, 1, 1, 0, 0};
		private int[] EVENT_SAD_ANIME_OY = new int[]{0, 0, 1, 1, 2, 2, 3, 4, 4, 5, 5, 6, 6, 7, 7, 6, 5, 4, 3, 2, 1, 1, 1, 2, 3};
		/// <summary>
		/// err_line and err_method are only read by ToString in this part of the class.
		/// </summary>
		private int err_line;
		private string err_method = string.Empty;

		private AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;
		private PlayerData p_data;
		public Property sysSave_;
		public int type_;
		private int scrollMaximum_;
		private int scrollValue_;
		public bool untilActiveHide_;
		/// <summary>
		/// Index into selectButtons_ for dialogs; InitDialog resets it to 0.
		/// </summary>
		private int select_;
		private int[] selectPosition_;
		private int x_;
		private int y_;
		private int loopCounter_;
		private int frame_;
		private int frame2_;
		private string name_;
		private TextLayout textLay_;
		private int[][] menus_;
		private string[] selectButtons_;
		public int value1_;
		public int value2_;
		private string text_;
		private string[] textAry_;
		private int textIdx_;
		private int pagesNum_;
		public int page_;
		public int humanCharaIndex_;
		/// <summary>
		/// dialogId_ and result_ start at -1, unlike the other int fields, which default to 0.
		/// </summary>
		public int dialogId_ = -1;
		private SubForm dialog_;
		private SubForm dialog2_;
		public int result_ = -1;
		private string talkArg_;
		private int nextIndex_;
		public int humanIndex_;
		public int buildFrame_;
		public int workerFrame_;
		private int[] eventIds_;
		private int[] eventAnim_;
		private string[] eventTexts_;
		private int jingle_;
		private int saveState_;
		/// <summary>
		/// Static, unlike the surrounding fields, so every form shares one build category.
		/// </summary>
		public static int buildCategory_;
		private int[][][] buildList_;
		public JampObj tempAnime_jampObj = new JampObj();
		public int tempAnime_cnt;
		public int[] temp_paramArray;
		/// <summary>
		/// Per-slot state of the four bouncing cursors: position, start position, velocity,
		/// acceleration, elapsed moving frames and remaining wait frames; positions are fixed point
		/// and divided by 10000 when drawn.
		/// </summary>
		public int[] mc_py = new int[4];
		public int[] mc_initPy = new int[4];
		public int[] mc_vy = new int[4];
		public int[] mc_ay = new int[4];
		public int[] mc_time = new int[4];
		public int[] mc_wait = new int[4];
		/// <summary>
		/// Four slots of three parameters each, read through PARAM_INIT_PY (0), PARAM_DIS (1) and
		/// PARAM_TIME (2).
		/// </summary>
		public int[][] mc_init_param = java.util.JTool.MakeArray<int[][]>(new int[]{4, 3});
		public int arg1_;
		public int arg2_;
		public int wait_;
		private int inputFig_;
		public static ChipModel temp_model;
		private static Tenant tenant;
		public static TenantData tenant_data;
		private static Service serviceSelect_equip;
		private static Service service_change;
		public Customer customer_select;
		public int human_id;
		public static Clerk clerk;
		private static ApartArea apart_area;
		private static int    AREA_CAMERA_PX;
		private static int    AREA_CAMERA_VX;
		private static int    AREA_CAMERA_AX;
		private static int    AREA_CAMERA_CNT;
		internal string[] SKILLBUYTOP_ELEMENTNAME = new string[]{"スキル購入", "スキル売却", "秘密の設計図", "帰る"};
		public long touchInvalidTime_ = 0;
		private game_kasa.Vector3D update_tmp1 = new Vector3D();
		private int [] drawWindow_tmp = null;
		internal string[] DIFFICULT_MESSAGE = new string[]{"とてもやさしい", "やさしい", "ふつう", "むずかしい", "ややきびしい", "きびしい"};
		public int CLEARPOINT_ELEMENT_MAX = 5;
		public int clearPoint_mode;
		public int clearPoint_cnt;
		public int clearPoint_index;
		public long clearPoint_score;
		public long clearPoint_highScore;
		public int manual_bus_px;

		public const int C_WAIT = 15;
		
		public const int CLEARPOINT_MODE_INIT = 0;

		public const int CLEARPOINT_MODE_NAME = 1;

		public const int CLEARPOINT_MODE_CPOINT = 2;

		public const int CLEARPOINT_MODE_SCORE = 3;

		public const int CLEARPOINT_MODE_HIGHSCORE = 4;

		public const int CLEARPOINT_MODE_NEXT = 5;

		public const int CLEARPOINT_MODE_RESULT = 6;

		public const int CLEARPOINT_MODE_END = 7;

		public const int MANUAL_PANEL_NUM = 26;


		public const int MANUAL_TIME = 1200;

		public const int MANUAL_V = 21;
		
		
		/// <summary>
		/// Splitting on the tab gives two buttons, はい at index 0 and いいえ at index 1.
		/// </summary>
		public const string BUTTONSTR_HAI_IIE = "はい\tいいえ";

		public const int EVENT_HAPPY = 0;

		public const int EVENT_UNHAPPY = 1;

		public const int EVENT_SPECIAL = 2;

		public const int EVENT_END = 3;

		private const int NEWS_LINES = 6;

		private const int BCATEGORY_ENVIRONMENT = 0;

		private const int BCATEGORY_END = 3;

		private const int AREA_1BLOCK_W = 48;

		private const int AREA_NUM = 4;
		
		public const int AREA_BLOCK_ADD_PRICE = 500;
		

		private const int ANIME_TIME_POLICY_R_TENANT = 40;

		private const int ANIME_TIME_APART_ATTRACT = 60;

		private const int ANIME_TIME_APART_LVUP = 60;

		private const int ANIME_TIME_EVENT_NEWREGULAR = 60;

		public const int ANIME_DISP_MODE_NORMAL = 0;

		public const int ANIME_DISP_MODE_TENMETU = 1;

		public const int ANIME_DISP_MODE_CLIPLINE = 2;

		public const int ANIME_DISP_MODE_COUNTER = 3;

		/// <summary>
		/// Cursor start positions in the same fixed point as mc_py: 1080000 / 10000 = 108, which
		/// Draw_miniC places at y 240 - 108 = 132; MC_DIS of 80000 is 8 pixels.
		/// </summary>
		public const int MC_INIT_PY1 = 1080000;
		public const int MC_INIT_PY1_2 = 1110000;

		public const int MC_INIT_PY2 = 1040000;

		public const int MC_INIT_PY2_2 = 1070000;

		public const int MC_INIT_PY3 = 940000;

		public const int MC_INIT_PY4 = 1200000;

		public const int MC_DIS = 80000;

		public const int MC_DIS3 = 80000;

		public const int MC_TIME = 10;

		public const int MC_TIME3 = 10;

		/// <summary>
		/// Frames the cursor idles between moves; Init_miniC loads it into mc_wait.
		/// </summary>
		public const int MC_WAIT = 16;

		public const int PARAM_INIT_PY = 0;

		public const int PARAM_DIS = 1;

		public const int PARAM_TIME = 2;

		/// <summary>
		/// Bit flags that can be combined with OR, for example 1 | 4 = 5 for a left arrow plus a
		/// box.
		/// </summary>
		private const int WNDFLAG_LEFT_ARW = 1;

		private const int WNDFLAG_RIGHT_ARW = 2;

		private const int WNDFLAG_BOX = 4;

		/// <summary>
		/// Return codes 0 to 8; each BOX_ code sits 4 above the plain edge code of the same side.
		/// </summary>
		private const int WNDRET_TOP = 0;

		private const int WNDRET_RIGHT = 1;

		private const int WNDRET_BOTTOM = 2;

		private const int WNDRET_LEFT = 3;

		private const int WNDRET_BOX_TOP = 4;

		private const int WNDRET_BOX_RIGHT = 5;

		private const int WNDRET_BOX_BOTTOM = 6;

		private const int WNDRET_BOX_LEFT = 7;

		private const int WNDRET_BOX_END = 8;

		private const int TBONUSINFO_SPFLOOR = 0;

		private const int TBONUSINFO_CLERK = 1;

		private const int TBONUSINFO_SALE = 2;

		private const int TBONUSINFO_SETUP = 3;

		private const int TBONUSINFO_LIKEFLOOR = 4;

		private const int TBONUSINFO_FLOOR = 5;

		private const int TBONUSINFO_DISPNUM = 6;

		private const int TBONUSINFO_ADDMODE_ADD = 0;

		private const int TBONUSINFO_ADDMODE_PERCENT = 1;

		/// <summary>
		/// Copies the first three elements of param into slot index and restarts the slot; param
		/// needs at least three elements and index must be 0 to 3, or the array access throws.
		/// </summary>
		public void SetParam_miniC(int index, int[] param) {
			mc_init_param[index][0] = param[0];
			mc_init_param[index][1] = param[1];
			mc_init_param[index][2] = param[2];
			this.mc_initPy[index] = param[0];
			Init_miniC(index);
		}

		/// <summary>
		/// Same as the array overload with the three values passed separately; mc_initPy keeps the
		/// start position so Draw_miniC can still show it after mc_py moves.
		/// </summary>
		public void SetParam_miniC(int index, int param1, int param2, int param3) {
			mc_init_param[index][0] = param1;
			mc_init_param[index][1] = param2;
			mc_init_param[index][2] = param3;
			this.mc_initPy[index] = mc_init_param[index][0];
			Init_miniC(index);
		}
		
		/// <summary>
		/// Restarts slot index from its stored parameters: velocity and acceleration come from
		/// GameUtil using the distance and time, the position returns to mc_initPy, and the slot
		/// waits MC_WAIT (16) frames before moving.
		/// </summary>
		public void Init_miniC(int index) {
			this.mc_vy[index] = (int)GameUtil.SetVStop(this.mc_init_param[index][1], this.mc_init_param[index][2]);
			this.mc_ay[index] = (int)GameUtil.SetAStop(this.mc_init_param[index][1], this.mc_init_param[index][2]);
			this.mc_py[index] = this.mc_initPy[index];
			this.mc_time[index] = 0;
			this.mc_wait[index] = MC_WAIT;
		}

		/// <summary>
		/// Call once per frame: while mc_wait is positive it only counts down, then each frame adds
		/// acceleration to velocity and velocity to position; after 20 moving frames the slot
		/// restarts, so one cycle is 16 waiting plus 20 moving updates.
		/// </summary>
		public void Update_miniC(int index) {
			if (this.mc_wait[index] > 0) {
				this.mc_wait[index]--;
			} else {
				this.mc_vy[index] += this.mc_ay[index];
				this.mc_py[index] += this.mc_vy[index];
				this.mc_time[index]++;
				// The 20 is fixed here and does not read the PARAM_TIME value.
				if (this.mc_time[index] >= 20) {
					Init_miniC(index);
				}
			}
		}

		/// <summary>
		/// Picks a sprite frame from the slot's phase and draws at y = 240 - mc_py / 10000, so a
		/// larger position sits higher on screen.
		/// </summary>
		public void Draw_miniC(Graphics g, int index, int dx) {
			int frame = 0;
			// Traced after Init_miniC: wait 16 down to 2 gives frame 0; wait 1, then wait 0 with
			// time still 0, give frame 1; time 1 to 18 gives frame 2; time 19 gives frame 1; time
			// 20 is never drawn because Update_miniC restarts the slot first.
			if ((this.mc_wait[index] < 2 && this.mc_time[index] < 1) || this.mc_time[index] >= 19) {
				frame = 1;
			} else if (this.mc_wait[index] > 0) {
				frame = 0;
			} else if (this.mc_time[index] < 20) {
				frame = 2;
			} else {
				frame = 0;
			}

			// While moving, frame 5 is drawn first at the start position, so the moving cursor is
			// drawn over that mark.
			if (frame == 2) {
				//カーソルキャンセルを下書き
				this.apdat_.resCom2_.seb[14].DrawFrame(g, dx, 240 - this.mc_initPy[index] / 10000, this.apdat_.resCom2_.img, 5, -1);
				//カーソルを描画
				this.apdat_.resCom2_.seb[14].DrawFrame(g, dx, 240 - this.mc_py[index] / 10000, this.apdat_.resCom2_.img, frame, -1);
			} else {
				//カーソルを描画
				this.apdat_.resCom2_.seb[14].DrawFrame(g, dx, 240 - this.mc_py[index] / 10000, this.apdat_.resCom2_.img, frame, -1);
			}
		}

		/// <summary>
		/// Alternates frames 3 and 4 every 8 ticks of frame_: frame_ 10 gives 10 % 16 / 8 + 3 = 4,
		/// frame_ 5 gives 3. Slots 0 and 3 sit at y 132 and slots 1 and 2 at 129, the same heights
		/// MC_INIT_PY1 and MC_INIT_PY1_2 give through 240 - py / 10000.
		/// </summary>
		public void Draw_miniC_sad(Graphics g, int index, int dx) {
			int frame = 0;
			frame = frame_ % 16 / 8+3;
			if (index == 0 || index == 3) {
				this.apdat_.resCom2_.seb[14].DrawFrame(g, dx, 132f, this.apdat_.resCom2_.img, frame, -1);
			} else {
				this.apdat_.resCom2_.seb[14].DrawFrame(g, dx, 129f, this.apdat_.resCom2_.img, frame, -1);
			}
		}

		/// <summary>
		/// A main-menu form with empty err_method and err_line 0 gives SubForm:3,,0.
		/// </summary>
		public override string ToString()
		{
			return "SubForm:" + type_ + "," + err_method + "," + err_line;
		}

		/// <summary>
		/// Resets position and selection before storing the text, then splits buttons on tabs into
		/// selectButtons_; an empty button string is replaced with 了解 before splitting.
		/// </summary>
		public void InitDialog(string text, string buttons)
		{
			this.x_ = 0;
			this.y_ = 0;
			this.select_ = 0;
			this.text_ = text;
			if (StringEx.Length(buttons) == 0)
			{
				buttons = "了解";
			}
			this.selectButtons_ = StringUtil.Split(buttons, "\t");
		}

		/// <summary>
		/// Builds a TYPE_DIALOG form: the parameterless constructor sets untilActiveHide_, then
		/// InitDialog fills the text and buttons.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons)
		{
			SubForm result = new SubForm();
			result.type_ = TYPE_DIALOG;
			result.InitDialog(text, buttons);
			return result;
		}

		/// <summary>
		/// Passes an empty button string, which InitDialog turns into the 了解 button.
		/// </summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm result = SubForm.MakeDialog(text, string.Empty);
			return result;
		}

		/// <summary>
		/// Sets select_ only after MakeDialog returns, because InitDialog resets it to 0;
		/// defaultSelect is not checked against the button count.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
		{
			SubForm subForm = SubForm.MakeDialog(text, buttons);
			subForm.select_ = defaultSelect;
			return subForm;
		}
		
		/// <summary>
		/// Built as a two-button はい/いいえ dialog first so text and buttons are set, then retyped as
		/// TYPE_NO_MYMENU.
		/// </summary>
		public static SubForm MakeNoMymenu(string text)
		{
			SubForm subForm = SubForm.MakeDialog(text, "はい\tいいえ");
			subForm.type_ = TYPE_NO_MYMENU;
			return subForm;
		}
		
		/// <summary>
		/// Uses the type constructor, so no dialog text or buttons are set and selectButtons_ stays
		/// null.
		/// </summary>
		public static SubForm MakeWait(int wait)
		{
			// wait_ holds the duration passed in.
			return new SubForm(TYPE_WAIT)
			{
					wait_ = wait
			};
		}
		
		/// <summary>
		/// The object initializer runs after the constructor, so value1_ is assigned once type_ is
		/// already TYPE_TWITTED.
		/// </summary>
		public static SubForm MakeShareWindow(int type)
		{
			// value1_ carries the caller's type.
			return new SubForm(TYPE_TWITTED)
			{
					value1_ = type
			};
		}

		/// <summary>
		/// Every constructor passes 4 to the base class and sets untilActiveHide_ to true; this one
		/// leaves type_ at 0 (TYPE_TALK), and MakeDialog sets the type afterwards.
		/// </summary>
		public SubForm()
				: base(4)
		{
			untilActiveHide_ = true;
		}

		public SubForm(int type)
				: base(4)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
		}

		/// <summary>
		/// Same as the type constructor, plus value1_.
		/// </summary>
		public SubForm(int type, int value1)
				: base(4)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
			value1_ = value1;
		}

		/// <summary>
		/// Also sets x_ and y_, which InitDialog would reset to 0 if it were called on this form
		/// later.
		/// </summary>
		public SubForm(int type, int x, int y)
				: base(4)
		{
			type_ = type;
			x_ = x;
			y_ = y;
			select_ = 0;
			untilActiveHide_ = true;
		}

	}
}
