/*
 * Finds the UIFont whose name equals FontName among the fonts captured at Start and publishes it
 * through the static fields. Field f works as a state: 0 searches each frame, 1 means found, and
 * it drops back to 0 if MyFont becomes null or its name changes.
 */
using UnityEngine;

public class AddFont : MonoBehaviour {
	
	public static bool FontHasAdd = false;
	
	
	public static UIFont MyFont;
	
	public static string FontName = "MyFont";
	
	private float f = 0;
	
	
	private UIFont[] m_Fonts;
	
	void Start () {
		m_Fonts = Resources.FindObjectsOfTypeAll(typeof(UIFont)) as UIFont[];	
	}	
	// Update is called once per frame
	void Update () {
		if(f==0 )
		{
			if(MyFont ==null)
			{
				initMyFont();
			}
			else if(MyFont.name != FontName)
			{
				initMyFont();
			}
		}	
		else if( 0f < f && f <1)
		{
			f+= Time.deltaTime;
		}
		else if(f >= 1)
		{
			if(MyFont ==null)
			{
				f = 0;
			}
			else if(MyFont.name != FontName)
			{
				f = 0;
			}
		}	
	}
	private void initMyFont()
	{
                                    
                        // If several fonts match, the last one wins; if none does, f stays 0 and
                        // the search repeats next frame.
                        foreach( UIFont temp in m_Fonts)
		{
			
			if(temp.name == FontName )
			{
				MyFont = temp;
				FontHasAdd = true;
				f = 1;
			}
			
		}		
	}
}
