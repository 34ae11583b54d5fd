/*
 * Holds client audio and display settings in static flags and keeps them in PlayerPrefs as 1 or 0
 * ints. It also drives the settings board. Init picks defaults from device performance, overrides
 * them with saved values, and applies music and other-player visibility at start. Show requests
 * the board once, re-reads saved values and rebinds the toggles each time the board is shown, and
 * saves when it is hidden. Every toggle callback changes its flag and saves all five values
 * together.
 */
using UnityEngine;

public class SystemSettingBoardManager : UIBase
{
    /// <summary>
    /// These three start false; only Init, on devices not judged low-performance, or saved values
    /// change them.
    /// </summary>
    public static bool playSoundEffect;
    public static bool playSceneEffect;
    public static bool playAttackEffect;

    public SystemSettingBoard m_Board;

    private static SystemSettingBoardManager m_Instance;

    /// <summary>
    /// True by default, so on a low-performance device with nothing saved, music plays and other
    /// players are hidden.
    /// </summary>
    public static bool playMusic = true;
    public static bool hideOther = true;

    public static SystemSettingBoardManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new SystemSettingBoardManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

    void LoadClientSetting()
    {

        // The SoundEffect key stands for all five, since SaveClientSetting always writes them
        // together; without it, the current values stay.
        if (!PlayerPrefs.HasKey("SoundEffect"))
            return;

        playSoundEffect = IntToBool(PlayerPrefs.GetInt("SoundEffect"));
        playMusic = IntToBool(PlayerPrefs.GetInt("Music"));
        playSceneEffect = IntToBool(PlayerPrefs.GetInt("SceneEffect"));
        playAttackEffect = IntToBool(PlayerPrefs.GetInt("AttackEffect"));
        hideOther = IntToBool(PlayerPrefs.GetInt("HideOther"));
    }

    public void SaveClientSetting()
    {
        PlayerPrefs.SetInt("SoundEffect", BoolToInt(playSoundEffect));
        PlayerPrefs.SetInt("Music", BoolToInt(playMusic));
        PlayerPrefs.SetInt("SceneEffect", BoolToInt(playSceneEffect));
        PlayerPrefs.SetInt("AttackEffect", BoolToInt(playAttackEffect));
        PlayerPrefs.SetInt("HideOther", BoolToInt(hideOther));
        PlayerPrefs.Save();
    }

    int BoolToInt(bool v)
    {
        return v ? 1 : 0;
    }

    bool IntToBool(int v)
    {
        // Only 1 reads as true; any other stored value is false.
        return v == 1 ? true : false;
    }

    public override void Init()
    {
        m_Name = "SystemSettingBoardManager";
        m_SrcName = "SystemSettingBoard";

        // Devices not judged low-performance get sound and attack effects on, scene effects off
        // and other players shown.
        if (!Util.IsLowPerformanceDevice())
        {
            playSoundEffect = true;
            playSceneEffect = false;
            playAttackEffect = true;
            hideOther = false;
        }

        LoadClientSetting();

        //音乐的修改
        music(playMusic);

        //设置其他玩家是否显示
        ShowOthers(!hideOther);
    }

    public override void Show(bool isShow)
    {

        if (!m_is_SendLoad)
        {
            m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, new EUISectionFunc(initBoard), isShow);
        }

        if (m_Board != null)
        {
            m_Board.gameObject.SetActiveRecursively(isShow);

            if (!isShow)
                SaveClientSetting();
            else 
            {
                // Re-reads the saved values, which initBoard then pushes into the toggles.
                LoadClientSetting();

                initBoard(isShow);
            }
        }
    }

    /// <summary>
    /// Also serves as the load callback from Show. Each handler is removed before being added, so
    /// calling this on every Show leaves exactly one subscription per control.
    /// </summary>
    public void initBoard(bool isShow)
    {
        //被隐藏按钮

        m_Board.hideOtherPlayer.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBackWithSender -= hideOtherPlayer;
        m_Board.hideOtherPlayer.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBackWithSender += hideOtherPlayer;

        m_Board.music.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool -= music;
        m_Board.music.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool += music;
        m_Board.soundEffect.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool -= soundEffect;
        m_Board.soundEffect.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool += soundEffect;
        m_Board.sceneEffect.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool -= sceneEffect;
        m_Board.sceneEffect.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool += sceneEffect;
        m_Board.attackEffect.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool -= attackEffect;
        m_Board.attackEffect.GetComponentInChildren<MyUIDragObject>().m_CallBackWithBool += attackEffect;

        m_Board.soundEffect.GetComponentInChildren<MyUIDragObject>().SetToggle(playSoundEffect);
        m_Board.sceneEffect.GetComponentInChildren<MyUIDragObject>().SetToggle(playSceneEffect);
        m_Board.attackEffect.GetComponentInChildren<MyUIDragObject>().SetToggle(playAttackEffect);
        m_Board.music.GetComponentInChildren<MyUIDragObject>().SetToggle(playMusic);

        m_Board.gameObject.SetActiveRecursively(isShow);
        // Syncs the hide-others button with the flag, which also re-applies ShowOthers.
        _hideOtherPlayer(hideOther, m_Board.hideOtherPlayer.gameObject);
    }

    public void music(bool value)
    {
        if (value)
            ESoundManager.Get().PlayBackSound();
        else
            ESoundManager.Get().StopBackSound();
        playMusic = value;
        SaveClientSetting();
    }

    public void soundEffect(bool value)
    {
        playSoundEffect = value;
        SaveClientSetting();
    }

    public void sceneEffect(bool value)
    {
        // If the map's effect object exists it is toggled; otherwise it is loaded only when
        // effects are being turned on.
        if (EEngine.Get().GetScene().GetMap().m_SceneEffect != null)
            (EEngine.Get().GetScene().GetMap().m_SceneEffect as GameObject).SetActiveRecursively(value);
        else if (value == true)
            EEngine.Get().GetScene().GetMap().LoadEffect();

        playSceneEffect = value;
        SaveClientSetting();
    }

    public void attackEffect(bool value)
    {
        playAttackEffect = value;
        SaveClientSetting();
    }

    public void close()
    {
        Show(false);
    }

    void openSina()
    {
        Application.OpenURL("http://www.sina.com");
    }

    void openTencent()
    {
        Application.OpenURL("http://www.qq.com");
    }

    public void hideOtherPlayer(GameObject sender)
    {
        // When hideOther is true, other players are hidden.
        hideOther = !hideOther;
        _hideOtherPlayer(hideOther, sender);
        SaveClientSetting();
    }

    public void _hideOtherPlayer(bool value, GameObject sender)
    {
        string str_Sprite = null;
        string str_Background = null;
        // While others are hidden, the button uses the sprite named show with background anniu2;
        // otherwise it uses hide with anniu.
        if (value)
        {
            str_Sprite = "show";
            str_Background = "anniu2";
            ShowOthers(false);
        }
        else
        {
            str_Sprite = "hide";
            str_Background = "anniu";
            ShowOthers(true);
        }
        // A null sender skips the button and only changes visibility.
        if (sender != null)
        {
            (sender.transform.FindChild("Sprite (hide)")).
            GetComponent<UISprite>().spriteName = str_Sprite;

            // Make the sprite pixel perfect.
            (sender.transform.FindChild("Sprite (hide)")).
            GetComponent<UISprite>().MakePixelPerfect();

            (sender.transform.FindChild("Background")).
                GetComponent<UISlicedSprite>().spriteName = str_Background;
        }
    }

    public void ShowOthers(bool value)
    {
        // Only the share map type is affected; on any other map nothing is hidden or shown.
        if (GameMain.m_sGameMain.m_CurMapType != BP_MAP_TYPE.MAP_TYPE_SHARE)
            return;

        System.Collections.ArrayList walkThings = ObjManager.Get().m_ObjArray;
        for (int i = 0; i < walkThings.Count; i++)
        {
            // Targets other players and any OBJ_TYPE_FENSHEN object whose m_BenShen is not the
            // local player.
            if ((walkThings[i] as MyObj).GetObjType() == OBJ_TYPE.OBJ_TYPE_OTHER
                || ((walkThings[i] as MyObj).GetObjType() == OBJ_TYPE.OBJ_TYPE_FENSHEN
                && (walkThings[i] as ObjFenShen).m_BenShen != GameMain.m_sGameMain.m_Me))
            {
                if (!value)
                {
                    // Objects flagged m_KeepVisible are never hidden here; UICharacterManager sets
                    // this flag on its figures.
                    if (!(walkThings[i] as ObjOther).m_KeepVisible)
                        (walkThings[i] as ObjOther).Hide();
                }
                else
                {
                    if ((walkThings[i] as ObjOther).m_DrawObj != null)
                    {
                        // Records whether a model existed before UpdateEuip; the object is then
                        // moved to the hit point at m_CPos.
                        bool hasModel = (walkThings[i] as ObjOther).m_DrawObj.m_Model == null ? false : true;

                        (walkThings[i] as ObjOther).UpdateEuip();
                        (walkThings[i] as ObjOther).SetPosition(
                            (walkThings[i] as ObjOther).GetHitPoint((walkThings[i] as ObjOther).m_CPos));

                        // With no model before the refresh, a starting state is set:
                        // OBJ_STATE_ZHAN_LI for other players and OBJ_STATE_DA_ZUO_1 for
                        // OBJ_TYPE_FENSHEN objects.
                        if (!hasModel)
                        {
                            if ((walkThings[i] as MyObj).GetObjType()
                                    == OBJ_TYPE.OBJ_TYPE_OTHER)
                                (walkThings[i] as ObjOther).m_StateMac.ChangeState(
                                                OBJ_ACTION.OBJ_STATE_ZHAN_LI);
                            else if ((walkThings[i] as MyObj).GetObjType()
                                    == OBJ_TYPE.OBJ_TYPE_FENSHEN)
                                (walkThings[i] as ObjOther).m_StateMac.ChangeState(
                                                OBJ_ACTION.OBJ_STATE_DA_ZUO_1);
                        }

                        (walkThings[i] as ObjOther).Show();
                    }

                }
            }
        }
    }
}
