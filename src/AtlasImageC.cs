/*
 * Wraps a sliced sprite that can be clicked. The sprite's image comes from an atlas that is loaded
 * asynchronously. The constructor builds the sprite at once, and setAltas starts the atlas load.
 * onImgLoaded then assigns the atlas and the sprite name, and sizes the sprite. Click delegates
 * are collected in a list. The first registration adds a press listener and a box collider, and
 * onPress then calls each delegate in order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


	public class AtlasImageC : DisplayObjectC
	{
		public AtlasImageC(GameObject go) : base(go)
		{
			// The list must exist before buildShowItem runs, because buildWidget reads list.Count.
			this.list = new List<UIEventListener.VoidDelegate>();
			this.buildShowItem();
		}

		protected override void buildShowItem()
		{
			base.buildShowItem();
			this.buildWidget();
		}

		/// <summary>
		/// Registering the same delegate twice is ignored, so each delegate runs at most once per
		/// press. checkListener runs first, so the collider exists as soon as any handler is added.
		/// </summary>
		public void addClickFuntion(UIEventListener.VoidDelegate value)
		{
			this.checkListener();
			if (this.list.IndexOf(value) == -1)
			{
				this.list.Add(value);
			}
		}

		private void buildWidget()
		{
			if (this.widget == null)
			{
				this.widget = this.mainContent.AddComponent<UISprite>();
				this.widget.pivot = UIWidget.Pivot.Center;
				this.widget.depth = this._depth;
				this.widget.type = UIBasicSprite.Type.Sliced;
				// Handlers added before the sprite existed get their listener wired here.
				// Otherwise checkListener would have returned early without wiring anything.
				if (this.list.Count > 0)
				{
					this.checkListener();
				}
			}
		}

		public void setPivot(UIWidget.Pivot p)
		{
			if (this.widget != null)
			{
				this.widget.pivot = p;
			}
		}

		/// <summary>
		/// The size is kept even while the widget is null, and onImgLoaded applies it later. A size
		/// of 1 by 1 is a sentinel that asks onImgLoaded for the sprite's native size.
		/// </summary>
		public void setSize(int w, int h)
		{
			this._w = w;
			this._h = h;
			if (this.widget != null)
			{
				this.widget.SetDimensions(this._w, this._h);
			}
		}

		/// <summary>
		/// The first call hooks onPress and adds a collider sized to the sprite.
		/// autoResizeBoxCollider keeps that collider matched to later size changes. Later calls
		/// only re-enable the existing listener and collider.
		/// </summary>
		private void checkListener()
		{
			if (this.widget == null)
			{
				return;
			}
			if (this.listener == null)
			{
				this.listener = UIEventListener.Get(this.widget.gameObject);
				this.listener.onPress = new UIEventListener.BoolDelegate(this.onPress);
				this.box = this.widget.gameObject.AddComponent<BoxCollider>();
				this.box.size = new Vector3(this.widget.width, this.widget.height, 0f);
				this.widget.autoResizeBoxCollider = true;
			}
			else
			{
				this.listener.enabled = true;
				this.box.enabled = true;
			}
		}

		public void setAltas(string atlas, string spiteName)
		{
			this.atlas = atlas;
			this.spiteName = spiteName;
			this._url = UrlManagerC.getModelPath("/uiatlas/" + UrlManagerC.fixFileSuffix(atlas));
			LoadManagerC.getInstance().load(this._url, 2, new completeDelegateC(this.onImgLoaded), null);
		}

		/// <summary>
		/// A callback that arrives after dispose is dropped, because the content object has already
		/// been destroyed.
		/// </summary>
		private void onImgLoaded(LoadParamC lpc)
		{
			if (this.isDispose)
			{
				return;
			}
			this.buildWidget();
			this.widget.atlas = lpc.uiatlas;
			this.widget.spriteName = this.spiteName;
			// With a 1 by 1 size, MakePixelPerfect takes the sprite's own size, which is then
			// stored back into _w and _h. For example, setSize(1, 1) followed by a 64 by 32 sprite
			// leaves _w = 64 and _h = 32.
			if (this._w == 1 && this._h == 1)
			{
				this.widget.MakePixelPerfect();
				this._w = this.widget.width;
				this._h = this.widget.height;
			}
			else
			{
				this.widget.SetDimensions(this._w, this._h);
			}
		}

		/// <summary>
		/// Handlers fire on press down, not on release. The content is scaled to 1.1 while pressed
		/// and back to 1 on release.
		/// </summary>
		protected virtual void onPress(GameObject go, bool state)
		{
			if (state)
			{
				for (int i = 0; i < this.list.Count; i++)
				{
					this.list[i](go);
				}
			}
			this.mainContent.transform.localScale = Vector3.one * (state ? 1.1f : 1f);
		}

		public override void setDepth(int d)
		{
			base.setDepth(d);
			if (this.widget != null)
			{
				this.widget.depth = d;
			}
		}

		private List<UIEventListener.VoidDelegate> list;

		private UISprite widget;

		private UIEventListener listener;

		private BoxCollider box;

		private int _w;

		private int _h;

		private string _url;

		private string atlas;

		private string spiteName;
	}
