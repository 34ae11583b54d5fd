/*
 * Singleton for the loading board: Init sets white ambient lighting and the board names, and Show
 * toggles the board once it is loaded.
 */
using UnityEngine;


public class LoadManager : UIBase {

	private	static	LoadManager	m_Manager;
	
	public LoadBroad	m_loadBroad;
	
	
	
	public static LoadManager Get(){
		
		if(m_Manager == null){
			m_Manager = new LoadManager();
		}
		return m_Manager;
	}
	
	public override void Init(){
		RenderSettings.ambientLight = Color.white;
		
		m_Name = "LoadManager";
		
		m_SrcName = "LoadBroad";
	}
	
	public override void Show(bool isShow){
		
		if(m_loadBroad != null){
			m_loadBroad.gameObject.SetActiveRecursively(isShow);
		}
	}
	
}
