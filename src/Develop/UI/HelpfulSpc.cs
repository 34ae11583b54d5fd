/*
 * One helper entry: its guid, master name and an int-to-int partner map.
 */
using System.Collections.Generic;


public class HelpfulSpc 
{
	public long iSpcGuid;
	public string strMasterName = string.Empty;
	public Dictionary<int,int> SpcHelpfulPartnerDic = new Dictionary<int,int>();
}
