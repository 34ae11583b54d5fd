using UnityEngine;

// The team tab of the partner board: what the chosen partner adds to the team (its trained HP, attack, defence and
// rage). -1 chooses no one; the values come again when the partner's info arrives (RecvMePartnerInfoMsg).
public class TeamValueBoard : MonoBehaviour
{
	public UILabel m_lblName;
	public UILabel m_lblHP;
	public UILabel m_lblAtt;
	public UILabel m_lblDef;
	public UILabel m_lblRoar;

	private int m_iSelectId = -1;

	public void SetSelectData(int generalId)
	{
		m_iSelectId = generalId;
		SetData(generalId);
	}

	public void SetData(int generalId)
	{
		if (generalId != m_iSelectId)
		{
			return;
		}
		DataGeneral data = null;
		GameMain.m_sGameMain.m_Me.m_Data.m_GeneralDic.TryGetValue(generalId, out data);
		if (data == null)
		{
			m_lblName.text = string.Empty;
			m_lblHP.text = string.Empty;
			m_lblAtt.text = string.Empty;
			m_lblDef.text = string.Empty;
			m_lblRoar.text = string.Empty;
			return;
		}
		m_lblName.text = data.m_sName;
		m_lblHP.text = "+" + data.m_TrainAddHP;
		m_lblAtt.text = "+" + data.m_TrainAddAtt;
		m_lblDef.text = "+" + data.m_TrainAddDef;
		m_lblRoar.text = "+" + data.m_TrainAddRoar;
	}
}
