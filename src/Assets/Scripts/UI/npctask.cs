/*
 * Plain data holder for one tracked task entry, with its ids, map position, range and progress
 * counts.
 */
using UnityEngine;

public class TaskTrackSection
{
    public string strName = string.Empty;
    public int taskid;
    public int type;
    public string text;
    public int ID;
    public int mapid;
    public float posx;
    public float posy;
    public int count;
    public int curcount;
    public float range;
    public int npcID;
}
