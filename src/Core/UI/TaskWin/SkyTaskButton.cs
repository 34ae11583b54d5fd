/*
 * Handles accept and close clicks on the sky task panel by GameObject name. Accept with no task
 * data adds flow word 12552 and calls UpdateSkyTask.
 */
using UnityEngine;

public class SkyTaskButton :MonoBehaviour
{
    public SkyTaskDetail m_skyDetail;

    void OnClick()
    {
        if (name == "Sprite (accept)")
        {
            if (m_skyDetail.m_skyAttr != null)
            {
                SkyTaskManager.Get().AcceptSkyTask(m_skyDetail.m_skyAttr.m_skyTaskID);
            }
            else
            {
                ScreenFlowWordMgr.Get().Add(12552);
                SkyTaskManager.Get().UpdateSkyTask();
            }
        }
        else if (name == "Close Button")
        {
            SkyTaskManager.Get().Show(false);
        }
    }
}
