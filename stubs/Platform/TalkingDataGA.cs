// Stand-in for the analytics/platform SDK: prints what would be sent.
using System;

public static class TalkingDataGA{
	public static void DoSDKCallQuit(){
		Console.WriteLine("SDK QUIT");
	}

	// No app store client is present here.
	public static bool IsTapTapInstalled(){
		return false;
	}
}
