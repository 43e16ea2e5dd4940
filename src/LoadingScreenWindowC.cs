/*
 * A full-screen loading window with a background image, a progress bar and a percentage label.
 * showData receives a LoadingScreenDataC and passes it to setProValue. That method sizes the bar
 * fill and formats the text. All positions derive from V_height, which puts the background at the
 * top edge and the bar near the bottom. onScreenResize recomputes those positions.
 */
using System;
using UnityEngine;


	public class LoadingScreenWindowC : WindowC
	{
		protected override void buildShowItem()
		{
			base.buildShowItem();
			this.maxLen = 784;
			int h = WindowManangerC.bgHeight;
			int w = WindowManangerC.bgWidth;
			int offY = -WindowManangerC.V_height / 2;
			this.sbg = UICreateC.createSimpleBgC(this.content, null, 0, 0, 1, 1, 0f);
			this.sbg.depth = -1;
			// resetBgSize makes SimpleBgC size the image to bgHeight and keep its aspect ratio
			// once it loads.
			this.sbg.resetBgSize = true;
			this.sbg.pivot = UIWidget.Pivot.Top;
			this.sbg.setUrl("loading/login_bg.jpg");
			this.sbg.setLocation(0f, -offY);
			this.barBg = UICreateC.createAtlasImage(this.content, "autoUpdate", "login_progress_001_b", 0, 0, 1, 1, 0f);
			this.barBg.setDepth(2);
			this.barBg.setSize(w, 21);
			this.barBg.setLocation(0f, offY + 10);
			this.barSp = UICreateC.createAtlasImage(this.content, "autoUpdate", "login_progress_001_f", 0, 0, 1, 1, 0f);
			this.barSp.setDepth(3);
			this.barSp.setSize(w, 17);
			this.barSp.setLocation(0f, offY + 12);
			// A left pivot keeps the fill's left edge fixed as setProValue changes its width.
			this.barSp.setPivot(UIWidget.Pivot.Left);
			this.proTxt = UICreateC.createLabel(this.content, "proTxt", 0, 0, WindowManangerC.V_width, 18, 18);
			this.proTxt.pivot = UIWidget.Pivot.Center;
			this.proTxt.effectStyle = UILabel.Effect.Outline;
			this.proTxt.effectColor = Color.black;
			this.proTxt.transform.localPosition = new Vector3(0f, offY + 10, 0f);
			this.proTxt.depth = 7;
			// The initial call shows 2 percent, using the "{1}%" template.
			this.setProValue(2, 100, "{1}%");
		}

		private void onCloseClick(GameObject go)
		{
			Debug.Log("onCloseClick");
		}

		/// <summary>
		/// maxVal must be nonzero. The width is maxLen * val / maxVal, clamped between 5 and
		/// maxLen. For example, val 40 and maxVal 100 give 31360 / 100 = 313 pixels and t = 40.
		/// Integer division truncates both values.
		/// </summary>
		public void setProValue(int val, int maxVal, string txt)
		{
			int l = this.maxLen * val / maxVal;
			l = Math.Min(this.maxLen, l);
			l = Math.Max(5, l);
			this.barSp.setSize(l, 15);
			int t = val * 100 / maxVal;
			string str = LanUtilC.formateStr(new string[]
			{
				txt,
				t.ToString()
			});
			this.proTxt.text = str;
		}

		protected override void showData(object obj)
		{
			LoadingScreenDataC lsdc = obj as LoadingScreenDataC;
			this.setProValue(lsdc.curValue, lsdc.maxValue, lsdc.str);
		}

		/// <summary>
		/// These offsets must stay identical to the ones in buildShowItem.
		/// </summary>
		public override void onScreenResize()
		{
			int offY = -WindowManangerC.V_height / 2;
			this.sbg.setLocation(0f, -offY);
			this.barBg.setLocation(0f, offY + 10);
			this.barSp.setLocation(0f, offY + 12);
			this.proTxt.transform.localPosition = new Vector3(0f, offY + 10, 0f);
		}

		private SimpleBgC sbg;

		private AtlasImageC barBg;

		private AtlasImageC barSp;

		private UILabel proTxt;

		private int maxLen;
	}
