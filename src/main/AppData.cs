using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.sound;
using bririlin.unity.ui;
using bririlin.unity.util;
using data_kasa;
using form;
using java.lang;

namespace main{
/// <summary>
/// The game's shared data: the tables, the save records, the resource bundles, money and sound.
/// The instance exists before the tables load, because rows cache it while loading.
/// </summary>
public partial class AppData{

	private static AppData instance_;

	// Talk rows "humanIdx TAB nextIdx TAB page1 [TAB page2 ...]", by talk id.
	public static string[] talks_;
	// Soft-key captions by label id.
	public static string[] softLabels_;
	public static string SITE_URL = GameDefines.URL_SITE;
	// Shop models (category 1) that are got by sharing instead of hearts.
	public static int[] shareBlockTenantID = { 60, 61 };

	// Starting funds in 万 (the unit money is shown in).
	public const long START_MONEY = 3000;

	public form.TestForm frmTest_;
	public Property save_;
	public Property sysSave_;

	public string[] newsTexts_;
	public string[] newsTitles_;
	public string[] manualTexts_;
	// Event window texts "id&text TAB id&text ...", by event id (see SubForm.MakeEvent).
	public string[] eventTexts_;

	public ChipModel[] chipModels_K_;
	public Clerk[] clerk;
	public Customer[] customer;
	public CustomerComment[] customer_comment;
	public Service[] service;
	public SpFloor[] spFloor;
	public RankingEva[] ranking_eva;
	public ApartArea[] apart_area;

	public ResourceManager resCom_;
	public ResourceManager resCom2_;
	public ResourceManager resEvent_;
	public ResourceManager resHuman_;
	public ResourceManager resArea_;
	public ResourceManager resSale_;

	public static AppData GetInstance(){
		if(instance_ == null){
			instance_ = new AppData();
		}
		return instance_;
	}

	private AppData(){
		save_ = new Property(32, 4, 4);
		sysSave_ = new Property(32, 4, 4);
		// Config defaults (slots of MyFormBase.CONFIG_SLOTS): BGM and SE at 3 of 0..5, orientation
		// -1 (auto). Quality and speed are stored inverted, so 0 shows their second choice.
		sysSave_.ints[MyFormBase.CONFIG_SLOTS[2]] = 3;
		sysSave_.ints[MyFormBase.CONFIG_SLOTS[3]] = 3;
		sysSave_.ints[MyFormBase.CONFIG_SLOTS[5]] = -1;

		// Sizes reach the highest index each bundle is read at.
		resCom_ = new ResourceManager(136, 5);
		resCom2_ = new ResourceManager(115, 115);
		resEvent_ = new ResourceManager(12, 3);
		resHuman_ = new ResourceManager(87, 12);
		resArea_ = new ResourceManager(32, 1);
		resSale_ = new ResourceManager(9, 4);
	}

	/// <summary>
	/// Reads one table from res/ beside the program: a text per line, empty lines dropped.
	/// </summary>
	public static string[] LoadTable(string name){
		string path = System.IO.Path.Combine(System.AppContext.BaseDirectory, "res", name + ".txt");
		List<string> rows = new List<string>();
		foreach(string line in System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8)){
			string row = line.Replace("\r", "");
			if(row.Length > 0){
				rows.Add(row);
			}
		}
		return rows.ToArray();
	}

	// Builds one row per line; the row number is the id.
	static T[] LoadRows<T>(string name, System.Func<int, string, T> make){
		string[] lines = LoadTable(name);
		T[] rows = new T[lines.Length];
		for(int i=0; i<lines.Length; ++i){
			rows[i] = make(i, lines[i]);
		}
		return rows;
	}

	public void LoadData(){
		chipModels_K_ = LoadRows("chip_model", (no, src) => new ChipModel(no, src));
		clerk = LoadRows("clerk", (no, src) => new Clerk(no, src));
		customer = LoadRows("customer", (no, src) => new Customer(no, src));
		customer_comment = LoadRows("customer_comment", (no, src) => new CustomerComment(no, src));
		service = LoadRows("service", (no, src) => new Service(no, src));
		spFloor = LoadRows("sp_floor", (no, src) => new SpFloor(no, src));
		ranking_eva = LoadRows("ranking_eva", (no, src) => new RankingEva(no, src));

		talks_ = LoadTable("talk");
		newsTexts_ = LoadTable("news");
		newsTitles_ = LoadTable("news_title");
		manualTexts_ = LoadTable("manual");
		softLabels_ = LoadTable("soft_label");
		eventTexts_ = LoadTable("event");

		// Last: an area row caches PlayerData, which may size itself from the tables above.
		apart_area = LoadRows("apart_area", (no, src) => new ApartArea(no, src));
		ApartArea.SetTaskData(apart_area, LoadRows("apart_project", (no, src) => new ApartProject2(no, src)));
	}

	public static int ClampMin(int v, int min){
		return v < min ? min : v;
	}

	public static int ClampMax(int v, int max){
		return v > max ? max : v;
	}

	/// <summary>
	/// 1234567 gives "1,234,567".
	/// </summary>
	public static string CommaSeparate(long n){
		return n.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Translates the template and fills &lt;0&gt;, &lt;1&gt;... from the TAB-separated arg.
	/// </summary>
	public static string LT(string text, string arg){
		return StringUtil.Replace(Language.TranslateText(text, true), arg);
	}

	/// <summary>
	/// A comma list such as "3,10,12"; an empty column gives an empty array.
	/// </summary>
	public static int[] GetIntArray(string column){
		if(column.Equals(string.Empty)){
			return new int[0];
		}
		string[] wks = StringUtil.Split(column, ",");
		int[] result = new int[wks.Length];
		for(int i=0; i<wks.Length; ++i){
			result[i] = JInteger.ParseInt(wks[i]);
		}
		return result;
	}

	/// <summary>
	/// Rows separated by ';', each a comma list: "1,2;3,4". An empty column gives no rows.
	/// </summary>
	public static int[][] GetInt2Array(string column){
		if(column.Equals(string.Empty)){
			return new int[0][];
		}
		string[] rows = StringUtil.Split(column, ";");
		int[][] result = new int[rows.Length][];
		for(int i=0; i<rows.Length; ++i){
			result[i] = GetIntArray(rows[i]);
		}
		return result;
	}

	public long GetHighScore(){
		return sysSave_.lngs[0];
	}

	/// <summary>
	/// True in the frame in which the soft key showing caption softLabels_[id] on the top form
	/// is pressed. Captions are compared, so two ids with the same caption both match.
	/// </summary>
	public bool IsPushSoftLabel(int id){
		FormBase top = FormManager.GetInstance().GetTopForm();
		if(top == null){
			return false;
		}
		Canvas canvas = Canvas.GetInstance();
		if(canvas.CheckKeyPulse(Canvas.KEY_SOFT1) && softLabels_[id].Equals(top.GetLeftSoftLabel())){
			return true;
		}
		if(canvas.CheckKeyPulse(Canvas.KEY_SOFT2) && softLabels_[id].Equals(top.GetRightSoftLabel())){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Also true when a key of keyMask is pressed in this frame.
	/// </summary>
	public bool IsPushSoftLabel(int id, int keyMask){
		return IsPushSoftLabel(id) || Canvas.GetInstance().CheckKeyPulse(keyMask);
	}

	/// <summary>
	/// Takes price from the funds. When the funds are short, nothing changes and it returns false.
	/// </summary>
	public bool SubMoney(int price){
		if(save_.lngs[0] < price){
			return false;
		}
		save_.lngs[0] -= price;
		return true;
	}

	public void AddMoney(int value){
		save_.lngs[0] += value;
	}

	// At the configured SE volume.
	public void PlaySe(int id){
		Sound.PlaySe(id, sysSave_.ints[MyFormBase.CONFIG_SLOTS[3]]);
	}

	public void PlayJingle(int id){
		Sound.PlayJingle(id);
	}

	/// <summary>
	/// Halves the BGM while the sound plays; SetBgmVolume restores it.
	/// </summary>
	public void PriPlaySe_downBgmVolume(int id){
		Sound.SetBgmVolume(sysSave_.ints[MyFormBase.CONFIG_SLOTS[2]] / 2);
		PlaySe(id);
	}

	/// <summary>
	/// Sets the BGM to the configured volume.
	/// </summary>
	public void SetBgmVolume(){
		Sound.SetBgmVolume(sysSave_.ints[MyFormBase.CONFIG_SLOTS[2]]);
	}
}
}
