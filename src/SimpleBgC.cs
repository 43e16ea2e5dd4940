/*
 * A UITexture image whose texture loads asynchronously from a bundled image path. setSize and the
 * resetBgSize flag only store preferences. onImgLoaded applies them once the texture arrives.
 */
using UnityEngine;


	public class SimpleBgC : DisplayObjectC
	{
		public SimpleBgC(GameObject go) : base(go)
		{
			this.buildShowItem();
		}

		protected override void buildShowItem()
		{
			base.buildShowItem();
			this.mainContent.name = "Image";
			if (this.texture == null)
			{
				this.texture = this.mainContent.AddComponent<UITexture>();
				this.texture.shader = Shader.Find("Unlit/Transparent Colored");
				this.texture.pivot = UIWidget.Pivot.Center;
			}
		}

		public override void setDepth(int d)
		{
			base.setDepth(d);
			this.texture.depth = d;
		}

		/// <summary>
		/// The new values take effect only when the image loads.
		/// </summary>
		public void setSize(int w, int h)
		{
			this.w = w;
			this.h = h;
		}

		public virtual UIWidget.Pivot pivot
		{
			get
			{
				return this.texture.pivot;
			}
			set
			{
				this.texture.pivot = value;
			}
		}

		public void setUrl(string name)
		{
			this._url = UrlManagerC.resName + "/images/" + name;
			this._url = UrlManagerC.GetInlayFilePath(this._url);
			LoadManagerC.getInstance().load(this._url, 1, new completeDelegateC(this.onImgLoaded), null);
		}

		private void onImgLoaded(LoadParamC lpc)
		{
			if (this.isDispose)
			{
				return;
			}
			this.texture.mainTexture = lpc.texture;
			this.texture.transform.localScale = Vector3.one;
			// If either side is 1 and resetBgSize is off, the texture's native size is used. With
			// resetBgSize on, the height becomes bgHeight and the width follows the aspect ratio.
			// For example, a 1024 by 512 texture with bgHeight 640 gives a width of 1280.
			// Otherwise the stored w and h are used.
			if ((this.w == 1 || this.h == 1) && !this.resetBgSize)
			{
				this.texture.SetDimensions(lpc.texture.width, lpc.texture.height);
			}
			else if (this.resetBgSize)
			{
				this.h = WindowManangerC.bgHeight;
				this.w = (int)(this.h * (lpc.texture.width * 1f / lpc.texture.height));
				this.texture.SetDimensions(this.w, this.h);
			}
			else
			{
				this.texture.SetDimensions(this.w, this.h);
			}
			// Depth is reapplied after the texture is assigned.
			this.texture.depth = this.depth;
		}

		private UITexture texture;

		private string _url;

		public bool resetBgSize;

		public int w = 1;

		public int h = 1;
	}
