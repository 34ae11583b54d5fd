/*
 * A click on the "SlicedSprite (anniu)" child of OKButton or CancelButton hides the quit dialog,
 * and OK then calls QuitGame.
 */
using UnityEngine;

public class QuitGameButton : DragWinProc {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick(){
		if(transform.name == "SlicedSprite (anniu)" && transform.parent.name == "OKButton"){
			QuitGameManager.Get().Show(false);
			QuitGameManager.Get().QuitGame();
		}
		if(transform.name == "SlicedSprite (anniu)" && transform.parent.name == "CancelButton"){
			QuitGameManager.Get().Show(false);
		}
	}
}
