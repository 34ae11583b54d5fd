/*
 * Shared friend-panel state: outgoing requests, incoming fast-add requests, bubble chats,
 * requested names, the chosen and chatting entries, and limits. Clear empties the four lists but
 * keeps flags, limits and selected entries.
 */
using System.Collections.Generic;

public class FriendData 
{
	public bool isopen = false;
	public bool ischatopen = false;
	public int noticetype = 0;
	public bool isall = false;
	public List<SendRequest> sendrequestList = new List<SendRequest>();
	public List<FastAddFriendInfo> requestList = new List<FastAddFriendInfo>();
	public FrdBlkInfo frdblkchoose = null;
	public FrdBlkInfo chatfrdinfo = new FrdBlkInfo();
	public int frdlimit = 100;
	public int recordlimit = 60;
	public List<FrdBlkInfo> MinBubbleChatList = new List<FrdBlkInfo>();
	public string currequestname = string.Empty;
	public int fastaddlimit = 24;
	public List<string> alladdnamelist = new List<string>();
	public float alivetime = 60.0f;
	public string servertime = string.Empty;
	public void Clear()
	{
		sendrequestList.Clear();
		requestList.Clear();
		MinBubbleChatList.Clear();
		alladdnamelist.Clear();
	}
	public bool ContainRequest(string fname)
	{		
		// A linear scan by exact role name that stops at the first match.
		foreach(SendRequest request in sendrequestList)
		{
			if(request.rolename == fname)
			{
				return true;
			}
		}		
		return false;
	}	
	public void RemoveRequest(string fname)
	{
		// The name is dropped from alladdnamelist even if no request matches. Only the first
		// request with that name is removed, so any duplicates stay.
		alladdnamelist.Remove(fname);
		for(int i = 0; i < sendrequestList.Count; i++)
		{
			if(sendrequestList[i].rolename == fname)
			{
				sendrequestList.RemoveAt(i);
				break;
			}
		}		
	}
}
