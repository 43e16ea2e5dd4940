/*
 * Opens, updates and closes windows by class name through a single instance that keeps one window
 * per name under BuildSceneUtilC.root. A WinParamC carries the name, show or close, and the data
 * to show. updateScreen copies the screen size into the static sizes and tells every open window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WinParamC
{
	public WinParamC(string winName, int type, object data)
	{
		this.winName = winName;
		this.type = type;
		this.data = data;
	}

	public string winName;

	// 1 shows the window, 2 closes it.
	public int type;

	public object data;
}

public class WindowManangerC
{
	public static int V_width;

	public static int V_height;

	public static int bgWidth;

	public static int bgHeight;

	private static WindowManangerC instance;

	private Dictionary<string, WindowC> wins = new Dictionary<string, WindowC>();

	private int depth;

	public static WindowManangerC getInstance()
	{
		if (instance == null)
		{
			instance = new WindowManangerC();
		}
		return instance;
	}

	public void updateScreen()
	{
		V_width = Screen.width;
		V_height = Screen.height;
		bgWidth = V_width;
		bgHeight = V_height;
		foreach (WindowC win in this.wins.Values)
		{
			win.onScreenResize();
		}
	}

	public void onWinShowHide(WinParamC wpc)
	{
		WindowC win;
		this.wins.TryGetValue(wpc.winName, out win);
		// Closing a window that is not open does nothing, so a repeated close is harmless.
		if (wpc.type == 2)
		{
			if (win != null)
			{
				this.wins.Remove(wpc.winName);
				win.dispose();
			}
			return;
		}
		if (win == null)
		{
			GameObject go = UICreateC.createGameObject(BuildSceneUtilC.root);
			go.name = wpc.winName;
			// winName must name a WindowC type that Type.GetType can find, such as TipsWindowC.
			win = (WindowC)go.AddComponent(Type.GetType(wpc.winName));
			win.winName = wpc.winName;
			// Each new window draws above the ones opened before it.
			this.depth += 100;
			// The first window gets 100 and the second 200. depth is never lowered on close, so a
			// reopened window lands above all earlier ones.
			win.updateWindowDepth(this.depth);
			this.wins[wpc.winName] = win;
		}
		// Showing an already open window only passes it new data; its depth stays the same.
		win.setShowData(wpc.data);
	}
}
