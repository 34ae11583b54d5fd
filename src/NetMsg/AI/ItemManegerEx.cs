/*
 * Carries a dragged item icon under the mouse. push records the source list type and index with
 * the atlas and sprite name, enables the panel and fills the count. While the left button is held,
 * Update makes the icon follow the mouse. On release, Update chooses by source type and by the
 * collider UICamera last hit: it clears the drag, sends a board-change message, or keeps the
 * state. pop returns the data and clears it, while pop1 returns it and keeps it. Start sets the
 * static instance and builds the sprite, label and a disabled panel. Get therefore returns null
 * until Start has run, and push needs m_Panel from Start.
 */
using UnityEngine;

public class ItemManegerEx:MonoBehaviour
{
    public Vector3 vt3;
    private static ItemManegerEx mItemManager;
    private Vector3 v_pos = Vector3.zero;
    /// <summary>
    /// Size applied on every drag frame; init sets a much smaller scale that lasts until the mouse
    /// is first held.
    /// </summary>
    private Vector3 v_scale = new Vector3(48f, 48f, 1f);
	
	public byte m_iTypeIndex = 0;

    /// <summary>
    /// Static flag: false after push, true after clear.
    /// </summary>
    public static bool isnull = true;

	private int m_iListIndex = 0;
	
    public UISlicedSprite m_iconSprite;//图标

    public UILabel m_countLabel;//数量

    public UIAtlas m_iconAtlas;
    public string m_iconSpriteName;

    private UIPanel m_Panel;
	static public ItemManegerEx Get()
	{
		return mItemManager;
		
	}
	//提起物品
	public bool push(byte type, int index,UIAtlas atlas,string spritename)
    {
		m_Panel.enabled = true;
		
		// The count is read from the player's item list only for types below 70. For other types
		// the label keeps whatever text it had, which is empty after a clear.
		if(type<70)
		{
			Item item = GameMain.m_sGameMain.m_Me.m_ItemList[type][index] as Item;
			
			m_countLabel.text = item.attribute_normal.count.ToString();
			
		}
		
		m_iTypeIndex = type;
		m_iListIndex = index;
		m_iconAtlas = atlas;
		m_iconSpriteName = spritename;
		
        init();

        // Counts of 0 or 1 show no number; a stack of 5 shows "5".
        if ( m_countLabel.text == "0" || m_countLabel.text == "1" )
        {
            m_countLabel.text = string.Empty;
        }
		isnull = false;
		return true;
    }
	/// <summary>
	/// 初始化
	/// </summary>
	private void init()
	{
		m_iconSprite.atlas = m_iconAtlas;
		m_iconSprite.spriteName = m_iconSpriteName;
		m_iconSprite.transform.localScale = new Vector3(0.1486315f, 0.1486315f, 0);
	}
	
	private void Start ()
    {
        mItemManager = this;
        m_iconSprite = NGUITools.AddWidget<UISlicedSprite>( this.gameObject );
        m_countLabel = NGUITools.AddWidget<UILabel>( m_iconSprite.gameObject );
        m_countLabel.pivot = UIWidget.Pivot.TopLeft;
        m_countLabel.transform.localScale = new Vector3( 1f, 1f, 0f );
		// The panel stays disabled until push, and clear disables it again.
		m_Panel = this.gameObject.AddComponent<UIPanel>();
		m_Panel.enabled = false;
    }
	
	//放下
	public void pop(out byte type, out int index)
	{
		type 	= m_iTypeIndex;
		index 	= m_iListIndex;
		clear();
	}
    //放下：包括图集信息
    public void pop(out byte type, out int index, out UIAtlas atlas, out string name)
    {
        type = m_iTypeIndex;
        index = m_iListIndex;
        atlas = m_iconAtlas;
        name = m_iconSpriteName;

        clear();
    }
	//移动物品不清除数据
	public void pop1(out byte type, out int index)
	{
		// Returns the data without clearing, so the icon keeps following the mouse.
		type 	= m_iTypeIndex;
		index 	= m_iListIndex;
	}
	private void Update()
	{
		
		// Drag handling runs only while an atlas is set, that is, between push and clear.
		if(m_iconSprite!=null&&m_iconSprite.atlas!=null)
		{
			if (Input.GetMouseButton(0))
			{				
				Vector3 temp = Vector3.zero;
				// Mouse position is converted to world space; the local z is then pinned at -400
				// and the drag scale applied.
				UICamera.ScreenToWorld(Input.mousePosition,ref temp);
                m_iconSprite.transform.position = temp;
                if ( m_countLabel != null )
                {
                    m_countLabel.cachedTransform.localPosition = new Vector3( 0f, 0f, -1.01f );
                }

				v_pos = m_iconSprite.transform.localPosition;
				v_pos.z =-400;
				m_iconSprite.transform.localPosition = v_pos ;
				m_iconSprite.transform.localScale = v_scale;
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// Sources below 20 are bag-style lists. A release over nothing puts the item back.
				// A release over something that is not a bag item, bag or shortcut clears it. A
				// release over a shortcut returns with the state kept. A release over a bag or bag
				// item sends a board-change message.
				if(m_iTypeIndex<20)
				{
                    if (UICamera.lastHit.collider == null)
					{
						PutBackToBag();		
						return ;
					}

                    if (UICamera.lastHit.collider.GetComponent<BagItemBroad>() == null && UICamera.lastHit.collider.GetComponent<BagBroad>() == null&& UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() == null)
					{
                        if (UICamera.lastHit.collider != null && UICamera.lastHit.collider.GetComponent<BagBroad>() != null && UICamera.lastHit.collider.GetComponent<BagItemBroad>().m_broadType == eBroadType.WHERE_INTENSIFY)
                        {
                            clear();

                            return;
                        }
						clear();
					}
					else
					{
                        if (UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() != null)
                        {
                            return;
                        }
                        // The message type is the source index plus one, so source 0 sends 1. The
                        // drag state is not cleared here.
                        GameMain.m_sGameMain.m_Me.SendBroadChangeMSG((eBroadType)(m_iTypeIndex + 1));
                        
					}
				}
                // 快捷栏放下
                else if (m_iTypeIndex == (byte)eBroadType.WHERE_QUICKBAR)
                {
                    // Quickbar drags survive only when released over a ShortcutInfo; any other
                    // target clears them.
                    if (UICamera.lastHit.collider == null)
                    {
                        clear();
                    }
                    else
                    {
                        if (UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() == null)
                        {
                            clear();
                        }
                    }
                }

                else if (m_iTypeIndex == (byte)eBroadType.WHERE_DEGREE)
                {
                    // Same rule as the quickbar, but a discarded drop also zeroes the shortcut ID
                    // of the last dragged shortcut data.
                    if (UICamera.lastHit.collider == null)
                    {
                        ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;
                        clear();
                    }
                    else
                    {
                        if (UICamera.lastHit.collider.gameObject.GetComponent<ShortcutInfo>() == null)
                        {
                            ShortcutManager.Get().m_shortcutBroad.m_lastDragShortcutData.m_shortcutID = 0;
                            clear();
                        }
                    }
                }


                /****  对原有动作的响应重写  *****/
                else if (m_iTypeIndex == (byte)eBroadType.WHERE_FABAO)   //法宝
                {
                    // A magic-item drag survives only over a FaBaoItemButton whose item type is
                    // one of the two compose raw slots (A or B). Any other source type of 20 or
                    // more that matches none of these branches keeps its state on release.
                    if (UICamera.lastHit.collider == null)
                    {
                        clear();
                    }
                    else
                    {
                        if (UICamera.lastHit.collider.gameObject.GetComponent<FaBaoItemButton>() == null)
                            clear();
                        else
                            if (UICamera.lastHit.collider.gameObject.GetComponent<FaBaoItemButton>().m_itemtype != FABAO_ITEMTYPE.COMPOSE_FABAO_RAWA
                            && UICamera.lastHit.collider.gameObject.GetComponent<FaBaoItemButton>().m_itemtype != FABAO_ITEMTYPE.COMPOSE_FABAO_RAWB )
                            clear();
                    }
                }


				
			}
		}
	}
	public void PutBackToBag()
	{
		// The item is looked up before the type check. Only a TASK source sends the board-change
		// message with type plus one; every source is cleared afterwards.
		Item itemON = GameMain.m_sGameMain.m_Me.m_ItemList[m_iTypeIndex][m_iListIndex] as Item;
		
		if(m_iTypeIndex==(byte)eBroadType.TASK)
		{
			
			int index = itemON.index;
			
			GameMain.m_sGameMain.m_Me .SendBroadChangeMSG((eBroadType)(m_iTypeIndex+1));

		}
		
		clear();
	}
    /// <summary>
    /// Resets to the empty state. Indices go to 0, the atlas to null and the label to blank, isnull
    /// becomes true and the panel is disabled. The null atlas also stops Update's drag handling.
    /// </summary>
    public void clear()
    {
        m_iTypeIndex = 0;
		m_iListIndex = 0;
		m_iconAtlas = null;
        m_iconSpriteName = string.Empty;
        if (m_iconSprite != null)
        {
            m_iconSprite.spriteName = null;
            m_iconSprite.atlas = null;
        }
        
        if (m_countLabel != null)
        {
            m_countLabel.text = string.Empty;
        }
		    isnull	= true;
        m_Panel.enabled = false;
    }
}
