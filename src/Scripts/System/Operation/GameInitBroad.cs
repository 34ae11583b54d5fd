/*
 * Runs a loading screen. Start registers this object with GameInitManager, adds that manager to
 * GameUI's game list, loads tip strings from the "tips" table, pushes GameUI's font and a size of
 * 28 to child labels, and resets the sliders and labels. UpdateFileSlider mirrors GameMain's load
 * percent. FinishSetting fills everything to 100%. ChangeSceneInit resets the screen for a scene
 * change and removes the file slider and its percent label.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameInitBroad : MonoBehaviour
{
    public UISprite loadingSprite;
    public UISlider loadingFileSlider;
    public UISlider loadingTotalSlider;
    public UILabel curProgLabel;
    public UILabel totalProgLabel;
    public UILabel loadingTipsLabel;
    public UIFilledSprite fileSliderForeground;
    public UIFilledSprite totalSliderForeground;

    /// <summary>
    /// Despite its name, this holds the file slider's object. Start sets it, and ChangeSceneInit
    /// destroys it.
    /// </summary>
    GameObject totalSlider;
    UIFont font;
    List<string> tipsList = new List<string>();

    void Start()
    {
        GameInitManager.Get().gameInitBroad = this;
        GameUI.Get().m_GameList.Add(GameInitManager.Get());

        font = GameUI.Get().m_MyFont;

        ReadTipsFile();
        SetFont();
        InitSetting();

        totalSlider = loadingFileSlider.gameObject;
        ForbidOperate.Get().ForbidOtherOperate(gameObject, true);

        (transform.FindChild("Forbid").collider as BoxCollider).center = new Vector3(0, 0, -30);
        (transform.FindChild("Forbid").collider as BoxCollider).size = new Vector3(2048, 1536, 0);
    }

    void ReadTipsFile()
    {
        Table tipsTable = TableManager.Get().GetTableFrom("tips");

        if (null != tipsTable)
        {
            // Tip keys run from "1" up to the count, so a count of 3 reads keys 1, 2 and 3.
            for (int i = 1; i < tipsTable.GetIniCount() + 1; ++i)
            {
                tipsList.Add(tipsTable.GetIniData(i.ToString(), "string"));
            }
        }
    }

    void SetFont()
    {
        // Children without a SetLabel or SetLabelSize handler are skipped instead of raising an
        // error.
        gameObject.BroadcastMessage("SetLabel", font, SendMessageOptions.DontRequireReceiver);
        gameObject.BroadcastMessage("SetLabelSize", 28, SendMessageOptions.DontRequireReceiver);
    }

    public void InitSetting()
    {
        loadingFileSlider.sliderValue = 0f;
        if (null != loadingTotalSlider)
        {
            loadingTotalSlider.sliderValue = 0f;
            loadingTotalSlider.foreground.GetComponent<UIFilledSprite>().fillAmount = 0f;
        }
        curProgLabel.text = "0%";
        totalProgLabel.text = "0%";
        // An empty tips value shows a random table tip. A value equal to dictionary text 10203 is
        // shown, then gets a trailing space, so the next call no longer matches and clears it.
        if (GameInitData.tips == string.Empty)
        {            
            if (tipsList.Count > 0)
            {
                // The integer form of Random.Range excludes its maximum, so any index from 0 to
                // Count-1 can be picked.
                loadingTipsLabel.text = tipsList[Random.Range(0, tipsList.Count)].ToString();
            }
        }
        else if (GameInitData.tips == GameUI.Get().GetDicText(10203))
        {
            loadingTipsLabel.text = GameInitData.tips;
            GameInitData.tips = GameUI.Get().GetDicText(10203) + " ";
        }
        else
        {
            GameInitData.tips = string.Empty;
        }

        gameObject.transform.localScale = Vector3.one;
    }

    public void ChangeSceneInit()
    {
        InitSetting();

        if (null != totalSlider)
        {
            Destroy(totalSlider);
            Destroy(curProgLabel.gameObject);
        }

        transform.localPosition = new Vector3(0f, 0f, -400f);
    }

    public void UpdateFileSlider()
    {
        loadingFileSlider.sliderValue = GameMain.m_sGameMain.LoadPercent();
        // The cast truncates, so 0.456 shows as "45%".
        curProgLabel.text = ((int)(loadingFileSlider.sliderValue * 100f)).ToString() + "%";
    }

    public void FinishSetting()
    {
        loadingFileSlider.sliderValue = 1f;
        if (null != loadingTotalSlider)
        {
            loadingTotalSlider.sliderValue = 1f;
        }

        curProgLabel.text = "100%";
        if (null != totalProgLabel)
        {
            totalProgLabel.text = "100%";
        }
    }
}
