/*
 * One task category row in the task list, matched by m_taskType, that keeps its title buttons;
 * Start links its TweenBroad back to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem :MonoBehaviour
{
    public int m_taskType;
    public ListItemTask m_listItemTask;
    public TweenBroad m_tweenBroad;
    public RadioButton m_radioButton;
    public bool showstate = true;
    public List<TaskTitleButton> m_taskTitleBtnList = new List<TaskTitleButton>();

    void Start()
    {
        m_tweenBroad.m_listItem = this;
    }

    public void CallWhenFinished(UITweener tween)
    {
    }
}
