/*
 * Enumerates sixteen gem type codes for network messages, numbered 0 through 15.
 */
using ProtoBuf;

namespace Network.MsgStruct
{
    public enum BpGemType
    {
        BPGEMTYPE_0 = 0,
        BPGEMTYPE_1,
        BPGEMTYPE_2,
        BPGEMTYPE_3,
        BPGEMTYPE_4,
        BPGEMTYPE_5,
        BPGEMTYPE_6,
        BPGEMTYPE_7,
        BPGEMTYPE_8,
        BPGEMTYPE_9,
        BPGEMTYPE_10,
        BPGEMTYPE_11,
        BPGEMTYPE_12,
        BPGEMTYPE_13,
        BPGEMTYPE_14,
        BPGEMTYPE_15,
        /// <summary>
        /// BPGEMTYPE_MAX has no initializer, so it is 16, the count of gem types.
        /// </summary>
        BPGEMTYPE_MAX
    };
}
