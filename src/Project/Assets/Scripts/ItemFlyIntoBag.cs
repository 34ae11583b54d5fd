/*
 * Animates item icons flying into the bag or partner button on the main UI, or along a
 * caller-given path. A lazily created singleton manager builds a temporary panel object per item
 * and starts NGUI tweens. The shared static list m_alWaitforFly holds every item still in flight.
 * When the position tween finishes, its ItemFlyIntoBagBroad component removes the item from that
 * list and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class ItemFlyIntoBagManager {

    private static ItemFlyIntoBagManager m_sMine = null;

    /// <summary>
    /// Creates the manager on first access and returns the same instance afterwards.
    /// </summary>
    public static ItemFlyIntoBagManager m_sItemFly {
        get {
            if (m_sMine == null) {
                m_sMine = new ItemFlyIntoBagManager();
            }
            return m_sMine;
        }
    }

    /// <summary>
    /// Items whose fly animation has started but not finished. Entries are added by Fly and removed
    /// by returnPosition, or at once when no target button is found.
    /// </summary>
    public static ArrayList m_alWaitforFly = new ArrayList();

    public bool m_bActive = false;

    /// <summary>
    /// The most recently created fly object. Each Fly call overwrites it.
    /// </summary>
    private GameObject go;

    private bool m_bQifei;//是否起飞

	private Transform m_BagTarget;  //包裹ICON
	private Transform m_PartnerTarget;  //伙伴ICON

    private int m_iPicScale = 90;

    /// <summary>
    /// Flies an item's icon from the screen anchor to the bag button, or to the partner button for
    /// item numbers 710001 to 719999. The object is moved under the target button, then tweened to
    /// (0, 0, -15) while its scale goes to zero over one second, so it shrinks into the button.
    /// </summary>
    public void Fly(Item item)
    {
        if (MainBroad.s_bBeginHide == true)
        {
            MainBroad.s_bBeginHide = false;//如果角色界面是自动关闭的话，会造成飞道具的时候将其自动关闭，所以，飞道具的时候要赋值为false
        }

        m_alWaitforFly.Add(item);
        go = new GameObject();
        UIPanel panel = go.AddComponent<UIPanel>();

        go.transform.parent = UICamera.mainCamera.transform.FindChild("Anchor");

        go.AddComponent<ItemFlyIntoBagBroad>().item = item;

        go.transform.localPosition = new Vector3(0, 0, -15);
        go.transform.localScale = Vector3.one;
        UISlicedSprite sprite = NGUITools.AddWidget<UISlicedSprite>(go);

        if (item != null) {
            sprite.atlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
            sprite.spriteName = item.attribute_normal.spriteName;
            sprite.transform.localScale = new Vector3(m_iPicScale, m_iPicScale, 1);
			
			Transform tfBagTarget;
			// The range test picks the target. Item number 710500 goes to the partner button and
			// 20001 goes to the bag button.
			if((item.attribute_normal.itemNumber >=710001) && (item.attribute_normal.itemNumber <= 719999) ){
				// Each target transform is found by path once and then cached for later flights.
				if(m_PartnerTarget == null){
					m_PartnerTarget = UICamera.mainCamera.transform.FindChild("Anchor/MainBroad(Clone)/M_center/bottom/plane/b_but/But(4lead)");
				}
				tfBagTarget = m_PartnerTarget;
			} else {
				if(m_BagTarget == null){
					m_BagTarget = UICamera.mainCamera.transform.FindChild("Anchor/MainBroad(Clone)/M_center/bottom/plane/b_but/But(2bag)");
				}
				tfBagTarget = m_BagTarget;
			}
			
            if (tfBagTarget != null)
            {
                Vector3 targetV3 = tfBagTarget.localPosition;
                sprite.transform.localPosition = new Vector3(0, 0, 0);

                go.transform.parent = tfBagTarget;
                TweenPosition tweenpos = TweenPosition.Begin(go, 1, new Vector3((float)0,
                                                                                (float)0,
                                                                                (float)-15));
                // When the tween ends, "returnPosition" is sent to the fly object itself, where
                // ItemFlyIntoBagBroad cleans up.
                tweenpos.callWhenFinished = "returnPosition";
                tweenpos.eventReceiver = go;

                TweenScale.Begin(go, 1, Vector3.zero);
            }
            else
            {
                // With no target button there is no tween to finish, so the entry and object are
                // removed here.
                m_alWaitforFly.Remove(item);
                GameObject.Destroy(go);
            }
        }

    }

    /// <summary>
    /// Flies an icon under fromTransf from fromV3 to targetV3 over flyduring seconds. The sprite
    /// grows from 64 to m_iPicScale (90) on the way, and the same returnPosition cleanup runs at
    /// the end.
    /// </summary>
    public void Fly(Item item, Transform fromTransf, Vector3 fromV3, Vector3 targetV3, float flyduring)
    {
        m_alWaitforFly.Add(item);
        go = new GameObject();
        UIPanel panel = go.AddComponent<UIPanel>();

        go.transform.parent = fromTransf;

        go.AddComponent<ItemFlyIntoBagBroad>().item = item;

        go.transform.localPosition = fromV3;
        go.transform.localScale = Vector3.one;
        UISlicedSprite sprite = NGUITools.AddWidget<UISlicedSprite>(go);

        if (item != null)
        {
            sprite.atlas = GameUI.Get().GetAtlasByName(item.attribute_normal.atlas);
            sprite.spriteName = item.attribute_normal.spriteName;
            sprite.transform.localScale = new Vector3(64, 64, 1);

            TweenPosition tweenpos = TweenPosition.Begin(go, flyduring, targetV3);
            tweenpos.callWhenFinished = "returnPosition";
            tweenpos.eventReceiver = go;

            TweenScale.Begin(sprite.gameObject, flyduring, new Vector3((float)m_iPicScale, (float)m_iPicScale, 1));
        }

    }

}

/// <summary>
/// Carries the flying item so the finished tween can remove it from the wait list.
/// </summary>
public class ItemFlyIntoBagBroad : MonoBehaviour
{
    public Item item;

    /// <summary>
    /// Called by name through the tween's callWhenFinished. It must keep this exact name.
    /// </summary>
    void returnPosition()
    {
        ItemFlyIntoBagManager.m_alWaitforFly.Remove(item);
        GameObject.DestroyObject(this.gameObject);
    }

}
