/*
 * Builds a vertical pop-up menu of NGUI image buttons under this object. Additem creates one
 * button per call and stacks it below the previous ones. It wires a press message to a receiver
 * and keeps the list in m_alItems. InitBackground stretches a top-left-pivoted background to cover
 * every added button, both on Start and after each add.
 */
using UnityEngine;
using System.Collections;

public class PopMenuWithImageButton : MonoBehaviour {

    public ArrayList m_alItems;

    public UISlicedSprite background;
    public UIAtlas atlas;

    /// <summary>
    /// Width and height of each menu row, in local units. These sizes also set the background and
    /// collider sizes.
    /// </summary>
    public float itemW = 77;
    public float itemH = 24;
    public float scale = 50;

	// Use this for initialization
	void Start () {
        InitBackground();
	}

    /// <summary>
    /// The background's height is the row height times the item count. With the defaults and 3
    /// items, the background is 77 by 72.
    /// </summary>
    private void InitBackground()
    {
        if (background != null)
        {
            background.pivot = UIWidget.Pivot.TopLeft;
            background.transform.localPosition = new Vector3(0, 0, 0);
            if ( m_alItems != null )
            {
                background.transform.localScale = new Vector3(itemW, itemH * m_alItems.Count, 1);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// call this method to add one item
    /// </summary>
    /// <param name="reciver">receive event who </param>
    /// <param name="funname">receive event how </param>
    /// <param name="spriteName1">sprite normal name</param>
    /// <param name="spriteName2">sprite hover name</param>
    /// <param name="spriteName3">sprite press name</param>
    public void Additem(GameObject reciver, string funname, string spriteName1, string spriteName2 = null, string spriteName3 = null) {
        // Needs a receiver and a normal sprite. If either is missing, nothing is added.
        if (reciver == null) {
            return;
        }

        if (spriteName1 == null) {
            return;
        }

        // Without a function name, the press sends "OnSelectionChange".
        if (funname == null) {
            funname = "OnSelectionChange";
        }

        #region
        if (m_alItems == null)
        {
            m_alItems = new ArrayList();
        }

        GameObject go = new GameObject();
        go.transform.parent = gameObject.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);

        go.AddComponent<BoxCollider>();

        UISprite spritebtn = NGUITools.AddWidget<UISprite>(go);
        spritebtn.atlas = atlas;
        // A starting sprite name. UIImageButton switches among the normal, hover and pressed
        // sprites set below.
        spritebtn.spriteName = "sshshd1";
        spritebtn.depth = 1;

        UIImageButton imagebtn = go.AddComponent<UIImageButton>();
        imagebtn.target = spritebtn;
        imagebtn.target.atlas = atlas;

        m_alItems.Add(imagebtn);

        imagebtn.normalSprite = spriteName1;
        // Hover and pressed sprites default to the normal sprite when not given.
        imagebtn.hoverSprite = (spriteName2 == null) ? (spriteName1) : (spriteName2);
        imagebtn.pressedSprite = (spriteName3 == null) ? (spriteName1) : (spriteName3);

        //设置item 位置，尺寸
        imagebtn.transform.localPosition = new Vector3(0, -itemH * m_alItems.Count, 0);
        imagebtn.transform.localScale = new Vector3(1, 1, 1);
        imagebtn.GetComponent<BoxCollider>().size = new Vector3(itemW, itemH, 1);
        // The collider and sprite are offset by half a row upward. Row k then spans from -k·itemH
        // to -(k−1)·itemH, inside the background's area.
        imagebtn.GetComponent<BoxCollider>().center = new Vector3(itemW / 2, itemH / 2, 1);

        imagebtn.target.transform.localScale = new Vector3(itemW, itemH, 1);
        imagebtn.target.transform.localPosition = new Vector3(itemW / 2, itemH / 2, 0);


        //添加按下 触发事件
        UIButtonMessage hm = imagebtn.gameObject.AddComponent<UIButtonMessage>();
        // The press message goes to reciver under funname.
        hm.functionName = funname;
        hm.target = reciver;
        //指定按下时触发
        hm.trigger = UIButtonMessage.Trigger.OnPress;

        // Resized again so the background covers the new row.
        InitBackground();
        #endregion
    }

}
