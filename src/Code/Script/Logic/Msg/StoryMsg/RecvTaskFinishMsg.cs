/*
 * Marks a task as ready to hand in once the server reports it finished. Execute sets the task to
 * can-finish in the task window, tracker, loop and sky managers, leaves auto-battle if this was
 * the auto-battle task, and shows a tip. Tasks 8 and 43 then trigger a guide step or the VIP tab.
 * The stored loop task ID causes an automatic reward claim, and any other task animates the
 * tracker. FomatMsg writes the same byte-then-int layout that UnFomatMsg reads.
 */
using System;
using System.Net.Sockets;

public class RecvTaskFinishMsg: NetMsg
{
    //Members define:
    public byte errID;
    public int taskID;
    
    public RecvTaskFinishMsg()
    {
        m_ID = 420;
        m_MsgLen = 0;
        m_Secret = 789;
    }

    //Methods:
    public override byte[] FomatMsg()
    {
        NetMsg.BeginFormat();
        FormatHead();
        NetMsg.FormatByte(errID);
        NetMsg.FormatInt(taskID);
        return NetMsg.EndFormat();
    }

    public override NetMsg Clone()
    {
        return (new RecvTaskFinishMsg());
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);
        // Only error code 0 clears task auto-battle, but the state changes in the block below run
        // for every error code.
        if (errID == 0)
        {
            GuajiManager.Get().m_bTaskGuaji = false;
        }
        //任务完成 要处理
        {
            WindowTaskManager.Get().ChangeState(taskID, (int)WindowTaskManager.TASKSTATE.TS_ALREADYCANFINISH);
           
            ZhuizongManager.Get().UpdateYijieZZ(taskID);
            
            LoopTaskManager.Get().SetLoopTaskState(taskID, (int)WindowTaskManager.TASKSTATE.TS_ALREADYCANFINISH);
            SkyTaskManager.Get().SetSkyTaskState(taskID, (int)WindowTaskManager.TASKSTATE.TS_ALREADYCANFINISH);

            // Finishing the auto-battle task exits auto-battle and queues a standing action for
            // the player.
            if (taskID == WindowTaskManager.Get().m_guajiTaskId)
            {
                GuajiManager.Get().ExitGuaji();
                new ObjActionCommond_ZhanLi(GameMain.m_sGameMain.m_Me);
            }
        }
        TipsBoardManager.Get().assertTips(GameUI.Get().GetDicText(12013), 2);
        if (taskID == 8)
        {
            NewComerGuideManager.Get().Guide((int)NewComerGuideManager.GuideType.G_bosslose, 2);
        }
        else if (taskID == 43)
        {
            VipAndLeiChongBoardManager.Get().ShowTab(VipAndLeiChongBoardManager.ECurOpenTab.VIP);
        }
        // On a match, a TaskGetPriseMsg is sent at once and the stored ID is reset to 0, so the
        // claim happens only once and the tracker animation is skipped.
        if (taskID == LoopTaskManager.Get().m_lptData.m_yuanbaofinishtaskid)
        {
            TaskGetPriseMsg msg = new TaskGetPriseMsg();
            msg.taskID = taskID;
            msg.Send();
            LoopTaskManager.Get().m_lptData.m_yuanbaofinishtaskid = 0;
        }
        else
        {
            ZhuizongManager.Get().AnimShow(true);
        }
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();
        errID = NetMsg.UnFormatByte();
        taskID = NetMsg.UnFormatInt();
        NetMsg.EndUnFormat();
    }

    /// <summary>
    /// Shows the finish notice from m_windowTaskBroad, which must be set when this is called.
    /// </summary>
    public override void ContinueMsg()
    {
        WindowTaskManager.Get().m_windowTaskBroad.ShowFinishNotice();
    }
}	// class RecvTaskFinishMsg
