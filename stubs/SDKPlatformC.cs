// Stand-in for the channel SDK: Init hands back the sign that sdkConfig.txt holds (ServerConfigC.SdkConfig);
// ChannelID and version are the channel and app version that the sign names.
using System.Collections.Generic;

public class SDKPlatformC
{
	public static string ChannelID;

	public static string version;

	public static string Init()
	{
		Dictionary<string, object> dataDic = JsonC.Deserialize(ServerConfigC.SdkConfig.Replace("sign:", "")) as Dictionary<string, object>;
		ChannelID = dataDic["channel"] as string;
		version = dataDic["version"] as string;
		return ServerConfigC.SdkConfig;
	}
}
