/*
 * Singleton that shows and hides the map tips board. It asks for the board's asset once, on the
 * first show, and calls OnShow each time the board is made visible. The parameterless Show toggles
 * the board by its active state.
 */
using UnityEngine;


public class MapTipsManager : UIBase
{
    private static MapTipsManager m_Manager;

    public MapTipsBroad m_MapTipsBroad = null;
    public int m_SceneId = 0;

    public int m_EnterTimes = 0;

    //------------------------------------------------------------------------------
    //                  1 public function
    //------------------------------------------------------------------------------

    //---------------------------------
    //  Get singleton
    public static MapTipsManager Get()
    {
        if ( m_Manager == null )
        {
            m_Manager = new MapTipsManager();
        }

        return m_Manager;
    }

    //------------------------------------
    //  Init
    public override void Init()
    {
        m_Name = "MapTipsManager";
        m_SrcName = "MapTipsBroad";

        // Registered at the world map priority like MapManager, but with WEIGHT_TWO instead of
        // WEIGHT_ONE.
        PriorityUI pri = new PriorityUI(this,  PriorityType.PRIOR_WORLDMAP, WeightType.WEIGHT_TWO, true);
    }

    //---------------------------------------------------
    // Show
    public override void Show(bool isShow)
    {
        PrioritySet(isShow);
        if ( isShow && !m_is_SendLoad )
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName);
        }

        if ( m_MapTipsBroad != null )
        {
            m_MapTipsBroad.gameObject.SetActiveRecursively(isShow);
            if ( isShow )
            {
                m_MapTipsBroad.OnShow();
            }
        }
    }

    // Show switch
    public override void Show()
    {
        // With no board yet, Show(true) starts the load. Otherwise the board's active state is
        // flipped.
        if ( m_MapTipsBroad == null )
        {
            Show(true);
        }
        else
        {
            bool value = m_MapTipsBroad.gameObject.active;
            Show(value == false ? true : false);
        }
    }
}
