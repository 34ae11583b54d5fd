/*
 * Defines the enums for the cultivation feature: the player's state, reward kinds, and the result
 * codes for starting, refreshing and claiming rewards. Every enum here numbers its members from
 * zero in declared order.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Network;
using Network.MsgStruct;
using ProtoBuf;

namespace Games.CultivateData
{
    //---------------------------------------------------
    // 玩家开始、改变、完成的修行信息
    //---------------------------------------------------
    public enum CultivateState
    {
        STATE_NORMAL,                  // 玩家没做任何修行
        STATE_START,                   // 玩家参加了某种修行
        STATE_FINISH,                  // 玩家完成某种修行
    }

    /// <summary>
    /// This enum has no access modifier, so it is internal to its assembly, unlike the public
    /// CultivateState.
    /// </summary>
    enum CultivatePrizeType
    {
        PRIZE_VIGOR,                   // 奖励：体力
        PRIZE_EXP,                         // 奖励：经验
        PRIZE_BINGHUN,                     // 奖励：兵魂
        PRIZE_ITEM,                        // 奖励：物品
    }

    // 开始修行的返回
    enum CultivateStartResult
    {
        /// <summary>
        /// START_SUCCESS is 0, so a default-initialized value of this enum reads as success.
        /// </summary>
        START_SUCCESS,				// 成功
        START_FAIL_NO_TIMES,        // 还有另一种修行没有完成，不能进行该修行
        START_FAIL_OTHER,           // 其他原因
    }

    // 刷新修行的信息
    enum CultivateRefreshInfo
    {
        /// <summary>
        /// INFO takes 0, which shifts the other codes: SUCCESS is 1 and FAIL_OTHER is 6.
        /// </summary>
        CULTIVATEREFRESH_INFO = 0,              // 修行信息
        CULTIVATEREFRESH_SUCCESS,				// 成功
        CULTIVATEREFRESH_FAIL,					// 失败
        CULTIVATEREFRESH_FAIL_NO_MONEY,			// 元宝不足
        CULTIVATEREFRESH_FAIL_NO_TIMES,         // 次数不足
        CULTIVATEREFRESH_FAIL_NO_NEED,          // 是玩家想要的
        CULTIVATEREFRESH_FAIL_OTHER,            // 其他原因
    }

    // 领取修行奖励返回
    enum CultivateGetPrizeResult
    {
        /// <summary>
        /// GETPRIZE_SUCCESS is 0, so an unset result equals success.
        /// </summary>
        GETPRIZE_SUCCESS,                       // 成功
        GETPRIZE_FAIL_BAGSPACE,				    // 背包空间不足
        GETPRIZE_FAIL_OTHER,                    // 其他原因
    }
}
