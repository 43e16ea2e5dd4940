public class ServerConfigC
{
	// The text of sdkConfig.txt.
	public static string SdkConfig;

	public static int market
	{
		get { return SceneData.market; }
		set { SceneData.market = value; }
	}
}
