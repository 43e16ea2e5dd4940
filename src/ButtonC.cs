/*
 * A button built from an AtlasImageC background with a centred UILabel on top. Click handlers are
 * forwarded to the image, so only the image's collider receives presses.
 */
using UnityEngine;


	public class ButtonC : DisplayObjectC
	{
		public ButtonC(GameObject go) : base(go)
		{
			this.buildShowItem();
		}

		protected override void buildShowItem()
		{
			base.buildShowItem();
			this.aic = UICreateC.createAtlasImage(this.content, "autoUpdate", "common_btn_01", 0, 0, 120, 45, 0f);
			this.txt = UICreateC.createLabel(this.content, "label", 0, 0, 100, 30, 20);
			this.txt.pivot = UIWidget.Pivot.Center;
			this.txt.gameObject.transform.localPosition = Vector3.zero;
		}

		public void setColor(Color c)
		{
			this.txt.color = c;
		}

		public void setTxt(string str)
		{
			this.txt.text = str;
		}

		public override void setDepth(int d)
		{
			base.setDepth(d);
			this.aic.setDepth(d);
			// The label sits one depth above the image, so the text draws over the background.
			this.txt.depth = d + 1;
		}

		public void addClickFuntion(UIEventListener.VoidDelegate value)
		{
			this.aic.addClickFuntion(value);
		}

		private AtlasImageC aic;

		private UILabel txt;
	}
