/*
 * Handles relive panel clicks by object name. Normal Relive and Strengthen Relive only store LOW
 * or HIGH as the current relive type in the manager's data. Yes then calls ReliveJudge, and Close
 * hides the panel.
 */
using UnityEngine;

public class LHSLReliveButton : MonoBehaviour
{
    void OnClick()
    {
        if(transform.name.Contains("Yes Button"))
        {
            LunHuiShiLianReliveManager.Get().ReliveJudge();
        }
        else if(transform.name.Contains("Close Button"))
        {
            LunHuiShiLianReliveManager.Get().Show(false);
        }
        else if(transform.name.Contains("Normal Relive"))
        {
            LunHuiShiLianReliveManager.Get().m_Data.m_curReliveType = RelivePartnerType.LOW;
        }
        else if(transform.name.Contains("Strengthen Relive"))
        {
            LunHuiShiLianReliveManager.Get().m_Data.m_curReliveType = RelivePartnerType.HIGH;
        }
    }
}
