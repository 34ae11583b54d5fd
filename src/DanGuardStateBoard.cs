/*
 * In-battle status display. Start registers it with DanGuardStateManager and queues
 * HangUpMusterBroad, which waits a second for the muster board, places the stove gauge and fills
 * everything through SetValue. Three timers drive the rest: etimer for that first delay, etimer1
 * to hide the fight notice after two seconds, and etimer2 for a two-second colour flash started
 * when stove life drops. Update polls etimer1 and etimer2 every frame.
 */
using UnityEngine;

public class DanGuardStateBoard : MonoBehaviour 
{
	public UILabel m_stageLabel;
	public UILabel m_monsterLabel;
	public Transform m_stoveTransf;
	public GameObject m_fightObj;
	
	public UIFilledSprite m_stovelife;
	
	ETimer etimer ,etimer1,etimer2;
	
	public TweenColor m_tweenColor;
	
	void Start ()
	{
		DanGuardStateManager.Get().m_stateBoard = this;
		GameUI.Get().m_GameList.Add(DanGuardStateManager.Get());
		
		etimer = new ETimer();
		etimer1 = new ETimer();
		etimer2 = new ETimer();
		m_tweenColor.enabled = false;
		
		Transform title = transform.FindChild("Title");
		title.GetComponent<UIAnchor>().uiCamera = GameUI.Get().m_UICamera;
		
		etimer.Start();
		new LoadCommond(HangUpMusterBroad);
		
		
	}
	
	/// <summary>
	/// Returns false until the muster board exists and a second has passed since Start; on success
	/// it stops the timer, places the gauge and returns true.
	/// </summary>
	private bool HangUpMusterBroad()
	{
		
		if(MusterManager.Get().mbd != null && etimer.TimePass(1.0f))
		{
			etimer.Stop();
			// Parenting under the muster board first makes the offset relative to it. Setting the
			// parent back keeps that world position under this board.
			m_stoveTransf.parent = MusterManager.Get().mbd.transform;
			m_stoveTransf.localPosition = new Vector3 (0, -286.2f, 0);
			m_stoveTransf.parent = transform;
			SetValue();
			return true;
		}
		
		return false;
	}
	
	public void SetValue()
	{
		// Life is a 0..100 value, so 75 gives a fill of 0.75.
		m_stovelife.fillAmount = DanGuardStateManager.Get().m_danGuardData.m_iDanHouseLife * 1.0f / 100;
		m_tweenColor.enabled = false;
		m_tweenColor.GetComponent<UISprite>().color = Color.white;
		
		
		ShowFightNotice();
		
		UpdateMonsterLabel();
		UpdateStageLabel();
	}
	
	void OnDisable()
	{
		etimer1.Stop();
		etimer2.Stop();
	}
	
	public void UpdateStageLabel()
	{
		m_stageLabel.text = DanGuardStateManager.Get().m_danGuardData.m_iNextStageNo.ToString();
	}
	
	public void UpdateMonsterLabel()
	{
		m_monsterLabel.text = DanGuardStateManager.Get().m_danGuardData.m_iCurrentWaveNO.ToString()
			+ "/" +DanGuardStateManager.Get().m_danGuardData.m_iTotalWaveCount.ToString();
	}
	
	public void UpdateStoveLife(float f)
	{
		// Only a drop in life starts the flash, and not while one is already running; the fill is
		// updated either way.
		if(f < m_stovelife.fillAmount ){
			
			if(!m_tweenColor.enabled && etimer2.m_IsStop)
			{
				etimer2.Start();
				m_tweenColor.enabled = true;
			}
			
		}
		
		m_stovelife.fillAmount = f;
		
	}
	
	private void StopSparklingStove()
	{
		new LoadCommond(TweentoFromColor);
		m_tweenColor.enabled = false;
		m_tweenColor.color = m_tweenColor.from;
		
	}
	private bool TweentoFromColor()
	{
		if(!etimer2.m_IsStop)
		{
			return true;
		}
		
		if(m_tweenColor.color == m_tweenColor.to)
		{
			m_tweenColor.enabled = false;
			return true;
		}
		
		return false;
	}
	
	public void ShowFightNotice()
	{
		etimer1.Stop();
		m_fightObj.active = true;
		etimer1.Start();
	}
	
	void Update()
	{
		// The fight notice hides two seconds after ShowFightNotice restarted etimer1.
		if(m_fightObj.active && etimer1.TimePass(2f))
		{
			m_fightObj.active = false;
			etimer1.Stop();
		}
		
		if(etimer2.TimePass(2f))
		{
			StopSparklingStove();
			etimer2.Stop();
		}
	}
}
