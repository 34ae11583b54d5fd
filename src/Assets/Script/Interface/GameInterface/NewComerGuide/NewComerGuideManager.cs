/*
 * Runs the step-by-step newcomer guide. Guide(group, step) resets the one shared step record
 * m_CurItem and may rewrite the step or open a module button. It then calls one GroupN method,
 * which fills the record with fixed positions, frame sizes and a text looked up by id, and finally
 * shows the board. Show(bool) requests the board resource once; while the board object exists, it
 * either activates the board and hands it the record, or hides it, stops its timer and reparents
 * it under the UI camera's Anchor. The class is a lazily created singleton reached through Get(),
 * and IsNeed reads the player's newcomer flag bits to tell whether a group's guide is still
 * pending.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class NewComerGuideManager: UIBase
{
    // Guide groups the server names (RecvNewComerGuidMsg) that first wait for a board: the first guide after the
    // notice board closes, the map (group 10 on WorldMapBroad/MapTipsBroad), the reward draw (group 13 on
    // RewardBroad), after the map is closed, after the countdown of the HUD.
    public enum ISDOINGCODEWORD
    {
        /// <summary>
        /// Matches no group number; Guide only has cases for groups 1 to 29.
        /// </summary>
        DOINGNOTHING = 0,
        /// <summary>
        /// Equals group 1. Step 1 of Group1 also starts the GuideTask animation.
        /// </summary>
        DOINGANNOUNCEMENTEND = 1,
        /// <summary>
        /// Equals group 10. Guide keeps its index unchanged and opens no module button, because 10
        /// is in Guide's fixed list.
        /// </summary>
        DOINGMAP = 10,
        /// <summary>
        /// Equals group 13, which is also in Guide's fixed list, so the requested index reaches
        /// Group13 as given.
        /// </summary>
        DOINGREWARD = 13,
        /// <summary>
        /// Equals group 16; Group16 has steps 1 to 3 and a separate step 12.
        /// </summary>
        DOINGCLOSEMAP = 16,
        /// <summary>
        /// Equals group 20, for which Guide always turns a step-1 request into step 2.
        /// </summary>
        DOINGZHAOBINGOVER = 20,
    }

    // A guide named by the server starts at its first step.
    public enum EGUIDESTATUS
    {
        /// <summary>
        /// Value 1 is the mindex Guide receives. For groups outside Guide's fixed list, it is
        /// bumped to 2 unless MainBroad.s_bBeginHide is set.
        /// </summary>
        UNDONE = 1,
    }

    // The skill guide (group 9) follows the lost boss fight of tasks 8 and 9.
    public enum GuideType
    {
        /// <summary>
        /// Guide routes 9 to Group9. Because 9 is not in Guide's fixed list, reaching step 2 also
        /// calls MainManager.OpenModuleBut(9) first.
        /// </summary>
        G_bosslose = 9,
    }

    /// <summary>
    /// Backing field of the singleton. It is created on the first Get call and never reset in this
    /// class.
    /// </summary>
    static NewComerGuideManager m_Manager;
    /// <summary>
    /// Board that displays m_CurItem. This class never assigns it; both Show overloads treat null
    /// as not yet available and then only record state and request the load.
    /// </summary>
    public NewComerGuideBroad m_Broad = null;
	/// <summary>
	/// Per-group GameObject maps keyed by group number. After Init every key from 1 to 29 has an
	/// empty inner dictionary; reading any other key with the indexer throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int,Dictionary<int,GameObject>> m_Dic = new Dictionary<int, Dictionary<int, GameObject>>();
    /// <summary>
    /// The single step record shared by every GroupN method. Guide clears it, sets group and index,
    /// lets one GroupN method fill it, then Show(true) passes it to the board.
    /// </summary>
    GuideSets m_CurItem = new GuideSets();

    public NewComerGuideManager()
    { }

    /// <summary>
    /// Lazy singleton accessor: the first call constructs the manager and later calls return the
    /// same object. It does not run Init, so m_Dic stays empty until Init is called on that
    /// instance.
    /// </summary>
    static public NewComerGuideManager Get()
    {
        if (m_Manager == null)
            m_Manager = new NewComerGuideManager();

        return m_Manager;
    }

    /// <summary>
    /// Sets the names used by the UI base and the loader, then fills m_Dic. Calling Init twice on
    /// the same instance throws ArgumentException, because Dictionary.Add rejects a key that is
    /// already present.
    /// </summary>
    public override void Init()
    {
        m_Name = "NewComerGuideManager";
        // m_SrcName is the resource name passed to EUI.Get().Load on the first Show call.
        m_SrcName = "NewComerGuideBroad";
		// Keys match the group numbers Guide dispatches, and all 29 are added. The out-of-order
		// additions (12 before 9, 21 before 20, 26 before 25) have no effect on lookups.
		m_Dic.Add(1,new Dictionary <int,GameObject>());
		m_Dic.Add(2,new Dictionary <int,GameObject>());
		m_Dic.Add(3,new Dictionary <int,GameObject>());
		m_Dic.Add(4,new Dictionary <int,GameObject>());
		m_Dic.Add(5,new Dictionary <int,GameObject>());
		m_Dic.Add(6,new Dictionary <int,GameObject>());
		m_Dic.Add(7,new Dictionary <int,GameObject>());
		m_Dic.Add(8,new Dictionary <int,GameObject>());
		m_Dic.Add(12,new Dictionary <int,GameObject>());
		m_Dic.Add(9,new Dictionary <int,GameObject>());
		m_Dic.Add(10,new Dictionary <int,GameObject>());
		m_Dic.Add(11,new Dictionary <int,GameObject>());
		m_Dic.Add(13,new Dictionary <int,GameObject>());
		m_Dic.Add(14,new Dictionary <int,GameObject>());
		m_Dic.Add(15,new Dictionary <int,GameObject>());
		m_Dic.Add(16,new Dictionary <int,GameObject>());
		m_Dic.Add(17,new Dictionary <int,GameObject>());
		m_Dic.Add(18,new Dictionary <int,GameObject>());
		m_Dic.Add(19,new Dictionary <int,GameObject>());
		m_Dic.Add(21,new Dictionary <int,GameObject>());
		m_Dic.Add(20,new Dictionary <int,GameObject>());
		m_Dic.Add(22,new Dictionary <int,GameObject>());
		m_Dic.Add(23,new Dictionary <int,GameObject>());
		m_Dic.Add(24,new Dictionary <int,GameObject>());
		m_Dic.Add(26,new Dictionary <int,GameObject>());
		m_Dic.Add(25,new Dictionary <int,GameObject>());
		m_Dic.Add(27,new Dictionary <int,GameObject>());
		m_Dic.Add(28,new Dictionary <int,GameObject>());
		m_Dic.Add(29,new Dictionary <int,GameObject>());
    }

    /// <summary>
    /// Opens or closes the guide board. The first call with either argument requests the board
    /// resource, and only once, because m_is_SendLoad is set before the request. Showing must come
    /// after the record is filled, since Set receives m_CurItem as it stands.
    /// </summary>
    public override void Show(bool isShow)
    {
        // Recorded before any null check, so it holds the last request even while m_Broad is still
        // null.
        m_isOpen = isShow;
        // This guard makes the load request happen only on the first call, whether that call shows
        // or hides.
        if(!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        // Without a board, nothing beyond m_isOpen and the load request changes.
        if (m_Broad != null)
        {
            if (isShow)
            {
                m_Broad.gameObject.SetActiveRecursively(isShow);
                // Set runs after activation and receives the record Guide has just built, so Guide
                // calls Show(true) only after the GroupN method has run.
                m_Broad.Set(m_CurItem);
            }
            else
            {
                m_Broad.gameObject.SetActiveRecursively(isShow);
                // The board's m_Timer is stopped on every hide and dereferenced without a check,
                // so a board must carry a timer before it can be hidden.
                m_Broad.m_Timer.Stop();
                // Each hide moves the board under the child named Anchor of the UI camera's
                // transform.
                m_Broad.gameObject.transform.parent = GameUI.Get().m_UICamera.transform.FindChild("Anchor");
            }
        }
    }

    /// <summary>
    /// Toggle with no argument. With no board it calls Show(true), which also triggers the one-time
    /// load; otherwise it shows or hides according to the inverse of the board's current active
    /// flag.
    /// </summary>
    public override void Show()
    {
        if (m_Broad == null)
            Show(true);
        else
        {
            // GameObject.active is the object's own flag, which Show(bool) sets through
            // SetActiveRecursively.
            bool isshow = m_Broad.gameObject.active;
            Show(!isshow);
        }
    }

    /// <summary>
    /// Returns true when group groupid's guide is still pending. Group n uses bit n-1 of the
    /// player's m_iNewComerFlag, and a clear bit means the guide is needed. C# takes an int shift
    /// count modulo 32, so group 33 tests the same bit as group 1 and group 0 tests the sign bit.
    /// </summary>
    bool IsNeed(int groupid, System.Object val = null)
    {
        // Example: groupid 3 tests the mask 1 << 2 = 4. A flag of 5 (binary 101) gives 4, so the
        // method returns false; a flag of 3 (binary 011) gives 0, so it returns true.
        int val1 = GameMain.m_sGameMain.m_Me.m_Data.m_iNewComerFlag & (1 << (groupid - 1));
        if (val1 == 0)
            return true;
        return false;
    }

    /// <summary>
    /// Entry point for one guide step: choose the step, perhaps open a module first, fill m_CurItem
    /// through the group's method, and show the board. Each call overwrites the previous step,
    /// because m_CurItem is shared.
    /// </summary>
    public void Guide(int mGroup, int mindex)
    {
        // Cleared first so values from the previous step do not leak. Each GroupN case sets only
        // the fields it needs and relies on Clear for the rest.
        m_CurItem.Clear();
        m_CurItem.m_iGroup = mGroup;
        m_CurItem.m_iIndex = mindex;
        // Groups in this list keep the requested index and open no module button here. Every other
        // number enters the block, which includes groups 9, 12, 14, 15, 19, 22 to 27 and 29, and
        // also numbers outside 1 to 29.
        if (mGroup != 1 && mGroup != 2 &&
           mGroup != 3 && mGroup != 4 &&
           mGroup != 5 && mGroup != 6 &&
           mGroup != 7 && mGroup != 8 &&
           mGroup != 10 && mGroup != 11 &&
           mGroup != 13 && mGroup != 16 &&
           mGroup != 17 && mGroup != 18 &&
           mGroup != 21 && mGroup != 28 && mGroup != 20)
        {
            // When MainBroad.s_bBeginHide is false, step 1 of these groups is skipped, so
            // Guide(12, 1) shows step 2. When it is true, step 1 is kept and no button opens.
            if (mindex == 1 && !MainBroad.s_bBeginHide)
                m_CurItem.m_iIndex = 2;

            // Tests the possibly rewritten index, so a direct step-2 request and a skipped step 1
            // both open the module before the board shows. Example: Guide(14, 1) with s_bBeginHide
            // false opens module button 14, then shows Group14 step 2 with text 20029.
            if (m_CurItem.m_iIndex == 2) 
            {
                // Group 19 opens the partner module through FirstOpen instead of the per-group
                // button that every other group here uses.
                if (mGroup == 19)
                    MainManager.Get().FirstOpen(EM_MODULES.MODULES_PARTNER);
                else
                    MainManager.Get().OpenModuleBut(mGroup);
			}
        }

        // Group 18 is in the fixed list above, so its own skip is here. Without
        // UISwitch.m_newcomeropenvipSwith, a step-1 request becomes step 2, which is the task
        // layout that starts GuideTask.
        if (mGroup == 18 && mindex == 1 && !UISwitch.m_newcomeropenvipSwith)
            m_CurItem.m_iIndex = 2;

        // Group 6 bypasses the block above, yet opens its module button at every index, not only
        // at step 2.
        if (mGroup == 6) 
        {
            MainManager.Get().OpenModuleBut(mGroup);
        }
        // A step-1 request for group 20 is always replaced by step 2. Since 20 is also in the
        // fixed list, no module button opens for it.
        if(mindex == 1 && mGroup == 20)
            m_CurItem.m_iIndex = 2;


        // Dispatches on the group number as passed; the chosen GroupN method then switches on
        // m_CurItem.m_iIndex. A group with no case, such as 0 or 30, leaves the record with only
        // group and index set.
        switch (mGroup)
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
				Group29 ();
				break;
        }
        // Called unconditionally, so the board is shown, and the load is requested on the first
        // call, even for an unknown group or an index with no case.
        Show(true);
    }
    /// <summary>
    /// Two steps; any other index leaves m_CurItem as Clear left it apart from group and index.
    /// </summary>
    void Group1()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                // Task layout: position (121, -51), a 250 by 120 frame, ray on, and text at (134,
                // 122), followed by GuideTask. Many groups repeat these exact values and vary only
                // the text id.
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 2:
                // Wide-frame step: m_bisOnce is off, and the 522 by 172 frame is offset 29 down
                // through m_KuangPos, with text 12524. Group3, Group5 and the last step of Group6,
                // Group7 and Group8 repeat these exact values.
                m_CurItem.m_Pos = new Vector3(-4, -70, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(522, 172, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12524);
                break;
        }
    }

    /// <summary>
    /// Only step 1 exists: the task layout with text 12525 and GuideTask. Any other index shows the
    /// cleared record.
    /// </summary>
    void Group2()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
           
        }
    }
    /// <summary>
    /// Same two steps, values and text ids as Group1. Group 3 is in Guide's fixed list, so the
    /// requested index arrives unchanged.
    /// </summary>
    void Group3()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(-4, -70, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(522, 172, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12524);
                break;
        }
    }

    /// <summary>
    /// Same single step as Group2, with text 12525 and GuideTask.
    /// </summary>
    void Group4()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
     
        }
    }

    /// <summary>
    /// Identical to Group1 and Group3, step for step.
    /// </summary>
    void Group5()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(-4, -70, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(522, 172, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12524);
                break;
        }
    }

    /// <summary>
    /// Three steps. Steps 1 and 2 both use the task layout and start GuideTask, differing only in
    /// text (12525, then 12523); step 3 is the wide-frame step. Guide has already called
    /// OpenModuleBut(6) before this runs, whatever the index.
    /// </summary>
    void Group6()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(-4, -70, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(522, 172, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12524);
                break;
        }
    }

    /// <summary>
    /// Same three steps and values as Group6, but Guide opens no module button for group 7.
    /// </summary>
    void Group7()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(-4, -70, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(522, 172, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12524);
                break;
        }
    }

    /// <summary>
    /// Same three steps and values as Group6 and Group7, with no module button opened by Guide.
    /// </summary>
    void Group8()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(-4, -70, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(522, 172, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12524);
                break;
        }
    }

    /// <summary>
    /// Skill-guide steps. Group 9 is outside Guide's fixed list, so step 1 here runs only when
    /// MainBroad.s_bBeginHide is set; otherwise Guide moves to step 2 after opening module button
    /// 9. Step 6 returns to the task layout with GuideTask.
    /// </summary>
    void Group9()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				// Opening step shared by groups 9, 12, 14, 15, 19, 22 to 27 and 29: the same
				// position, text 12526 and m_iDir 1.
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                // First step shown after the module button opens when s_bBeginHide is off. It sets
                // no frame scale or ray and uses text 12532.
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12532);
                break;
            case 3:
                // Steps 3 and 4 share the centred position and ray on, but put their text on
                // opposite sides (x 110 and x -134). Only step 3 sets m_iDir to 1.
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(110, 0, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12533);
                m_CurItem.m_iDir = 1;
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(-134, 0, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12534);
                break; 
            case 5:
                // Small-square step: an 86 by 86 frame with text to the left and m_iDir 1. The
                // same values recur with text 12531 in Group12, Group19, Group22, Group23, Group24
                // and Group26.
                m_CurItem.m_Pos = new Vector3(-3, -1.5f, -5);
                m_CurItem.m_KuangScale = new Vector3(86, 86, 1);
                m_CurItem.m_ContentPos = new Vector3(-87, -11, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12531);
                m_CurItem.m_iDir = 1;
                break;
            case 6:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
        }
    }


    /// <summary>
    /// Map steps. Group 10 is in Guide's fixed list, so the index arrives unchanged and no module
    /// button opens.
    /// </summary>
    void Group10()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (0, 175, -5);
				m_CurItem.m_bisRay = true;
				m_CurItem.m_KuangScale = new Vector3 (144, 144, 1);
				m_CurItem.m_ContentPos = new Vector3 (123, -122, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (26035);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                // Step 2 uses z -10 instead of -5 and a 135 by 84 frame, with text straight below
                // at y -65.
                m_CurItem.m_Pos = new Vector3(5, -166, -10);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_KuangScale = new Vector3(135, 84, 1);
                m_CurItem.m_ContentPos = new Vector3(0, -65, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(26036);
                m_CurItem.m_iDir = 0;
                break;
            case 3:
                // Step 3 sets only a zero position and m_iDir 0 and assigns no text, so the board
                // gets the record as Clear left it for the other fields.
                m_CurItem.m_Pos = new Vector3(0, 0, 0);
                m_CurItem.m_iDir = 0;
                break;
         
        }
    }

    /// <summary>
    /// Case labels are out of order; a C# switch matches by value, so index 11 selects its case
    /// wherever it sits. Steps 1 to 4 all use the task layout with GuideTask, differing only in
    /// text id (12523, 12525, 26039, 12523).
    /// </summary>
    void Group11()
    {
        switch (m_CurItem.m_iIndex)
        {
		case 1:
			m_CurItem.m_Pos = new Vector3 (121, -51, -5);
			m_CurItem.m_KuangScale = new Vector3 (250, 120, 1);
			m_CurItem.m_bisRay = true;
			m_CurItem.m_ContentPos = new Vector3 (134, 122, -3);
			m_CurItem.m_sContent = GameUI.Get ().GetDicText (12523);
			GuideTask();
			break;
            // Step 11 is a centred 100 by 100 frame with text far below at y -190, and it does not
            // start GuideTask.
            case 11:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_KuangScale = new Vector3(100, 100, 1);
                m_CurItem.m_ContentPos = new Vector3(0, -190, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(26038);
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(26039);
                GuideTask();
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
        }
    }


    /// <summary>
    /// Steps 1, 2, 3, 4, 6, 7 and 8; index 5 has no case and shows the cleared record. A step-1
    /// request becomes step 2 plus OpenModuleBut(12) unless MainBroad.s_bBeginHide is set.
    /// </summary>
    void Group12()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12527);
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12528);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangScale = new Vector3(141, 80, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(10606);
                break;
            case 6:
                // Step 6 puts the frame at (-389.0067, 424.27) with z -31 and turns on all three
                // ShanLiang markers, stacked at y -329, -450 and -562 (gaps of 121 and 112).
                // m_sTishi1 sits at the middle marker's y of -450; no m_sContent is set.
                m_CurItem.m_Pos = new Vector3(-389.0067f, 424.27f, -31);
                m_CurItem.m_KuangScale = new Vector3(141, 80, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -3);
                m_CurItem.m_bIsShanlian1 = true;
                m_CurItem.m_bIsShanlian2 = true;
                m_CurItem.m_bIsShanlian3 = true;
                m_CurItem.m_ShanLiang1Pos = new Vector3(0.0f, -329, 0);
                m_CurItem.m_ShanLiang2Pos = new Vector3(0, -450f, 0);
                m_CurItem.m_ShanLiang3Pos = new Vector3(0, -562f, 0);
                m_CurItem.m_sTishi1 = GameUI.Get().GetDicText(12530);
                m_CurItem.m_TiShi1Pos = new Vector3(173.0937f, -450f, -3);
                break;
            case 7:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12531);
				m_CurItem.m_iDir = 1;
                break;
            case 8:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
        }
    }


    /// <summary>
    /// Reward-draw steps, with the index used as given. Steps 1 and 3 share position and a 131 by
    /// 66 frame but differ in text and a 10-unit content x shift (110 and 100); step 4 is the task
    /// layout with GuideTask.
    /// </summary>
    void Group13()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_KuangScale = new Vector3(131, 66, 1);
                m_CurItem.m_ContentPos = new Vector3(110, 100, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(26041);
                break;
            case 2:
                // Step 2 raises the position to y 26 and moves the tall 135 by 170 frame down by
                // 25.5 through m_KuangPos, with text to the right at y -23.
                m_CurItem.m_Pos = new Vector3(0, 26, -5);
                m_CurItem.m_KuangPos = new Vector3(0, -25.5f, 0);
                m_CurItem.m_KuangScale = new Vector3(135, 170, 1);
                m_CurItem.m_ContentPos = new Vector3(134, -23, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(26042);
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_KuangScale = new Vector3(131, 66, 1);
                m_CurItem.m_ContentPos = new Vector3(100, 100, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(26043);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
        }

    }

    /// <summary>
    /// Six steps. Step 1 runs only with s_bBeginHide set; otherwise Guide shows step 2 with text
    /// 20029 after opening module button 14. Step 5 is the small-square layout with text 20032
    /// instead of 12531.
    /// </summary>
    void Group14()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(20029);
                break;
            case 3:
                // Step 3 keeps the default frame and places text low on the right at (110, -122)
                // with m_iDir 1. Step 4 then resets m_iDir to 0 explicitly.
                m_CurItem.m_Pos = new Vector3(2, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(110, -122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(20030);
                m_CurItem.m_iDir = 1;
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_KuangScale = new Vector3(128, 70, 1);
                m_CurItem.m_ContentPos = new Vector3(80, 95, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(20031);
                m_CurItem.m_iDir = 0;
                break;
            case 5:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (20032);
				m_CurItem.m_iDir = 1;
				break;
            case 6:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
        }
    }

    /// <summary>
    /// Only steps 1 and 2. Step 2, with text 25030, is what shows after OpenModuleBut(15) when
    /// s_bBeginHide is off; Group27 defines the same two steps.
    /// </summary>
    void Group15()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25030);
                break;
        }
    }

    /// <summary>
    /// The index is used as given, since 16 is in Guide's fixed list. Steps 1 to 3 use z -100
    /// instead of -5, and index 12 is the task layout with text 12525 and GuideTask.
    /// </summary>
    void Group16()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
               // Steps 1 and 2 share the position (-33, -136); the text moves from x 168 to x -168
               // and from y 118 to y 108.
               m_CurItem.m_Pos = new Vector3(-33, -136, -100);
               m_CurItem.m_ContentPos = new Vector3(168, 118, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25032);
               break;
            case 2:
               m_CurItem.m_Pos = new Vector3(-33, -136, -100);
               m_CurItem.m_ContentPos = new Vector3(-168, 108, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25033);
               break;
            case 3:
               m_CurItem.m_Pos = new Vector3(1.1f, 0, -100);
               m_CurItem.m_ContentPos = new Vector3(-168, 108, -3);
               m_CurItem.m_KuangScale = new Vector3(155, 83, 1);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25034);
               break;
            case 12:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12525);
                GuideTask();
                break;
        }
    }

    /// <summary>
    /// Step 1 is the task layout with GuideTask. Steps 2 and 4 set identical values, so the same
    /// frame and text 25037 appear twice.
    /// </summary>
    void Group17()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (121, -51, -5);
				m_CurItem.m_KuangScale = new Vector3 (250, 120, 1);
				m_CurItem.m_bisRay = true;
				m_CurItem.m_ContentPos = new Vector3 (134, 122, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12523);
				GuideTask();
				break;
            case 2:
               m_CurItem.m_Pos = new Vector3(19, 1, -5);
               m_CurItem.m_KuangScale = new Vector3(126, 80, 1);
               m_CurItem.m_ContentPos = new Vector3(-100, 60, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25037);
               m_CurItem.m_iDir = 0;
               break;
            case 3:
               // Same position and z -100 as Group16 steps 1 and 2 and Group28 step 1, with text
               // centred below at y -88.
               m_CurItem.m_Pos = new Vector3(-33, -136, -100);
               m_CurItem.m_ContentPos = new Vector3(0, -88, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25035);
               m_CurItem.m_iDir = 0;
               break;
            case 4:
               m_CurItem.m_Pos = new Vector3(19, 1, -5);
               m_CurItem.m_KuangScale = new Vector3(126, 80, 1);
               m_CurItem.m_ContentPos = new Vector3(-100, 60, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25037);
               m_CurItem.m_iDir = 0;
               break;
       }
    }

    /// <summary>
    /// Step 1 only runs when UISwitch.m_newcomeropenvipSwith is set, because Guide otherwise turns
    /// a step-1 request into step 2. Step 2 is the task layout with GuideTask, and step 3 is the
    /// small-square layout with text 25031.
    /// </summary>
    void Group18()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
               // Position raised by 22 while the 65 by 65 frame is moved down by 23, with text far
               // below at y -222.
               m_CurItem.m_Pos = new Vector3(2, 22, -5);
               m_CurItem.m_KuangPos = new Vector3(0, -23, 0);
               m_CurItem.m_KuangScale = new Vector3(65, 65, 1);
               m_CurItem.m_ContentPos = new Vector3(0, -222, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25038);
               m_CurItem.m_iDir = 1; 
               break;
            case 2:
               m_CurItem.m_Pos = new Vector3(121, -51, -5);
               m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
               m_CurItem.m_bisRay = true;
               m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
               GuideTask();
               break;
            case 3:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (25031);
				m_CurItem.m_iDir = 1;
				break;
        }
    }

    /// <summary>
    /// Step 2 is reached through MainManager.FirstOpen(EM_MODULES.MODULES_PARTNER) rather than
    /// OpenModuleBut. Steps 3 and 5 differ only in ShanLiang1Pos x (652 and 554, 98 apart), and
    /// steps 4 and 6 are identical, so one two-step pattern runs twice on two marker positions.
    /// </summary>
    void Group19()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25040);
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_bIsShanlian1 = true;
                // A 130 by 60 ShanLiang1 marker is placed at (652, 23), away from the frame at the
                // origin, with text at (110, 110).
                m_CurItem.m_ShanLiang1Pos = new Vector3(652, 23, 0);
                m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
                m_CurItem.m_ContentPos = new Vector3(110, 110, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25041);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_bIsShanlian1 = true;
                m_CurItem.m_ShanLiang1Pos = new Vector3(-28, 272, 0);
                m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
                m_CurItem.m_KuangScale = new Vector3(133, 70, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25042);
                break;
            case 5:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_bIsShanlian1 = true;
                m_CurItem.m_ShanLiang1Pos = new Vector3(554, 23, 0);
                m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
                m_CurItem.m_ContentPos = new Vector3(110, 110, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25041);
                break;
            case 6:
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_bIsShanlian1 = true;
                m_CurItem.m_ShanLiang1Pos = new Vector3(-28, 272, 0);
                m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
                m_CurItem.m_KuangScale = new Vector3(133, 70, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25042);
                break;
            case 7:
                m_CurItem.m_Pos = new Vector3(-3, -1.5f, -5);
                m_CurItem.m_KuangScale = new Vector3(86, 86, 1);
                m_CurItem.m_ContentPos = new Vector3(-87, -11, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12531);
                m_CurItem.m_iDir = 1;
                break;
            case 8:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
        }

    }

    /// <summary>
    /// Guide always turns a step-1 request into step 2, so a first request shows the task layout
    /// with GuideTask. Steps 2 and 3 set identical values.
    /// </summary>
    void Group20()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
               m_CurItem.m_Pos = new Vector3(0, 0, -5);
               m_CurItem.m_KuangScale = new Vector3(122, 65, 1);
               m_CurItem.m_ContentPos = new Vector3(-156, 0, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25043);
               break;
            case 2:
                m_CurItem.m_Pos = new Vector3(121, -51, -5);
                m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
                m_CurItem.m_bisRay = true;
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
                GuideTask();
                break;
            case 3:
               m_CurItem.m_Pos = new Vector3(121, -51, -5);
               m_CurItem.m_KuangScale = new Vector3(250, 120, 1);
               m_CurItem.m_bisRay = true;
               m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(12523);
               GuideTask();
               break;
        }
    }
    /// <summary>
    /// One step: a centred 86 by 100 frame with text to the left at x -156. Group 21 is in Guide's
    /// fixed list, so no module button opens.
    /// </summary>
    void Group21()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
               m_CurItem.m_Pos = new Vector3(0, 0, -5);
               m_CurItem.m_KuangScale = new Vector3(86, 100, 1);
               m_CurItem.m_ContentPos = new Vector3(-156, 0, -3);
               m_CurItem.m_sContent = GameUI.Get().GetDicText(25045);
               break;
        }
    }


    /// <summary>
    /// Steps 1, 2, 4, 5 and 7; indexes 3 and 6 have no case and show the cleared record. A step-1
    /// request becomes step 2 plus OpenModuleBut(22) unless s_bBeginHide is set.
    /// </summary>
    void Group22()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(155, 160, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25046);
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(110, 110, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25048);
                break;
            case 5:
                // Same values as Group12 step 4: m_bisOnce off, a 141 by 80 frame, and text 10606
                // at (-134, 90).
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangScale = new Vector3(141, 80, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(10606);
                break;
            case 7:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12531);
				m_CurItem.m_iDir = 1;
				break;
        }
    }


    /// <summary>
    /// Steps 1, 2, 8, 9 and 10. Step 2 uses text 25040, like Group19 step 2, but Guide opens it
    /// with OpenModuleBut(23), because FirstOpen is reserved for group 19.
    /// </summary>
    void Group23()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25040);
                break;
            case 8:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(0, -75, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25054);
                break;
            case 9:
                // Matches Group19 step 4 except that the text moves below the frame to (0, -65).
                // Group25 step 15 repeats this exact step.
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_bIsShanlian1 = true;
                m_CurItem.m_ShanLiang1Pos = new Vector3(-28, 272, 0);
                m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
                m_CurItem.m_KuangScale = new Vector3(133, 70, 1);
                m_CurItem.m_ContentPos = new Vector3(0, -65, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25042);
                break;
            case 10:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12531);
				m_CurItem.m_iDir = 1;
				break;
        }
    }

    /// <summary>
    /// Steps 1 to 5 and 7; index 6 has no case. Step 5 matches Group12 step 4 except for text id
    /// 12529.
    /// </summary>
    void Group24()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12527);
                break;
            case 3:
                // Text placed to the right at (112, 0) with m_iDir 1 and no frame scale set.
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(112, 0, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25047);
                m_CurItem.m_iDir = 1;
                break;
            case 4:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(110, 110, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25048);
                break;
            case 5:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_KuangScale = new Vector3(141, 80, 1);
                m_CurItem.m_ContentPos = new Vector3(-134, 90, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12529);
                break;
            case 7:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12531);
				m_CurItem.m_iDir = 1;
				break;
        }
    }

    /// <summary>
    /// Defined before Group25, which has no effect on dispatch. Steps 1 to 5, 7 and 8; index 6
    /// shows the cleared record, and step 8 is the small-square layout with text 12531.
    /// </summary>
    void Group26()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(12527);
                break;
            case 3:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(110, 100, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25055);
                break;
			case 4:
                // Position raised by 20 while m_KuangPos moves the tall 82 by 144 frame down by
                // 20, with text to the left at (-100, -20).
                m_CurItem.m_Pos = new Vector3(1.5f, 20, -5);
                m_CurItem.m_KuangPos = new Vector3(0, -20f, 0);
				m_CurItem.m_KuangScale = new Vector3(82, 144, 1);
				m_CurItem.m_ContentPos = new Vector3(-100, -20, -3);
				m_CurItem.m_sContent = GameUI.Get().GetDicText(25056);
                break;
            case 5:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_bisOnce = false;
                m_CurItem.m_ContentPos = new Vector3(0, -80, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25057);
                break;
            case 7:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_KuangScale = new Vector3(141, 80, 1);
                m_CurItem.m_ContentPos = new Vector3(-135, 90, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25058);
                break;
            case 8:
				m_CurItem.m_Pos = new Vector3 (-3, -1.5f, -5);
				m_CurItem.m_KuangScale = new Vector3 (86, 86, 1);
				m_CurItem.m_ContentPos = new Vector3 (-87, -11, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12531);
				m_CurItem.m_iDir = 1;
				break;
        }
    }

    /// <summary>
    /// Steps 1, 2, 14 and 15. Step 15 is identical to Group23 step 9, and step 14 uses text 25041
    /// at (110, 110) without the ShanLiang marker Group19 shows with that text.
    /// </summary>
    void Group25()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25059);
                break;
            // Sparse index: requests for steps 3 to 13 show the record as Clear left it.
            case 14:
                m_CurItem.m_Pos = new Vector3(0, 0, -5);
                m_CurItem.m_ContentPos = new Vector3(110, 110, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25041);
                break;
            case 15:
                m_CurItem.m_Pos = new Vector3(1, 1, -5);
                m_CurItem.m_bIsShanlian1 = true;
                m_CurItem.m_ShanLiang1Pos = new Vector3(-28, 272, 0);
                m_CurItem.m_ShanLiang1Scale = new Vector3(130, 60, 1);
                m_CurItem.m_KuangScale = new Vector3(133, 70, 1);
                m_CurItem.m_ContentPos = new Vector3(0, -65, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25042);
                break;
        }
    }
    /// <summary>
    /// Same two steps as Group15, with text 25030 on step 2.
    /// </summary>
    void Group27()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
				m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
				m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
				m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
				m_CurItem.m_iDir = 1;
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
                m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25030);
                break;
        }
    }

    /// <summary>
    /// Index used as given, since 28 is in Guide's fixed list. Steps 1 and 2 use z -100; step 2
    /// adds a 133 by 72 frame.
    /// </summary>
    void Group28()
    {
        switch (m_CurItem.m_iIndex)
        {
            case 1:
                m_CurItem.m_Pos = new Vector3(-33, -136, -100);
                m_CurItem.m_ContentPos = new Vector3(0, -88, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25064);
                break;
            case 2:
                m_CurItem.m_Pos = new Vector3(1, 1, -100);
                m_CurItem.m_KuangScale = new Vector3(133, 72, 1);
                m_CurItem.m_ContentPos = new Vector3(0, -88, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25065);
                break;
            case 3:
                // Moves far left and down to (-207, -165), with a 380 by 151 frame offset 29 down,
                // the same offset the wide-frame steps use.
                m_CurItem.m_Pos = new Vector3(-207, -165, -5);
                m_CurItem.m_KuangPos = new Vector3(0, -29, 0);
                m_CurItem.m_KuangScale = new Vector3(380, 151, 1);
                m_CurItem.m_ContentPos = new Vector3(134, 122, -3);
                m_CurItem.m_sContent = GameUI.Get().GetDicText(25066);
                break;
        }
    }

	/// <summary>
	/// A step-1 request becomes step 2 plus OpenModuleBut(29) unless s_bBeginHide is set.
	/// </summary>
	void Group29()
	{
		switch (m_CurItem.m_iIndex)
		{
		case 1:
			m_CurItem.m_Pos = new Vector3 (-7, 0, -5);
			m_CurItem.m_ContentPos = new Vector3 (123, -75, -3);
			m_CurItem.m_sContent = GameUI.Get ().GetDicText (12526);
			m_CurItem.m_iDir = 1;
			break;
		case 2:
			m_CurItem.m_Pos = new Vector3(1.5f, 1.5f, -5);
			m_CurItem.m_ContentPos = new Vector3(120, 155, -3);
			// Reuses text 25064, the text of Group28 step 1, here with the standard step-2
			// position.
			m_CurItem.m_sContent = GameUI.Get().GetDicText(25064);
			break;
		case 3:
			m_CurItem.m_Pos = new Vector3 (0, 0, -5);
			m_CurItem.m_KuangScale = new Vector3 (140, 80, 1);
			m_CurItem.m_ContentPos = new Vector3 (134, 122, -3);
			m_CurItem.m_sContent = GameUI.Get ().GetDicText (25067);
			break;
		}
	}

    /// <summary>
    /// Each task-layout step calls this as its last statement, after every field is set. It asks
    /// ZhuizongManager to show its animation and does not touch m_CurItem.
    /// </summary>
    void GuideTask()
    {
        ZhuizongManager.Get().AnimShow(true);
    }
}
