namespace LanlaLin
{
    // byte: every id is cast to (byte). A reply takes the id after its request's (CreateRoleMsg 7 -> 8).
    public enum eMsgOperateCode : byte
    {
        MSG_ADDROLE_RET = 8,
        MSG_MAY_CHAT_RES = 34,
        // After SPCAttackMsg 80, SPCMagicMsg 81.
        MSG_DAMAGE_NTF = 85,
        MSG_CHAT_WINDOW_INFO_RES = 112,
        MSG_ASIGN_CHENGHAO_RES = 120,
        // Their requests' ids (748, 840, 1047 ...) are past a byte: a free run from 200.
        MSG_YUANBAO_RES = 200,
        MSG_CREATE_SOLDIERS,
        MSG_CHANGE_PARTNER_ANGER,
        MSG_SAVAGE_QUIT_BACK,
        MSG_CULIVATE_STATE_RET,
        MSG_CULTIVATE_REFRESH_RET,
        MSG_CULTIVATE_TIMES_RET,
        MSG_CULTIVATE_PRIZE_RET,
        MSG_CULTIVATE_PRIZE_RESULT_RET,
        MSG_CLEAR_FABAO_LUCK_VALUE_RET,
        MSG_CHANGE_NAME_RES,
    }
}
