using UnityEngine;

// Web paths follow serverRootPath, which start-up sets late, so every path is computed when read.
public class UpdatePathDefineC
{
	public static string inlayFont { get { return UrlManagerC.getModelPath("/font/" + UrlManagerC.fixFileSuffix("font")); } }

	public static string webVersionFile { get { return UrlManagerC.GetServerFilePath("/dll/version.txt"); } }

	public static string webProtoFile { get { return UrlManagerC.GetServerFilePath("/dll/proto.dll"); } }

	public static string webWorkFile { get { return UrlManagerC.GetServerFilePath("/dll/work.dll"); } }

	/// <summary>
	/// There is no leading slash, because GetInlayFilePath adds one itself.
	/// </summary>
	public static string inlayVersionFile { get { return UrlManagerC.GetInlayFilePath("dll/version.txt"); } }

	public static string inlayProtoFile { get { return UrlManagerC.GetInlayFilePath("dll/proto.dll"); } }

	public static string inlayWorkFile { get { return UrlManagerC.GetInlayFilePath("dll/work.dll"); } }

	public static string localVersionFile { get { return "file://" + localSaveVersionFile; } }

	public static string localProtoFile { get { return "file://" + localSaveProtoFile; } }

	public static string localWorkFile { get { return "file://" + localSaveWorkFile; } }

	public static string localSaveVersionFile { get { return Application.persistentDataPath + "/dll/version.txt"; } }

	public static string localSaveProtoFile { get { return Application.persistentDataPath + "/dll/proto.dll"; } }

	public static string localSaveWorkFile { get { return Application.persistentDataPath + "/dll/work.dll"; } }
}
