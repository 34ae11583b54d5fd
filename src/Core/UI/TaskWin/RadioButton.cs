/*
 * A two-state header button for a task category. OnClick swaps target between normalSprite and
 * pressedSprite and flips state. When it switches to pressed, every other category whose button is
 * pressed gets clicked too, so at most one stays pressed. The private helpers work in steps of 20
 * units per child.
 */
using UnityEngine;

public class RadioButton : DragWinProc
{
    public string normalSprite;
    public string pressedSprite;
    public Transform transTween; //获取所有的列表
    public ListItemTask m_listItemTask;
    public ListItem m_Li;

    public Transform parent;
    public UISprite target;

    private bool state = true;
    public bool State { get { return state; } }

    public void OnClick()
    {
        // With no target sprite a click changes nothing, including state.
        if (target != null)
        {
            if (state)
            {
                target.spriteName = pressedSprite;
                target.MakePixelPerfect();
                state = false;

                //在列表按钮按下时下拉菜单列表其他项目自动缩回
                foreach (ListItem tb in m_listItemTask.m_allTypeList)
                {
                    if (tb != m_Li)
                    {
                        if (!tb.m_radioButton.State)
                        {
                            // That button's OnClick takes its release branch, so its loop never
                            // runs and there is no recursion.
                            tb.m_radioButton.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
            else if (!state)
            {
                target.spriteName = normalSprite;
                target.MakePixelPerfect();
                state = true;
            }
        }
    }

   //MOve Up
    private float ShowChildItem()
    {
        // Returns -20 per child of transTween: 3 children give -60.
        float temp = 0;
        int count = transTween.GetChildCount();

        for (int i = 0; i < count; i++)
        {
            temp -= 20f;
        }

        return temp;
    }

    //Move down
    private float HideChildItem()
    {
        float temp = 0;
        int count = transTween.GetChildCount();

        for (int i = 0; i < count; i++)
        {
            temp += 20f;
        }

        return temp;
    }

    private void MoveItem(float xy)
    {
        int count = m_listItemTask.transform.GetChildCount();

        int beenfinded = 0;
        Transform tf = null;

        for (int i = 0; i < count; i++)
        {
            // Children are skipped until one named like parent is found; every later child is
            // moved.
            if (beenfinded == 0)
            {
                if (parent.name == m_listItemTask.gameObject.transform.GetChild(i).name)
                {
                    beenfinded = 1;
                }
            }
            else
            {
                tf = parent.parent.GetChild(i);
                // A positive xy sets y to -(xy + i*20), so 60 at index 2 gives -100; otherwise the
                // child is shifted by -xy, so -40 raises it by 40.
                if (xy > 0)
                {
                    tf.localPosition = -Vector3.up * (xy + i * 20);
                }
                else
                {
                    tf.localPosition -= Vector3.up * xy;
                }
            }
        }
    }
}
