/*
 * Only holds five public UILabel references and has no behaviour.
 */
using UnityEngine;

public class FaliDetail : MonoBehaviour
{

    public UILabel m_nameLabel;
    public UILabel m_learnLabel;
    public UILabel m_descLabel;
    public UILabel m_costLabel;
    public UILabel m_cdLabel;

}
