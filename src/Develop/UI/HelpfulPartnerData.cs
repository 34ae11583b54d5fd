/*
 * Tracks helper selection state: the helper list, the current partner and map type, and the chosen
 * helper. The two Clear methods reset these groups separately, and neither resets m_curSpcGuid.
 */
using System.Collections.Generic;


public class HelpfulPartnerData 
{
	public List<HelpfulSpc> m_helpfulspclist = new List<HelpfulSpc>();
	public int m_curPartnerId = -1;
	public long m_curPartnerGuid = 0;
	public long m_curSpcGuid = 0;
	public int m_defaultSpcCount = 7;
	
	public BP_MAP_TYPE m_curChooseType = BP_MAP_TYPE.MAP_TYPE_INVALID;
	public long m_chooseSpcGuid = 0;
	public int m_choosePartnerId = 0;
	
	public void ClearHelpfulSpcInfo()
	{
		m_helpfulspclist.Clear();
		m_curPartnerId = -1;
		m_curPartnerGuid = 0;
		m_curChooseType = BP_MAP_TYPE.MAP_TYPE_INVALID;
	}
	public void ClearChooseInfo()
	{
		m_chooseSpcGuid = 0;
		m_choosePartnerId = 0;
	}
}
