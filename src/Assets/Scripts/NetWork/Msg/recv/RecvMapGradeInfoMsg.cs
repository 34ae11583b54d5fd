/// <summary>
/// Receives per-map progress: an entry cost, an operation type, a scene id, a score, an entry count
/// and an area tier. Execute always sets the entry cost and passes the scene, score and count to
/// MapManager.SetValidMap. Only an operation type of 0 also triggers NewMapEffect for that scene
/// and updates m_LastAvailabeArea.
/// </summary>
public class RecvMapGradeInfoMsg : NetMsg
{
    private int m_EnterCost;
    private int m_OperateType; // 0: RECV_SYNC_ADD; 1: RECV_SYNC_OVERWIRTE
    private int m_SceneID;
    private int m_Score;
    private int m_EnterTimes;
    private int m_AreaType; //0：主要地区 1：次要地区 2:更次要的地区

    public RecvMapGradeInfoMsg() 
    {
        m_ID = 911;
        m_MsgLen = 0;
        m_Secret = 321;
    }

    public override NetMsg Clone() 
    {
        return new RecvMapGradeInfoMsg();
    }

    public override void Execute(byte[] Data, int Index, int Cnt) 
    {
        UnFomatMsg(Data, Index, Cnt);

        MapManager.Get().SetEnterCost(m_EnterCost);

        //数据传到MapManager
        MapNationStruct sMapNation = new MapNationStruct();
        sMapNation.m_SceneID = m_SceneID;
        sMapNation.m_Score = m_Score;
        sMapNation.m_EnterTimes = m_EnterTimes;

        MapManager.Get().SetValidMap(sMapNation);
        // Example: an operation type of 1 updates the cost and map data but plays no new-map
        // effect and leaves the last available area unchanged. The parsed area type is used only
        // in this branch.
        if(m_OperateType == 0){
            MapManager.Get().NewMapEffect(m_SceneID);
            MapManager.Get().m_LastAvailabeArea = m_AreaType;
        }
    }

    //接收:返回玩家的地图国家属性 
    //int32 耗费体力值 + uint8 操作类型 + int32 sceneid + int8 评分 + int32 扫荡次数 + uint8 级别 |0：主要地区 1：次要地区 2:更次要的地区 |
    public override void UnFomatMsg(byte[] Data, int Index, int Cnt) 
    {
        //序列化
        NetMsg.BeginUnFormat(Data, Index, Cnt);
            //包头
            this.UnFormatHead();

            m_EnterCost =NetMsg.UnFormatInt();                  //(耗费体力值)(4-7)
            // The operation type, score and area type each arrive as a single byte and are widened
            // into int fields.
            m_OperateType = NetMsg.UnFormatByte();              //(操作类型)(8)
            m_SceneID =NetMsg.UnFormatInt();                    //(sceneid)(9-12)
            m_Score = NetMsg.UnFormatByte();                    //(评分)(13)
            m_EnterTimes = NetMsg.UnFormatInt();                //(扫荡次数)(14-17)
            m_AreaType = NetMsg.UnFormatByte();                //(级别)(18) //0：主要地区 1：次要地区 2:更次要的地区
        NetMsg.EndUnFormat();
    }
}
