/*
 * Describes one friend or blacklist entry: identity, online state, profile fields, unsent text, a
 * popup object and a per-entry chat history. Copy refreshes only level, camp and guild.
 */
using System.Collections.Generic;
using UnityEngine;



public class FrdBlkInfo 
{
	public long 					guid = 0; 
	public bool 					isfriend = false;
	public string 					objname = string.Empty;
	public bool						isonline = false;
	public short 					headid = 0;
	public string 					objguild = string.Empty;
	public string 					lastlogout = string.Empty;
	public short 					objlevel = 0;
	public short 					objprof = 0;
	public short 					objcamp = 0;
	public List<ChatRecord>			chatrecordlist 	= new List<ChatRecord>();
	public string					remainTalk = string.Empty;
	public GameObject 				popclickObj = null;
	public bool 					isclick = true;
	public void Copy( short level, short camp, string guild)
	{
		objlevel = level;
		objcamp = camp;
		objguild = guild;		
	}
}
