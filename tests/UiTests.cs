/*
 * Checks the launcher's UI pieces on their own, built directly under BuildSceneUtilC.root: the
 * loading screen, window order and closing, atlas images, background sizing, and also formateStr,
 * JsonC and a failed load. No CodeUpdateC is added here, so loads finish only through runLoads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class UiTests : LauncherTestC
{
	// A blank 32-bit BMP: the engine stand-in reads an image's size from its bytes.
	private void writeImage(string path, int w, int h)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(this.dir + "/sa/res/images/" + path));
		BinaryWriter bw = new BinaryWriter(File.Create(this.dir + "/sa/res/images/" + path));
		// The file starts with BM in little-endian order, then the whole file size: for 200 by 100
		// that is 54 header bytes plus 80000 pixel bytes, or 80054.
		bw.Write((short)0x4D42);
		bw.Write(54 + w * h * 4);
		bw.Write(0);
		// Pixels start at 54, which is the 14-byte file header plus the 40-byte info header.
		bw.Write(54);
		bw.Write(40);
		bw.Write(w);
		bw.Write(h);
		bw.Write((short)1);
		bw.Write((short)32);
		// Zeros fill the last 24 info-header bytes (compression, image size, resolution, colour
		// counts) and every pixel.
		bw.Write(new byte[24 + w * h * 4]);
		bw.Close();
	}

	private static void show(string winName, int type, object data)
	{
		WindowManangerC.getInstance().onWinShowHide(new WinParamC(winName, type, data));
	}

	[Fact]
	public void theLoadingScreenShowsItsStepFitsItsBackgroundAndFollowsTheScreen()
	{
		this.writeImage("loading/login_bg.jpg", 200, 100);
		show("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 40, "Step {1}%"));
		GameObject win = BuildSceneUtilC.root.GetComponentsInChildren<LoadingScreenWindowC>().Single().gameObject;
		runLoads(() => win.GetComponentsInChildren<UITexture>().Any(t => t.mainTexture != null));
		UITexture bg = win.GetComponentsInChildren<UITexture>().Single();
		UILabel txt = win.GetComponentsInChildren<UILabel>().Single();
		Assert.Equal("Step 40%", txt.text);
		// 784 * 40 / 100 is 31360 / 100, which is 313 after integer division.
		Assert.Equal(784 * 40 / 100, win.GetComponentsInChildren<UISprite>().Single(s => s.depth == 3).width);
		// The 200 by 100 image is scaled by the larger of 1280/200 = 6.4 and 720/100 = 7.2, so it
		// covers the screen at 1440 by 720.
		Assert.Equal(new[] { 1440, 720 }, new[] { bg.width, bg.height });
		Screen.height = 400;
		WindowManangerC.getInstance().updateScreen();
		// -400 / 2 + 10 is -190, so the text sits 10 above the new bottom edge.
		Assert.Equal(-400 / 2 + 10, txt.transform.localPosition.y);
	}

	[Fact]
	public void windowsOpenUpdateCloseAndDrawLaterOnesAbove()
	{
		show("TipsWindowC", 1, new TipsDataC { des = "a" });
		show("LoadingScreenWindowC", 1, LoadingScreenDataC.getData(100, 10, "{1}%"));
		show("TipsWindowC", 1, new TipsDataC { des = "b" });
		Frame.run();
		TipsWindowC tip = BuildSceneUtilC.root.GetComponentsInChildren<TipsWindowC>().Single();
		Assert.Contains(tip.gameObject.GetComponentsInChildren<UILabel>(), l => l.text == "b");
		UIPanel tipPanel = tip.gameObject.GetComponent<UIPanel>();
		// Depths keep growing across tests because the window manager is shared, so only the order
		// is compared.
		Assert.True(BuildSceneUtilC.root.GetComponentsInChildren<LoadingScreenWindowC>().Single().gameObject.GetComponent<UIPanel>().depth > tipPanel.depth);
		UIPanel child = UICreateC.createGameObject(tip.gameObject).AddComponent<UIPanel>();
		UIPanel grandchild = UICreateC.createGameObject(child.gameObject).AddComponent<UIPanel>();
		tip.updateWindowDepth(100);
		// Each nested panel sits 10 above its parent: 100, 110, 120.
		Assert.Equal(new[] { 100, 110, 120 }, new[] { tipPanel.depth, child.depth, grandchild.depth });
		show("TipsWindowC", 2, null);
		show("TipsWindowC", 2, null);
		Assert.Empty(BuildSceneUtilC.root.GetComponentsInChildren<TipsWindowC>());
	}

	[Fact]
	public void anAtlasImageShowsItsSpriteCallsItsListenersOnceAndScalesWhilePressed()
	{
		int clicks = 0;
		UIEventListener.VoidDelegate onClick = go => clicks++;
		AtlasImageC aic = UICreateC.createAtlasImage(BuildSceneUtilC.root, "autoUpdate", "common_btn_01", 5, 6, 30, 40, 0f);
		aic.addClickFuntion(onClick);
		aic.addClickFuntion(onClick);
		aic.setDepth(4);
		UISprite sprite = aic.mainContent.GetComponent<UISprite>();
		runLoads(() => sprite.atlas != null);
		Assert.Equal("common_btn_01", sprite.spriteName);
		Assert.Equal(new[] { 30, 40, 4 }, new[] { sprite.width, sprite.height, sprite.depth });
		Assert.Equal(new Vector3(5f, 6f, 0f), aic.mainContent.transform.localPosition);
		UIEventListener listener = aic.mainContent.GetComponent<UIEventListener>();
		// The click fires on press, once despite the two registrations, and the scale grows by
		// 1.1; release only restores the scale.
		listener.onPress(aic.mainContent, true);
		Assert.Equal(1, clicks);
		Assert.Equal(Vector3.one * 1.1f, aic.mainContent.transform.localScale);
		listener.onPress(aic.mainContent, false);
		Assert.Equal(1, clicks);
		Assert.Equal(Vector3.one, aic.mainContent.transform.localScale);
	}

	[Theory]
	[InlineData(1, 1, 200, 100)]
	[InlineData(50, 60, 50, 60)]
	public void aBackgroundKeepsItsImageSizeOrTheSizeSet(int w, int h, int shownW, int shownH)
	{
		// A set size of 1 by 1 shows the image at its own 200 by 100, while any other size, such
		// as 50 by 60, is kept.
		this.writeImage("bg.bmp", 200, 100);
		SimpleBgC sbg = UICreateC.createSimpleBgC(BuildSceneUtilC.root, "bg.bmp", 0, 0, w, h, 0f);
		UITexture bg = sbg.mainContent.GetComponent<UITexture>();
		runLoads(() => bg.mainTexture != null);
		Assert.Equal(new[] { shownW, shownH }, new[] { bg.width, bg.height });
	}

	[Fact]
	public void formateStrPutsEachPartInItsPlace()
	{
		Assert.Equal("2 of 3, 2", LanUtilC.formateStr(new[] { "{1} of {2}, {1}", "2", "3" }));
	}

	[Fact]
	public void jsonCReadsNestedObjectsAndArrays()
	{
		Dictionary<string, object> dataDic = (Dictionary<string, object>)JsonC.Deserialize("{\"a\": {\"b\": [1, \"x\", {\"c\": true}]}, \"d\": 1.5, \"e\": null}");
		List<object> list = (List<object>)((Dictionary<string, object>)dataDic["a"])["b"];
		// Whole numbers come back as long, so 1 is compared as 1L, while 1.5 stays a double.
		Assert.Equal(new object[] { 1L, "x" }, list.Take(2));
		Assert.Equal(true, ((Dictionary<string, object>)list[2])["c"]);
		Assert.Equal(1.5, dataDic["d"]);
		Assert.Null(dataDic["e"]);
	}

	[Fact]
	public void aFailedLoadCallsItsErrorCallbackWithTheRequest()
	{
		string url = UrlManagerC.GetInlayFilePath("missing.txt");
		LoadStructC failed = null;
		// The missing file makes the read fail and set error, so only the error callback runs;
		// reaching complete fails the test.
		LoadManagerC.getInstance().load(url, 5, lpc => Assert.Fail("loaded"), lsc => failed = lsc);
		runLoads(() => failed != null);
		Assert.Equal(url, failed.www.url);
		Assert.NotNull(failed.www.error);
	}
}
