/*
 * Builds and removes the task title rows under one category. AddLabel creates a row named after
 * the task, with a transparent state sprite, a label, a TaskTitleButton wired to the task and
 * ListItem, and a collider. It then moves every child, the new row included, down by height.
 * DeleLabel unregisters a row and destroys it. Font and atlas are loaded in Start, and again in
 * AddLabel if it runs first.
 */
using UnityEngine;

public class TweenBroad : MonoBehaviour
{
    public WindowTaskBroad m_windowTB;
    private UIAtlas atlas;
    private UIFont uft;
    public ListItem m_listItem;
    public int height = 25;

    void Start()
    {
        uft = GameUI.Get().m_MyFont;
        atlas = m_windowTB.m_taskAtlas;
    }

    // 增加一项
    public void AddLabel(TaskStruct addtask, string sCon)
    {
        if (uft == null)
        {
            uft = GameUI.Get().m_MyFont;
        }

        if (atlas == null)
        {
            atlas = m_windowTB.m_taskAtlas;
        }
        
        GameObject go = new GameObject(sCon);
        go.layer = gameObject.layer;
        
        Transform tf = go.transform;		
        tf.parent = gameObject.transform;		
        // The row starts one height up so the shift below puts it at y = 0: with height 25, an
        // older row at 0 ends at -25.
        tf.localPosition = new Vector3(-0.5f, height, 0);		
        tf.localRotation = Quaternion.identity;		
        tf.localScale = Vector3.one;

        
        UISprite mysprite = go.AddWidget<UISprite>();
        mysprite.gameObject.name = "TaskStateSprite";
        mysprite.transform.localPosition = new Vector3(90, -5, 0);
        mysprite.atlas = atlas;
        mysprite.color = Color.clear;
        mysprite.spriteName = "new";
        mysprite.depth = 3;
        mysprite.pivot = UIWidget.Pivot.TopLeft;

        mysprite.MakePixelPerfect();
		
		
		
        //---label数---
        GameObject go1 = new GameObject(sCon);
        UILabel myLabel = go1.AddComponent<UILabel>();
        go1.transform.parent = go.transform;		
        go1.transform.localPosition = new Vector3(-9, -10, 0);		
        go1.transform.localRotation = Quaternion.identity;		
        go1.transform.localScale = new Vector3(14, 14, 0);
		
        myLabel.pivot = UIWidget.Pivot.TopLeft;
		myLabel.SetLabel(uft);
        myLabel.SetLabelSize(22.0f);
        myLabel.text = sCon;
        TaskTitleButton ttbfordeal = go.AddComponent<TaskTitleButton>();

        //加到按钮关联中
        m_listItem.m_taskTitleBtnList.Add(ttbfordeal);

        //在这里对TaskTitleButton类进行更改
        ttbfordeal.m_listItem = m_listItem;

        ttbfordeal.m_taskStruct = addtask;

        ttbfordeal.m_titleLabel = myLabel;

        ttbfordeal.m_stateSprite = mysprite;

        WindowTaskManager.Get().m_windowTaskBroad.UpdateTaskTitle(ttbfordeal.m_taskStruct);

        //---------移动current兄弟们----------

        MoveUpChildren(-height);

        BoxCollider bc = go.AddWidgetCollider();
        bc.size = new Vector3(100, 18, 0);
        bc.center = new Vector3(40.5f, -17, -2);

        // Rows added while the main window is inactive are deactivated too.
        if (!m_windowTB.m_MainBroadObj.active)
        {
            go.SetActiveRecursively(false);
        }
    }

    //移除
    public void DeleLabel(Transform tf)
    {
        // tf must not be null; the button is removed from the ListItem list before its object is
        // destroyed.
        TaskTitleButton ttb = tf.GetComponent<TaskTitleButton>();
        m_listItem.m_taskTitleBtnList.Remove(ttb);
        // DestroyImmediate takes the row out of the hierarchy at once instead of at frame end.
        GameObject.DestroyImmediate(tf.gameObject);
    }

    private void MoveUpChildren(float xy)
    {
        int count = gameObject.transform.GetChildCount();
        Transform tf = null;
        for (int i = 0; i < count; i++)
        {
            tf = gameObject.transform.GetChild(i);
            // A negative xy moves every child down; a positive one moves them up.
            tf.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y + xy, tf.localPosition.z);
        }
    }
}
