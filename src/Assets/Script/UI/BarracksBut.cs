using UnityEngine;

// A button of the barracks (faction) board. A faction button (m_iBarracksId 1-3, 0 for a random one) asks to confirm
// joining; the notice's ok button sends the choice, its cancel and centre buttons close the notice.
public class BarracksBut : MonoBehaviour
{
	public int m_iBarracksId;

	// The factions are the three races.
	public static string GetBarracksNameById(int barracksId)
	{
		return BarracksManager.GetRaceNameById(barracksId);
	}

	void OnClick()
	{
		BarracksBroad broad = BarracksManager.Get().m_broad;
		switch (gameObject.name)
		{
			case "Button(ok2)":
				broad.m_goNotice.SetActiveRecursively(false);
				if (BarracksBroad.s_IsRandom)
				{
					BarracksManager.Get().SendRandomMsg();
				}
				else
				{
					BarracksManager.Get().SendJoinMsgToSer((byte)BarracksBroad.s_iSelectRaceID);
				}
				break;
			case "Button(cancel)":
			case "Button(center)":
				broad.m_goNotice.SetActiveRecursively(false);
				ForbidOperate.Get().ForbidOtherOperate(broad.gameObject, true, false);
				break;
			default:
				BarracksBroad.s_IsRandom = m_iBarracksId == 0;
				BarracksBroad.s_iSelectRaceID = m_iBarracksId;
				string content = BarracksBroad.s_IsRandom ? "确定随机加入一个阵营吗？" : "确定加入“" + GetBarracksNameById(m_iBarracksId) + "”阵营吗？";
				broad.ShowNotice(true, 0, content, false);
				break;
		}
	}
}
