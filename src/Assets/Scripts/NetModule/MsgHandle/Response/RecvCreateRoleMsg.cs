/*
 * Handles the create-role reply. It decodes an error code, the new role id, the last map id and
 * the role name, stores the map id on GameMain, then hands the rest to
 * CreateRoleManager.CreateRoleResult. On the wire the map id comes before the name.
 */
using UnityEngine;
using LanlaLin;

public class RecvCreateRoleMsg : NetMsg
{
    private short errorcode;    // 错误代码
    private long roleid;        // 生成的角色id
    private string rolename = string.Empty;      // 角色名字
    private int m_iMapId;  //玩家上次下线的地图id

    public RecvCreateRoleMsg()
    {
        m_ID = (byte)eMsgOperateCode.MSG_ADDROLE_RET;
        m_MsgLen = 0;
        m_Secret = 789;
    }

    public override NetMsg Clone()
    {
        return new RecvCreateRoleMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt)
    {
        UnFomatMsg(Data, Index, Cnt);

        // Set before CreateRoleResult runs, so the id is already in place when the result is
        // handled.
        GameMain.m_sGameMain.m_iCurEnteringMapId = m_iMapId;
        CreateRoleManager.Get().CreateRoleResult(errorcode, roleid, rolename);
    }

    public override void UnFomatMsg(byte[] Data, int Index, int Cnt)
    {
        NetMsg.BeginUnFormat(Data, Index, Cnt);
        UnFormatHead();

        errorcode = NetMsg.UnFormatShort();
        roleid = NetMsg.UnFormatInt64();
        m_iMapId = NetMsg.UnFormatInt();
        rolename = NetMsg.UnFormatString();

        NetMsg.EndUnFormat();
    }

}
