/*
 * Marks each AreaMapNationBroad under this object as enabled or disabled, depending on whether
 * MapManager reports a valid map for its scene, and counts both kinds. The counts mean something
 * only after SetValidMap has run, for example through OpenList.
 */
using UnityEngine;
public class MapListBroad : MonoBehaviour 
{
    public  int     m_AreaType;
    public  int     m_Index;

    int             m_DisableCount;
    int             m_EnableCount;

    public MapListBroad()
    {
    }

    public void OpenList()
    {
        SetValidMap();
    }

    public void SetValidMap()
    {
        // The counters are reset on each call, so calling it again recounts instead of adding to
        // the old totals.
        m_DisableCount = 0;
        m_EnableCount = 0;

        // Without the includeInactive argument, inactive children are skipped, so they are neither
        // updated nor counted.
        AreaMapNationBroad[] broads = gameObject.GetComponentsInChildren<AreaMapNationBroad>();
        foreach (AreaMapNationBroad b in broads) 
        {
            MapNationStruct mmstValidMap = MapManager.Get().GetValidMap(b.m_SceneId);
            // A returned scene id of 0 means the scene is not valid. Only valid scenes get their
            // score, entry count and OnShow refresh.
            if (mmstValidMap.m_SceneID != 0)
            {
                b.SetScore(mmstValidMap.m_Score);
                b.SetEnterTimes(mmstValidMap.m_EnterTimes);
                b.SetEnabled(true);
                b.OnShow();

                m_EnableCount++;
            }
            else
            {
                b.SetEnabled(false);

                m_DisableCount++;
            }
        }
    }

    public int GetDisableCount()
    {
        return m_DisableCount;
    }

    public int GetEnableCount()
    {
        return m_EnableCount;
    }
}
