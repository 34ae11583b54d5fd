/*
 * Builds the text shown over characters and the floating numbers shown over monsters.
 * CreateRoleNameOnGUI makes or reuses a screen-space NGUI label under a shared container, while
 * CreateRoleName makes or reuses a world-space label with a Billboard parented to the character.
 * Both write a title line and the name, then hand the label to the local player or, for other
 * players, to the object and to ObjManager's m_ChgTitleList. CreateBloodLable spawns one billboard
 * label per call and records it in m_list; Update moves, scales and fades each label every frame,
 * destroying it once it rises too high or its parent goes away, and Clear destroys them all at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Pairs a character GUID with its name-and-title label; one is added to ObjManager's
/// m_ChgTitleList for each label made for another player.
/// </summary>
public class ChangeTitle
{
    public long m_GUID = 0;
    public UILabel m_NameAndTitle = null;
}

public class SystemRoleManager : UIBase
{
    private static SystemRoleManager m_Manager = null;
    /// <summary>
    /// Floating number objects created by CreateBloodLable; Update and Clear remove and destroy
    /// them.
    /// </summary>
    private List<GameObject> m_list = null;
    private FontLoadFile m_NameFontFile = null;
    /// <summary>
    /// Offsets are measured upward from the start height: labels are removed past m_BloodMaxY
    /// (2.5), reach full size at m_BloodMaxSizeY (0.3) and are back to m_BloodNormalSize by
    /// m_BloodNormalY (1.5).
    /// </summary>
    private float m_BloodMaxY = 2.5f;
    private float m_BloodMaxSizeY = 0.3f;
    private float m_BloodNormalY = 1.5f;
    /// <summary>
    /// Nothing in this class assigns m_BloodStartY or m_BloodStartSize, so both stay 0. Non-center
    /// labels therefore start at scale 0, and the RIGHT growth phase is measured from offset 0.
    /// </summary>
    private float m_BloodStartY;
    private float m_BloodNormalSize = 0.5f;
    private float m_BloodStartSize;
    private float m_BloodMaxSize = 1.0f;
    private float m_BloodMaxSizeX = 2.5f;

    private GameObject containerObj;

    public SystemRoleManager()
    {
        m_Name = "SystemRoleManager";
        m_list = new List<GameObject>();
    }

    public static SystemRoleManager Get()
    {
        if (m_Manager == null)
        {
            m_Manager = new SystemRoleManager();
        }
        return m_Manager;
    }

    public override void Init()
    {

    }

    public GameObject CreateRoleNameOnGUI(long i_GUID, ref GameObject go, Transform tf, string strName, Color cl, string curTitle, string barracks, string guild)
    {
        // The object for i_GUID supplies the NPC type, the position and the player, other or
        // soldier branch below.
        MyObj tempObj = ObjManager.Get().GetObjByGUID(i_GUID);

        // The container is taken from ScreenFlowWordMgr's m_Title on first use and kept after
        // that.
        if (containerObj == null)
        {
            containerObj = ScreenFlowWordMgr.Get().m_Title;
        }

        UILabel i_Label = null;
        UIFilledSprite i_Hp = null;
        // A passed-in label object is reused and only restyled; a new one is created under the
        // container and starts inactive.
        if (go != null)
        {
            i_Label = go.GetComponent<UILabel>();
        }
        else
        {
            i_Label = NGUITools.AddWidget<UILabel>(containerObj);
            go = i_Label.gameObject;

            //添加血条披风
            if (tempObj.GetNPCType() == (int)NPC_TYPE.OB_NPC_ELITE
            || tempObj.GetNPCType() == (int)NPC_TYPE.OB_NPC_BOSS
            || tempObj.GetNPCType() == (int)NPC_TYPE.OB_NPC_NORMAL
            || tempObj.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
            {
                i_Hp = NGUITools.AddWidget<UIFilledSprite>(go);
            }

            go.SetActiveRecursively(false);
        }
        i_Label.color = cl;
        i_Label.depth = -100;
        i_Label.SetLabel(GameUI.Get().m_MyFont, 0.0f);
        i_Label.SetLabelSize(22);

        // An empty barracks adds nothing; otherwise it is wrapped in brackets and an NGUI color
        // tag and placed before the name.
        if (barracks != string.Empty)
        {
            barracks = "[41e9db]【" + barracks + "】[-] ";
        }

        curTitle = "[dd4dc9]" + curTitle + "[-]";

        // Two lines: the tagged title, then barracks and name.
        i_Label.text = curTitle + '\n'+ barracks +  strName;

        Vector3 pos = tempObj.GetPosition();
        i_Label.cachedTransform.localPosition = Util.getUINameScreenPosition(pos);
        // Scales with the smaller of the width and height ratios to 1024x768: at 1280x720 that is
        // min(1.25, 0.9375) = 0.9375, giving a scale of 13.125 on x and y.
        float scaleMultiple = Mathf.Min(Screen.width / 1024f, Screen.height / 768.0f);
        i_Label.cachedTransform.localScale = new Vector3(14f, 14f, 0.0f) * scaleMultiple;

        // The local player keeps the label as m_NameAndTitle; for another player a new ChangeTitle
        // entry is appended on every call, including calls that reuse go.
        if(i_GUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.m_NameAndTitle = i_Label;
        }
        else if(tempObj as ObjOther != null)
        {
            ChangeTitle ct = new ChangeTitle();
            ct.m_GUID = i_GUID;
            ct.m_NameAndTitle = i_Label;

            ObjManager.Get().m_ChgTitleList.Add(ct);


            (tempObj as ObjOther).m_NameAndTitle = i_Label;
        }
        else if (tempObj as ObjSoldiers != null)
        {
            ObjSoldiers temoSoldier = tempObj as ObjSoldiers;
            // Soldiers replace the whole text with their name in a color tag, dropping the title
            // line.
            i_Label.text = "[00ff00]" + strName + "[-]";
        }
        
        go = i_Label.gameObject;
        return go;
    }

    public GameObject CreateRoleName(long i_GUID, ref GameObject go, Transform tf, Collider collider, string strName, Color cl, string curTitle, string barracks, string guild)
    {
        // A new object gets a UILabel and a Billboard and is parented to tf at 0.3 scale; an
        // existing object keeps its transform.
        if (go == null)
        {
            go = new GameObject();
            go.AddComponent(typeof(UILabel));
            go.AddComponent(typeof(Billboard));
            go.transform.parent = tf;
            go.transform.localScale = new Vector3(0.3f, 0.3f, 0.1f);
        }

        UILabel i_Label = go.GetComponent<UILabel>();
        // Uses m_NameFontFile when it holds a loaded font, otherwise the shared GameUI font.
        if (m_NameFontFile != null && m_NameFontFile.m_Font != null)
        {
            i_Label.SetLabel(m_NameFontFile.m_Font, 0.0f);
        }
        else
        {
            i_Label.SetLabel(GameUI.Get().m_MyFont, 0.0f);
        }
        i_Label.SetLabelSize(22);
        // Unity reports empty bounds for a disabled collider, so the collider is enabled just long
        // enough to read the top of its bounds. The label sits 1.15 above that point, and the
        // collider is left disabled afterwards.
        collider.enabled = true;
        go.transform.localPosition = new Vector3(0, collider.bounds.max.y + 1.15f, 0);
        collider.enabled = false;

        i_Label.color = cl;

        if (barracks != string.Empty)
        {
            barracks = "[0000ff]【" + barracks + "】[-] ";
        }

        if (guild != string.Empty)
        {
            guild = "[880088]" + guild + "[-]";
        }

        // Three lines: title, then barracks and name, then guild; an empty barracks or guild
        // leaves only its separator.
        i_Label.text = "[ff0000]" + curTitle + "[-]" + '\n' + barracks + strName + "\n" + guild;


        MyObj tempObj = ObjManager.Get().GetObjByGUID(i_GUID);
        if (i_GUID == GameMain.m_sGameMain.m_Me.GetGUID())
        {
            GameMain.m_sGameMain.m_Me.m_NameAndTitle = i_Label;
        }
        else if (tempObj as ObjOther != null)
        {
            ChangeTitle ct = new ChangeTitle();
            ct.m_GUID = i_GUID;
            ct.m_NameAndTitle = i_Label;

            ObjManager.Get().m_ChgTitleList.Add(ct);


            (tempObj as ObjOther).m_NameAndTitle = i_Label;
        }
        else if (tempObj as ObjSoldiers != null)
        {
            ObjSoldiers temoSoldier = tempObj as ObjSoldiers;
            // Soldiers show their name followed by the master's name in brackets, replacing the
            // title and guild lines.
            i_Label.text = strName + "[00ffff]【" + temoSoldier.m_GeneralData.m_sMasterName + "】[-]";
        }

        return go;
    }

    public void CreateBloodLable(ObjMonster obj, string blood, Color cl, eBloodLableMoveType type)
    {
        // Returns without creating a label when the monster or its drawn object is missing.
        if (obj == null || obj.m_DrawObj == null)
            return;

        Transform tf = obj.m_DrawObj.m_Obj.transform;

        GameObject go = new GameObject();
        UILabel i_Label = go.AddComponent(typeof(UILabel)) as UILabel;
        Billboard billboard = go.AddComponent(typeof(Billboard)) as Billboard;
        billboard.m_MoveType = type;
        go.transform.parent = tf;
        billboard.m_Parent = tf;

        // The font is chosen by comparing cl with fixed Unity colors; any other color uses the
        // default GameUI font.
        if (cl == Color.red)
        {
            i_Label.SetLabel(GameUI.Get().m_RedTipsFont, 0.0f);
        }
        else if (cl == Color.green)
        {
            i_Label.SetLabel(GameUI.Get().m_GreenTipsFont, 0.0f);
        }
        else if (cl == Color.yellow)
        {
            i_Label.SetLabel(GameUI.Get().m_YellowTipsFont, 0.0f);
        }
        else if (cl == Color.grey)
        {
            i_Label.SetLabel(GameUI.Get().m_BrownTipsFont, 0.0f);
        }
        else if (cl == Color.blue)
        {
            i_Label.SetLabel(GameUI.Get().m_OrangeTipsFont, 0.0f);
        }
        else if (cl == Color.cyan)
        {
            i_Label.SetLabel(GameUI.Get().m_PurpleTipsFont, 0.0f);
        }
        else
        {
            i_Label.SetLabel(GameUI.Get().m_MyFont, 0.0f);
        }

        i_Label.SetLabelSize(24);

        i_Label.text = blood;

        // CENTER labels start at normal size and only rise. LEFT and RIGHT labels start at
        // m_BloodStartSize and first drift sideways, LEFT from the model top and RIGHT from half
        // its height.
        if (type == eBloodLableMoveType.CENTER)
        {
            go.transform.localScale = new Vector3(m_BloodNormalSize, m_BloodNormalSize, m_BloodNormalSize);
            billboard.m_SpeedY = 2f;
            billboard.m_StartY = obj.GetModelHeight();
            billboard.m_MaxSize = m_BloodMaxSize;
        }
        else
        {
            go.transform.localScale = new Vector3(m_BloodStartSize, m_BloodStartSize, m_BloodStartSize);
            billboard.m_SpeedY = 1.2f;
            if (billboard.m_MoveType == eBloodLableMoveType.LEFT)
            {
                billboard.m_SpeedX = -8f;
                billboard.m_StartY = obj.GetModelHeight();
                billboard.m_MaxSize = 1.5f * m_BloodMaxSize;
            }
            else if (billboard.m_MoveType == eBloodLableMoveType.RIGHT)
            {
                billboard.m_SpeedX = 7f;
                billboard.m_StartY = obj.GetModelHeight() * 0.5f;
                billboard.m_MaxSize = m_BloodMaxSize;
            }
        }

        // Placed at the parent plus the billboard's current offset; Update later also adds
        // m_StartY.
        go.transform.position = tf.position + billboard.m_Offset;

        m_list.Add(go);

        obj.BeAttackForBloodBar = true;
    }



    public override void Update()
    {
        for (int i = 0; i < m_list.Count; i++)
        {
            GameObject go = m_list[i];

            if (go == null)
            {
                continue;
            }
            Billboard billboard = go.GetComponent<Billboard>();

            // A label is removed once it has risen past m_BloodMaxY or its parent is gone or
            // inactive; i-- keeps the loop from skipping the entry that moves into this index.
            if (billboard.m_Offset.y > m_BloodMaxY || go.transform.parent == null || !go.transform.parent.gameObject.active)
            {
                m_list.Remove(go);

                if (go != null)
                {
                    GameObject.Destroy(go);
                }
                i--;
            }
            else
            {
                float size = go.transform.localScale.x;
                // CENTER labels only rise at m_SpeedY; their scale is never changed here.
                if (billboard.m_MoveType == eBloodLableMoveType.CENTER)
                {
                    billboard.m_Offset += Time.deltaTime * billboard.m_SpeedY * Vector3.up;
                }
                else if (billboard.m_MoveType == eBloodLableMoveType.LEFT)
                {
                    // LEFT first grows while drifting along the camera's right axis: with a start
                    // size of 0, |x| = 1.25 gives 0 + 1.0 * 1.25 / 2.5 = 0.5.
                    if (Mathf.Abs(billboard.m_Offset.x) < m_BloodMaxSizeX)
                    {
                        size = m_BloodStartSize + (m_BloodMaxSize - m_BloodStartSize) * Mathf.Abs(billboard.m_Offset.x) / m_BloodMaxSizeX;
                        billboard.m_Offset += Time.deltaTime * billboard.m_SpeedX * Camera.mainCamera.transform.right;
                    }
                    else
                    {
                        // It then rises and shrinks toward normal size: y = 0.6 gives 1.0 - 0.5 *
                        // 0.6 / 1.2 = 0.75. Once the size is at or below 0.5, it is no longer
                        // recomputed.
                        if (size > m_BloodNormalSize)
                        {
                            size = m_BloodMaxSize - (m_BloodMaxSize - m_BloodNormalSize) * billboard.m_Offset.y / (m_BloodNormalY - m_BloodMaxSizeY);
                        }
                        billboard.m_Offset += Time.deltaTime * billboard.m_SpeedY * Vector3.up;
                    }
                    go.transform.localScale = new Vector3(size, size, m_BloodStartSize);
                }
                else if (billboard.m_MoveType == eBloodLableMoveType.RIGHT)
                {
                    billboard.m_Offset += Time.deltaTime * billboard.m_SpeedY * Vector3.up;
                    // RIGHT rises every frame. Below y 0.3 it grows and drifts sideways (y 0.15
                    // gives 0.5); between 0.3 and 1.5 it shrinks from 1.0 to 0.5 (y 0.9 gives
                    // 0.75); after that it stays at 0.5.
                    if (billboard.m_Offset.y < m_BloodMaxSizeY)
                    {
                        size = m_BloodStartSize + (m_BloodMaxSize - m_BloodStartSize) * (billboard.m_Offset.y - m_BloodStartY) / (m_BloodMaxSizeY - m_BloodStartY);
                        billboard.m_Offset += Time.deltaTime * billboard.m_SpeedX * Camera.mainCamera.transform.right;
                    }
                    else if (billboard.m_Offset.y < m_BloodNormalY)
                    {
                        size = m_BloodMaxSize - (m_BloodMaxSize - m_BloodNormalSize) * (billboard.m_Offset.y - m_BloodMaxSizeY) / (m_BloodNormalY - m_BloodMaxSizeY);
                    }
                    else
                    {
                        size = m_BloodNormalSize;
                    }
                    go.transform.localScale = new Vector3(size, size, m_BloodStartSize);

                }

                // The position is rebuilt each frame from the parent, so labels follow a moving
                // monster.
                go.transform.position = billboard.m_Parent.position + billboard.m_StartY * Vector3.up + billboard.m_Offset;


                // Fades over the top 70% of the rise: alpha is 1 at y 0.75 and reaches 0 at y 2.5;
                // for example, y 1.625 gives 0.5.
                if (billboard.m_Offset.y > m_BloodMaxY * 0.3f)
                {
                    go.GetComponent<UILabel>().alpha = (m_BloodMaxY - billboard.m_Offset.y) / (m_BloodMaxY * 0.7f);
                }

            }
        }
    }

    public void DestroyBloodLable()
    {

    }

    /// <summary>
    /// Destroys every tracked label and empties the list in one pass, whereas Update removes labels
    /// one at a time.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < m_list.Count; i++)
        {
            GameObject go = m_list[i];

            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }
        m_list.Clear();
    }
}
