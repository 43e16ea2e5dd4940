/*
 * Holds shared values as public static fields of SceneData, so any code can read or overwrite them
 * with no instance and no ordering beyond assigning before reading, and declares SceneModels, a
 * Unity component whose four public arrays carry data and no logic.
 */
using System.Reflection;
using UnityEngine;

public class SceneData
{
    /// <summary>
    /// Both assemblies start null, so readers must check them before use.
    /// </summary>
    public static System.Reflection.Assembly assembly=null;
    public static System.Reflection.Assembly protoBuff3 = null;
    public static int CUR_PLATFORM = 0;
    public static string serverRootPath = "";
    /// <summary>
    /// Unlike the string fields set to an empty string, this has no initializer and stays null
    /// until assigned.
    /// </summary>
    public static string _channelID;
    public static string netState = "wifi";
    public static string userID = "";
    public static string center_server = "";
    public static string cdn_server = "";
    public static string time = "";
    public static string flag = "";
    public static string ip = "";
    public static int isp = 0;
    public static string sign = "";
    public static string paltform = "";
    public static string channel = "";
    public static int market = 0;
    public static string key = "";
    /// <summary>
    /// The default is a one-character string, so an emptiness check will not treat it as unset.
    /// </summary>
    public static string serverURL = ";";
    public static string sId = "";

    /// <summary>
    /// These device fields start null and the two memory counts start at 0 until filled in.
    /// </summary>
    public static string macAddress;
    public static string systemVersion;
    public static string phoneModel;
    public static bool isPackageAll = false;
    public static int availMem;
    public static int totalMem;
    
    public static string single_server = "";
    public static string single_chatServer = "";
    public static int single_port = 0;
    public static int single_chatPort = 0;
    /// <summary>
    /// Null until assigned.
    /// </summary>
    public static object[] extend;

    public static bool isMiniPackage = false;
    public static bool isLuaUnPack = false;
    public static bool isConfigUnPack = false;
}

/// <summary>
/// 模型动态替换类
/// </summary>
public class SceneModels : MonoBehaviour
{
    //存储渲染器
    public Renderer[] mListRenderer;
    //存储需要置换的材质
    public string[] mListMaterialIndex;
    //存储需要替换的属性
    public string[] mListProperty;
    //存储需要替换的属性实际贴图路径
    public string[] mListTextureName;
}
