/*
 * Plain data holders for a task's ID, state and quality, and for a detail list with accept and
 * finish counters.
 */
using System.Collections.Generic;

public class SkyTaskAttr
{
    public int m_skyTaskID;
    public int m_taskState;
    public int m_taskQuality = 1;
}

public class SkyTaskData
{
    public List<SkyTaskDetail> m_skyDetailList = new List<SkyTaskDetail>();
    public int m_acceptLimit = 1;
    public int m_finishLimit;
    public bool m_isopened = false;
    public int m_finishedCount = 0;
}
