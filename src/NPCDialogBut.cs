/*
 * Dispatches NPC dialog clicks by object name. Close and bye both call Show() with no argument,
 * the bottom label calls EventNext, option labels 0 to 2 fire Event1 to Event3 and then hide the
 * dialog with Show(false), and skip calls Skip. Any other name does nothing.
 */
using UnityEngine;

public class NPCDialogBut : DragWinProc
{
    void OnClick()
    {
        switch (gameObject.name)
        {
            case "Button(close)":
                NPCDialogManager.Get().Show();
                break;
            case "ButtomLabel":
                NPCDialogBroad.s_BaseDialog.EventNext();
                break;
            case "Button(byebye)":
                NPCDialogManager.Get().Show();
                break;
            // The option's event runs first, and only then is the dialog hidden.
            case "Label(0)":
                {
                    NPCDialogBroad.s_BaseDialog.Event1();
                    NPCDialogManager.Get().Show(false);
                }

                break;
            case "Label(1)":
                {
                    NPCDialogBroad.s_BaseDialog.Event2();
                    NPCDialogManager.Get().Show(false);
                }
                break;
            case "Label(2)":
                {
                    NPCDialogBroad.s_BaseDialog.Event3();
                    NPCDialogManager.Get().Show(false);
                }
                break;
            case "Button(skip)":
                NPCDialogManager.Get().Skip();
                break;
            default:
                break;
        }
    }

}
