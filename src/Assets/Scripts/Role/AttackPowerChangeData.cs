/*
 * Plain data for attack power changes: a map from int keys to stat sets, a list of typed
 * increments and a running total, with no logic of their own.
 */
using System;
using System.Collections.Generic;
//攻击力改变数据类
public class AttackPowerChangeData
{
    public Dictionary<int, Attribute> m_collectionList = new Dictionary<int, Attribute>();
    public List<UpgradeData> m_attackUpList = new List<UpgradeData>();
    public List<int> m_prof0List = new List<int>();
    public int AttackPower;
    public bool beginCalculate;
}
///攻击力属性数据类
public class Attribute
{  
    public int hp;     
    public int attack;  
    public int defense;
    public int roar;
    /// <summary>
    /// The parameters come as attack, defense, hp, roar, which is not field order, so swapped
    /// arguments still compile without error.
    /// </summary>
    public Attribute(int attack1, int defense1, int hp1, int roar1)
    {
        attack = attack1;
        defense = defense1;
        hp = hp1;
        roar = roar1;
    }
}
///升级完毕攻击力变化增量数据类（血、攻、防、怒）
public class UpgradeData
{
    public UpgradeType type;
    public int count;
    public UpgradeData(UpgradeType type1, int count1)
    {
        type = type1;
        count = count1;
    }
}
