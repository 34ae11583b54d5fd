/*
 * Holds one chat line: a sender type code, a time string and the message text, all three set
 * together by Copy.
 */
using UnityEngine;

public class ChatRecord 
{
	//	1:自己 2:对方 3:系统 4:voice_time
	public int 		type = 0;		
	public string 	strTime = string.Empty;
	public string 	strContext = string.Empty;
	public void Copy(int who, string strT, string strC)
	{
		type		= who;
		strTime		= strT;
		strContext	= strC;
	}
}
