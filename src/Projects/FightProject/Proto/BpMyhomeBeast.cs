/*
 * Lists the result codes for a name-change request, with success as 0.
 */
using ProtoBuf;

namespace Network.MsgStruct
{
    enum ChangeNameRes
    {
        CHANGENAME_RES_SUC,    // 改名成功
        CHANGENAME_RES_NAME_ERR,   // 名字含有屏蔽字
        CHANGENAME_RES_ITEM_ERR,   // 改名物品不足
        CHANGENAME_RES_NAME_UNABLE,       // 名字已存在
        CHANGENAME_RES_NAME_LONGERR,    // 名字长度错误.
        /// <summary>
        /// CHANGENAME_RES_MAX has no initializer, so it is 5, one past the last result.
        /// </summary>
        CHANGENAME_RES_MAX
    };
}
