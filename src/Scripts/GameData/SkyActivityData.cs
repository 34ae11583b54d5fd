/*
 * Plain data holder for an activity's timing, cost and signup level, with defaults.
 */
using UnityEngine;

public class SkyActivityData
{
    public byte m_timetype;
    public int m_remainTime;
    public int m_costItem;
    public int m_costItemCount = 1;
    public int m_costItemYB = 50;
    public int m_signupLevel = 20;
}
