/*
 * On wake, registers itself as the board on GeneralIconBoardManager and adds a DragWindow
 * component.
 */
using UnityEngine;

public class GeneralIconBoard : MonoBehaviour {

    public Transform item;

    void Awake()
    {
        GeneralIconBoardManager.Get().board = this;

        gameObject.AddComponent<DragWindow>();
    }
}
