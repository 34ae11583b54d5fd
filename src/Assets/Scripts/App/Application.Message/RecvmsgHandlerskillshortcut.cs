/// <summary>
/// Receives the skill shortcut bar. The parser reads ShortcutManager.iShortcutCount ints into an
/// eight-slot array, so that count must not exceed 8. Execute passes each non-zero id to
/// UpdateSlotInfo for its slot and leaves slots holding 0 untouched.
/// </summary>
public class RecvShortcutMsg : NetMsg
{
	private int[] m_slotList = new int[8];
	
	public RecvShortcutMsg()
	{
		m_ID = (int)MsgID.MSG_CSCHANGESHORTCUT;
		m_MsgLen = 0;
		m_Secret = 567;
	}
	
	public override byte[] FomatMsg()
	{
		return null;
	}
	
	public override NetMsg Clone()
	{
		return new RecvShortcutMsg();
	}

	public override void Execute(byte[] Data, int Index, int Cnt)
	{
		UnFomatMsg(Data, Index, Cnt);

		for (int i = 0; i < ShortcutManager.iShortcutCount; i++)
		{
			if (m_slotList[i] != 0)
			{
				ShortcutManager.Get().UpdateSlotInfo(i, 1, m_slotList[i], true);
			}
		}
	}

	public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
	{
		NetMsg.BeginUnFormat(Data, Index, Cnt);
		UnFormatHead();

		for (int i = 0; i < ShortcutManager.iShortcutCount; i++)
		{
			m_slotList[i] = NetMsg.UnFormatInt();
		}
		NetMsg.EndUnFormat();
	}
}
