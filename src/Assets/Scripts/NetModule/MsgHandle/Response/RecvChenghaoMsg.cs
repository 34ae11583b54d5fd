using UnityEngine;
using LanlaLin;

/// <summary>
/// Reply to setting a title.
/// </summary>
public class RecvChenghaoMsg : NetMsg {

    byte IsSetOk = 0;
    long RoleID = 0;
    int TitleID = 0;
	/// <summary>
	///  称号系统设定称号的回复
    /// MSG_ASIGN_CHENGHAO_RES
	/// </summary>
	public RecvChenghaoMsg() 
	{
        m_ID = (byte)eMsgOperateCode.MSG_ASIGN_CHENGHAO_RES;
		m_MsgLen = 0;
		m_Secret = 111;
	}

    /// <summary>
    /// 克隆函数
    /// </summary>
    /// <returns></returns>
	public override NetMsg Clone()
	{
		return new RecvChenghaoMsg();
	}

    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="Data"></param>
    /// <param name="Index"></param>
    /// <param name="Cnt"></param>
    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // A zero flag takes no action here; any other value is only written to the debug log.
        if (IsSetOk == 0)
        {
            
        }
        else
        {
            Debug.Log("Set Title Fall!!!");
        }
    }

    /// <summary>
    /// 收到消息
    /// </summary>
    /// <param name="Data"></param>
    /// <param name="Index"></param>
    /// <param name="Cnt"></param>
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        // Wire order is flag byte, 64-bit role id, then 32-bit title id.
        IsSetOk = UnFormatByte();
        RoleID = UnFormatInt64();
        TitleID = UnFormatInt();

        NetMsg.EndUnFormat();
    }
}
