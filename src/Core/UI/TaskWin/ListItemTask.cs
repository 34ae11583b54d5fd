/*
 * Keeps the task list in step with tasks being added and removed. Each task is routed by type to
 * its ListItem, and that item's TweenBroad creates or deletes the title row. When the category's
 * RadioButton state is false, every sibling category after it moves by one row height so the list
 * stays packed. tempListItem is scratch state shared by both paths.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItemTask : MonoBehaviour
{
    public List<ListItem> m_allTypeList = new List<ListItem>();
    public GameObject tweenTargetItem;

    public GameObject ItemTarget;

    TweenBroad m_tweenBroad;
    
    ListItem tempListItem = null;

    public void AddTaskItem(TaskStruct addtask)
    {
        // Tasks whose type has no category are ignored.
        tempListItem = MatchListItem(addtask.taskType);
        if (tempListItem != null)
        {
            tempListItem.m_tweenBroad.AddLabel(addtask, addtask.taskName);

            if (!tempListItem.m_radioButton.State)
            {
                bool foundFlag = false;
                // Siblings are checked in child order; only those after this category move down,
                // by the TweenBroad height (25 by default) per added row.
                for (int i = 0; i < tempListItem.transform.parent.GetChildCount(); i++)
                {
                    if (tempListItem == tempListItem.transform.parent.GetChild(i).GetComponent<ListItem>())
                    {
                        foundFlag = true;
                    }

                    else if (foundFlag)
                    {
                        tempListItem.transform.parent.GetChild(i).localPosition -= Vector3.up * tempListItem.m_tweenBroad.height;
                    }
                }
            }
        }
    }

    public void DelTaskItem(TaskStruct deltask)
    {
        tempListItem = MatchListItem(deltask.taskType);

        if (tempListItem != null)
        {
            Transform temp = null;
            for (int i = 0; i < tempListItem.m_tweenBroad.transform.GetChildCount(); i++)
            {
                // Matching both the name and m_taskStruct tells apart two tasks that share a name.
                if (tempListItem.m_tweenBroad.transform.GetChild(i).name == deltask.taskName && tempListItem.m_tweenBroad.transform.GetChild(i).GetComponent<TaskTitleButton>().m_taskStruct == deltask)
                {
                    temp = tempListItem.m_tweenBroad.transform.GetChild(i);
                    break;
                }
            }

            if (temp != null)
            {
                for (int j = 0; j < tempListItem.m_tweenBroad.transform.GetChildCount(); j++)
                {
                    Vector3 localpos = tempListItem.m_tweenBroad.transform.GetChild(j).localPosition;
                    // Rows below the removed one (smaller y) move up one height to close the gap.
                    if (localpos.y < temp.localPosition.y)
                    {
                        localpos.y += tempListItem.m_tweenBroad.height;
                        tempListItem.m_tweenBroad.transform.GetChild(j).localPosition = localpos;
                    }
                }
            }

            tempListItem.m_tweenBroad.DeleLabel(temp);
            if (!tempListItem.m_radioButton.State)
            {
                bool foundFlag = false;

                // Mirrors AddTaskItem: later categories move back up by one row.
                for (int i = 0; i < tempListItem.transform.parent.GetChildCount(); i++)
                {
                    if (tempListItem == tempListItem.transform.parent.GetChild(i).GetComponent<ListItem>())
                    {
                        foundFlag = true;
                    }

                    else if (foundFlag)
                    {
                        tempListItem.transform.parent.GetChild(i).localPosition += Vector3.up * tempListItem.m_tweenBroad.height;
                    }
                }
            }
        }
    }

    public ListItem MatchListItem(int tasktype)
    {
        // Returns the first category with a matching type, or null.
        foreach (ListItem li in m_allTypeList)
        {
            if (li.m_taskType == tasktype)
            {
                return li;
            }
        }
        return null;
    }
}
