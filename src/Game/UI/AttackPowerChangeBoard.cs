/*
 * Shows floating power-increase notices. Start registers the board with AttackPowerChangeManager,
 * skins the background sprites and caches all child sprites. NewNotice clones the hidden template
 * at a random preset position, fills it from the first entry of the manager's upgrade list, then
 * removes that entry. FadeOut starts a timer and a LoadCommond driven by TickFadeOut, which lowers
 * sprite alpha on each call and closes the board after one second.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackPowerChangeBoard : MonoBehaviour
{
    public List<UISprite> m_bgSprite;
    UISprite[] m_allSprite;
    public GameObject m_noticeTemplate;
    bool fadeout = false;
    public Animation m_Anim;
    Vector3[] v3List = new Vector3[7] { 
        new Vector3(-175,0,0),
        new Vector3(-224.0f,-10,0.0f),
        new Vector3(-213.0f,-15.0f,0.0f),
        new Vector3(-284.0f,-29.0f,0.0f),
        new Vector3(-249.0f,-18.0f,0.0f),
        new Vector3(-188.0f,-26.0f,0.0f),
        new Vector3(-115.0f,-33.0f,0.0f)         
    };
    ETimer m_etimer = new ETimer();

    void Start()
    {
        AttackPowerChangeManager.Get().m_Board = this;
        GameUI.Get().m_GameList.Add(AttackPowerChangeManager.Get());
        foreach (UISprite sp in m_bgSprite)
        {
            sp.atlas = GameUI.Get().m_PubBGAtlas;
            sp.spriteName = "bg";
        }
        m_allSprite = transform.GetComponentsInChildren<UISprite>();
        transform.localPosition = new Vector3(0, -80, -50);
        InitClose();
    }

    public void InitClose()
    {
        m_noticeTemplate.SetActiveRecursively(false);
    }

    public void NewNotice()
    {
        GameObject obj = (GameObject)Instantiate(m_noticeTemplate);
        obj.transform.parent = m_noticeTemplate.transform.parent;
        obj.transform.localScale = Vector3.one;
        // the template is kept hidden (InitClose), so its copy starts hidden too
        obj.SetActiveRecursively(true);
        // Random.Range with ints excludes the upper bound, so this picks an index from 1 to 6.
        int num = Random.Range(1, v3List.Length);
        obj.transform.localPosition = v3List[num];
        AttackPowerChangeSingle ap = obj.GetComponent<AttackPowerChangeSingle>();
        if (ap != null)
        {
            // Reads and then removes the head of m_attackUpList, so each call consumes one entry,
            // and the list must not be empty.
            ap.m_attackUpLabel.text = AttackPowerChangeManager.Get().m_Data.m_attackUpList[0].count.ToString(); ;//设置战斗力上升数字
            string tempStr;
            TypeToString(AttackPowerChangeManager.Get().m_Data.m_attackUpList[0].type, out tempStr);
            ap.m_attrSprite.spriteName = tempStr;//设置文字图片
            ap.m_attrSprite.MakePixelPerfect();//设置图片大小         
        }
        AttackPowerChangeManager.Get().m_Data.m_attackUpList.RemoveAt(0);
    }

    public void TypeToString(UpgradeType type, out string s1)
    {
        // Any type not listed leaves the empty string as the sprite name.
        s1 = string.Empty;
        switch (type)
        {
            case UpgradeType.ATTACK:
                s1 = "gong";
                break;
            case UpgradeType.DEFENSE:
                s1 = "fang";
                break;
            case UpgradeType.HP:
                s1 = "xue";
                break;
            case UpgradeType.ROAR:
                s1 = "nu";
                break;
            case UpgradeType.TOTAL:
                s1 = "tuandui";
                break;
        }
    }

    public void FadeOut(bool fo)
    {
        if (fo)
        {

            fadeout = true;
            m_etimer.Stop();
            m_etimer.Start();
            new LoadCommond(TickFadeOut);
        }
        else
        {
            fadeout = false;
        }
    }

    bool TickFadeOut()
    {
        // TickFadeOut returns true to finish and false to be called again. When the fade was
        // cancelled, it restores full alpha and stops.
        if (fadeout == false)
        {
            Color c = Color.white;
            foreach (UISprite sp in m_allSprite)
            {
                c = sp.color;
                c.a = 1;
                sp.color = c;
            }
            return true;
        }

        // After one second, or when there are no sprites, the board is hidden and alphas are
        // restored to 1 for the next showing.
        if (m_etimer.TimePass(1) || m_allSprite.Length == 0)
        {
            AttackPowerChangeManager.Get().Show(false);
            Color c = Color.white;
            foreach (UISprite sp in m_allSprite)
            {
                c = sp.color;
                c.a = 1;
                sp.color = c;
            }
            return true;
        }
        Color cr = Color.white;
        foreach (UISprite sp in m_allSprite)
        {
            cr = sp.color;
            // Time.deltaTime / 3f * 3 equals Time.deltaTime, so alpha drops by about 1 per second
            // and nears 0 as the one-second timer ends.
            cr.a -= Time.deltaTime / 3f * 3;
            sp.color = cr;
        }
        return false;
    }
}
