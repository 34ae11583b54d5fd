/*
 * Turns raw Unity mouse, touch and keyboard state into game actions through a lazily created
 * singleton that is meant to be ticked each frame. Tick first re-enables key and mouse input once
 * their lock timers report m_fLockTime passed, then rebuilds m_InputEventList from mouse button 0
 * and runs the event passes and ProcKeyEvent. ProcKeyEvent covers several things: it sends an idle
 * ping, claims the on-screen stick for a left-half touch, and handles Escape and scroll-wheel
 * zoom. On a left-button release it raycasts the scene and moves to, talks to, gathers from,
 * travels through or attacks whatever was hit. OnPressedTab, FillDislist, sortdislist and
 * seclectnearest share m_dislist, m_tablist, m_OMTarget and m_iPressedTab to cycle tab targeting
 * through on-screen monsters by distance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;

public class GameInput
{
    /// <summary>
    /// Instance handed out by Get; it is created on the first call and reused afterwards.
    /// </summary>
    public static GameInput m_sInput;
    
    //锁定输入时间（暂时用于过滤按键输入导致的过量消息发送)
    public bool m_IsKeyEnable = true;
    /// <summary>
    /// A left-click release that gets past the UI check clears this and resets m_MouseLockTimer, so
    /// later clicks are ignored until Tick sees m_fLockTime pass and sets it true again.
    /// </summary>
    public bool m_IsMouseEnable = true;
    public int m_CurActionID;       // 保存当前技能ID


    /// <summary>
    /// While true, the scene raycast for left-click releases is skipped, so clicks neither move the
    /// player nor select targets.
    /// </summary>
    public static bool m_sbInputLock = false;

    public Vector3 MousePos = Vector3.zero;
    public Vector3 ScenePos = Vector3.zero;
    /// <summary>
    /// When true, clicks do not claim the stick and do not reach the scene raycast in ProcKeyEvent.
    /// </summary>
    public bool m_IsUIOnClick = false;//UI对象得到Click

    /// <summary>
    /// Refreshed on every frame in which any key or mouse button is held, and again each time a
    /// ping is sent; the idle gap is measured from here.
    /// </summary>
    public float m_LastKeyPressedTime = Time.realtimeSinceStartup;
    public bool m_bIsForbidOther;

    public ETimer m_KeyLockTimer;
    public ETimer m_MouseLockTimer;
    /// <summary>
    /// Seconds both lock timers must report before Tick re-enables the matching input flag.
    /// </summary>
    public float m_fLockTime = 0.2f;

    /// <summary>
    /// Holds the lowercased text of the last frame that produced character input; frames with only
    /// non-character keys leave it unchanged.
    /// </summary>
    public string m_lastPressKey = String.Empty;

    //Tab选中目标用到的参数
    public MyObj m_OMTarget = null;
    /// <summary>
    /// A value of -1 means no candidate has been measured yet in this tab press; OnPressedTab
    /// resets it before it scans.
    /// </summary>
    public float m_fDistance = -1.0f;
    public float m_fMaxSlecMostorDis = 20.0f;
    private System.Collections.ArrayList m_tablist = null;
    /// <summary>
    /// Holds KeyValuePair&lt;MyObj, float&gt; entries pairing each on-screen tab candidate with its
    /// distance to the player; sortdislist reorders it nearest first.
    /// </summary>
    public System.Collections.ArrayList m_dislist = null;
    /// <summary>
    /// Counts tab presses in the current cycle. When it is 0, the next press starts from the
    /// nearest monster, and a click that selects a monster to attack resets it to 0.
    /// </summary>
    public int m_iPressedTab = 0;
    public bool m_bTabFinish = false;

    /// <summary>
    /// Rebuilt from scratch by each CreateInputEvent call and holds MyInputEvent objects for the
    /// current frame only.
    /// </summary>
    public System.Collections.ArrayList m_InputEventList = null;

    /// <summary>
    /// Both lock timers start at construction, so the first re-enable check in Tick measures from
    /// the moment the instance was created.
    /// </summary>
    public GameInput()
    {
        m_InputEventList = new System.Collections.ArrayList();

        m_KeyLockTimer = new ETimer();
        m_KeyLockTimer.Start();

        m_MouseLockTimer = new ETimer();
        m_MouseLockTimer.Start();

    }

    /// <summary>
    /// Seconds without any key or mouse button held before ProcKeyEvent sends a ping.
    /// </summary>
    static public float m_sfPingTime = 20.0f;

    static public GameInput Get()
    {
        if (m_sInput == null)
        {
            m_sInput = new GameInput();
        }

        return m_sInput;
    }


    /// <summary>
    /// Disables or enables both flags at once; a false value lasts only until Tick re-enables each
    /// flag through its lock timer.
    /// </summary>
    public void SetEnableInput(bool IsE)
    {
        m_IsKeyEnable = IsE;
        m_IsMouseEnable = IsE;
    }
    /// <summary>
    /// Adds up to three events for mouse button 0. On the press frame GetMouseButton is also true,
    /// so TOUCH_DOWN is followed by TOUCH_MOVE in the same list. The y value is flipped to a
    /// top-left origin: with a 720-pixel-high screen and the mouse at y 700, m_Pos.y is 20.
    /// </summary>
    public void CreateInputEvent()
    {
        m_InputEventList.Clear();
        if (Input.GetMouseButtonDown(0)) //down
        {
            MyInputEvent me = new MyInputEvent();
            me.m_Type = MyInputEvent.MIEventType.TOUCH_DOWN;

            me.m_Pos.x = Input.mousePosition.x;
            me.m_Pos.y = Screen.height - Input.mousePosition.y;

            m_InputEventList.Add(me);
        }
        if (Input.GetMouseButton(0)) //move
        {
            MyInputEvent me = new MyInputEvent();
            me.m_Type = MyInputEvent.MIEventType.TOUCH_MOVE;
            me.m_Pos.x = Input.mousePosition.x;
            me.m_Pos.y = Screen.height - Input.mousePosition.y;

            m_InputEventList.Add(me);
        }

        if (Input.GetMouseButtonUp(0))  //up
        {
            MyInputEvent me = new MyInputEvent();
            me.m_Type = MyInputEvent.MIEventType.TOUCH_UP;
            me.m_Pos.x = Input.mousePosition.x;
            me.m_Pos.y = Screen.height - Input.mousePosition.y;

            m_InputEventList.Add(me);
        }
    }

    /// <summary>
    /// The order matters: the flags are re-enabled before the early-out check, and the event list
    /// is built before the passes that read it.
    /// </summary>
    public void Tick()
    {

        if (m_KeyLockTimer.TimePass(m_fLockTime))
        {
            m_IsKeyEnable = true;
        }
        if (m_MouseLockTimer.TimePass(m_fLockTime))
        {
            m_IsMouseEnable = true;
        }

        // When both inputs are locked the frame is skipped entirely, including the idle ping and
        // the Escape handling in ProcKeyEvent.
        if (!(m_IsKeyEnable || m_IsMouseEnable))
        {
            return;
        }
        CreateInputEvent();

        ProcUiInput();

        ProcGameInput();

        ProcKeyEvent();
    }

    public void Clear()
    {
        m_InputEventList.Clear();
    }

    public void ProcUiInput()
    {
        for (int i = 0; i < m_InputEventList.Count; i++)
        {
        }

    }



    public void ProcGameInput()
    {
        for (int i = 0; i < m_InputEventList.Count; i++)
        {
            // Events already marked TOUCH_USED are skipped.
            if ((m_InputEventList[i] as MyInputEvent).m_Type != MyInputEvent.MIEventType.TOUCH_USED)
            {
                if ((m_InputEventList[i] as MyInputEvent).m_Type == MyInputEvent.MIEventType.TOUCH_DOWN)
                {
                }
                if ((m_InputEventList[i] as MyInputEvent).m_Type == MyInputEvent.MIEventType.TOUCH_UP)
                {
                }
            }
        }//for
    }


    /// <summary>
    /// Runs several independent steps in a fixed order: key tracking and the idle ping, stick
    /// activation from touches, Escape, and scroll zoom. After those come early returns when the
    /// player is missing or dead, and finally the left-click scene handling, so a dead player can
    /// still quit or zoom.
    /// </summary>
    public void ProcKeyEvent()
    {

        // Input.anyKey is also true while a mouse button is held, so clicking resets the idle
        // timer too.
        if (Input.anyKey)
        {
            m_LastKeyPressedTime = Time.realtimeSinceStartup;

            // inputString is empty for keys that produce no character, such as arrows, so
            // m_lastPressKey keeps the previous text in that case.
            if (Input.inputString != String.Empty)
            {
                m_lastPressKey = Input.inputString.ToLower();
            }

        }
        else
        {
            float f = Time.realtimeSinceStartup - m_LastKeyPressedTime;
            // The timestamp is reset before the connection check, so even when no ping is sent on
            // a BILLING connection the next check waits another m_sfPingTime. Example: the last
            // press was at 100 s, so a ping goes out at the first frame past 120 s, and the next
            // no earlier than 20 s after that.
            if (f > m_sfPingTime)
            {
                m_LastKeyPressedTime = Time.realtimeSinceStartup;
                if (Net.Get().m_ConnectType != CONNECT_TYPE.BILLING)
                {
                    SendPingMsg msg = new SendPingMsg();
                    msg.m_ClientTime = 0;
                    msg.m_Latency = 0;
                    msg.Send();
                }
            }
        }
            
        // Stick activation needs all four conditions: the game state is active, the UI camera
        // exists, the mouse position hits no collider through the UI camera, and no UI click is
        // flagged.
        if (GameMain.m_sGameMain.m_State == GAME_STATE.GAME_STATE_GAME && GameUI.Get().m_UICamera != null && Physics.Raycast(GameUI.Get().m_UICamera.ScreenPointToRay(Input.mousePosition)) == false && !m_IsUIOnClick)
        {
            if (Input.touchCount > 0) //获取Touch组数    
            {
                // Touches are scanned only while the stick board exists and is hidden.
                if (StickManager.Get().m_stickBroad != null && !StickManager.Get().m_stickBroad.gameObject.active)
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        Touch t = Input.GetTouch(i);//获取序号为i的Touch对象   
                        Vector2 pos = t.position;

                        // Only touches in the left half qualify, compared against an integer
                        // half-width (1281 wide gives 640), and only while no touch owns the stick
                        // (touchid -1).
                        if (pos.x < Screen.width / 2 && StickManager.Get().m_stickBroad.touchid == -1)
                        {
                            // Each touch is raycast through the UI camera again, so a touch on a
                            // UI element does not open the stick.
                            if (!Physics.Raycast(GameUI.Get().m_UICamera.ScreenPointToRay(new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 0))))
                            {
                                if (GameMain.m_sGameMain.m_Me.IsDead() == false)
                                {
                                    // On a MAP_TYPE_TEAMWORK map the stick opens only while the
                                    // instance is in INSTANCESTATE_INFIGHTING; on other maps it
                                    // opens whenever the player is alive.
                                    if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_TEAMWORK || (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK && LunHuiShiLianManager.Get().m_Data.m_prepareState == BP_INSTANCE_STATE.INSTANCESTATE_INFIGHTING))
                                    {
                                        // The loop index becomes the owning touch id, and later
                                        // touches in the same loop fail the touchid == -1 check,
                                        // so only the first qualifying touch claims the stick.
                                        StickManager.Get().m_stickBroad.touchid = i;
                                        StickManager.Get().Show(true);
                                    }
                                }
                            }
                        }

                    }
                }
            }


        }

        //返回键按下退出游戏
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // For this login type the SDK quit call replaces the quit dialog, and the return skips
            // everything after it in ProcKeyEvent for this frame.
            if (LoginData.m_LoginType == Login_Type.a_s360_)
            {
                QHSDK.doSdkQuit(true);
                return;
            }
            else
            {
                // The quit dialog is shown only after GameUI reports InitOK.
                if (GameUI.Get().InitOK)
                {
                    QuitGameManager.Get().Show(true);
                }
            }
        }

		//滚轮拉近或者拉远屏幕
		if (Input.GetAxis("Mouse ScrollWheel") != 0f && GameUI.Get().m_UICamera != null &&  Physics.Raycast(GameUI.Get().m_UICamera.ScreenPointToRay(Input.mousePosition)) == false )  
		{
			// Camera distance shrinks by 5 times the wheel axis: an axis of 0.1 pulls in by 0.5,
			// and a negative axis pushes out. Zoom is applied only when the pointer is not over a
			// UI collider.
			float f =EEngine.Get().GetCamera().GetDist ();
			EEngine.Get().GetCamera().SetDist(f-5*Input.GetAxis("Mouse ScrollWheel"));
		}

        ObjMe me = GameMain.m_sGameMain.m_Me;
        // Everything below needs a live local player; the earlier steps do not.
        if (me == null)
        {
            return;
        }

        if (me.IsDead())
        {
            return;
        }


        // This block handles a left-button release only while mouse input is unlocked.
        if (m_IsMouseEnable && Input.GetMouseButtonUp(0))
        {
            // GUI按下时点击地面没有效果
            if (GameUI.Get().m_UICamera != null && Physics.Raycast(GameUI.Get().m_UICamera.ScreenPointToRay(Input.mousePosition)))
            {
                // The return comes before the lock below is set, so a click on UI does not start
                // the mouse lock.
                return;
            }

            // Locking here limits scene clicks to one per m_fLockTime, which is 0.2 s by default.
            m_IsMouseEnable = false;
            m_MouseLockTimer.Reset();

            // Enables colliders on live monsters, soldiers and visible OTHER objects so the
            // raycast below can hit them. The loop at the end of this block runs the same filter
            // and disables them again, with no return in between.
            foreach (MyObj mo in ObjManager.Get().m_ObjArray)
            {
                if (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER || (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER && (mo as ObjOther).IsModelVisible()) || mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                {
                    if (((mo as ObjMonster).IsDead() == false))
                    {
                        (mo as ObjMonster).EnableCollider();
                    }
                }
            }

            Camera cam = EEngine.Get().GetCamera().GetCamera();

            RaycastHit TheHit;
            // The raycast uses the engine camera, not the UI camera, and returns the first
            // collider under the pointer.
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out TheHit) && !m_IsUIOnClick && !m_sbInputLock)
            {
                // A hit collider whose name contains this marker takes the ground-move branch; any
                // other hit is matched against game objects.
                if (TheHit.collider.name.Contains("_xzm"))
                {
                    // While that manager is open, the click only shows flow word 10578 and the
                    // player does not move.
                    if (LunHuiShiLianPrepareManager.Get().m_isOpen)
                    {
                        ScreenFlowWordMgr.Get().Add(10578);
                    }
                    //如果点击移动时 一张空白区域  则摇杆开启状态,关闭摇杆
                    else if (StickManager.Get().m_stickBroad != null && StickManager.Get().m_stickBroad.transform.localScale == Vector3.one && StickManager.Get().stickbtnup)
                    {
                        // This click only clears stickbtnup and issues no move, so the player
                        // stays where they are.
                        StickManager.Get().stickbtnup = false;
                    }
                    else
                    {
                        // Leaves the Guaji mode first so the manual move is not overridden.
                        GuajiManager.Get().ExitGuaji();

                        // The player is idled in neither riding state, but only STATE_RIDEUP
                        // blocks the move below, so a player in STATE_RIDE moves without being
                        // idled first.
                        if ( me.GetAIState() != OBJ_AI_STATE.STATE_RIDE && me.GetAIState() != OBJ_AI_STATE.STATE_RIDEUP)
                        {
                            new AICommond_Idle(me);
                            me.m_AIMac.ChangeState(OBJ_AI_STATE.STATE_IDLE);
                        }
                        // 这里加入不是骑上状态的判断,如果是骑上状态将不触发移动
                        if (me.GetAIState() != OBJ_AI_STATE.STATE_RIDEUP)
                        {
                            // Sets a near-zero arrival tolerance so the player stops at the
                            // clicked point rather than short of it.
                            me.m_ReachTargetDist = 0.01f;
                            me.MoveTo(TheHit.point);
                        }
                    }
                }
                else
                {
                    //////////////////////////////////////////////////////////////////////////
                    // 选择Monster,如果失败,播目标点灯光特效
                    //////////////////////////////////////////////////////////////////////////
                    foreach (MyObj mo in ObjManager.Get().m_ObjArray)
                    {
                        // The outer scan looks for the object whose collider is the one the
                        // raycast hit, and the break after the first match stops it.
                        if (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER || mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER || mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                        {
                            if (((mo as ObjMonster).IsDead() == false) && (mo as ObjMonster).GetCollider() == TheHit.collider)
                            {
							    //-S 用户点击其他人脸和身体，隐藏其他玩家的按钮显示
							    if(ObjectManager.Get().m_isOpen)
							    {
								    ObjectManager.Get().Show(false);
							    }
							    //-E 用户点击其他人脸和身体，隐藏其他玩家的按钮显示
                                //关闭挂机
                                GuajiManager.Get().ExitGuaji();

                                if (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER)
                                {
                                    ObjectManager.Get().Show(mo as ObjMonster, OBJ_TYPE.OBJ_TYPE_OTHER, true);
                                    // An attack is queued only if both sides allow it and neither
                                    // has the Bati buff; otherwise the player is idled while the
                                    // other player stays selected.
                                    if (me.CanAttack() == true && mo.CanBeAttacked() == true && !me.IsHaveBatiBuff() && !(mo as ObjOther).IsHaveBatiBuff())
                                    {
                                        new AICommond_Attack(me, mo as ObjMonster);
                                    }
                                    else
                                    {
                                        new AICommond_Idle(me);
                                    }
                                    GameMain.m_sGameMain.CreateSelectedCircle(mo);
                                }
                                else if (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER)
                                {
                                    // NPC types 2, 12, 17 and 18 become the player's target, and
                                    // the player paths to them with the talk window as the arrival
                                    // callback. Only type 2 shows the selection circle; the others
                                    // hide it.
                                    if ((mo as ObjMonster).GetNPCType() == 2 || (mo as ObjMonster).GetNPCType() == 12 || (mo as ObjMonster).GetNPCType() == 17 || (mo as ObjMonster).GetNPCType() == 18)
                                    {
                                        if (me.GetAIState() != OBJ_AI_STATE.STATE_RIDE && me.GetAIState() != OBJ_AI_STATE.STATE_RIDEUP)
                                        {
                                            new AICommond_Idle(me);
                                        }
                                        GameMain.m_sGameMain.m_Me.m_Target = mo;
                                        if ((mo as ObjMonster).GetNPCType() == 2)
                                        {
                                            GameMain.m_sGameMain.CreateSelectedCircle(mo);
                                        }
                                        else if ((mo as ObjMonster).GetNPCType() == 12 || (mo as ObjMonster).GetNPCType() == 17 || (mo as ObjMonster).GetNPCType() == 18)
                                        {
                                            if (GameMain.m_sGameMain.m_SelectedCircle != null)
                                            {
                                                GameMain.m_sGameMain.m_SelectedCircle.Hide();
                                            }
                                        }

                                        int npcid = mo.GetNPCID();
                                        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
                                        {

                                            Vector3 olDvec = (mo as ObjMonster).GetPosition();
                                            Vector3 newVec = me.GetPosition();
                                            // On the MYHOME map the path ends distance units from
                                            // the NPC on the player's side. Example: NPC at
                                            // (0,0,0), player at (10,0,0), so sub is (10,0,0); its
                                            // length 10 exceeds 2, and the player walks to
                                            // (2,0,0). When the player is already within range,
                                            // the target is the NPC position itself.
                                            Vector3 sub = newVec - olDvec;
                                            me.PointTo(mo);
                                            float distance = 2.0f;                                       
                                            // This one NPC id uses a stop distance of 3.8 instead
                                            // of 2.
                                            if (npcid == 29004005)
                                            {
                                                distance = 3.8f;
                                            }
                                            if (sub.magnitude > distance)
                                            {
                                                olDvec = olDvec + sub.normalized * distance;
                                            }                                        
                                            GameMain.m_sGameMain.m_Me.FindPathTo(olDvec, new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), npcid);
                                        }
                                        else
                                        {
                                            GameMain.m_sGameMain.m_Me.FindPathTo((mo as ObjMonster).GetPosition(), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), npcid);
                                        }
                                    }
                                    else if ((mo as ObjMonster).GetNPCType() == 8)
                                    {
                                        // Type 8 sets the target and paths to the object, with
                                        // BeginCaiji called on arrival and given the NPC id.
                                        new AICommond_Idle(me);
                                        GameMain.m_sGameMain.CreateSelectedCircle(mo);
                                        GameMain.m_sGameMain.m_Me.m_Target = mo;
                                        GameMain.m_sGameMain.m_Me.FindPathTo((mo as ObjMonster).GetPosition(), new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.m_Me.BeginCaiji), mo.GetNPCID());
                                    
                                    }
                                    else if ((mo as ObjMonster).GetNPCType() == 14)
                                    {

                                        // Type 14 moves the player toward the object, and the
                                        // arrival callback and its argument depend on the current
                                        // map. On MYHOME, a non-matching NPC id requests scene
                                        // 8100 at once, without moving.
                                        if (LunHuiShiLianPrepareManager.Get().m_isOpen)
                                        {
                                            ScreenFlowWordMgr.Get().Add(10578);
                                        }
                                        else
                                        {
                                            new AICommond_Idle(me);
                                            GameMain.m_sGameMain.m_Me.m_Target = mo;

                                            if (GameMain.m_sGameMain.m_SelectedCircle != null)
                                            {
                                                GameMain.m_sGameMain.m_SelectedCircle.Hide();
                                            }
                                            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
                                            {
                                                if (mo.GetNPCID() == 29004002)
                                                {

                                                    GameMain.m_sGameMain.m_Me.MoveToTransport(mo.GetPosition(), new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.RequestChangeScene), 9001);
                                                }
                                                else
                                                {
                                                    GameMain.m_sGameMain.RequestChangeScene(8100, false);
                                                }

                                            }
                                            else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
                                            {
                                                GameMain.m_sGameMain.m_Me.MoveToTransport((mo as ObjMonster).GetPosition(), new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), (mo as ObjMonster).GetNPCID());
                                            }
                                            else if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)//返回本城
                                            {
                                                GameMain.m_sGameMain.m_Me.MoveToTransport((mo as ObjMonster).GetPosition(), new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.RequestChangeScene), 9008);
                                            }
									        else
									        {
										        GameMain.m_sGameMain.m_Me.MoveToTransport((mo as ObjMonster).GetPosition(), new ObjMonster.OnArriveFunc(MapManager.Get().Show), 1);
									        }
                                        }

                                    }
                                    else if ((mo as ObjMonster).GetNPCType() == 15)
                                    {
                                        // Type 15 only sends this message; it sets no target and
                                        // gives no move or attack command.
                                        SendNM_GRADEAWARD msg = new SendNM_GRADEAWARD();
                                        msg.Send();
                                    }
                                    else
                                    {
                                        if ( LunHuiShiLianPrepareManager.Get().m_isOpen ) 
                                        {
                                            ScreenFlowWordMgr.Get().Add(10578);
                                        }
                                        else
                                        {
                                            if ((mo as ObjMonster).GetNPCType() == 5)
                                            {
                                            }
                                            GameMain.m_sGameMain.CreateSelectedCircle(mo);

                                            // The object is selected even when no attack can be
                                            // queued.
                                            if (me.CanAttack() == true && mo.CanBeAttacked() == true)
                                            {
                                                new AICommond_Attack(me, mo as ObjMonster);

                                            }
									        // Selecting a monster by click restarts tab cycling,
									        // so the next tab press picks the nearest monster
									        // again.
									        m_iPressedTab = 0;
                                        }
                                    }
                                }
                                else if (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                                {
                                    //自己的天兵不能攻击不能选中
                                    if ((mo as ObjSoldiers).m_GeneralData.m_i64MasterGUID != GameMain.m_sGameMain.m_Me.GetGUID() && 
                                        GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_TEAMWORK && 
                                        (mo as ObjSoldiers).m_GeneralData.m_i64GeneralGUID != HelpfulPartnerManager.Get().m_Data.m_curPartnerGuid
                                        )
                                    {
                                        if (me.CanAttack() == true && mo.CanBeAttacked() == true)
                                        {
                                            new AICommond_Attack(me, mo as ObjMonster);
                                        }
                                        GameMain.m_sGameMain.CreateSelectedCircle(mo);
                                    }
                                }
                                // Stops after the first object whose collider matches, so at most
                                // one object is acted on per click.
                                break;
                            }
                        }
                    }
                }
            }

            // Runs the same filter as the enabling loop above, so colliders are active only for
            // the duration of this click's raycast.
            foreach (MyObj mo in ObjManager.Get().m_ObjArray)
            {
                if (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER || (mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER && (mo as ObjOther).IsModelVisible()) || mo.GetObjType() == OBJ_TYPE.OBJ_TYPE_SOLDIERs)
                {
                    if (((mo as ObjMonster).IsDead() == false))
                    {
                        (mo as ObjMonster).DisableCollider();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the next tab target. OnlyActive limits candidates to monsters targeting the player,
    /// and ChangeTarget false with an existing target just reselects it. The first press takes the
    /// nearest candidate, and each later press takes the next one in distance order. Example with A
    /// 5, B 8, C 12: presses give A, B, C, then A again. If the sorted order no longer matches the
    /// targets already visited, the cycle restarts at the nearest.
    /// </summary>
    public void OnPressedTab(bool OnlyActive = false, bool ChangeTarget = true)
    {
        m_bTabFinish = false;
        // Clearing the distance makes FillDislist recompute the nearest candidate from scratch on
        // this press.
        m_fDistance = -1.0f;

        if (GameMain.m_sGameMain.m_SelectedCircle != null)
        {
            GameMain.m_sGameMain.m_SelectedCircle.Hide();
        }
        MyObj playerasactive = null;
        if (m_dislist != null)
        {
            m_dislist.Clear();
        }
        foreach (MyObj obj in ObjManager.Get().m_ObjArray)
        {
            if (obj.GetObjType() == OBJ_TYPE.OBJ_TYPE_MONSTER && (obj as ObjMonster).IsTabSelectType() && obj.IsDead() == false)
            {
                if (OnlyActive && (((obj as ObjMonster).m_Target != GameMain.m_sGameMain.m_Me)))
                {
                    continue;
                }
                // Each call returns the running nearest, so after the loop playerasactive is the
                // nearest in-view candidate; it stays null when no monster qualifies.
                playerasactive = FillDislist(obj);
            }
        }
        // This path returns without incrementing m_iPressedTab, so the cycle position is
        // unchanged.
        if (ChangeTarget == false && GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            SetAttackTarget(GameMain.m_sGameMain.m_Me.m_Target);
            m_bTabFinish = true;
            return;
        }
        if (m_iPressedTab == 0)
        {
            if (playerasactive == null)
            {
                m_bTabFinish = true;
                return;
            }
            if (m_tablist == null)
            {
                m_tablist = new System.Collections.ArrayList();
            }
            seclectnearest(playerasactive);
        }
        else if (m_iPressedTab > 0)
        {
            // Sorting happens only on later presses because the visited list is compared by index
            // against the distance order.
            sortdislist();
            bool bhavesame = false;
            if (m_dislist != null && m_tablist != null)
            {
                // The Count check keeps index i, and the index m_tablist.Count used below, inside
                // m_dislist. When every candidate has been visited, the else branch restarts at
                // the nearest.
                if (m_dislist.Count > m_tablist.Count)
                {
                    for (int i = 0; i < m_tablist.Count; i++)
                    {
                        // A GUID mismatch means the distance order changed since the cycle began,
                        // so the cycle restarts at the nearest. bhavesame is set true to skip the
                        // advance below.
                        if (((KeyValuePair<MyObj, float>)m_dislist[i]).Key.GetGUID() != (m_tablist[i] as MyObj).GetGUID())
                        {
                            seclectnearest(playerasactive);
                            bhavesame = true;
                            break;
                        }
                    }
                    if (bhavesame == false)
                    {
                        // The prefix still matches, so the next candidate is the entry right after
                        // the visited ones in distance order.
                        m_OMTarget = ((KeyValuePair<MyObj, float>)m_dislist[m_tablist.Count]).Key;
                        m_tablist.Add(m_OMTarget);
                    }
                }
                else if (playerasactive != null)
                {
                    seclectnearest(playerasactive);
                }
            }
        }
        // With no candidate at all, any old target is dropped so SetAttackTarget is not called.
        if (playerasactive == null)
        {
            m_OMTarget = null;
        }
        if (m_OMTarget != null)
        {
            SetAttackTarget(m_OMTarget);
        }
        m_iPressedTab += 1;
        m_bTabFinish = true;
    }
    /// <summary>
    /// Requires m_tablist to exist; OnPressedTab creates it on the first-press path. Setting
    /// m_iPressedTab to 1 here means the increment in OnPressedTab leaves it at 2.
    /// </summary>
    private void seclectnearest(MyObj o)
    {
        m_OMTarget = o;
        m_tablist.Clear();
        m_tablist.Add(o);
        m_iPressedTab = 1;
    }

    //对数组m_dislist从小到大排序
    public void sortdislist()
    {
        if (m_dislist != null)
        {
            System.Collections.ArrayList sorted = new System.Collections.ArrayList();

            foreach (KeyValuePair<MyObj, float> o in m_dislist)
            {
                if (sorted.Count == 0)
                {
                    sorted.Add(o);
                }

                else
                {
                    int AnyTimeCount = sorted.Count;
                    for (int j = 0; j < AnyTimeCount; j++)
                    {
                        if (o.Value >= ((KeyValuePair<MyObj, float>)sorted[sorted.Count - 1]).Value)
                        {
                            sorted.Add(o);
                            break;
                        }
                        if (o.Value < ((KeyValuePair<MyObj, float>)sorted[0]).Value)
                        {
                            sorted.Insert(0, o);
                            break;
                        }
                        if (o.Value >= ((KeyValuePair<MyObj, float>)sorted[j]).Value && o.Value < ((KeyValuePair<MyObj, float>)sorted[j + 1]).Value)
                        {
                            sorted.Insert(j + 1, o);
                            break;
                        }
                    }
                    
                }
            }
            // The field is replaced by the new list only when it has entries; an empty m_dislist
            // is left as it is.
            if (sorted.Count > 0)
            {
                m_dislist.Clear();
                m_dislist = sorted;
            }
        }
    }//----sortdislist----------
    // 计算m_dislist内容
    public MyObj FillDislist(MyObj o)
    {
        Vector3 vp;
        if (GuajiManager.Get().m_bGuaji || GuajiManager.Get().m_bTaskGuaji)
        {
            // During either Guaji mode the viewport point is forced to the screen centre, so every
            // candidate counts as on screen.
            vp = new Vector3(0.5f, 0.5f, 0);
        }
        else
        {
            vp = Camera.main.WorldToViewportPoint(o.GetPosition());
        }
        // Only objects whose viewport x and y both fall within 0 to 1 are listed and measured.
        if (vp.x <= 1 && vp.x >= 0 && vp.y <= 1 && vp.y >= 0)
        {
            float distance = Vector3.Distance(o.GetPosition(), GameMain.m_sGameMain.m_Me.GetPosition());
            KeyValuePair<MyObj, float> dislistimm = new KeyValuePair<MyObj, float>(o, distance);
            if (m_dislist == null)
            {
                m_dislist = new System.Collections.ArrayList();
            }
            m_dislist.Add(dislistimm);                   // fill dislist

            if (m_fDistance == -1.0f)
            {
                m_fDistance = distance;
                m_OMTarget = o;
            }
            else if (m_fDistance > distance)
            {
                m_fDistance = distance;
                m_OMTarget = o;
            }
        }

        if (m_OMTarget == null)
        {
            return null;
        }

        if (m_OMTarget.IsDead()) 
        {
            return null;
        }
        return m_OMTarget;
    }//-------------FillDislist--------------------------

    /// <summary>
    /// Selects the target by showing the object panel, setting the player's target and drawing the
    /// selection circle; it does not queue an attack command itself.
    /// </summary>
    public void SetAttackTarget(MyObj mo)
    {

        //---------------替换lockon 转向--------------------
        ObjectManager.Get().Show(mo as ObjMonster, OBJ_TYPE.OBJ_TYPE_MONSTER, true);
        GameMain.m_sGameMain.m_Me.m_Target = mo;
        GameMain.m_sGameMain.CreateSelectedCircle(mo);
    }

    /// <summary>
    /// The first touch takes priority over the mouse when any touch is active.
    /// </summary>
    public float GetPosX()
    {
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).position.x;
        }
        return Input.mousePosition.x;
    }

    public void QuitGame(bool f)
    {
        // For this login type the SDK exit runs before the client's own quit.
        if (LoginData.m_LoginType == Login_Type.a_s__uc)
        {
            UCGameSdk.exitSDK();
        }
        GameClient.QuitGame();
    }
}
