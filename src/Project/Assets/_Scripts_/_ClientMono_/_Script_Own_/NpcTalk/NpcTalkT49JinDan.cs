/*
 * NPC tied to the m_dt_egg_wj scene object. Start runs Init to pose the egg animation from
 * continuous-login progress and shows the dianji_egg marker only while canSign is true. The board
 * opens LianXuDengRuJiangLiManager.
 */
using UnityEngine;

public class T49JinDan : NpcBaseTalk
{
    public T49JinDan()
    {
    }

    public override void Start()
    {
        base.Start();
        m_eDialogType = eNPCDIALOGTYPE.NpcDialogType_Normal;
        Init();
        setEggEffectVisible(GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign);
    }

    public override void Init()
    {
        GameObject egg = GameObject.Find("m_dt_egg_wj");
        if (egg != null)
        {
            int util = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.totalDay;
            int curDay = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.curDay;
            float value = (curDay + 1.0f) / util;
            value = Mathf.Min(value, 1.0f);
            float p = curDay * 1.0f / util;
            Animation anim = egg.GetComponent<Animation>();

            // && binds tighter than ||, so frames 109 to 110 are used when every day is signed, or
            // when curDay is 0 and signing is not allowed.
            if (curDay == util || curDay ==0 && !GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.canSign)//全部签到或者一次也没签到
            {
                anim.AddClip(anim.clip, "start", 109, 110);
            }
            else
            {
                // Otherwise a one-frame span after 115 follows progress p; for example, curDay 3
                // of 7 gives (int)8.57 = 8, so frames 122 to 123.
                anim.AddClip(anim.clip, "start", 115 + (int)(20.0f * p) - 1, 115 + (int)(20.0f * p));
            }
            anim.Play("start");
        }
    }

    public static void setEggEffectVisible(bool visible)
    {
        GameObject g = GameObject.Find("dianji_egg");

        if (g != null)
        {
            g.transform.GetChild(0).gameObject.active = visible;
        }
    }

    public override void ShowUIBoard()
    {
        LianXuDengRuJiangLiManager.Get().Show(true);
    }
}
