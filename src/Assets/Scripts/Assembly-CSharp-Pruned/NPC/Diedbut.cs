/*
 * Handles the death dialog's buttons by GameObject name, calling the relive board only when
 * DiedReliveManager has one. The restart and return buttons close the dialog afterwards, even with
 * no board; the relive button leaves it open.
 */
using UnityEngine;

public class Diedbut : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		switch (base.gameObject.name)
		{
		case "Button(chongkai)":
			if (DiedReliveManager.Get().m_Broad != null)
			{
				DiedReliveManager.Get().m_Broad.ChongKaiFuBen();
			}
			DiedReliveManager.Get().Show(false);
			break;
		case "Button(fuhuo)":
			if (DiedReliveManager.Get().m_Broad != null)
			{
				DiedReliveManager.Get().m_Broad.FuHuo();
			}
			break;
		case "Button(huicheng)":
			if (DiedReliveManager.Get().m_Broad != null)
			{
				// Sky and hell maps call GoBackDoor; every other map type calls GoBackZhuCheng.
				if (GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_SKY || GameMain.m_sGameMain.m_CurMapType == BP_MAP_TYPE.MAP_TYPE_HELL)
				{
					DiedReliveManager.Get().m_Broad.GoBackDoor();
				}
				else
				{
					DiedReliveManager.Get().m_Broad.GoBackZhuCheng();
				}
			}
			DiedReliveManager.Get().Show(false);
			break;
		}
	}
}
