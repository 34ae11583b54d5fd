/*
 * Holds the sky task panel labels and the task data used for accepting.
 */
using UnityEngine;

public class SkyTaskDetail : MonoBehaviour 
{
    public UILabel m_NoticeLabel;
    public UILabel m_GoalLabel;
    public UILabel m_NameLabel;
    //人物显示
    public UILabel m_CharLabel;

    public SkyTaskAttr m_skyAttr;
}
