/*
 * Routes clicks on the cultivation board to CultivateManager by the button's GameObject name:
 * refresh, CallNvWa, begin, claim the prize (passing true), or leave.
 */
using UnityEngine;

public class CultiButtonScript : DragWinProc
{
	public CultivateBroad m_CultiBroad;

	private void OnClick()
	{
		if (base.name == "Refresh Button")
		{
			CultivateManager.Get().RefreshTarget();
		}
		else if (base.name == "Call Button")
		{
			CultivateManager.Get().CallNvWa();
		}
		else if (base.name == "Start Button")
		{
			CultivateManager.Get().BeginCultivate();
		}
		else if (base.name == "Box Button")
		{
			CultivateManager.Get().GetPrize(true);
		}
		else if (base.name == "Close Button")
		{
			CultivateManager.Get().LeaveCultivate();
		}
	}
}
