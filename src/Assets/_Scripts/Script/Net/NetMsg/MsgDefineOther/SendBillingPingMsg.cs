/// <summary>
/// Sends a ping as a JSON string holding only _msg_id, which the constructor sets to "3". No
/// message head is written.
/// </summary>
public class SendBillingPingMsg : NetMsg
{
	public string count;
	
	public SendBillingPingMsg()
	{
		m_MsgLen = 0;
		_msg_id = ((byte)3).ToString();
		
	}
	
		public override byte[] FomatMsg()
		{
			string jsonMsg = string.Empty;
			jsonMsg += SeReNM_CONNECT_BILLING.AddValueToJson("_msg_id",_msg_id,false);
			//字段替换
			jsonMsg = JsonForIOS.GetJsonData(jsonMsg);
			NetMsg.FormatString(jsonMsg);
			return NetMsg.EndFormat();
		}


}
