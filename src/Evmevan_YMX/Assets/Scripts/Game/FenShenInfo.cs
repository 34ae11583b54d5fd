/*
 * Holds the display data for one character copy.
 */
using UnityEngine;

public struct FenShenInfo
{
    public byte m_Class;
    public byte m_Gender;
    public Vector3 m_Pos;
    public float m_Dir;
    public string m_Name;
    public int m_Level;
    public int m_VipLevel;
    /// <summary>
    /// Copying this struct copies only the array reference, so the copies share one equipment
    /// array.
    /// </summary>
    public int[] m_EquipList;
    public byte m_Rank;
    public int m_WingID;
}
