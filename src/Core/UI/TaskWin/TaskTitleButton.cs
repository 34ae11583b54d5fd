/*
 * A task title row; a click shows this row's task in the task window's detail view.
 */
using UnityEngine;

public class TaskTitleButton :DragWinProc
{
    public UILabel m_titleLabel;
    public TaskStruct m_taskStruct;
    public ListItem m_listItem;
    public UISprite m_stateSprite;
    void OnClick()
    {
        WindowTaskManager.Get().m_windowTaskBroad.ShowTaskDetail(m_taskStruct);
    }
}
