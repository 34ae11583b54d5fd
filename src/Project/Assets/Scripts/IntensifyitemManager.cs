/*
 * Fills the enhancement panel for the item shown in target. It reads the item from the player's
 * item list using target's type and list indices, and shows the first attribute before and after
 * growth. When target has no icon atlas it clears every label instead.
 */
using UnityEngine;

public class IntensifyitemManager : MonoBehaviour {
    public UILabel m_arrtLabel;
    public UILabel m_addArrtLabel;
    public UILabel m_costLabel;
    public UILabel m_discountLabel;

    public BagItemBroad target;


    public void refresh() {
        if (target.m_iconSprite.atlas != null) {

            // Looked up through target's type and list indices, so target must already point at a
            // real entry.
            Item item = GameMain.m_sGameMain.m_Me.m_ItemList[target.m_iTypeIndex][target.m_iListIndex] as Item;

            target.Refresh();

            // Shows the first attribute's type name with its base value after a green color tag.
            // With base 10 it reads "+10".
            m_arrtLabel.text = ((arrt)((subAttr)item.attribute_equ.attrList[0]).attr_type).ToString() + "[00FF00]+" + ((subAttr)item.attribute_equ.attrList[0]).baseValue.ToString();
            // Shows the value after one step of growth, base plus grow. Base 10 with grow 3 reads
            // "+13".
            m_addArrtLabel.text = ((arrt)((subAttr)item.attribute_equ.attrList[0]).attr_type).ToString() + "[00FF00]+" + (((subAttr)item.attribute_equ.attrList[0]).baseValue + ((subAttr)item.attribute_equ.attrList[0]).growValue).ToString();
            m_costLabel.text = "1000000000";
            m_discountLabel.text = "-10000000000";
        }
        else {

            m_arrtLabel.text = string.Empty;
            m_addArrtLabel.text = string.Empty;
            m_costLabel.text = string.Empty;
            m_discountLabel.text = string.Empty;
        }
    }
}
