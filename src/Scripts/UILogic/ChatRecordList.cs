/*
 * Keeps a scrolling chat history of at most maxEntries records under panelObj, laying out each
 * message one character at a time as separate NGUI labels. Add reuses the oldest record once the
 * limit is reached and moves the remaining records up. UpdateNewText then builds the new record:
 * an optional name label, then the message split into sections at marker characters, with each
 * text character placed and wrapped by InsertChar. The layout state (pos, temppos, lineheight,
 * RecordObj) is shared across these calls, and the component's own transform scrolls up whenever
 * TotalHeight passes m_ChatHeight.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ChatRecordList : MonoBehaviour
{
    public GameObject panelObj;     //聊天记录面板【GameUI-2-聊天-Panel】
    /// <summary>
    /// Visible height in local units; once TotalHeight exceeds it, UpdateNewText scrolls this
    /// transform up.
    /// </summary>
    public static int m_ChatHeight = 200;      //聊天记录的长度

    private UIAtlas atlas;
    /// <summary>
    /// Incremented per record and wrapped to 0 after passing 10000; used only to name record
    /// GameObjects.
    /// </summary>
    private int count=0;
    /// <summary>
    /// Running suffix that gives each name or glyph GameObject a distinct name; reset only by
    /// Clear.
    /// </summary>
    private int charcount = 0;
    /// <summary>
    /// Height of the line being laid out: the tallest glyph on it so far, or the name label's
    /// height.
    /// </summary>
    private float lineheight = 0;
    private GameObject RecordObj;
    /// <summary>
    /// Sum of the heights of all records still held; a new record is placed at y = -TotalHeight.
    /// </summary>
    public float TotalHeight = 0;
    public int maxEntries;

    /// <summary>
    /// Resting position of this transform, restored by Clear and used as the lower bound when
    /// recycling scrolls back down.
    /// </summary>
    private Vector3 originalpos;
    /// <summary>
    /// Holds each record's root GameObject at the same index as its entry in chatRecords, so both
    /// lists are removed from together.
    /// </summary>
    private List<GameObject> mRecordObjs = new List<GameObject>();
    public List<ViewChatRecord> chatRecords = new List<ViewChatRecord>();
    private List<GameObject> LabelList = new List<GameObject>();
    /// <summary>
    /// Glyphs and name already placed on the current line; all of them are pushed down together
    /// when a taller glyph arrives, and the list is emptied on wrap.
    /// </summary>
    private List<GameObject> LineList = new List<GameObject>();
    /// <summary>
    /// Layout cursor: x is the offset along the current line, y the top of the current line.
    /// </summary>
    private Vector3 pos = Vector3.zero;
    private Vector3 temppos = Vector3.zero;

    void Awake()
    {
        // Cache the transform
        originalpos = transform.localPosition;
    }

    /// <summary>
    /// Section markers in text2: the first opens a text section, the second an emoticon section.
    /// </summary>
    char[] c = new char[] { 'Ф', 'Й' };

    /* * * * * * * * * * * *\
	* Public - Add a chat *
	\ * * * * * * * * * * */

    public class ViewChatRecord
    {

        public GameObject panelObj;
        public string text1;
        public string text2;
        public float height;
        public GameObject para;
    }


    /// <summary>
    /// A null text1 or text2 keeps the value already on the record, which for a reused record is
    /// the old message's text.
    /// </summary>
    public void Add(int who, string text1, string text2)
    {
        // Attempt to use a recorded chat
        ViewChatRecord cr = null;
        if (chatRecords.Count < maxEntries)
        {
            cr = new ViewChatRecord();
        }
        else
        {
            // At the limit the oldest record is reused: its GameObject is destroyed, its height
            // leaves TotalHeight, and the view scrolls back down by that height, but never below
            // originalpos.
            cr = chatRecords[0];
            Destroy(cr.para);
            TotalHeight -= cr.height;
            transform.localPosition -= new Vector3(0, cr.height, 0);
            if (transform.localPosition.y <= originalpos.y)
            {
                transform.localPosition = originalpos;
            }

            mRecordObjs.RemoveAt(0);
            chatRecords.RemoveAt(0);
            // Surviving records move up by the removed height, so the first remaining record sits
            // where the destroyed one was.
            foreach (GameObject go in mRecordObjs)
            {
                go.transform.localPosition += new Vector3(0, cr.height, 0);
            }
        }

        cr.text1 = text1 == null ? cr.text1 : text1;
        cr.text2 = text2 == null ? cr.text2 : text2;
        // Height restarts at 0 because InsertName, InsertChar and the final line height build it
        // up again.
        cr.height = 0;
        chatRecords.Add(cr);
        UpdateNewText(who, cr);
    }

    protected void UpdateNewText(int who, ViewChatRecord curcr)
    {
        if (count > 10000)
        {
            count = 0;
        }
        else
        {
            count++;
        }

        lineheight = 0;
        pos.x = 0f;
        pos.y = -TotalHeight;
        RecordObj = new GameObject("ViewChatRecord" + count);
        curcr.para = RecordObj;
        RecordObj.transform.parent = panelObj.transform;
        RecordObj.layer = panelObj.layer;
        RecordObj.transform.localRotation = Quaternion.identity;
        RecordObj.transform.localScale = Vector3.one;
        Vector3 vpos = panelObj.transform.localPosition;
        // The record root sits at the top-left corner of the panel's BoxCollider, 18 units below
        // its top; for a center of (0,0) and a size of (300,200) that is x = -150, y = 82.
        vpos.x = (panelObj.collider as BoxCollider).center.x - (panelObj.collider as BoxCollider).size.x / 2;
        vpos.y = (panelObj.collider as BoxCollider).center.y + (panelObj.collider as BoxCollider).size.y / 2 - 18;
        RecordObj.transform.localPosition = vpos;
        mRecordObjs.Add(RecordObj);

        // Text before the first marker is never read, because parsing starts at the first marker
        // found.
        int nIndex = curcr.text2.IndexOfAny(c);
        string msg = string.Empty;
        int nType = 0;
        List<Section> listSection = new List<Section>();
        LabelList.Clear();
        LineList.Clear();
        //新聊天信息的发言人
        if (curcr.text1 != string.Empty)
            InsertName(curcr.text1, curcr);

        if (curcr.text2 != string.Empty)
        {
            // Each marker opens a section that runs to the next marker or to the end; for ФhiЙ01
            // the sections are ("hi", text) and ("01", emoticon).
            while (nIndex != -1)
            {
                switch (curcr.text2[nIndex])
                {
                    case 'Ф':     //文字（文字中如有标志符号会自动转换）
                        nType = 0;
                        break;
                    case 'Й':     //表情
                        nType = 1;
                        break;
                    default:
                        nType = 0;
                        break;
                }

                int nNextindex = curcr.text2.IndexOfAny(c, nIndex + 1);
                if (nNextindex != -1)
                {
                    msg = curcr.text2.Substring(nIndex + 1, nNextindex - nIndex - 1);
                }
                else
                {
                    msg = curcr.text2.Substring(nIndex + 1);
                }

                nIndex = nNextindex;
                Section section = new Section();
                section.text = msg;
                section.type = nType;
                listSection.Add(section);
            }

            Color textColor;
            textColor = new Color();
            // A who value other than 0, 1 or 2 leaves the default all-zero Color.
            if (who == 0)
            {
                textColor = Color.white;	// 说话人的颜色
            }
            else if (who == 1)
            {
                textColor = Color.blue;     // 对方说话的颜色
            }
            else if (who == 2)
            {
                textColor = Color.red;
            }

            foreach (Section section in listSection)
            {
                if (section.type == 0)
                {
                    string str = section.text;
                    // Each character of a text section becomes its own label, so InsertChar can
                    // wrap at any character.
                    foreach (char ch in str)
                    {
                        InsertChar(ch.ToString(), textColor, RecordObj, LabelList, LineList, curcr);
                    }
                }
                else if (section.type == 1)
                {
                    InsertFace(section.text, RecordObj, LabelList, LineList, curcr);
                }
            }
        }
        // InsertChar adds a line's height only when it wraps past that line, so the last line's
        // height is added here.
        curcr.height += lineheight;
        temppos = Vector3.zero;
        TotalHeight += curcr.height;

        // Scrolls up by the overflow, but by no more than this record's height. With m_ChatHeight
        // 200, a total of 190 plus a 30-high record overflows by 20 and scrolls 20; a total of 250
        // plus 30 scrolls only 30.
        if (TotalHeight > m_ChatHeight)
        {
            if (TotalHeight - m_ChatHeight < curcr.height)
            {
                transform.localPosition += new Vector3(0, TotalHeight - m_ChatHeight, 0);
            }
            else
            {
                transform.localPosition += new Vector3(0, curcr.height, 0);
            }
        }
    }

    /// <summary>
    /// Places the speaker's name at the left of the record's first line. It measures the name by
    /// adding a BoxCollider sized to the label, reading its height and then destroying the
    /// collider. That height starts the record's height and becomes lineheight, and the name joins
    /// LineList, so a taller first glyph pushes the name down too.
    /// </summary>
    private void InsertName(string text1, ViewChatRecord curpg)
    {
        charcount++;
        GameObject child_name = new GameObject(charcount + "name");
        child_name.transform.parent = RecordObj.transform;
        child_name.layer = RecordObj.layer;
        child_name.transform.localRotation = Quaternion.identity;
        child_name.transform.localScale = Vector3.one;

        UILabel label_name = NGUITools.AddWidget<UILabel>(child_name);
        label_name.pivot = UIWidget.Pivot.BottomLeft;
        label_name.SetLabel(GameUI.Get().m_MyFont, -1);
        label_name.SetLabelSize(22f);
        label_name.text = text1;
        label_name.depth = 0;
        label_name.cachedTransform.localPosition = Vector3.zero;
        label_name.transform.localScale = GameUI.Get().m_DefaultFontScale;
        BoxCollider bb = NGUITools.AddWidgetCollider(child_name);
        temppos.z = -bb.center.z;
        bb.center += temppos;
        temppos = Vector3.zero;
        pos.x = 0;
        pos.y = -TotalHeight;
        child_name.transform.localPosition = pos;
        lineheight = bb.size.y;
        curpg.height += lineheight;
        LineList.Add(child_name);
        Destroy(bb);

    }
    /// <summary>
    /// Positions one single-character label at the cursor and advances the cursor by its width,
    /// which is relativeSize scaled by the font size 22.
    /// </summary>
    private void InsertChar(string s, Color color, GameObject go,List<GameObject> LabelList,List<GameObject> LineList,ViewChatRecord curpg)
    {
        charcount++;
        GameObject child_point = new GameObject(charcount + "char-" + s);
        child_point.transform.parent = go.transform;
        child_point.layer = go.layer;
        child_point.transform.localRotation = Quaternion.identity;
        child_point.transform.localScale = Vector3.one;

        UILabel label = NGUITools.AddWidget<UILabel>(child_point);
        label.pivot = UIWidget.Pivot.BottomLeft;
        label.SetLabel(GameUI.Get().m_MyFont, -1);
        label.SetLabelSize(22f);
        label.text = s;
        label.color = color;
        label.depth = 0;
        label.cachedTransform.localPosition = Vector3.zero;
        label.transform.localScale = GameUI.Get().m_DefaultFontScale;

        Vector2 scale = label.relativeSize * 22;
        temppos = Vector3.zero;
        // Wraps when the glyph would pass the width of this component's own BoxCollider: the
        // finished line's height is added to the record, the cursor returns to x 0, and the new
        // line starts with this glyph's height.
        if (pos.x + scale.x > (gameObject.collider as BoxCollider).size.x)
        {
            temppos.y = scale.y;
            temppos.x = 0;
            pos.x = 0;
            child_point.transform.localPosition -= temppos;
            LineList.Clear();
            curpg.height += lineheight;
            lineheight = scale.y;
            temppos = Vector3.zero;
        }
        // Height already added to the record puts the glyph on the current line, below all earlier
        // lines.
        pos.y = -(TotalHeight + curpg.height);
        child_point.transform.localPosition = pos;
        pos.x += scale.x;
        // A glyph taller than the line grows the record by the difference and pushes this glyph
        // and all earlier glyphs on the line down by it, which keeps their bottom-left pivots
        // level. With lineheight 20 and a 26-high glyph, everything moves down 6.
        if (lineheight != 0 && scale.y > lineheight)
        {
            temppos.y = scale.y - lineheight;
            curpg.height += temppos.y;
            child_point.transform.localPosition -= temppos;
            foreach (GameObject go1 in LineList)
            {
                go1.transform.localPosition -= temppos;
            }
            lineheight = scale.y;
            temppos = Vector3.zero;
        }
        else if (lineheight == 0)
        {
            // The first glyph of a record with no name sets the line height.
            lineheight = scale.y;
        }
        LineList.Add(child_point);

    }

    private void InsertFace(string s, GameObject go, List<GameObject> LabelList, List<GameObject> LineList, ViewChatRecord curpg)
    {
    }
    /* * *  * * * * * *\
	* Public - Clear *
	\ * * * * * * * * */
    public void Clear()
    {
        chatRecords.Clear();
        // Destroying each record root also removes its name and glyph children; the counters and
        // cursor reset, so the next Add starts at the top.
        foreach (GameObject go in mRecordObjs)
        {
            Destroy(go);
        }
        mRecordObjs.Clear();
        count = 0;
        charcount = 0;
        lineheight = 0;
        LabelList.Clear();
        LineList.Clear();
        TotalHeight = 0;
        pos = Vector3.zero;
        temppos = Vector3.zero;
        transform.localPosition = originalpos;
    }

    /// <summary>
    /// One parsed piece of text2: type 0 is text, type 1 an emoticon code.
    /// </summary>
    private class Section
    {
        public int type;
        public string text;
    }
}
