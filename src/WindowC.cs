/*
 * Base for NGUI windows. Start builds the UI and then shows the stored data. setShowData stores
 * data and redraws only after building has set isStart, so data given before Start waits in _data
 * and is shown once the window is built. buildShowItem makes this GameObject the content root with
 * its own UIPanel at _depth, and updateWindowDepth later restacks that panel and every nested
 * panel below it. Subclasses override buildShowItem, calling base first, and showData.
 */
using UnityEngine;
using System;

public delegate void CloseWindowDelegate(WindowC window,object obj);

public class WindowC:MonoBehaviour
{
    public string winName;
	public int childIndex;
	public int layer;
    protected int _depth;
    protected UIPanel contentPanel;
    protected GameObject content;
    protected int offsetDepth = 10;
	protected object _data;

	protected bool isStart;

    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void Start()
    {
        buildShowItem();
        doShowData();
    }
    /// <summary>
    /// 初始化窗口UI
    /// </summary>
    protected virtual void buildShowItem()
    {
		
		// Setting this flag first lets subclass overrides that call base first already count as
		// started.
		isStart = true;

		content = this.gameObject ;
		gameObject.transform.localScale = new Vector3(1,1,1);
		gameObject.transform.localPosition = Vector3.zero;


		contentPanel=content.AddComponent<UIPanel>();
		contentPanel.depth = _depth;
		contentPanel.startingRenderQueue = _depth;
		contentPanel.renderQueue=UIPanel.RenderQueue.StartAt;

        content.transform.localPosition=new Vector3(0,0,0);
        content.transform.localScale=new Vector3(1,1,1);

    }
    /// <summary>
    /// 刷新窗口数据
    /// </summary>
    /// <param name="obj"></param>
    public void setShowData(object obj)
    {
		_data = obj;
        doShowData();
    }
    /// <summary>
    /// 按数据显示UI
    /// </summary>
    private void doShowData()
    {
		if (isStart) {
			showData (_data);
		}
    }
    /// <summary>
    /// 按数据显示UI
    /// </summary>
    /// <param name="obj">数据</param>
		protected virtual void showData(object obj){}
    /// <summary>
    /// 隐藏窗口
    /// </summary>
    protected void hide()
    {

    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void dispose ()
	{
		UnityEngine.Object.Destroy (gameObject);

	}

    /// <summary>
    /// 屏幕分辨率发生改变
    /// </summary>
    public virtual void onScreenResize() { }
    /// <summary>
    /// 窗口深度发生改变
    /// </summary>
    /// <param name="depth"></param>
    public void updateWindowDepth(int depth)
    {
        _depth = depth;
        // Before buildShowItem has run, only the stored depth changes, and buildShowItem applies
        // it to the panel later.
        if (contentPanel != null)
        {
            contentPanel.depth = _depth;
			contentPanel.startingRenderQueue = _depth;
			contentPanel.renderQueue=UIPanel.RenderQueue.StartAt;
            UIPanel[] panels = gameObject.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                if (panels[i] != contentPanel)
                {
                    UIPanel pl = panels[i];
                    // index counts the panel levels between pl and contentPanel, so each nesting
                    // level adds offsetDepth: with _depth 100, a direct child panel gets 110 and a
                    // grandchild panel gets 120.
                    int index = 1;
                    UIPanel parent = pl.parentPanel;
                    while(parent != contentPanel){
                        parent = parent.parentPanel;
                        index++;
                    }
                    pl.depth = _depth+offsetDepth*index;
					pl.startingRenderQueue = _depth+offsetDepth*index;
					pl.renderQueue=UIPanel.RenderQueue.StartAt;
                }
            }
            // Refresh redraws the content panel so the new depth and render queue values take
            // effect.
            contentPanel.Refresh();    
        }

    }
}
