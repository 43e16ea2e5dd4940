// Stand-in for NGUI: the widgets keep what the launcher sets on them and draw nothing;
// as the renderer's stand-in, a label prints its text when it changes.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Top,
		Left,
		Center
	}

	public Pivot pivot;

	public int depth;

	public int width = 100;

	public int height = 100;

	public bool autoResizeBoxCollider;

	public Color color;

	public void SetDimensions(int w, int h)
	{
		this.width = w;
		this.height = h;
	}
}

public class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Sliced
	}

	public Type type;
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;

	public string spriteName;

	// The blank atlas holds no sprite sizes, so the sprite keeps the size it has.
	public void MakePixelPerfect()
	{
	}
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public Shader shader;
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Outline
	}

	public enum Overflow
	{
		ResizeHeight
	}

	public Effect effectStyle;

	public Color effectColor;

	public Overflow overflowMethod;

	public int fontSize;

	public UIFont bitmapFont;

	private string _text;

	public string text
	{
		get { return this._text; }
		set
		{
			if (value != this._text)
			{
				Debug.Log(value);
			}
			this._text = value;
		}
	}
}

public class UIPanel : MonoBehaviour
{
	public enum RenderQueue
	{
		StartAt
	}

	public int depth;

	public int startingRenderQueue;

	public RenderQueue renderQueue;

	// The nearest panel above this one.
	public UIPanel parentPanel
	{
		get
		{
			for (Transform t = this.transform.parent; t != null; t = t.parent)
			{
				UIPanel p = t.gameObject.GetComponent<UIPanel>();
				if (p != null)
				{
					return p;
				}
			}
			return null;
		}
	}

	public void Refresh()
	{
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}
