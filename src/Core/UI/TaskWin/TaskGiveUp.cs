/*
 * A click asks the task window manager to give up the task.
 */
using UnityEngine;

public class TaskGiveUp : MonoBehaviour 
{
    public ListItemTask m_listItemTask;
	
    void OnClick()
    {
        WindowTaskManager.Get().GiveupTask();
    }
}
