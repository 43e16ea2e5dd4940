/*
 * Runs downloads across frames through one shared instance. load starts a request and queues it.
 * check, called each frame, takes each finished request off the queue. It gives a failed request
 * to its error callback, or turns the data into a LoadParamC shaped by the type and passes it to
 * complete. disposeAll drops every pending request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public delegate void completeDelegateC(LoadParamC lpc);

public delegate void errorDelegateC(LoadStructC lsc);

public class LoadParamC
{
	public UnityWebRequest www;

	public Texture2D texture;

	public UIAtlas uiatlas;

	public UIFont font;

	public string text;

	public byte[] bytes;
}

public class LoadStructC
{
	public UnityWebRequest www;

	public int type;

	public completeDelegateC complete;

	public errorDelegateC error;
}

// Types: 1 texture, 2 NGUI atlas, 3 NGUI font, 5 text, 6 bytes.
public class LoadManagerC
{
	private static LoadManagerC instance;

	private List<LoadStructC> list = new List<LoadStructC>();

	public static LoadManagerC getInstance()
	{
		if (instance == null)
		{
			instance = new LoadManagerC();
		}
		return instance;
	}

	public void load(string url, int type, completeDelegateC complete, errorDelegateC error)
	{
		LoadStructC lsc = new LoadStructC();
		lsc.www = UnityWebRequest.Get(url);
		lsc.type = type;
		lsc.complete = complete;
		lsc.error = error;
		lsc.www.SendWebRequest();
		this.list.Add(lsc);
	}

	// Called each frame: hands each finished request to its callback.
	public void check()
	{
		// FindAll works on a copy, so a callback that calls load or disposeAll does not break this
		// loop; a request added by a callback waits for the next check.
		foreach (LoadStructC lsc in this.list.FindAll(l => l.www.isDone))
		{
			// A callback may have called disposeAll.
			if (!this.list.Remove(lsc))
			{
				continue;
			}
			// A failed request never reaches complete. Its error callback may be null, and the
			// request is disposed either way.
			if (lsc.www.error != null)
			{
				if (lsc.error != null)
				{
					lsc.error(lsc);
				}
				lsc.www.Dispose();
				continue;
			}
			LoadParamC lpc = new LoadParamC();
			lpc.www = lsc.www;
			byte[] data = lsc.www.downloadHandler.data;
			// Type 4, or any other unlisted type, leaves lpc with only www set.
			switch (lsc.type)
			{
			case 1:
				lpc.texture = new Texture2D(2, 2);
				lpc.texture.LoadImage(data);
				break;
			case 2:
				// Only the first UIAtlas in the bundle is kept.
				lpc.uiatlas = AssetBundle.LoadFromMemory(data).LoadAllAssets<UIAtlas>()[0];
				break;
			case 3:
				lpc.font = AssetBundle.LoadFromMemory(data).LoadAllAssets<UIFont>()[0];
				break;
			case 5:
				lpc.text = lsc.www.downloadHandler.text;
				break;
			case 6:
				lpc.bytes = data;
				break;
			}
			// complete is called without a null check, so a request that succeeds needs one.
			lsc.complete(lpc);
			// The request is disposed once complete returns, so a callback can rely on lpc.www
			// only during the call.
			lsc.www.Dispose();
		}
	}

	public void disposeAll()
	{
		this.list.ForEach(l => l.www.Dispose());
		this.list.Clear();
	}
}
