/*
 * Each frame, hides this object's UISprite once m_iCurChongZhiMoney is above zero, and shows it
 * otherwise.
 */
using UnityEngine;

public class ShouChongEvent : MonoBehaviour
{
    UISprite m_Sprite;

    void Awake()
    {
        m_Sprite = this.GetComponent<UISprite>();
    }

    void OnEnable()
    {
    }

    void Update()
    {
        if (GameMain.m_sGameMain.m_Me.m_PlayerData.m_iCurChongZhiMoney > 0)
        {
            m_Sprite.enabled = false;
        }
        else
        {
            m_Sprite.enabled = true;
        }
    }
}
