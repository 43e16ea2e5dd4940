using System;
using UnityEngine;

public class UrlManagerC
{
	public static string resName = "res";

	public static string serverRootPath
	{
		get { return SceneData.serverRootPath; }
		set { SceneData.serverRootPath = value; }
	}

	public static string GetInlayFilePath(string path)
	{
		return "file://" + Application.streamingAssetsPath + "/" + path;
	}

	public static string GetServerFilePath(string path)
	{
		return "http://" + SceneData.cdn_server + serverRootPath + path;
	}

	public static string getModelPath(string path)
	{
		return GetInlayFilePath(resName + path);
	}

	public static string fixFileSuffix(string name)
	{
		return name + ".unity3d";
	}

	public static string getNowTime()
	{
		// The tick count changes with each call, so a URL ending in ?t=<ticks> differs from every
		// earlier request.
		return "?t=" + DateTime.Now.Ticks;
	}
}
