/*
 * Static helpers for screen-to-UI positions, per-platform data paths and fixed settings. Android
 * and iPhone players use persistentDataPath, while other platforms use paths beside the data
 * folder or under streaming assets.
 */
using UnityEngine;

public class Util {
	public static Vector3 getUINameScreenPosition(Vector3 pos){
		Vector3 screenPoint = Vector3.zero;
		if(Camera.mainCamera!=null){
			screenPoint = Camera.mainCamera.WorldToScreenPoint(pos);
		}
		// Points off screen or behind the camera become (10000, 10000, 10000) before centering.
		if(screenPoint.x < 0 || screenPoint.x > Screen.width || screenPoint.y <0 || screenPoint.y > Screen.height || screenPoint.z < 0)
		{
			screenPoint = new Vector3(10000f, 10000f, 10000f);
		}
		// Shifts the origin to the screen centre and divides by the UI scale, e.g. the centre of a
		// 1920x1080 screen maps to (0, 0).
		return new Vector3(screenPoint.x - Screen.width* .5f, screenPoint.y - Screen.height* .5f, screenPoint.z)
				* GetNGUIScaleInverse();
	}

	public static string GetDocumentsPath()
	{
		string thePath = null;
    	if (Application.platform == RuntimePlatform.Android) {
			return Application.persistentDataPath + "/GameData/";
    	} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return Application.persistentDataPath + "/GameData/";
    	} else {
			// Outside Android and iPhone, the folder sits beside the project data folder.
			thePath = Application.dataPath +"/../GameData/";
    	}
		
		return thePath;
	}

	public static string GetStreamingDataPath()
	{
		return Application.streamingAssetsPath + "/GameData/";
	}
	
	public static string GetModelDataPath()
	{
		string path = null;
	 path = Application.streamingAssetsPath + "/GameData/";
		return path;
	}
	
	public static string GetPersistantModelDataPath()
	{
		string path = null;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			return Application.persistentDataPath + "/GameData/";
    	} else {
			path = GetModelDataPath();
    	}
		return path;
	}
	
	public static float GetNGUIScaleInverse()
	{
		return 1.0f/GetNGUIScale();
	}
	
	public static float GetNGUIScale()
	{
		float scale;
		float scaleX = Screen.width/960.0f;
		float scaleY = Screen.height/640.0f;
		scale = Mathf.Min(scaleX,scaleY);
		// The returned scale is height over 640, e.g. 2 for a screen 1280 pixels tall.
		return scaleY;
	}

	public static bool IsLowPerformanceDevice()
	{
		return false;
	}

	public static bool IsIPhone()
	{
		return false;
	}
	
	public static bool IsIPod()
	{
		return false;
	}

	public static string GetUIDirectoryName()
	{
		return "ui/";
	}
	
	public static int getTimeout(){
		// The value is in milliseconds, as used for HttpWebRequest.Timeout.
		return 5000;
	}
	
	public static string getMacAddress(){
		return MemoryUtil.getMacAddress();
	}
}
