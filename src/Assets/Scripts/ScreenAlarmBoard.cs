/*
 * Registers itself as ScreenAlarmManager's board when it awakes.
 */
using UnityEngine;

public class ScreenAlarmBoard : MonoBehaviour
{
    public Transform sprite;

    void Awake()
    {
        ScreenAlarmManager.Get().m_Board = this;
    }
}
