/*
 * Handles clicks for buttons across the FaBao board by checking the button's own name together
 * with its parent's name, then calling FaBaoManager or its board. Parent names are tested first,
 * so a Close Button under FaBaoBroad(Clone) hides the whole board, while one under UpDirection
 * only hides that panel. A click that matches no branch does nothing.
 */
using UnityEngine;

public class FaBaoButton : DragWinProc
{
	private void Start()
	{
	}

	private void OnClick()
	{
		if (base.transform.parent.name == "FaBaoBroad(Clone)")
		{
			if (base.transform.name == "Close Button")
			{
				FaBaoManager.Get().Show(false);
			}
			else if (base.transform.name == "FaBaoTagButton")
			{
				FaBaoManager.Get().Show(true);
			}
			else if (base.transform.name == "FaBaoComposeTagButton")
			{
				// Switches to the compose tab: hides the main panel, shows compose, and resets the
				// manager data and the compose view. It then turns fabaoimg and
				// fabaohechengdianliangimg white and the other two images clear.
				FaBaoManager.Get().m_Broad.m_MainFaBao.SetActiveRecursively(false);
				FaBaoManager.Get().m_Broad.m_FaBaoCompose.SetActiveRecursively(true);
				FaBaoManager.Get().ResetData();
				FaBaoManager.Get().m_Broad.ResetCompose();
				FaBaoManager.Get().m_Broad.m_fabaoimg.color = Color.white;
				FaBaoManager.Get().m_Broad.m_fabaodianliangimg.color = Color.clear;
				FaBaoManager.Get().m_Broad.m_fabaohechengimg.color = Color.clear;
				FaBaoManager.Get().m_Broad.m_fabaohechengdianliangimg.color = Color.white;
			}
		}
		else if (base.transform.parent.name == "FaBaoCompose")
		{
			if (base.transform.name == "DownPageButton")
			{
				FaBaoManager.Get().m_Broad.DownComposePage();
			}
			else if (base.transform.name == "UpPageButton")
			{
				FaBaoManager.Get().m_Broad.UpComposePage();
			}
			else if (base.transform.name == "ComposeButton")
			{
				FaBaoManager.Get().ComposeFaBao();
			}
		}
		else if (base.transform.parent.name == "FriendList")
		{
			if (base.transform.name == "OK Button")
			{
				FaBaoManager.Get().m_Broad.FriendListBoard.SetActiveRecursively(false);
			}
			else if (base.transform.name == "NextPageButton")
			{
				FaBaoManager.Get().m_Broad.DownFriendPage();
			}
			else if (base.transform.name == "UpPageButton")
			{
				FaBaoManager.Get().m_Broad.UpFriendPage();
			}
		}
		else if (base.transform.name == "Sprite (zuo)" && base.transform.parent.name == "Left Button")
		{
			FaBaoManager.Get().previousFaobao();
		}
		else if (base.transform.name == "Sprite (you)" && base.transform.parent.name == "Right Button")
		{
			FaBaoManager.Get().nextFaobao();
		}
		else if (base.transform.name == "Close Button" && base.transform.parent.name == "UpDirection")
		{
			FaBaoManager.Get().m_Broad.m_UpDirection.SetActiveRecursively(false);
		}
		else if (base.transform.name == "TakeOffButton")
		{
			// Requires a FaBaoItemButton on the parent object; the take-off acts on that item.
			base.gameObject.transform.parent.GetComponent<FaBaoItemButton>().TakeOffHuFa();
		}
		else if (base.transform.name == "one")
		{
			// The one, two and three buttons pass indices 0, 1 and 2 to UseTenTimes.
			FaBaoManager.Get().UseTenTimes(0);
		}
		else if (base.transform.name == "two")
		{
			FaBaoManager.Get().UseTenTimes(1);
		}
		else if (base.transform.name == "three")
		{
			FaBaoManager.Get().UseTenTimes(2);
		}
	}

	private void OnDrop(GameObject dragedObj)
	{
		byte type;
		int id;
		// A drop only pops a type and id from ItemManegerEx.
		ItemManegerEx.Get().pop(out type, out id);
	}
}
