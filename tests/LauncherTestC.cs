// Runs the launcher as the engine would: frames of the engine stand-in, temporary StreamingAssets and
// persistent data folders, and a CDN on 127.0.0.1 that serves the temporary folder web/.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LauncherTestC : IDisposable
{
	protected string dir = Directory.CreateTempSubdirectory().FullName;

	protected int port;

	protected GameObject go;

	private HttpListener listener = new HttpListener();

	public LauncherTestC()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		this.port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		this.listener.Prefixes.Add("http://127.0.0.1:" + this.port + "/");
		this.listener.Start();
		Task.Run(this.serve);
		Application.streamingAssetsPath = this.dir + "/sa";
		Application.persistentDataPath = this.dir + "/pd";
		Application.quitCalled = false;
		SceneData.serverRootPath = "";
		SceneData.isMiniPackage = false;
		Screen.width = 1280;
		Screen.height = 720;
		this.write("sa/sdkConfig.txt", "sign:{\"center_server\":\"127.0.0.1:1\",\"cdn_server\":\"127.0.0.1:" + this.port + "\",\"channel\":\"1001\",\"version\":\"1.0\"}");
		this.write("sa/res/font/font.unity3d", "");
		this.write("sa/res/uiatlas/autoUpdate.unity3d", "");
		this.write("sa/dll/version.txt", "{\"dll\": 1}");
		this.write("web/res_path.txt", "1001,v1");
		this.write("web/v1/dll/version.txt", "{\"dll\": 2}");
		BuildSceneUtilC.buildScene();
		WindowManangerC.getInstance().updateScreen();
	}

	protected void write(string path, string text)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(this.dir + "/" + path));
		File.WriteAllText(this.dir + "/" + path, text);
	}

	// The stand-in game's dlls, as the work and proto dll.
	protected void putDlls(string path)
	{
		Directory.CreateDirectory(this.dir + "/" + path);
		File.Copy(AppContext.BaseDirectory + "GameWork.dll", this.dir + "/" + path + "/work.dll");
		File.Copy(AppContext.BaseDirectory + "Google.Protobuf.dll", this.dir + "/" + path + "/proto.dll");
	}

	// Adds CodeUpdateC, as the engine does in the first scene, and runs frames until the game quits.
	protected void launch(Func<bool> until = null)
	{
		this.go = new GameObject("CodeUpdate");
		this.go.AddComponent<CodeUpdateC>();
		run(until ?? (() => Application.quitCalled));
	}

	protected static void run(Func<bool> until)
	{
		for (int i = 0; i < 1000 && !until(); i++)
		{
			Frame.run();
			Thread.Sleep(5);
		}
	}

	// Frames in which nothing but the test hands finished loads on.
	protected static void runLoads(Func<bool> until)
	{
		run(() =>
		{
			LoadManagerC.getInstance().check();
			return until();
		});
	}

	private async Task serve()
	{
		try
		{
			while (true)
			{
				HttpListenerContext ctx = await this.listener.GetContextAsync();
				string path = this.dir + "/web" + ctx.Request.Url.AbsolutePath;
				if (File.Exists(path))
				{
					ctx.Response.OutputStream.Write(File.ReadAllBytes(path));
				}
				else
				{
					ctx.Response.StatusCode = 404;
				}
				ctx.Response.Close();
			}
		}
		catch (Exception)
		{
			// the listener stopped
		}
	}

	public void Dispose()
	{
		WindowManangerC.getInstance().onWinShowHide(new WinParamC("TipsWindowC", 2, null));
		WindowManangerC.getInstance().onWinShowHide(new WinParamC("LoadingScreenWindowC", 2, null));
		LoadManagerC.getInstance().disposeAll();
		if (this.go != null)
		{
			UnityEngine.Object.Destroy(this.go);
		}
		UnityEngine.Object.Destroy(BuildSceneUtilC.root);
		this.listener.Stop();
		Directory.Delete(this.dir, true);
	}
}
