/*
 * Reads the center and CDN server addresses from a JSON object; a missing key throws
 * KeyNotFoundException, and a value that is not a string gives null.
 */
using System.Collections.Generic;

public class UrlConfig
{
	public string Center_server;

	public string Cdn_server;

	public void ParseJson(string json)
	{
		Dictionary<string, object> dataDic = JsonC.Deserialize(json) as Dictionary<string, object>;
		this.Center_server = dataDic["center_server"] as string;
		this.Cdn_server = dataDic["cdn_server"] as string;
	}
}
