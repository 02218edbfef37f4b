// Stand-in for the game's framework settings: the click-report address, on this machine.
using System;

namespace bririlin.common.cfg{
	public static class MyConfig{
		// The caller appends "&..." parameters: <site>click?x=1, the site from GAME_SITE_URL as the
		// game's other addresses, or that address as it is where it already carries a query.
		public static readonly string URL_SITECLICK = Click(Environment.GetEnvironmentVariable("GAME_SITE_URL"));

		static string Click(string site){
			if(string.IsNullOrEmpty(site)){
				site = "http://127.0.0.1:8080/";
			}
			return site.Contains("?") ? site : site.TrimEnd('/') + "/click?x=1";
		}
	}
}
