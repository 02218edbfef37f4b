/// <summary>
/// The game's build settings. Every URL points at this machine; GAME_SITE_URL may name another
/// local address.
/// </summary>
public class GameDefines{
	// The main menu shows its two side buttons.
	public const bool isshowbutton = true;
	// The trial build carries ads; together with TRIAL_VERSION it greys out the landscape choice.
	public const bool ADMOB_ENABLE = true;
	// Quit goes through the game's own dialog.
	public const bool B_NeedCallSDKQuit = false;

	public static string URL_SITE = SiteUrl();
	public static string ButtonsURL_SeltSite = SiteUrl();
	// Sent with the button click report.
	public static string GAME_ID = "1";

	// Set when the main-menu left button is tapped.
	public static bool canclickbutton;
	// The orientation in use before that button forced portrait.
	public static int nowScreen;

	static string SiteUrl(){
		string url = System.Environment.GetEnvironmentVariable("GAME_SITE_URL");
		if(string.IsNullOrEmpty(url)){
			url = "http://127.0.0.1:8080/";
		}
		return url;
	}
}
