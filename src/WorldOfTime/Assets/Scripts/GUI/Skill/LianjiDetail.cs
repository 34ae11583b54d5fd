/*
 * Only holds three public UILabel references and has no behaviour.
 */
using UnityEngine;

public class LianjiDetail : MonoBehaviour
{

    public UILabel m_nameLabel;
    public UILabel m_learnLabel;
    public UILabel m_descLabel;

}
