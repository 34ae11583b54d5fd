// The files of this folder are named after their id.
public enum NetMsgID
{
    RECVENTERMAPMSG_ID = 71,
    FRIENDADD_FAST_ID = 110,
    GAMELOGOUT_ID = 258,
    DynamicAffiche_ID = 370,
    FRIENDOP_ID = 448,
    DispatchSoldiers_ID = 749,
    REC_BUFDEL_ID = 784,
    NET_ENTERLINE_ID = 803,
    RECVGET_VIP_AWARD_ID = 837,
    REC_GMSPCPOS_ID = 869,
    RecvDanGuardInfoMsg_ID = 932,
    RecvDanGuardStageAwardMsg_ID = 933,
    RecvDanGuardCycleAwardMsg_ID = 934,
    RecvDanGuardSuccessMsg_ID = 935,
    RecvDanGuardNextStageMsg_ID = 936,
    RecvDanGuardState_ID = 967,
    GETTOTALPAYAWARDRECEIVEMSG_ID = 994,
    // Not sc_netmsg_73/74: 73 is RecvSPCLeaveMapMsg. Put before the hell activity's 1029-1032.
    RecvHellHuoDongTimeMsg_ID = 1027,
    RecvHellHuoDongInfoMsg_ID = 1028,
    RecvDanGuardSweepInfoMsg_ID = 1129,
}
