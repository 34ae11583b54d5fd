/*
 * Forwards clicks by object name: Start begins preparation, and Invite has the manager check the
 * invite condition.
 */
using UnityEngine;

public class LHSLPrepareButton : MonoBehaviour {

    void OnClick()
    {
        if (transform.name.Contains("Start Button"))
        {
            LunHuiShiLianPrepareManager.Get().BeginPrepare();
        }
        else if (transform.name.Contains("Invite Button"))
        {
            LunHuiShiLianPrepareManager.Get().CheckInviteCondition();
        }
    }
}
