/*
 * Shows the current target's name, level, blood bar and buff icons. Start links the board and its
 * ObjectData with ObjectManager, adds the manager to GameUI's list, and binds the anchor to the UI
 * camera. It then caches the labels and slider, attaches a BuffItem to each of ten buff slots in
 * BufferBroad's shared list, and shows the player's current target if there is one. UpdateData
 * copies the ObjectData fields into the widgets, and OnClick opens the detail view for ObjType 0.
 */
using UnityEngine;

public class ObjectNewBroad : MonoBehaviour {
    
   private ObjectData mobjData;

   UILabel m_ObjNameLabel;

   UILabel m_LevelLabel;

   UILabel m_BloodLabel;

   UISlider m_BloodSlider;

	// Use this for initialization
	void Start () 
    {
        mobjData = ObjectManager.Get().objectData;
        ObjectManager.Get().objectBroad = this;

        GameUI.Get().m_GameList.Add(ObjectManager.Get());

        gameObject.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;

        m_ObjNameLabel = transform.FindChild("Objectname").GetComponent<UILabel>();
        m_LevelLabel = transform.FindChild("Level Label").GetComponent<UILabel>();
        m_BloodLabel = transform.FindChild("FloatLabel (Blood)").GetComponent<UILabel>();
        m_BloodSlider = transform.FindChild("Slider (BloodSlider)").GetComponent<UISlider>();

        // Slots "Sprite(buf0)" to "Sprite(buf9)" must all exist. Each one starts hidden.
        for (int i = 0; i < 10;i++ )
        {
                BuffItem item = transform.FindChild("Buff/Sprite(buf" + i + ")").gameObject.AddComponent<BuffItem>();
                item.gameObject.SetActiveRecursively(false);
                BufferBroad.m_ObjectBuffUIList.Add(item);
        }
        SetFont();

        if (GameMain.m_sGameMain.m_Me.m_Target != null)
        {
            // The target is cast with "as", so a target that is not an ObjMonster reaches Show as
            // null.
            ObjectManager.Get().Show(GameMain.m_sGameMain.m_Me.m_Target as ObjMonster,ObjectManager.Get().m_type, true);
        }
	}
    void SetFont()
    {
        UILabel[] labels = transform.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in labels)
        {
            label.SetLabel(GameUI.Get().m_MyFont, -2);
            label.SetLabelSize(22);
        }
    }
    public void UpdateData(string type)
    {
        m_ObjNameLabel.text = mobjData.textName;
        m_LevelLabel.text = mobjData.nLevel.ToString();

        // The slider shows blood divided by max blood. For example, 30 of 120 gives 0.25 and the
        // text "30/120". A max of 0 or less shows an empty bar and "0/0" instead of dividing.
        if (mobjData.iMaxBlood > 0)
        {
            if (((float)mobjData.iBlood) / ((float)mobjData.iMaxBlood) >= 1 && m_BloodSlider.sliderValue != 1)
            {
                m_BloodSlider.sliderValue = 1;
            }
            else
            {
                m_BloodSlider.sliderValue = ((float)mobjData.iBlood) / ((float)mobjData.iMaxBlood);
            }

            m_BloodLabel.text = mobjData.iBlood.ToString() + "/" +mobjData.iMaxBlood.ToString();
        }
        else
        {
            m_BloodSlider.sliderValue = 0;
            m_BloodLabel.text = "0" + "/" + "0";
        }
        // The foreground's fillAmount is copied from the slider value so the filled sprite matches
        // the bar.
        m_BloodSlider.transform.FindChild("Foreground").GetComponent<UIFilledSprite>().fillAmount = m_BloodSlider.sliderValue;
    }
    void OnClick()
    {
        // Only ObjType 0 opens the detail view, and it uses the target's guid and name.
        if (mobjData.ObjType == 0)
        {
            OtherDetailManager.Get().SetData(mobjData.ObjGuid, mobjData.textName, true);
            OtherDetailManager.Get().Show(true);
        }
    }
}
