// Stand-in for the game's framework settings: the click-report address, on this machine.
using System;

namespace bririlin.common.cfg{
	public static class MyConfig{
		// The caller appends "&..." parameters, so the address already carries a query.
		public static readonly string URL_SITECLICK =
			Environment.GetEnvironmentVariable("GAME_SITE_URL") ?? "http://127.0.0.1:8080/click?x=1";
	}
}
