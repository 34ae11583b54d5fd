/*
 * Links the exchange dialog to ExchangeManager when it wakes. It sends the typed text as an
 * ExchangeMsg when the sure button is pressed.
 */
using UnityEngine;

public class ExchangeBroad : MonoBehaviour
{
	ExchangeManager m_Manager;
    UIInput m_Input ;
	public  BoxCollider m_SureBoxcollider;

	void Awake()
	{
		m_Manager = ExchangeManager.Get();
		m_Manager.m_ExchangeBroad = this;
		GameUI.Get().m_GameList.Add(ExchangeManager.Get());
        m_Input=transform.FindChild("Input/Background").GetComponent<UIInput>();
        
        SetFont();
		GameUI.Get().SetPublicBg(transform.FindChild("BgPanel/PublicBgPanel"));


		m_SureBoxcollider=transform.FindChild("SureButton").GetComponent<BoxCollider>();

        m_Manager.Show(true);
	}
 

    void SetFont()
    {
        gameObject.BroadcastMessage("SetLabel", GameUI.Get().m_MyFont, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Clears the input's label and text and gives the field focus.
    /// </summary>
    public void Init()
    {
        m_Input.label.text = string.Empty;
        m_Input.selected = true;
        m_Input.text=string.Empty;
    }

    void DealCloseButton()
    {
        m_Manager.Show(false);
    }
    void DealSureButton()
    {
        // Empty input shows flow-word message 10238 and sends nothing, so the collider stays
        // enabled.
        if (string.IsNullOrEmpty(m_Input.text))
        {
            ScreenFlowWordMgr.Get().Add(10238);
            return;
        }
        new  ExchangeMsg()
        { 
            m_SendContent = m_Input.text 
        }.Send();
		// Turning the collider off after sending stops the sure button from taking further clicks
		// until something turns it back on.
		m_SureBoxcollider.enabled=false;
    }
}
