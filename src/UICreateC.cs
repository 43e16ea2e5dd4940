/*
 * Builds UI pieces under a parent GameObject: a plain child, an atlas sprite, a label using the
 * shared bitmap font, and a background that can load an image.
 */
using UnityEngine;

public class UICreateC
{
	public static GameObject createGameObject(GameObject parent)
	{
		GameObject go = new GameObject();
		go.transform.parent = parent.transform;
		return go;
	}

	public static AtlasImageC createAtlasImage(GameObject parent, string atlas, string sprite, int x = 0, int y = 0, int w = 1, int h = 1, float z = 0f)
	{
		AtlasImageC aic = new AtlasImageC(parent);
		aic.setSize(w, h);
		aic.setLocation(x, y, z);
		aic.setAltas(atlas, sprite);
		return aic;
	}

	public static UILabel createLabel(GameObject parent, string name, int x, int y, int w, int h, int fontSize)
	{
		GameObject go = createGameObject(parent);
		go.name = name;
		UILabel label = go.AddComponent<UILabel>();
		// The font is read when the label is made, so a label made before MyUISettingC.font is set
		// keeps a null font.
		label.bitmapFont = MyUISettingC.font;
		label.fontSize = fontSize;
		label.SetDimensions(w, h);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return label;
	}

	public static SimpleBgC createSimpleBgC(GameObject parent, string url, int x, int y, int w, int h, float z)
	{
		SimpleBgC sbg = new SimpleBgC(parent);
		sbg.setSize(w, h);
		sbg.setLocation(x, y, z);
		// A null url skips loading, so the background gets no image here.
		if (url != null)
		{
			sbg.setUrl(url);
		}
		return sbg;
	}
}
