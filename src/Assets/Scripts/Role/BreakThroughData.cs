/*
 * Tracks the destination and source generals of a breakthrough plus a soul count map; Clear resets
 * only the source side and the temporary point value.
 */
#define Close_Log

using System.Collections.Generic;
using UnityEngine;
//破神时数据类
public class BreakThroughData
{
    public int curDestId = -1;
    public int curDestBTLv = 1;
    public int curDestPinJie;

    public int curSrcId;
    public GeneralItem curSrcGI;
    public int curSrcPinJie = 2;

    public int prepareSrcId;
    public GeneralItem prepareSrcGI;
    public int prepareSrcPinJie = 2;
    public int tempBreakThroughPoint;

    public byte curDestType;
    public int curDestBTPoint;
    public int curDestQLPoint;


    public Dictionary<int, int> m_SrcSoulList = new Dictionary<int, int>();

    public int limitLv = 14;

    public void Clear()
    {
        // Calls SetNum with 0 and the general's own soul count before the reference is dropped;
        // the curDest fields are left unchanged by Clear.
        if (curSrcGI != null)
        {
            curSrcGI.SetNum(0, curSrcGI.m_iSoulNum);
        }
        curSrcId = 0;
        curSrcGI = null;
        prepareSrcId = 0;
        prepareSrcGI = null;
        tempBreakThroughPoint = 0;

        m_SrcSoulList.Clear();
    }
}
