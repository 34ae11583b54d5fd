/*
 * Dispatches clicks to the loop task manager by GameObject name: refresh, accept, close or give
 * up. Accept with no task data adds flow word 12552 and calls UpdateAll.
 */
using UnityEngine;

public class LoopTaskButton :MonoBehaviour
{
    public LoopTaskDetail m_lptDetail;

    void OnClick()
    {
        if (name == "Sprite (refresh)")
        {
            LoopTaskManager.Get().YuanBaoRefresh();
        }
        else if (name == "Sprite (accept)")
        {
            if (m_lptDetail.m_lptAttr != null)
            {
                LoopTaskManager.Get().AcceptLoopTask(m_lptDetail.m_lptAttr.m_loopTaskID);
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(12552);
                LoopTaskManager.Get().UpdateAll();
            }
        }
        else if (name == "Close Button")
        {
            LoopTaskManager.Get().Show(false);
        }
        else if (name == "YuanBao Finish")
        {
            LoopTaskManager.Get().GiveupLPTask();
        }
    }
}
