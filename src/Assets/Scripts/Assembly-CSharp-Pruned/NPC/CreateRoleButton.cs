/*
 * Dispatches clicks on the create-role board by the GameObject's name: it requests a random name,
 * opens server selection, or commits the role.
 */
using System;
using UnityEngine;

public class CreateRoleButton : DragWinProc
{
	private void OnClick()
	{
		if (base.transform.name == "Random Name Button")
		{
			CreateRoleManager.Get().SendRandomNameMsg();
		}
		else if (base.transform.name == "More Server Button")
		{
			LoginManager.Get().fromCreateRoleBoard = true;
			LoginManager.Get().loginBroad.WantSelectServer();
		}
		else if (base.transform.name == "Create Role Button")
		{
			CreateRoleManager.Get().Commit();
		}
	}
}
