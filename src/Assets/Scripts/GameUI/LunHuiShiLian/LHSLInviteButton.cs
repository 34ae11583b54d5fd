/*
 * Sends invite panel clicks to its manager by object name: Yes accepts the invite, while Close and
 * No both only hide the panel.
 */
using UnityEngine;

public class LHSLInviteButton : MonoBehaviour {

    void OnClick()
    {
        if (transform.name.Contains("Yes Button"))
        {
            LunHuiShiLianInviteManager.Get().AcceptInvite();
        }
        else if (transform.name.Contains("Close Button"))
        {
            LunHuiShiLianInviteManager.Get().Show(false);
        }
        else if (transform.name.Contains("No Button"))
        {
            LunHuiShiLianInviteManager.Get().Show(false);
        }
    }
}
