/*
 * Runs the whole launch against the temporary folders and local CDN set up by LauncherTestC. It
 * checks which source the dlls come from, where the servers and root path come from, what a
 * missing web version file shows, and what a mini package skips.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : LauncherTestC
{
	[Fact]
	public void aFreshInstallLoadsTheWebDllsSavesThemAndEntersTheGame()
	{
		this.putDlls("web/v1/dll");
		this.launch();
		Assert.True(Application.quitCalled);
		Assert.Equal(File.ReadAllBytes(this.dir + "/web/v1/dll/proto.dll"), File.ReadAllBytes(UpdatePathDefineC.localSaveProtoFile));
		Assert.Equal(File.ReadAllBytes(this.dir + "/web/v1/dll/work.dll"), File.ReadAllBytes(UpdatePathDefineC.localSaveWorkFile));
		// The saved version is 2, taken from the web version file {"dll": 2}, which is newer than
		// the built-in 1.
		Assert.Equal("2", File.ReadAllText(UpdatePathDefineC.localSaveVersionFile));
		Assert.Contains(this.go.GetComponentsInChildren<MonoBehaviour>(), m => m.GetType().Name == "GameEnter");
		Assert.Empty(BuildSceneUtilC.root.GetComponentsInChildren<LoadingScreenWindowC>());
	}

	// The dlls stand only where the newest source is, so the game is entered only from there.
	[Theory]
	[InlineData("3", "1", "pd/dll")]
	[InlineData(null, "5", "sa/dll")]
	[InlineData("3", "1", "web/v1/dll")]
	public void theNewestDllsAreLoadedAndAMissingLocalDllFallsBackToTheWeb(string local, string inlay, string dllDir)
	{
		// The web version is 2, and the local file holds a bare number while the built-in one
		// holds JSON. With local 3 and dlls in pd, the local copy wins. With no local file and
		// built-in 5, the built-in dlls win. With local 3 but no local dlls, the web dlls load.
		if (local != null)
		{
			this.write("pd/dll/version.txt", local);
		}
		this.write("sa/dll/version.txt", "{\"dll\": " + inlay + "}");
		this.putDlls(dllDir);
		this.launch();
		Assert.True(Application.quitCalled);
	}

	[Theory]
	[InlineData("1001,a\n1001,b,1.0\n", "/b")]
	[InlineData("1001,b,9.9\n2002,c\n1001,a", "/a")]
	public void theServersComeFromTheSignAndTheRootFromResPath(string resPath, string root)
	{
		// The sign names channel 1001 and version 1.0. In the first row, the line naming version
		// 1.0 wins over the plain 1001 line, giving /b. In the second, 9.9 and channel 2002 do not
		// match, leaving 1001,a, so the root becomes /a.
		this.write("web/res_path.txt", resPath);
		this.write("web" + root + "/dll/version.txt", "{\"dll\": 2}");
		this.putDlls("web" + root + "/dll");
		this.launch();
		Assert.Equal("127.0.0.1:1", SceneData.center_server);
		Assert.Equal("127.0.0.1:" + this.port, SceneData.cdn_server);
		Assert.Equal(root, UrlManagerC.serverRootPath);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void aMissingWebVersionFileShowsTheTipAndOkQuits()
	{
		File.Delete(this.dir + "/web/v1/dll/version.txt");
		// The URL ends in a varying ?t= stamp, so only the start is matched; the 404 comes from
		// the local CDN.
		string text = LangDefineC.getValue(904) + "\nhttp://127.0.0.1:" + this.port + "/v1/dll/version.txt?t=";
		this.launch(() => BuildSceneUtilC.root.GetComponentsInChildren<UILabel>().Any(l => l.text != null && l.text.StartsWith(text)));
		TipsWindowC tip = BuildSceneUtilC.root.GetComponentsInChildren<TipsWindowC>().Single();
		Assert.Contains(tip.gameObject.GetComponentsInChildren<UILabel>(), l => l.text.StartsWith(text) && l.text.Contains("404"));
		UIEventListener ok = tip.gameObject.GetComponentsInChildren<UIEventListener>().Single();
		Assert.False(Application.quitCalled);
		ok.onPress(ok.gameObject, true);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void aMiniPackageSkipsTheVersionFilesLoadsTheWebDllsAndSavesNothing()
	{
		SceneData.isMiniPackage = true;
		File.Delete(this.dir + "/web/v1/dll/version.txt");
		File.Delete(this.dir + "/sa/dll/version.txt");
		this.putDlls("web/v1/dll");
		this.launch();
		Assert.True(Application.quitCalled);
		Assert.False(Directory.Exists(this.dir + "/pd"));
	}
}
