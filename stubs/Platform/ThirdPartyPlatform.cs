// Stand-in for the platform SDK's channel settings.
public static class ThirdPartyPlatform{
	// No distribution channel: the local build.
	public static string ChannelId = "0";
}
