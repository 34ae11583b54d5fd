/*
 * Lists the partner transmit result codes; success is 0 and each failure is nonzero.
 */
using ProtoBuf;

namespace Network.MsgStruct
{
    public enum BpPartnerTransmitResult
    {
        PARTNERTRANSMIT_SUCCESS = 0,			// 成功
        PARTNERTRANSMIT_FAIL,					// 失败
        PARTNERTRANSMIT_INFIGHTING,				// 参战
        PARTNERTRANSMIT_NOENOUGHMONEY,			// 铜钱不足
        PARTNERTRANSMIT_NOSUCHITEM,				// 没有六道牌
    };
}
