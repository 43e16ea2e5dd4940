/*
 * Boots the client. Start builds the scene, reads the bundled SDK config and initialises the
 * platform SDK, which yields the server addresses. It then fetches the resource path list to
 * choose the server root. Next starts a chain of LoadManagerC callbacks: font, web version, local
 * version, bundled version, protocol assembly, then work assembly. Each step starts the next one
 * and updates the loading window. The chain ends by adding the work assembly's GameEnter
 * component. Update pumps LoadManagerC every frame until isWwwLoaded is set. Apart from the
 * fallbacks, a failed load shows an error tip and stops the chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;


	public class CodeUpdateC : MonoBehaviour
	{
		/// <summary>
		/// These three constants name where each assembly is loaded from. Any failed bundled or
		/// local load falls back to WEB_DLL.
		/// </summary>
		private const int INLAY_DLL = 1;

		private const int LOCAL_DLL = 2;

		private const int WEB_DLL = 3;

		private bool isWwwLoaded;

		private string resPathData;

		private const string RES_PATH = "/res_path.txt";

		private long inlayDllVersion;

		private long localDllVersion;

		private long webDllVersion;

		private IEnumerator Start()
		{
			BuildSceneUtilC.buildScene();
			WindowManangerC.getInstance().updateScreen();
			string sdkConfigPath = UrlManagerC.GetInlayFilePath("sdkConfig.txt");
			UnityWebRequest www = UnityWebRequest.Get(sdkConfigPath);
			yield return www.SendWebRequest();
			// A failed SDK config request is ignored, and startup continues without it.
			if (www.isDone && www.error == null)
			{
				ServerConfigC.SdkConfig = www.downloadHandler.text;
			}
			www.Dispose();
			sign = SDKPlatformC.Init();
			// With no sign string, fixed development servers and market values are used. Otherwise
			// the JSON that follows the "sign:" marker supplies the servers. Replace removes every
			// occurrence of that marker, not only the prefix.
			if (string.IsNullOrEmpty(sign))
			{
				SceneData.center_server = "192.168.16.232:4005";
				SceneData.cdn_server = "192.168.16.232:3004";
				SceneData.market = 50001;
				SceneData.channel = "mangotown";
				SceneData._channelID = ServerConfigC.market.ToString();
			}
			else
			{
				UrlConfig urlconfig = new UrlConfig();
				urlconfig.ParseJson(sign.Replace("sign:", ""));
				SceneData.center_server = urlconfig.Center_server;
				SceneData.cdn_server = urlconfig.Cdn_server;
			}
			string resPath = UrlManagerC.GetServerFilePath(RES_PATH) + UrlManagerC.getNowTime();
			www = UnityWebRequest.Get(resPath);
			www.timeout = 20;
			yield return www.SendWebRequest();
			if (www.isDone && www.error == null)
			{
				resPathData = www.downloadHandler.text;
				// Lines in the resource list are keyed by the SDK channel ID, or by the market
				// number when the channel ID is empty.
				string checkStr = string.IsNullOrEmpty(SDKPlatformC.ChannelID) ? SceneData.market.ToString() : SDKPlatformC.ChannelID;
				if (!string.IsNullOrEmpty(resPathData) && !string.IsNullOrEmpty(checkStr))
				{
					GetResPath(checkStr);
				}
			}
			www.Dispose();
			// Next always runs, whether or not the resource list loaded.
			Next();
		}

		private void initSignInfo()
		{
			sign = "ONZIBFBL501wo8MUIqhEhXMtuOxCO4Sp0raqnb6fNbZEF94kXrvR1F5m7mQLK5SU0bVmmWKPen9wBl3dgZ3Ow7cYojAKUZeGe26kdcFPicj/t6UcJcYXBWe2uXWFUlCdHL2ouqSDpnoHjr2sILMrWwA6Gr+mYiSGCHrW9C8syddjQG9CtYgDKp+eV/tUGZvC98t1d+ta3DWL1nuMt8liaIRdvUzciYYh2CsmQNF6JJJ92Xc0d7U=MTYMXSAK";
		}

		private void initPackageInfo()
		{
			SceneData.isMiniPackage = false;
			SceneData.isLuaUnPack = false;
			SceneData.isConfigUnPack = false;
		}

		/// <summary>
		/// Each line has the form key,path or key,path,version. A line applies only when its key
		/// equals checkStr and its path is not "0". A two-field line applies only while
		/// serverRootPath is still empty. A three-field line applies when its version equals
		/// SDKPlatformC.version. Later matches overwrite earlier ones. For example, with version
		/// 1.2 and the lines "7,a" then "7,b,1.2", the root becomes "/a" and then "/b".
		/// </summary>
		private void GetResPath(string checkStr)
		{
			string[] resPathArray = this.resPathData.Split('\n');
			for (int i = 0; i < resPathArray.Length; i++)
			{
				if (resPathArray[i] != null)
				{
					string[] resArry = resPathArray[i].Split(',');
					int arr_len = resArry.Length;
					if ((arr_len == 2 || arr_len == 3) && (checkStr == resArry[0] && resArry[1] != "0") && ((resArry.Length == 2) ? string.IsNullOrEmpty(UrlManagerC.serverRootPath) : (resArry[2] == SDKPlatformC.version)))
					{
						UrlManagerC.serverRootPath = "/" + resArry[1];
						Debug.Log("UrlManagerC.serverRootPath = " + UrlManagerC.serverRootPath);
					}
				}
			}
		}

		private void Next()
		{
			LoadManagerC.getInstance().load(UpdatePathDefineC.inlayFont, 3, new completeDelegateC(onFontLoaded), new errorDelegateC(onFontError));
		}

		private void onFontError(LoadStructC lsc)
		{
			showErrTip(903, lsc.www.url, lsc.www.error);
		}

		private void onFontLoaded(LoadParamC lpc)
		{
			MyUISettingC.font = lpc.font;
			// In mini packages both version files are skipped, and onInlayVersionLoaded is called
			// directly with null. It ignores the null and forces web assemblies.
			if (SceneData.isMiniPackage)
			{
				onInlayVersionLoaded(null);
				new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 20, LangDefineC.getValue(910)));
				return;
			}
			WinParamC wpc = new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 10, LangDefineC.getValue(910)));
			WindowManangerC.getInstance().onWinShowHide(wpc);
			LoadManagerC.getInstance().load(UpdatePathDefineC.webVersionFile + UrlManagerC.getNowTime(), 5, new completeDelegateC(onWebVersionLoaded), new errorDelegateC(onWebVersionError));
		}

		private void onWebVersionError(LoadStructC lsc)
		{
			showErrTip(904, lsc.www.url, lsc.www.error);
		}

		private void onWebVersionLoaded(LoadParamC lpc)
		{
			Dictionary<string, object> dataDic = JsonC.Deserialize(lpc.text) as Dictionary<string, object>;
			this.webDllVersion = long.Parse(dataDic["dll"].ToString());
			WinParamC wpc = new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 20, LangDefineC.getValue(911)));
			WindowManangerC.getInstance().onWinShowHide(wpc);
			LoadManagerC.getInstance().load(UpdatePathDefineC.localVersionFile, 5, new completeDelegateC(onLocalVersionLoaded), new errorDelegateC(onLocalVersionError));
		}

		private void onLocalVersionLoaded(LoadParamC lpc)
		{
			this.localDllVersion = long.Parse(lpc.text);
			WinParamC wpc = new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 30, LangDefineC.getValue(912)));
			WindowManangerC.getInstance().onWinShowHide(wpc);
			LoadManagerC.getInstance().load(UpdatePathDefineC.inlayVersionFile, 5, new completeDelegateC(onInlayVersionLoaded), new errorDelegateC(onInlayVersionError));
		}

		/// <summary>
		/// A missing local version file counts as version 0. Loading continues, and the bundled
		/// version is compared against web only.
		/// </summary>
		private void onLocalVersionError(LoadStructC lsc)
		{
			this.localDllVersion = 0L;
			LoadManagerC.getInstance().load(UpdatePathDefineC.inlayVersionFile, 5, new completeDelegateC(onInlayVersionLoaded), new errorDelegateC(onInlayVersionError));
		}

		private void onInlayVersionError(LoadStructC lsc)
		{
			showErrTip(905, lsc.www.url, lsc.www.error);
		}

		private void onInlayVersionLoaded(LoadParamC lpc)
		{
			if (SceneData.isMiniPackage)
			{
				this.loadDllType = WEB_DLL;
			}
			else
			{
				Dictionary<string, object> dataDic = JsonC.Deserialize(lpc.text) as Dictionary<string, object>;
				this.inlayDllVersion = long.Parse(dataDic["dll"].ToString());
				// A strict comparison decides the source. For example, web 5, local 3 and bundled
				// 4 choose web. Web 3, local 5 and bundled 4 choose local. All three equal choose
				// the bundled copy, because ties never favour web or local.
				if (this.webDllVersion > this.localDllVersion && this.webDllVersion > this.inlayDllVersion)
				{
					this.loadDllType = WEB_DLL;
				}
				else if (this.localDllVersion > this.inlayDllVersion)
				{
					this.loadDllType = LOCAL_DLL;
				}
				else
				{
					this.loadDllType = INLAY_DLL;
				}
			}
			WinParamC wpc = new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 40, LangDefineC.getValue(913)));
			WindowManangerC.getInstance().onWinShowHide(wpc);
			Debug.Log("type:" + this.loadDllType);
			LoadManagerC.getInstance().load(this.getLoadProtoDllPath(this.loadDllType), 6, new completeDelegateC(onProtobufLoaded), new errorDelegateC(onProtobufError));
		}

		private void onProtobufError(LoadStructC lsc)
		{
			// A failed bundled or local load retries once from the web. A web failure ends the
			// chain with an error tip.
			if (this.loadDllType == WEB_DLL)
			{
				showErrTip(906, lsc.www.url, lsc.www.error);
			}
			else
			{
				this.loadDllType = WEB_DLL;
				LoadManagerC.getInstance().load(this.getLoadProtoDllPath(this.loadDllType), 6, new completeDelegateC(onProtobufLoaded), new errorDelegateC(onProtobufError));
			}
		}

		private void onProtobufLoaded(LoadParamC lpc)
		{
			// The protocol assembly is loaded before the work assembly, which is loaded next.
			Assembly.Load(lpc.bytes);
			if (this.loadDllType == WEB_DLL && !SceneData.isMiniPackage)
			{
				// Web downloads are cached on disk so that a later launch can load them as
				// LOCAL_DLL.
				this.writeToLocal(UpdatePathDefineC.localSaveProtoFile, lpc.www.downloadHandler.data);
			}
			WinParamC wpc = new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 70, LangDefineC.getValue(914)));
			WindowManangerC.getInstance().onWinShowHide(wpc);
			LoadManagerC.getInstance().load(this.getLoadWorkDllPath(this.loadDllType), 6, new completeDelegateC(onWorkLoaded), new errorDelegateC(onWorkError));
		}

		private void onWorkError(LoadStructC lsc)
		{
			if (this.loadDllType == WEB_DLL)
			{
				showErrTip(907, lsc.www.url, lsc.www.error);
			}
			else
			{
				// Switching to WEB_DLL here also means onWorkLoaded caches the work assembly and
				// writes the web version.
				this.loadDllType = WEB_DLL;
				LoadManagerC.getInstance().load(this.getLoadWorkDllPath(this.loadDllType), 6, new completeDelegateC(onWorkLoaded), new errorDelegateC(onWorkError));
			}
		}

		private void onWorkLoaded(LoadParamC lpc)
		{
			Assembly workAssembly = Assembly.Load(lpc.bytes);
			if (this.loadDllType == WEB_DLL && !SceneData.isMiniPackage)
			{
				this.writeToLocal(UpdatePathDefineC.localSaveWorkFile, lpc.www.downloadHandler.data);
				// The saved version equals webDllVersion. On the next launch, local then matches
				// web and wins whenever it is newer than the bundled version.
				string txt = this.webDllVersion.ToString("0");
				this.writeToLocal(UpdatePathDefineC.localSaveVersionFile, Encoding.UTF8.GetBytes(txt));
			}
			WinParamC wpc = new WinParamC("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 100, LangDefineC.getValue(915)));
			WindowManangerC.getInstance().onWinShowHide(wpc);
			this.enterGame(workAssembly);
		}

		private void enterGame(Assembly assembly)
		{
			// The entry type is looked up by name and attached to this GameObject.
			Type type = assembly.GetType("GameEnter");
			base.gameObject.AddComponent(type);
			// Setting the flag stops Update from pumping the loader, and all remaining loads are
			// then disposed.
			this.isWwwLoaded = true;
			LoadManagerC.getInstance().disposeAll();
			WinParamC wpc = new WinParamC("TipsWindowC", 2, null);
			WindowManangerC.getInstance().onWinShowHide(wpc);
			wpc = new WinParamC("LoadingScreenWindowC", 2, null);
			WindowManangerC.getInstance().onWinShowHide(wpc);
		}

		/// <summary>
		/// The localized message, the URL and the error text go on three separate lines of the tip
		/// window.
		/// </summary>
		private void showErrTip(int val, string urlStr, string errStr)
		{
			TipsDataC tdc = new TipsDataC();
			tdc.des = LanUtilC.StringProfile(new string[]
			{
				LangDefineC.getValue(val),
				"\n",
				urlStr,
				"\n",
				errStr
			});
			WinParamC wpc = new WinParamC("TipsWindowC", 1, tdc);
			WindowManangerC.getInstance().onWinShowHide(wpc);
		}

		private string getLoadProtoDllPath(int type)
		{
			switch (type)
			{
			case INLAY_DLL:
				return UpdatePathDefineC.inlayProtoFile;
			case LOCAL_DLL:
				return UpdatePathDefineC.localProtoFile;
			case WEB_DLL:
				return UpdatePathDefineC.webProtoFile;
			// An unknown type gives an empty path.
			default:
				return "";
			}
		}

		private string getLoadWorkDllPath(int type)
		{
			switch (type)
			{
			case INLAY_DLL:
				return UpdatePathDefineC.inlayWorkFile;
			case LOCAL_DLL:
				return UpdatePathDefineC.localWorkFile;
			case WEB_DLL:
				return UpdatePathDefineC.webWorkFile;
			default:
				return "";
			}
		}

		private void writeToLocal(string path, byte[] bytes)
		{
			// An empty download is not written, which keeps any existing file.
			if (bytes.Length != 0)
			{
				FileInfo info = new FileInfo(path);
				if (!info.Directory.Exists)
				{
					info.Directory.Create();
				}
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				File.WriteAllBytes(path, bytes);
			}
		}

		private void Update()
		{
			if (!this.isWwwLoaded)
			{
				LoadManagerC.getInstance().check();
			}
		}

		private int loadDllType;

		private string sign = "";
	}
