/*
 * Turns a click on a tracked task section into an action. OnClick first resets mapid for the first
 * loop task and the first sky task, calls ExitGuaji, then switches on the section type. Some types
 * open role, general or bag windows; the rest either change scene or call Task. On plot, hell and
 * teamwork maps, a confirmation popbox runs ChangeMap from its second button. Task either walks to
 * an NPC or hands the task to Guaji.
 */
using UnityEngine;
using System.Collections;

public class TaskLink : DragWinProc
{
    private TaskTrackSection ttsec1;

    public TaskTrackSection ttsec
    {
        get { return ttsec1; }
        set { ttsec1 = value; }
    }

    private int m_SceneId;//所需场景ID

    void OnClick()
    {
        // Clicks before ttsec is set do nothing.
        if (ttsec1 == null)
        {
            return;
        }

        if (ttsec1.taskid == WindowTaskManager.Get().firstXunHuanTask)
        {
            // The first loop task targets the main town, or the current scene when that is 1101,
            // 1003 or 1201; a main town of 1001 ends the click.
            int mapid = MapManager.Get().GetMainTownID();

            if (mapid == 1001)
            {
                return;
            }

            if (GameMain.m_sGameMain.m_CurSceneID == 1101 || GameMain.m_sGameMain.m_CurSceneID == 1003 || GameMain.m_sGameMain.m_CurSceneID == 1201)
            {
                mapid = GameMain.m_sGameMain.m_CurSceneID;
            }
            ttsec1.mapid = mapid;
        }

        else if (ttsec1.taskid == WindowTaskManager.Get().firstSkyTask)
        {
            // The target becomes the current scene, so in the default case this task always
            // reaches Task.
            ttsec1.mapid = GameMain.m_sGameMain.m_CurSceneID;
        }

        GuajiManager.Get().ExitGuaji();
        m_SceneId = ttsec1.mapid;
        switch (ttsec1.type)
        {
            case 18:
                RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_QiangHua);
                break;
            case 19:
                RoleManager.Get().ShowByTag(RoleBroad.EM_TAG.TAG_LianHua);
                break;

            case 20:
                GeneralManager.Get().Show(true);
                break;

            case 21:
                break;

            case 22:
            case 24:
            case 25:
                BagManager.Get().Show(true);
                break;

            default:
                // A mapid of 0, or already being in the required scene, goes straight to Task.
                if (m_SceneId != 0 && GameMain.m_sGameMain.m_CurSceneID != m_SceneId)
                { 
                    if(GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_PLOT 
                        && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_HELL
                        && GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_TEAMWORK
                        )
                    {
                        ChangeMap(false);
                    }
                    else
                    {
                        string content = string.Empty;
                        if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_PLOT 
                              || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_TEAMWORK)
                            content = GameUI.Get().GetDicText(10270);
                        else if(GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
                            content = GameUI.Get().GetDicText(34044);
                        
                        
                        Deploy data = new Deploy();
                        // The popbox blocks other input while it is shown.
                        data.m_bIsFoibidOtherOperate = true;
                        data.m_bIsShowNotNotice = false;
                        data.m_sCenterNotice = content;
						data.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
                        data.m_sButText1 = GameUI.Get().GetDicText(25016);
                        data.m_sButText2 = GameUI.Get().GetDicText(25017);
                        data.m_Function2 = ChangeMap;
                        Popbox2Manager.Get().Show(data, true);
                    }
				}
                else
                {
                    Task(ttsec1);
                }

                break;
        }
    }

    //参数废弃，进入主城副本
    void ChangeMap(bool b = false)
    {
        // On sky maps the player walks to the transport and calls MoveStopNpcTalkWin on arrival;
        // with no transport nothing happens.
        if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY)
        {
            if (GameMain.m_sGameMain.m_Transport != null)
            {
                GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(),
                                     new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), GameMain.m_sGameMain.m_Transport.GetNPCID());
            }
        }
        else if (ttsec1.mapid == 9001)
        {
            // Map 9001 goes through GoAndTalk with the section's ID instead of a scene change.
            new GoAndTalk(9001, ttsec1.ID);
        }
        else if (GameMain.m_sGameMain.m_Transport != null)
        {
            TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
            // From the home map the scene request goes out at once; elsewhere the player first
            // walks to the transport, and TaskChangeScene runs on arrival with the task ID.
            if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_MYHOME)
            {
                GameMain.m_sGameMain.RequestChangeScene(8100, false);
            }
            else
            {
                GameMain.m_sGameMain.m_Me.MoveToTransport(GameMain.m_sGameMain.m_Transport.GetPosition(),
                                     new ObjMonster.OnArriveFunc(GameMain.m_sGameMain.TaskChangeScene), ttsec1.taskid);
            }
        }
        else
        {
            GameMain.m_sGameMain.RequestChangeScene(8100, true);
        }
    }

    public static void Task(TaskTrackSection ttsec1)
    {
        // Section coordinates are shifted by half the scene size: posx 300 in a scene 400 wide
        // gives x = 100.
        Vector3 _pos = new Vector3(ttsec1.posx - GameMain.m_sGameMain.m_SceneSize.x * 0.5f, 0, ttsec1.posy - GameMain.m_sGameMain.m_SceneSize.z * 0.5f);
        switch (ttsec1.type)
        {
            case 2:
            case 23:
                TipsBoardManager.Get().addTips(GameUI.Get().GetDicText(10211));
                System.Collections.ArrayList arr = new System.Collections.ArrayList();
                arr.Add(ttsec1.ID);
                // If Guaji_DisposeNPC returns true, no path is started; otherwise the player paths
                // to the NPC and calls MoveStopNpcTalkWin on arrival.
                if (!GuajiManager.Get().Guaji_DisposeNPC(arr, false))
                {
                    GameMain.m_sGameMain.m_Me.FindPathTo(_pos,
                                         new ObjMonster.OnArriveFunc(NPCDialogManager.Get().MoveStopNpcTalkWin), ttsec1.ID);
                }
                break;

            default:
                // Other types record the task as m_guajiTaskId and turn Guaji on if it is off.
                WindowTaskManager.Get().m_guajiTaskId = ttsec1.taskid;
                if (!GuajiManager.Get().m_bGuaji)
                    GuajiManager.Get().ChangeGuajiStata();
                break;
        }
    }
}
