/// <summary>
/// Three receive handlers take honour ranking lists: partners, combat power and wealth. Each
/// UnFomatMsg reads a short entry count and then that many fixed-order records, copying the display
/// fields into a cell-data array. It reads a next-update time last, after the list. Execute then
/// runs DealData, which fetches the HonourManager once per instance, passes it the array and the
/// time, and asks it to refresh the shown scene. A count of zero yields an empty array and still
/// delivers the update time.
/// </summary>
public class RecvSYS_PARTNERRANKINGMsg : NetMsg
{
	private HonourManager m_Manager;
	private PartnerCellData[] m_Datas;

	/// <summary>
	/// This field is static, so the partner table is looked up once and shared by every instance of
	/// this handler, including clones.
	/// </summary>
	private static Table m_GeneralTable = null;
	private short count;
	private long i8PartnerGuid;
	private int i4PartnerId;
	private long i8RoleGuid;
	private string strRoleName;
	private byte i1Pinjie;
	private int i4Level;
	private long i4PowerValue;
	private byte i1Rank;
	private byte i1IsHasGetAward;
	private string strPartnerName;

	private int i4NextUpdataTime;

	public RecvSYS_PARTNERRANKINGMsg()
	{
		m_ID = ( int )MsgID.MSG_SYS_PARTNERRANKING;
		m_MsgLen = 0;
		m_Secret = 567;
	}

	public override NetMsg Clone()
	{
		return new RecvSYS_PARTNERRANKINGMsg();
	}


	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );

		DealData ();
	}


	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();

		count = NetMsg.UnFormatShort();
		m_Datas = new PartnerCellData[count];
		PartnerCellData cellData = new PartnerCellData();
		for (int i = 0; i < count; i++) {
			i8PartnerGuid = NetMsg.UnFormatInt64();
			i4PartnerId = NetMsg.UnFormatInt();
			i8RoleGuid = NetMsg.UnFormatInt64();
			strRoleName = NetMsg.UnFormatString();
			i1Pinjie = NetMsg.UnFormatByte();
			i4Level = NetMsg.UnFormatInt();
			i4PowerValue = NetMsg.UnFormatInt64();
			i1Rank = NetMsg.UnFormatByte();
			i1IsHasGetAward = NetMsg.UnFormatByte();
			// The table is fetched on the first record, so a list with no entries never calls the
			// table manager.
			if(m_GeneralTable == null)
			{
				m_GeneralTable = TableManager.Get().GetTableFrom("general_main");
			}
			// Partner names are not in the packet; the name comes from the table row keyed by the
			// partner id as text.
			strPartnerName = m_GeneralTable.GetIniData(i4PartnerId.ToString(),"name");

			cellData.m_Id = i8RoleGuid;
			// The rank byte is stored in m_Level, and the partner's own level goes to
			// m_PartnerLevel.
			cellData.m_Level = i1Rank;
			cellData.m_PlayerName = strRoleName;
			cellData.m_PartnerName = strPartnerName;
			cellData.m_PartnerLevel =  i4Level;
			cellData.m_PartnerQua = i1Pinjie;
			cellData.m_FightPower = i4PowerValue;
			cellData.m_IsHasGetAward = i1IsHasGetAward;
			m_Datas[i] = cellData;
		}
		// The next-update time follows the last record, so every record field must be read in
		// order for this value to come from the right offset.
		i4NextUpdataTime = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}

	/// <summary>
	/// Caches the HonourManager on the instance and hands over the list and time before asking for
	/// the refresh.
	/// </summary>
	public void DealData()
	{
		if(m_Manager == null)
		{
			m_Manager = HonourManager.Get();
		}
		m_Manager.SetPartnerCellData(m_Datas,i4NextUpdataTime);
		m_Manager.UpdateShowScene();
	}
}
/// <summary>
/// Same flow as the partner ranking, here for total combat power per role, delivered through
/// SetPowerCellData.
/// </summary>
public class RecvSYS_POWERRANKINGMsg : NetMsg
{
	private HonourManager m_Manager;
	private PowerCellData[] m_Datas;
	
	private short count;
	private long i8RoleGuid;
	private string strName;
	private byte i1Rank;
	private short i2PartnerCount;
	private short i2APartnerCount;
	private short i2YuanCount;
	private long i8PowerValue;
	private byte i1IsHasGetAward;
	private int i4NextUpdataTime;
	public RecvSYS_POWERRANKINGMsg()
	{
		m_ID = ( int )MsgID.MSG_SYS_POWERRANKING;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
	/// <summary>
	/// Returns null because this handler only receives and builds no outgoing bytes.
	/// </summary>
	public override byte[] FomatMsg()
	{
		return null;
	}
	
	public override NetMsg Clone()
	{
		return new RecvSYS_POWERRANKINGMsg();
	}
	
	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
		
		DealData ();
	}
	
	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		
		count = NetMsg.UnFormatShort();
		m_Datas = new PowerCellData[count];
		PowerCellData cellData = new PowerCellData();
		for (int i = 0; i < count; i++) {
			i8RoleGuid = NetMsg.UnFormatInt64();
			strName = NetMsg.UnFormatString();
			i1Rank = NetMsg.UnFormatByte();
			// Three short counts follow and map in order to m_PartnerSumCount, m_BestQuaPartnerNum
			// and m_AlivePartnerNum.
			i2PartnerCount = NetMsg.UnFormatShort();
			i2APartnerCount = NetMsg.UnFormatShort();
			i2YuanCount = NetMsg.UnFormatShort();
			i8PowerValue = NetMsg.UnFormatInt64();
			i1IsHasGetAward = NetMsg.UnFormatByte();
			cellData.m_Id = i8RoleGuid;
			cellData.m_Level = i1Rank;
			cellData.m_Name = strName;
			cellData.m_PartnerSumCount = i2PartnerCount;
			cellData.m_BestQuaPartnerNum = i2APartnerCount;
			cellData.m_AlivePartnerNum = i2YuanCount;
			cellData.m_SumFightPower = i8PowerValue;
			cellData.m_IsHasGetAward = i1IsHasGetAward;
			m_Datas[i] = cellData;
		}
		i4NextUpdataTime = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
	
	public void DealData()
	{
		if(m_Manager == null)
		{
			m_Manager = HonourManager.Get();
		}
		m_Manager.SetPowerCellData(m_Datas,i4NextUpdataTime);
		m_Manager.UpdateShowScene();
	}
}
/// <summary>
/// Same flow again for the wealth ranking, delivered through SetWealthCellData.
/// </summary>
public class RecvSYS_WEALTHRANKINGMsg : NetMsg
{
	private HonourManager m_Manager;
	private WealthCellData[] m_Datas;
	
	private short count;
	private long i8RoleGuid;
	private string strRoleName;
	private int i4Spend;
	private int i4Save;
	private byte i1Rank;
	private int i4RankedTimes;
	private string strAward;
	private byte i1IsHasGetAward;
	private int i4NextUpdataTime;
	public RecvSYS_WEALTHRANKINGMsg()
	{
		m_ID = ( int )MsgID.MSG_SYS_WEALTHRANKING;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
	public override NetMsg Clone()
	{
		return new RecvSYS_WEALTHRANKINGMsg();
	}
	
	
	public override void Execute( byte[] Data, int Index, int Cnt )
	{
		UnFomatMsg( Data, Index, Cnt );
		
		DealData ();
	}
	
	
	public override void UnFomatMsg( byte[] Data, int Index, int Cnt )
	{
		NetMsg.BeginUnFormat( Data, Index, Cnt );
		UnFormatHead();
		
		count = NetMsg.UnFormatShort();
		m_Datas = new WealthCellData[count];
		WealthCellData cellData = new WealthCellData();
		for (int i = 0; i < count; i++) {
			i8RoleGuid = NetMsg.UnFormatInt64();
			strRoleName = NetMsg.UnFormatString();
			// Spend and save must be read to keep the layout in step; the cell takes the rank, the
			// ranked-times count and the award string.
			i4Spend = NetMsg.UnFormatInt();
			i4Save = NetMsg.UnFormatInt();
			i1Rank = NetMsg.UnFormatByte();
			i4RankedTimes = NetMsg.UnFormatInt();
			strAward = NetMsg.UnFormatString();
			i1IsHasGetAward = NetMsg.UnFormatByte();
			cellData.m_Id = i8RoleGuid;
			cellData.m_Level = i1Rank;
			cellData.m_Name = strRoleName;
			cellData.m_Num = i4RankedTimes;
			cellData.m_Award = strAward;
			cellData.m_IsHasGetAward = i1IsHasGetAward;
			m_Datas[i] = cellData;
		}
		i4NextUpdataTime = NetMsg.UnFormatInt();
		NetMsg.EndUnFormat();
	}
	
	public void DealData()
	{
		if(m_Manager == null)
		{
			m_Manager = HonourManager.Get();
		}
		m_Manager.SetWealthCellData(m_Datas,i4NextUpdataTime);
		m_Manager.UpdateShowScene();
	}
}
