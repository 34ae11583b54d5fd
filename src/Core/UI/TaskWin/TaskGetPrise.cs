/*
 * A click asks the task window manager to hand out the prize.
 */
using UnityEngine;

public class TaskGetPrise : DragWinProc
{
    public ListItemTask m_listItemTask;
    void OnClick()
    {
        WindowTaskManager.Get().GetPrize();
    }
}
