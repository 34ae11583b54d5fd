/*
 * A click hides the task window through its manager.
 */
using UnityEngine;

public class CloseTaskButton : DragWinProc 
{
    public GameObject m_taskbroadObj;
    void OnClick()
    {
        WindowTaskManager.Get().Show(false);
    }
}
