/*
 * Drives one newcomer-guide overlay: a bobbing arrow, four optional highlight sprites, a
 * background and three labels, laid out over whichever UI GameObject the current guide step
 * targets. Start registers the component with NewComerGuideManager, caches its child widgets and
 * asks the manager to show the guide. Set takes a GuideSets step, reparents the overlay under the
 * GameObject stored in the manager's m_Dic[group][index] and lays out every piece from the step's
 * fields. Click can forward the click to what lies under the overlay, can hide the guide, and then
 * dispatches on the group number to a GroupN handler. That handler either calls Guide for the next
 * step at once or registers a LoadFunc with LoadCommond that returns false until some board opens,
 * closes or a timer passes, then advances. m_Item is the state they all share, and Update also
 * reads it to make a few steps follow an NPC on screen.
 */
using UnityEngine;
using Games.GlobeDefine;

/// <summary>
/// Lives on the guide overlay prefab root; all widget references below come from fixed child paths
/// looked up in Start.
/// </summary>
public class NewComerGuideBroad : MonoBehaviour {
    private UISprite m_sprIcon;
    private UISlicedSprite m_sprBG;
    private UISprite m_sprKuang;
    private UILabel m_lblContent;
    /// <summary>
    /// The four highlight sprites; Set shows each with alpha 1 and the step's position and scale,
    /// or hides it with alpha 0.
    /// </summary>
    private UISprite m_sprShanLiang1;
    private UISprite m_sprShanLiang2;
    private UISprite m_sprShanLiang3;
    private UISprite m_sprShanLiang4;
    private UILabel m_lblTishi1;
    private UILabel m_lblTishi2;
    /// <summary>
    /// Parent of the arrow sprite; Set rotates and places it by the step's m_iDir, while Update
    /// moves only the arrow inside it.
    /// </summary>
    private Transform m_tfIcon;
    /// <summary>
    /// Current guide step; every GroupN handler and Load callback reads its group and index at the
    /// moment it runs, not when it was registered.
    /// </summary>
    private GuideSets m_Item;

    /// <summary>
    /// Direction of the arrow bob: true while moving up, false while moving down.
    /// </summary>
    private bool m_bIsUp = true;
    /// <summary>
    /// Accumulated arrow offset; Update writes it whole into localPosition, so the arrow's x and z
    /// stay at 0 and only y changes.
    /// </summary>
    private Vector3 m_delta = Vector3.zero;
    private Vector3 m_ScreenPos = Vector3.zero;
    /// <summary>
    /// Scratch vector for the NPC-tracking offsets in Update.
    /// </summary>
    private Vector3 mLocalPos = new Vector3();
    /// <summary>
    /// Makes the path request in Update for group 16 step 1 happen at most once; nothing in this
    /// class sets it back to true.
    /// </summary>
    private bool flag = true;

    public ETimer m_Timer = new ETimer();
    /// <summary>
    /// Shared by group 16 step 1 (polled by LoadYaoShuOver with TimePass(5)) and group 17 steps 2
    /// and 4 (polled by CloseWishPool with TimePass(1)); each of those restarts it with Stop then
    /// Start, so a later restart resets the count for any waiter still polling.
    /// </summary>
    private ETimer mTime = new ETimer();

    // Use this for initialization
    void Start () {
        // Registers with the manager before anything else, so the manager's m_Broad is non-null
        // from here on.
        NewComerGuideManager.Get().m_Broad = this;
        // Each FindChild path must exist in the prefab; if one is missing, FindChild yields null
        // and the GetComponent call throws, leaving the later fields unassigned.
        m_sprBG = transform.FindChild("Sprite (bg)").GetComponent<UISlicedSprite>();
        m_sprIcon = transform.FindChild("Animation/Sprite (2)").GetComponent<UISprite>();
        m_tfIcon = transform.FindChild("Animation");
        // Fetched as UISlicedSprite into a UISprite field, which compiles only because
        // UISlicedSprite is assignable to UISprite.
        m_sprKuang = transform.FindChild("SlicedSprite (diceng)").GetComponent<UISlicedSprite>();
        m_sprShanLiang1 = transform.FindChild("SlicedSprite (Shanliang1)").GetComponent<UISlicedSprite>();
        m_sprShanLiang2 = transform.FindChild("SlicedSprite (Shanliang2)").GetComponent<UISlicedSprite>();
        m_sprShanLiang3 = transform.FindChild("SlicedSprite (Shanliang3)").GetComponent<UISlicedSprite>();
        m_sprShanLiang4 = transform.FindChild("SlicedSprite (Shanliang4)").GetComponent<UISlicedSprite>();
        m_lblContent = transform.FindChild("Label(content)").GetComponent<UILabel>();
        m_lblTishi1 = transform.FindChild("Label(1)").GetComponent<UILabel>();
        m_lblTishi2 = transform.FindChild("Label(2)").GetComponent<UILabel>();

        // Sends SetLabel to this object and all its children, first with the game font and then
        // with -1f; DontRequireReceiver lets children without a SetLabel method ignore it.
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabel", -1f, SendMessageOptions.DontRequireReceiver);

        // Comes after every widget is cached, because Set uses these references without null
        // checks.
        NewComerGuideManager.Get().Show(true);
    }
	
	// Update is called once per frame
	void Update () {
        if (m_sprIcon != null)
        {
            // Moves the arrow at 100 units per second between local y 0 and 35. At 60 fps each
            // frame adds about 1.67, so one sweep takes about 0.35 s. The direction flips only on
            // the frame after y passes a bound, so y slightly overshoots 35 and 0.
            if (m_bIsUp)
            {
                if (m_sprIcon.transform.localPosition.y <= 35)
                {
                    m_delta.y += 100 * Time.deltaTime;
                }
                else
                {
                    m_bIsUp = false;
                }
            }
            else
            {
                if (m_sprIcon.transform.localPosition.y >= 0)
                {
                    m_delta.y -= 100 * Time.deltaTime;
                   
                }
                else
                {
                    m_bIsUp = true;
                }
            }
            // Assigned every frame, which overrides any other change to the arrow's local
            // position.
            m_sprIcon.transform.localPosition = m_delta;
        }

        // For a few hard-coded steps, the overlay follows an NPC. Its world position is projected
        // to screen pixels by the game camera, mapped back into UI space by the UI camera, then
        // nudged in local space and pushed to z -5. This overrides the m_Pos that Set applied,
        // every frame the NPC exists.
        if (m_Item != null && m_Item.m_iGroup == 16 && m_Item.m_iIndex == 1)
        {
            MyObj npc = ObjManager.Get().GetNpcByNpcID(29004003);
            // The first frame the NPC is found, the player is also sent toward it, with
            // NPCDialogManager.MoveToNpc as the arrival callback.
            if (npc != null && flag)
            {
                flag = false;
                GameMain.m_sGameMain.m_Me.FindPathTo(npc.GetPosition(), 3f, new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveToNpc), 29004003);
            }
            if (npc != null)
            {
                // The 4-unit lift aims the overlay above the NPC's position rather than at its
                // feet.
                m_ScreenPos = EEngine.Get().GetCamera().m_Camera.WorldToScreenPoint(npc.GetPosition() + new Vector3(0, 4, 0));
                transform.position = GameUI.Get().m_UICamera.ScreenToWorldPoint(m_ScreenPos);
                mLocalPos = transform.localPosition;
                mLocalPos.x += 15;
                mLocalPos.y += 15;
                mLocalPos.z = -5;
                transform.localPosition = mLocalPos;
            }
        }
        if (m_Item != null && m_Item.m_iGroup == 16 && m_Item.m_iIndex == 2)
        {
            MyObj npc = ObjManager.Get().GetNpcByNpcID(29004006);
            if (npc != null)
            {
                m_ScreenPos = EEngine.Get().GetCamera().m_Camera.WorldToScreenPoint(npc.GetPosition() + new Vector3(0, 4, 0));
                transform.position = GameUI.Get().m_UICamera.ScreenToWorldPoint(m_ScreenPos);
                mLocalPos = transform.localPosition;
                mLocalPos.x += 15;
                mLocalPos.y += 15;
                mLocalPos.z = -5;
                transform.localPosition = mLocalPos;
            }
        }
        // Same tracking as above but without the height lift, so the overlay anchors at the NPC's
        // position.
        if (m_Item != null && m_Item.m_iGroup == 17 && m_Item.m_iIndex == 3)
        {
            MyObj npc = ObjManager.Get().GetNpcByNpcID(29001015);
            if (npc != null)
            {
                m_ScreenPos = EEngine.Get().GetCamera().m_Camera.WorldToScreenPoint(npc.GetPosition());
                transform.position = GameUI.Get().m_UICamera.ScreenToWorldPoint(m_ScreenPos);
                mLocalPos = transform.localPosition;
                mLocalPos.x += 15;
                mLocalPos.y += 15;
                mLocalPos.z = -5;
                transform.localPosition = mLocalPos;
            }
        }
        // Here only y is raised, by 30 local units, with no x offset.
        if (m_Item != null && m_Item.m_iGroup == 28 && m_Item.m_iIndex == 1)
        {
            MyObj npc = ObjManager.Get().GetNpcByNpcID(29001001);
            if (npc != null)
            {
                m_ScreenPos = EEngine.Get().GetCamera().m_Camera.WorldToScreenPoint(npc.GetPosition());
                transform.position = GameUI.Get().m_UICamera.ScreenToWorldPoint(m_ScreenPos);
                mLocalPos = transform.localPosition;
                mLocalPos.y += 30;
                mLocalPos.z = -5;
                transform.localPosition = mLocalPos;
            }
        }   
	}
    /// <summary>
    /// 设置强引导参数
    /// </summary>
    /// <param name="item"></param>
    public void Set(GuideSets item)
    {
        // A null step is ignored and the previous m_Item stays in effect.
        if(item == null)
        {
            return;
        }

        // m_Item is replaced before the lookup, so even when the lookup fails, Update and Click
        // work with the new step.
        m_Item = item;
        bool isExist1 = NewComerGuideManager.Get().m_Dic.ContainsKey(item.m_iGroup);
        // Short-circuits, so the inner dictionary is read only when the group key exists; isExist2
        // true therefore implies isExist1 true.
        bool isExist2 = isExist1 && NewComerGuideManager.Get().m_Dic[item.m_iGroup].ContainsKey(item.m_iIndex);
        

        if(isExist1 && isExist2)
        {
            GameObject ga = NewComerGuideManager.Get().m_Dic[item.m_iGroup][item.m_iIndex];
            // A null target only logs a warning; layout still continues under whatever parent the
            // overlay already had.
            if(ga!= null)
            {
                transform.parent = ga.transform;
            }
            else
            {
                UnityEngine.Debug.LogWarning("go == null");
            }
        }
        else
        {
            // A missing group or index logs which part was absent (true or false for each) and
            // hides the guide, leaving the overlay unmoved.
            UnityEngine.Debug.LogError("没 存在 group :" + isExist1 + "  index:" + isExist2);
            if(NewComerGuideManager.Get().m_Broad != null)
            {
                NewComerGuideManager.Get().Show(false);
            }
            return;
        }

        // Applied after reparenting, so the step's position is relative to its target GameObject.
        transform.localPosition = m_Item.m_Pos;
        transform.localScale = Vector3.one;
        // Restarts the bob upward, but m_delta is not reset, so the arrow continues from its
        // current height.
        m_bIsUp = true;
        
        // The background and its children are active only when the step's m_bisForbid is set.
        m_sprBG.gameObject.SetActiveRecursively(item.m_bisForbid);
        m_sprKuang.transform.localPosition = m_Item.m_KuangPos;
        m_sprKuang.transform.localScale = m_Item.m_KuangScale;
        m_lblContent.transform.localPosition = m_Item.m_ContentPos;
        m_lblContent.text = m_Item.m_sContent;
        m_lblTishi1.text = m_Item.m_sTishi1;
        m_lblTishi2.text = m_Item.m_sTishi2;
        m_lblTishi1.transform.localPosition = m_Item.m_TiShi1Pos;
        m_lblTishi2.transform.localPosition = m_Item.m_TiShi2Pos;


        // Only the first highlight toggles its collider along with its visibility. Hidden
        // highlights keep their last position and scale.
        if (m_Item.m_bIsShanlian1)
        {
            m_sprShanLiang1.alpha = 1.0f;
            m_sprShanLiang1.transform.localPosition = m_Item.m_ShanLiang1Pos;
            m_sprShanLiang1.transform.localScale = m_Item.m_ShanLiang1Scale;

            m_sprShanLiang1.collider.enabled = true;
        }
        else
        {
            
            m_sprShanLiang1.collider.enabled = false;
            m_sprShanLiang1.alpha = 0;
        }

        if(m_Item.m_bIsShanlian2)
        {
            m_sprShanLiang2.alpha = 1.0f;
            m_sprShanLiang2.transform.localPosition = m_Item.m_ShanLiang2Pos;
            m_sprShanLiang2.transform.localScale = m_Item.m_ShanLiang2Scale;
        
        }
        else
        {
            m_sprShanLiang2.alpha = 0;
        }


        if(m_Item.m_bIsShanlian3)
        {
            m_sprShanLiang3.alpha = 1.0f;
            m_sprShanLiang3.transform.localPosition = m_Item.m_ShanLiang3Pos;
            m_sprShanLiang3.transform.localScale = m_Item.m_ShanLiang3Scale;
        
        }
        else
        {
            m_sprShanLiang3.alpha = 0;
        }

        if(m_Item.m_bIsShanlian4)
        {
            m_sprShanLiang4.alpha = 1.0f;
            m_sprShanLiang4.transform.localPosition = m_Item.m_ShanLiang4Pos;
            m_sprShanLiang4.transform.localScale = m_Item.m_ShanLiang4Scale;
        
        }
        else
        {
            m_sprShanLiang4.alpha = 0;
        }

        // m_iDir 1 puts the arrow 140 below with no rotation, 0 puts it 140 above rotated 180, and
        // 3 puts it 150 left rotated 270. Any other value, such as 2, keeps whatever rotation and
        // position an earlier step set. eulerAngles sets world rotation, not local.
        if (m_Item.m_iDir == 1)
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 0);
            m_tfIcon.localPosition = new Vector3(0, -140, 0);

        }
        else if (m_Item.m_iDir == 0)
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 180);
            m_tfIcon.localPosition = new Vector3(0, 140, 0);
        }
        else if (m_Item.m_iDir == 3)
        {
            m_tfIcon.eulerAngles = new Vector3(0, 0, 270);
            m_tfIcon.localPosition = new Vector3(-150, 0, 0);
        }
    }

    /// <summary>
    /// 点击某些特定箭头或按钮后的回调特殊事件
    /// </summary>
    private void Click()
    {

        if(m_Item == null)
        {
            return;
        }

        // With m_bIsDisposeEvent, the click is forwarded so the underlying UI reacts as if the
        // overlay were not there.
        if(m_Item.m_bIsDisposeEvent)
        {
            if (m_Item.m_bisRay)
            {
                RaycastHit hit;
                Vector3 p = transform.position;
                p.z += 10;
                // Casts from the overlay's world position along +z with no distance limit. If
                // nothing is hit, hit.collider is null and nothing is forwarded.
                Physics.Raycast(transform.position, new Vector3(0, 0, 1), out hit);
            
                if(hit.collider != null)
                {
                    hit.collider.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    // Group 9 step 4 also needs the hit object to receive OnSelect after OnClick.
                    if(m_Item.m_iGroup == 9 && m_Item.m_iIndex == 4)
                    {
                        hit.collider.gameObject.SendMessage("OnSelect", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            else
            {
                // Without a ray, the click goes to the parent, which is the target GameObject Set
                // attached the overlay to.
                transform.parent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }

        // Hiding happens before the group handler runs, so a handler that calls Guide can show the
        // next step again.
        if(m_Item.m_bisOnce)
        {
            NewComerGuideManager.Get().Show(false);
        }

        // Groups outside 1–29 get no follow-up. Groups 2, 4 and 21 have empty handlers, so their
        // clicks only do the forwarding and hiding above.
        switch (m_Item.m_iGroup)
        {
            case 1:
                Group1();
                break;
            case 2:
                Group2();
                break;
            case 3:
                Group3();
                break;
            case 4:
                Group4();
                break;
            case 5:
                Group5();
                break;
            case 6:
                Group6();
                break;
            case 7:
                Group7();
                break;
            case 8:
                Group8();
                break;
            case 9:
                Group9();
                break;
            case 10:
                Group10();
                break;
            case 11:
                Group11();
                break;
            case 12:
                Group12();
                break;
            case 13:
                Group13();
                break;
            case 14:
                Group14();
                break;
            case 15:
                Group15();
                break;
            case 16:
                Group16();
                break;
            case 17:
                Group17();
                break;
            case 18:
                Group18();
                break;
            case 19:
                Group19();
                break;
            case 20:
                Group20();
                break;
            case 21:
                Group21();
                break;
            case 22:
                Group22();
                break;
            case 23:
                Group23();
                break;
            case 24:
                Group24();
                break;
            case 25:
                Group25();
                break;
            case 26:
                Group26();
                break;
            case 27:
                Group27();
                break;
            case 28:
                Group28();
                break;
            case 29:
                Group29();
                break;
           
        }

    }

    #region Group1
    private void Group1()
    {
        // Step 1 waits for the NPC dialog with task 1, then shows step 2. Step 2 re-shows itself
        // while its target stays active and otherwise hides the guide.
        switch (m_Item.m_iIndex)
        {
            case 1:
                // The LoadCommond object is not kept; the callback itself carries the wait,
                // returning false until its condition holds.
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadNPCDialog));
                break;
            case 2:

                if (transform.parent.gameObject.active)
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                }
                else
                {
                    NewComerGuideManager.Get().Show(false);
                }
                break;
        }
    }
    private bool LoadNPCDialog()
    {
        // && binds tighter than ||, so this is: board null, or board inactive, or board active
        // with another task id. The last clause dereferences the board only after the null test
        // has failed. Example: board active with taskID 2 returns false, and with taskID 1 it
        // advances.
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
          (NPCDialogManager.Get().m_npcDialogBroad != null&& NPCDialogManager.Get().m_npcDialogBroad.gameObject.active == false ||
            (NPCDialogManager.Get().m_npcDialogBroad.gameObject.active && NPCDialogBroad.s_BaseDialog.taskID != 1)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }
    #endregion

    #region Group2
    private void Group2()
    {
    }
    #endregion

    #region Group3
    private void Group3()
    {
        // Same pattern as group 1, but waiting for dialog task 3.
        switch (m_Item.m_iIndex)
        {
            case 1:

                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadNPCDialog3));
                break;
            case 2:
                if (transform.parent.gameObject.active)
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                }
                else
                {
                    NewComerGuideManager.Get().Show(false);
                }
                break;
        }
    }

    private bool LoadNPCDialog3()
    {
        // Same test as LoadNPCDialog, with task id 3.
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
          (NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.gameObject.active == false ||
            (NPCDialogManager.Get().m_npcDialogBroad.gameObject.active && NPCDialogBroad.s_BaseDialog.taskID != 3)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    #endregion

    #region Group4
    private void Group4()
    {
    }
    #endregion

    #region Group5
    private void Group5()
    {
        // Same pattern as group 1, waiting for dialog task 4.
        switch (m_Item.m_iIndex)
        {
            case 1:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadNPCDialog5));
                break;
            case 2:
                if (transform.parent.gameObject.active)
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                }
                else
                {
                    NewComerGuideManager.Get().Show(false);
                }
                break;
        }
    }
    private bool LoadNPCDialog5()
    {
        // Same test as LoadNPCDialog, with task id 4.
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
          (NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.gameObject.active == false ||
            (NPCDialogManager.Get().m_npcDialogBroad.gameObject.active && NPCDialogBroad.s_BaseDialog.taskID != 4)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }
    #endregion

    #region Group6
    private void Group6()
    {
        // Only step 1 is handled, moving to step 2.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
        }
    }
    #endregion

    #region Group7
    private void Group7()
    {
        // Step 1 moves to 2, step 2 waits for dialog task 6 and then shows 3, and step 3 repeats
        // itself while its target stays active.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadNPCDialog7));
                break;
            case 3:
                if (transform.parent.gameObject.active)
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
                }
                else
                {
                    NewComerGuideManager.Get().Show(false);
                }
                break;
        }

    }

    private bool LoadNPCDialog7()
    {
        // Dialog test with task id 6; on success it jumps to step 3, not 2.
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
          (NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.gameObject.active == false ||
            (NPCDialogManager.Get().m_npcDialogBroad.gameObject.active && NPCDialogBroad.s_BaseDialog.taskID != 6)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    #endregion

    #region Group8
    private void Group8()
    {
        // Same flow as group 7, waiting for dialog task 7.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadNPCDialog8));
                break;
            case 3:
                if (transform.parent.gameObject.active)
                {
                    NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
                }
                else
                {
                    NewComerGuideManager.Get().Show(false);
                }
                break;
        }

    }
    /// <summary>
    /// Dialog test with task id 7, advancing to step 3.
    /// </summary>
    private bool LoadNPCDialog8()
    {
        if (NPCDialogManager.Get().m_npcDialogBroad == null ||
          (NPCDialogManager.Get().m_npcDialogBroad != null && NPCDialogManager.Get().m_npcDialogBroad.gameObject.active == false ||
            (NPCDialogManager.Get().m_npcDialogBroad.gameObject.active && NPCDialogBroad.s_BaseDialog.taskID != 7)))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    #endregion

    #region Group12
    private void Group12()
    {
        // Sequence 1→2, then wait for the role board to open →3, then 3→4 and 4→7. Step 7 hides
        // the guide and waits for the role board to close before showing 8.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadRole));
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 7);
                break;
            case 7:
                NewComerGuideManager.Get().Show(false);
                LoadCommond lc2 = new LoadCommond(new LoadFunc(LoadRoleClose));
                break;
        }
    }

    private bool LoadRole()
    {
        // Waits until the role board exists and is active.
        if (RoleManager.Get().m_Broad == null ||
         (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    private bool LoadRoleClose()
    {
        // Inverse wait: a null board also returns false, so step 8 appears only once the board
        // exists and is inactive.
        if (RoleManager.Get().m_Broad == null ||
         (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == true))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
        return true;
    }
    #endregion

    #region Group9
    private void Group9()
    {
        // Sequence 1→2, wait for the skill board →3, 3→4, 4→5, then wait for the skill board to
        // close →6. Click adds OnSelect at step 4.
        switch (m_Item.m_iIndex)
        {
            case 1:

                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);

                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadSkill));
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                LoadCommond lc2 = new LoadCommond(new LoadFunc(LoadSkillClose));
                break;

        }

    }
    private bool LoadSkill()
    {
        // Waits until the skill board exists and is active.
        if (SkillManager.Get().m_skillBroad == null ||
          (SkillManager.Get().m_skillBroad != null && SkillManager.Get().m_skillBroad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;

    }
    private bool LoadSkillClose()
    {
        // Waits until the skill board exists and is inactive; a null board keeps it waiting.
        if (SkillManager.Get().m_skillBroad == null ||
          (SkillManager.Get().m_skillBroad != null && SkillManager.Get().m_skillBroad.gameObject.active == true))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 6);
        return true;

    }
    #endregion

    #region Group10
    void Group10()
    {
        // The single step waits for the map tips board and then shows step 2.
        switch (m_Item.m_iIndex)
        {
            case 1:

                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadMiapTips));
                break;
        }
    }

    private bool LoadMiapTips()
    {
        // Same open-board test as the other Load callbacks, against MapTipsManager.
        if (MapTipsManager.Get().m_MapTipsBroad == null ||
          (MapTipsManager.Get().m_MapTipsBroad != null && MapTipsManager.Get().m_MapTipsBroad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;

    }

    #endregion

    #region Group 11
    void Group11()
    {
        // Step 1 skips straight to step 11. Step 3 waits for task 11 to appear in the player's
        // m_yijieTaskList.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 11);
                break;
            case 3:
                LoadCommond lc = new LoadCommond(new LoadFunc(LoadA));
                break;
        }
    }

    bool LoadA()
    {
        // Linear scan of the player's task list; an empty list, or one without taskID 11, returns
        // false and keeps polling.
        for(int i = 0; i < GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList.Count; i++)
        {
            if(GameMain.m_sGameMain.m_Me.m_Data.m_yijieTaskList[i].taskID == 11)
            {
                // Uses group 11 as a literal rather than m_Item.m_iGroup; the two agree only while
                // this runs from group 11.
                NewComerGuideManager.Get().Guide(11, 4);
                return true;
            }
        }
        return false;
    }
    #endregion

    #region Group13
    void Group13()
    {
        // Step 1 waits for RewardManager's rotation animation to finish →2, step 2 goes to 3, and
        // step 3 waits for LoadScene →4.
        switch (m_Item.m_iIndex)
        {
            case 1:
                LoadCommond lc = new LoadCommond(new LoadFunc(Loadga));
                break;
            case 2:
               NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
               break;
            case 3:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadScene));
                break;

        }
    }

    private bool Loadga()
    {
        if (!RewardManager.Get().m_IsFinishRotationAni)
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;

    }

    private bool LoadScene()
    {

        // Returns false only when both hold: scene id is not 1001 and the state is
        // GAME_STATE_GAME. Example: scene 1001 advances at once; another scene advances only while
        // the state is something else.
        if (GameMain.m_sGameMain.m_CurSceneID != 1001
            && GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME)
        {
            return false;
        }



        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }
    #endregion

    #region Group14
    void Group14()
    {
        // Sequence 1→2, wait for the bag →3, wait for the tooltip →4, 4→5, then step 5 hands over
        // to group 15 step 1.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc = new LoadCommond(new LoadFunc(LoadBag));
                
                break;
            case 3:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadToolTips));
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                NewComerGuideManager.Get().Guide(15, 1);
                break;
        }
    }


    private bool LoadBag()
    {
        // Waits until the bag board, held as mbd, exists and is active.
        if (BagManager.Get().mbd == null ||
          (BagManager.Get().mbd != null && BagManager.Get().mbd.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    private bool LoadToolTips()
    {
        // Waits until the tooltip board exists and is active.
        if (ToolTipManager.Get().m_Broad == null ||
          (ToolTipManager.Get().m_Broad != null && ToolTipManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }
    #endregion

    #region Group15
    void Group15()
    {
        // After showing step 2, the main board gets CheckDongTianBut when it exists.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                if (MainManager.Get().m_Broad != null)
                {
                    MainManager.Get().m_Broad.CheckDongTianBut();
                }
                break;
      }
    }

    #endregion

    #region Group16
    void Group16()
    {
        // Step 1 walks the player to a fixed point, blocks other input, and advances after the
        // timer passes. Step 2 walks to another point, blocks input and waits for the login-reward
        // board. Step 3 jumps to step 12 and refreshes the VIP button.
        switch (m_Item.m_iIndex)
        {
            case 1:
                // Passes the NPC id 29004003 with the arrival callback; Update also paths to this
                // NPC once for the same step.
                GameMain.m_sGameMain.m_Me.FindPathTo(new Vector3(9.2f, 0.9f, 14), 3f, new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWinPointTo), 29004003);
                mTime.Stop();
                mTime.Start();
                // The input block set here is lifted by LoadYaoShuOver when it advances.
                ForbidOperate.Get().ForbidOtherOperate(true, false);
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadYaoShuOver));
                break;
            case 2:
                GameMain.m_sGameMain.m_Me.FindPathTo(new Vector3(11.7f, 0.9f, 16.6f), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), 29004006);
                ForbidOperate.Get().ForbidOtherOperate(true, false);
                LoadCommond lc2 = new LoadCommond(new LoadFunc(LoadLianXuDengLuJiangLi));
                   
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 12);

                if (MusterManager.Get().mbd != null)
                {
                    MusterManager.Get().mbd.CheckVipBut();
                }
                break;
        }

    }

    private bool LoadYaoShuOver()
    {
        // Polls the shared mTime restarted in Group16; until TimePass(5) is true, input stays
        // blocked.
        if(mTime.TimePass(5))
        {
            ForbidOperate.Get().ForbidOtherOperate(false, false);
            NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
            return true;
        }
        
        return false;
    }
    private bool LoadLianXuDengLuJiangLi()
    {
        // Waits for the login-reward board to be open, then lifts the block set in Group16 step 2
        // and shows step 3.
        if (LianXuDengRuJiangLiManager.Get().m_Board == null ||
          (LianXuDengRuJiangLiManager.Get().m_Board != null && LianXuDengRuJiangLiManager.Get().m_Board.gameObject.active == false))
        {
            return false;
        }
        ForbidOperate.Get().ForbidOtherOperate(false, false);
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    private bool LoadLianXuDengLuJiangLiClose()
    {
        // Continues only when the board is null or inactive, then walks to the NPC, shows tip text
        // 22003, blocks input and starts waiting in LoadWishPool.
        if(LianXuDengRuJiangLiManager.Get().m_Board != null && LianXuDengRuJiangLiManager.Get().m_Board.gameObject.active == true)
        {
            return false;
        }
        GameMain.m_sGameMain.m_Me.FindPathTo(new Vector3(-21, 8.7f, -10.6f), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), 29001015);
        TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(22003));
        LoadCommond lc3 = new LoadCommond(new LoadFunc(LoadWishPool));
        ForbidOperate.Get().ForbidOtherOperate(true, false);
        return true;
    }

    private bool LoadWishPool()
    {
        // Pairs with the block set in LoadLianXuDengLuJiangLiClose: once the wish pool board is
        // open, input is unblocked, the tip removed and step 6 shown.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.gameObject.active == false))
        {
            return false;
        }
        ForbidOperate.Get().ForbidOtherOperate(false, false);
        TipsBoardManager.Get().DeleteTip();
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 6);
        return true;
    }

    private bool LoadForbid()
    {
        // Waits while the wish pool board is missing or its m_BoxHuoBan exists and is active. A
        // null m_BoxHuoBan lets it advance to 7 at once.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan.gameObject.active == true))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 7);
        return true;
    }

    private bool LoadForbid8()
    {
        // Same wait as LoadForbid, but the next step depends on a switch.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan.gameObject.active == true))
        {
            return false;
        }

        // Step 9 when m_newcomeropenvipSwith is set, otherwise 11.
        int x = UISwitch.m_newcomeropenvipSwith  ? 9 : 11;

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, x);
        return true;
    }

    private bool LoadWishPoolRuLai()
    {

        // No condition: it advances to step 8 the first time it is called.
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
        return true;
    }

    private bool LoadForbidRuLai()
    {
        // Same m_BoxHuoBan wait as LoadForbid, then shows step 9.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan.gameObject.active == true))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 9);


        // The VIP button check and the module openings all run only when the muster board exists;
        // the two extra modules also need m_haoliSwitch.
        if (MusterManager.Get().mbd != null)
        {
            MusterManager.Get().mbd.CheckVipBut();

            MainManager.Get().OpenModuleBut(16);

            if (UISwitch.m_haoliSwitch)
            {
                MainManager.Get().FirstOpen(EM_MODULES.MODULES_ChongZhiHuoDong);
                MainManager.Get().FirstOpen(EM_MODULES.MODULES_HaoLi);
            }
        }
        
        return true;
    }
    private bool LoadVip()
    {
        // Waits for the VIP board to open, then chains to a wait for it to close, without
        // advancing here.
        if (VipBoardManager.Get().m_Board == null ||
         (VipBoardManager.Get().m_Board != null && VipBoardManager.Get().m_Board.gameObject.active == false))
        {
            return false;
        }

        LoadCommond lc = new LoadCommond(new LoadFunc(LoadCloseVIP));
        return true;
    }

    private bool LoadCloseVIP()
    {
        // The open test comes first, so a still-open board keeps it polling. A null board ends the
        // wait without advancing, and only an existing inactive board shows step 2.
        if (VipBoardManager.Get().m_Board != null && VipBoardManager.Get().m_Board.gameObject.active == true)
        {
            return false;
        }
        if(VipBoardManager.Get().m_Board == null)
        {
            return true;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    #endregion

    #region Group17
    void Group17()
    {
        // Step 1 blocks input until the wish pool opens →2. Step 2 runs two waits at once. Step 3
        // walks to the NPC and waits for the wish pool →4. Step 4 closes the wish pool after a
        // delay.
        switch (m_Item.m_iIndex)
        {
            case 1:
                ForbidOperate.Get().ForbidOtherOperate(true, false);
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadWishPool17));
                break;
            case 2:
                LoadCommond lc2 = new LoadCommond(new LoadFunc(LoadForbid17));
                // The timer restart sits between the two registrations; LoadForbid17 moves the
                // guide on, while CloseWishPool only hides the pool once the timer passes.
                mTime.Stop();
                mTime.Start();
                LoadCommond lc3 = new LoadCommond(new LoadFunc(CloseWishPool));
                break;

            case 3:
                GameMain.m_sGameMain.m_Me.FindPathTo(new Vector3(-21, 8.7f, -10.6f), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), 29001015);

                LoadCommond lc5 = new LoadCommond(new LoadFunc(LoadWishPool17_4));
                break;
            case 4:
                mTime.Stop();
                mTime.Start();
                LoadCommond lc6 = new LoadCommond(new LoadFunc(CloseWishPool));
                break;

        }

    }
    private bool CloseWishPool()
    {
        // Hides the wish pool after TimePass(1) on the shared timer, and never calls Guide.
        if(mTime.TimePass(1))
        {
            WishPoolManager.Get().Show(false);
            return true;
        }
        return false;
    }

    private bool LoadWishPool17()
    {
        // Lifts the input block set by Group17 step 1 and clears any tip once the wish pool board
        // is open.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.gameObject.active == false))
        {
            return false;
        }
        ForbidOperate.Get().ForbidOtherOperate(false, false);
        TipsBoardManager.Get().DeleteTip();
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    private bool LoadForbid17()
    {
        // Same m_BoxHuoBan wait as LoadForbid, advancing to step 3.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan != null && WishPoolManager.Get().m_WishPoolBroad.m_BoxHuoBan.gameObject.active == true))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    private bool LoadWishPool17_4()
    {
        // Waits for the wish pool board to be open again, then shows step 4.
        if (WishPoolManager.Get().m_WishPoolBroad == null ||
          (WishPoolManager.Get().m_WishPoolBroad != null && WishPoolManager.Get().m_WishPoolBroad.gameObject.active == false))
        {
            return false;
        }
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }
    #endregion

    #region Group 18
    void Group18()
    {
        // Step 1 waits on the open-then-close VIP chain (LoadVip, then LoadCloseVIP →2), and step
        // 2 goes to 3.
        switch (m_Item.m_iIndex)
        {
            case 1:
                LoadCommond lc = new LoadCommond(new LoadFunc(LoadVip));
                break;
            case 2:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
                break;
        }
    
    }
    #endregion

    #region Group19
    void Group19()
    {
        // Steps 1→2 and 3→4→5→6→7 advance directly. Step 2 waits for the general board to open,
        // step 7 for it to close →8, and step 8 opens modules without further guiding.
        switch (m_Item.m_iIndex)
        {

            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadGeneral));
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 6);
                break;
            case 6:
               NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 7);
                break;

            case 7:
                LoadCommond lc2 = new LoadCommond(new LoadFunc(LoadGeneralClose));
                break;

            case 8:

                // Opens the shop module; the two extra modules open only when m_haoliSwitch is
                // set.
                MainManager.Get().FirstOpen(EM_MODULES.MODULES_SHOP);

                if (UISwitch.m_haoliSwitch)
                {
                    MainManager.Get().FirstOpen(EM_MODULES.MODULES_ChongZhiHuoDong);
                    MainManager.Get().FirstOpen(EM_MODULES.MODULES_HaoLi);
                }
                
                break;
              
           
        }
    }

    private bool LoadGeneral()
    {
        // Waits until the general board exists and is active.
        if (GeneralManager.Get().m_Broad == null ||
         (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }

    private bool LoadGeneralClose()
    {
        // Waits until the general board exists and is inactive; a null board keeps it waiting.
        if (GeneralManager.Get().m_Broad == null ||
         (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == true))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
        return true;
    }
    #endregion

    #region { Group 20
    private void Group20()
    {
        // Step 1 goes to 2, and step 2 waits on the same scene test as group 13, then shows 3.
        switch (m_Item.m_iIndex)
        {

            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadScene2));
                break;
        }
    }


    private bool LoadScene2()
    {

        // Same condition as LoadScene: it advances unless the scene differs from 1001 while in
        // GAME_STATE_GAME.
        if (GameMain.m_sGameMain.m_CurSceneID != 1001
            && GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME)
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    #endregion

    #region Group21
    void Group21()
    {
    }
    #endregion

    #region
    void Group22()
    {
        // Step 1→2, step 2 waits for the role board →4, then 4→5 and 5→7. Other indexes, such as
        // 3, get no follow-up.
        switch (m_Item.m_iIndex)
        {
            case 1:

                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadRole20));
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;

            case 5:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 7);
                break;
        
        }

    }


    private bool LoadRole20()
    {
        // Role-board open test that advances to step 4.
        if (RoleManager.Get().m_Broad == null ||
         (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
        return true;
    }

    private bool LoadRole22()
    {
        // Role-board open test that advances to step 8 of whatever group m_Item holds when it
        // fires; group 24 step 2 uses it.
        if (RoleManager.Get().m_Broad == null ||
         (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
        return true;
    }
    #endregion

    #region Group23
    void Group23()
    {
        // Step 1→2, step 2 waits for the general board and registers a target found at run time,
        // then 8→9, and 9 does nothing.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadGeneral19));
                break;
             case 8:
                 NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 9);
                 break;
             case 9:
                 break;
        }
    }


    private bool LoadGeneral19()
    {
        if (GeneralManager.Get().m_Broad == null ||
         (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }
        // The target for step 8 is fetched from the open general board by id 710038. If it is
        // absent, the wait ends with true but the guide does not advance.
        GameObject ga = GeneralManager.Get().m_Broad.GetObjById(710038);
        if (ga == null)
        {
            return true;
        }

        // Overwrites any existing entry, so Set at step 8 finds this object; group 23 must already
        // be a key in m_Dic.
        NewComerGuideManager.Get().m_Dic[23][8] = ga;
        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 8);
        return true;
    }
    #endregion

    #region Group24
    void Group24()
    {
        // Step 5 advances by raising m_Item.m_iIndex to 6 in place, with no Guide call and no
        // relayout, so the next click on the same overlay runs step 6 and hides the guide.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadRole22));
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;
            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;
            case 5:
                m_Item.m_iIndex++;
                break;
            case 6:
                NewComerGuideManager.Get().Show(false);
                break;
        }
    }
    #endregion

    #region Group25
    void Group25()
    {
        // Step 2 waits for the general board and registers step 14's target, then 14→15.
        switch (m_Item.m_iIndex)
        {

            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadGeneral21));
                break;
            case 14:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 15);
                break;

        }
    
    }


    private bool LoadGeneral21()
    {
        if (GeneralManager.Get().m_Broad == null ||
         (GeneralManager.Get().m_Broad != null && GeneralManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }
        // Looks up id 710040; a missing object ends the wait with true without advancing.
        GameObject ga = GeneralManager.Get().m_Broad.GetObjById(710040);
        if (ga == null)
        {
            return true;
        }
        // Unlike group 23, an existing entry at index 14 is kept, and only a missing one is added.
        if(!NewComerGuideManager.Get().m_Dic[25].ContainsKey(14))
        {
            NewComerGuideManager.Get().m_Dic[25].Add(14, ga);
        }
        

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 14);
        return true;
    }

    private bool LoadShop()
    {
        // Waits until the shop board exists and is active, then shows step 12.
        if (ShopManager.Get().m_Broad == null ||
         (ShopManager.Get().m_Broad != null && ShopManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 12);
        return true;
    }
    #endregion

    #region Group26
    void Group26()
    {
        // Same shape as group 24, except that step 6 goes on to step 7 instead of hiding; step 5
        // again only raises the index to 6.
        switch (m_Item.m_iIndex)
        {
            case 1:

                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadRole24));
                break;
            case 3:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 4);
                break;

            case 4:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 5);
                break;

            case 5:
                m_Item.m_iIndex++;
                break;
            case 6:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 7);
                break;
        
        }

    }
    private bool LoadRole24()
    {
        // Role-board open test that advances to step 3.
        if (RoleManager.Get().m_Broad == null ||
         (RoleManager.Get().m_Broad != null && RoleManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    #endregion

    #region Group 27
    void Group27()
    {
        // Only step 1 is handled, moving to step 2.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;
        }

    }
    #endregion

    #region Group 28
    void Group28()
    {
        // Step 1 walks the player to a fixed point next to NPC 29001001, which Update also tracks,
        // and waits for the cover board →2. Step 2 waits for the prepare board →3.
        switch (m_Item.m_iIndex)
        {
            case 1:
                GameMain.m_sGameMain.m_Me.FindPathTo(new Vector3(0.3f, 11.7f, -4.2f), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), 29001001);
                LoadCommond lc = new LoadCommond(new LoadFunc(LoadDanGruidCover));
                break;

            case 2:
                LoadCommond lc1 = new LoadCommond(new LoadFunc(LoadDanGruidPrepare));
                break;

        }
    }

    private bool LoadDanGruidCover()
    {
        // Waits until the cover board exists and is active.
        if (DanGuardCoverManager.Get().m_coverBoard == null ||
          (DanGuardCoverManager.Get().m_coverBoard != null && DanGuardCoverManager.Get().m_coverBoard.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
        return true;
    }

    private bool LoadDanGruidPrepare()
    {
        // Waits until the prepare board exists and is active.
        if (DanGuardPrepareManager.Get().m_prepareBoard == null ||
         (DanGuardPrepareManager.Get().m_prepareBoard != null && DanGuardPrepareManager.Get().m_prepareBoard.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    #endregion

    #region Group29
    void Group29()
    {
        // Step 1 goes to 2; step 2 has no follow-up.
        switch (m_Item.m_iIndex)
        {
            case 1:
                NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 2);
                break;

            case 2:
                break;
        }
    
    }

    private bool LoadJingJi()
    {
        // Waits until the challenge board exists and is active, then shows step 3.
        if(ChallengeManager.Get().m_Broad == null ||
         (ChallengeManager.Get().m_Broad != null && ChallengeManager.Get().m_Broad.gameObject.active == false))
        {
            return false;
        }

        NewComerGuideManager.Get().Guide(m_Item.m_iGroup, 3);
        return true;
    }
    #endregion
}
