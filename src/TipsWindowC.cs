/*
 * Shows a tip message in a window whose OK button quits the application. On build it adds a
 * 450x300 background, an OK button and a black label that grows in height under the shared content
 * object. Each data refresh copies the TipsDataC text into that label.
 */
using UnityEngine;

public class TipsWindowC : WindowC
{
	private  AtlasImageC winBg;
	private ButtonC btn;
	private UILabel txt;


	protected override void buildShowItem ()
	{
		base.buildShowItem ();

		winBg = UICreateC.createAtlasImage(content,"autoUpdate","common_window_003");
		winBg.setDepth(1);
		winBg.setSize(450,300);

		btn = new ButtonC(content);
		btn.setDepth(3);
		btn.setTxt("OK");
		btn.setColor(new Color(116.0F/255F,44F/255F,0F));
		btn.setLocation(0,-100);

		btn.addClickFuntion(onOkClick);

		txt = UICreateC.createLabel(content,"",-200,20,393,200,20);
		txt.effectStyle = UILabel.Effect.None;
		txt.color = Color.black;
		txt.depth = 3;
		txt.overflowMethod = UILabel.Overflow.ResizeHeight;


	}

	void onOkClick(GameObject o){
		Application.Quit();
	}
		

	// show your data.
	protected override void showData(object obj){
		base.showData (obj);
		// If obj is not a TipsDataC, the as cast yields null and reading des throws a
		// NullReferenceException.
		txt.text = (obj as TipsDataC).des;

	}
}

public class TipsDataC
{
	public string des;
}
