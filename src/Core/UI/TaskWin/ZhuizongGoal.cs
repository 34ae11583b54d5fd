/*
 * Holds a tracked task goal's labels and button. Start sets the button's child Label to dictionary
 * text 10265, and Clear empties the title and goal labels.
 */
using UnityEngine;

public class ZhuizongGoal : MonoBehaviour
{
    public TaskStruct ts;
    public bool isYijie = true;
    public Transform m_Lingqu;
    public GameObject m_GoalPivot;
    //任务宗旨
    public UILabel m_TitleLabel;
    //目标
    public UILabel m_Label;

    public Transform m_pivotRight;

    public ZhuizongTaskButton m_zzBtn;
    //目标
    public UILabel m_ContentLabel;

    void Start()
    {
        m_zzBtn.transform.FindChild("Label").GetComponent<UILabel>().text = GameUI.Get().GetDicText(10265);
    }

    public void Clear()
    {
        m_TitleLabel.text = string.Empty;
        m_Label.text = string.Empty;
    }
}
