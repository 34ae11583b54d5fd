/*
 * Turns a click into an action chosen by the clicked object's name, so one script serves every
 * button of the three windows. Partner actions go to GeneralManager, training actions to
 * NewTrainManager, and the breakthrough send to BreakThroughManager. List and tab actions go
 * straight to the partner board.
 */
using UnityEngine;

// The buttons of the partner board (GeneralBroad), of its training window (NewTrainBroad) and of its breakthrough window
// (BreakThroughBroad): each acts by its name, as RoleBut does for the role board.
public class GeneralBut : MonoBehaviour
{
	void OnClick()
	{
		GeneralBroad broad = GeneralManager.Get().m_Broad;
		// Until the partner board is loaded, no button here acts, including those of the training
		// and breakthrough windows.
		if (broad == null)
		{
			return;
		}
		// Names must match the prefab objects exactly. A name with no case falls to default and
		// does nothing.
		switch (gameObject.name)
		{
			case "Button(close)":
				GeneralManager.Get().Show(false);
				break;
			case "Button(zhaomu)":
				GeneralManager.Get().SendZhaoMu();
				break;
			case "Button(shangzhen)":
				GeneralManager.Get().SendShangXiaZhen();
				break;
			case "Button(HuFa)":
				GeneralManager.Get().SendHuFa();
				break;
			case "Button(train)":
				// The training, breakthrough and scattering windows all act on the partner
				// currently selected on the board.
				NewTrainManager.Get().Show(GeneralBroad.s_iCurSelId);
				break;
			case "Button(xinxi)":
				BreakThroughManager.Get().Show(GeneralBroad.s_iCurSelId);
				break;
			case "Button(sangong)":
				SanGongManager.Get().SetFriendId(GeneralBroad.s_iCurSelId);
				break;
			case "Button(peiyang)":
				NewTrainManager.Get().DealOkBtn();
				break;
			case "Button(fanhui)":
				NewTrainManager.Get().DealGiveupBtn();
				break;
			case "Button(tupo)":
				BreakThroughManager.Get().SendSaveBreakThrough();
				break;
			case "Checkbox1":
				NewTrainManager.Get().m_newtrainData.operateType = GetComponent<UICheckbox>().isChecked ? NewTrainOperateType.TRAINOPERATETYPE_MONEY : NewTrainOperateType.TRAINOPERATETYPE_NORMAL;
				break;
			case "Model":
				broad.LookYuanDetial(true);
				break;
			case "Button(up)":
				// Roll(0) scrolls the list up and Roll(1) scrolls it down.
				broad.Roll(0);
				break;
			case "Button(down)":
				broad.Roll(1);
				break;
			case "Checkbox(liewei)":
				broad.ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_GENERAL);
				break;
			case "Checkbox(hunpo)":
				broad.ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_GENERALSOUL);
				break;
			case "Checkbox(team)":
				broad.ChangePartnerOrSoulTag(EM_GENERALTAG.TAG_TEAM);
				break;
			default:
				break;
		}
	}
}
