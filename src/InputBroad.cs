/*
 * Turns off the touch keyboard's hidden input on wake; the base selected property returns true and
 * ignores assignments.
 */
using UnityEngine;

public class InputBroad : MonoBehaviour {

    void Awake()
    {
        TouchScreenKeyboard.hideInput = false;
    }

    public virtual bool selected { get { return true; } set { } }
}
