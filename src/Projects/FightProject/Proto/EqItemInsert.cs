/*
 * Defines the packed wire struct for one gem in an equipment socket.
 */
using System.Runtime.InteropServices;

namespace Network.MsgStruct
{
    /// <summary>
    /// Pack = 1 leaves no padding, so the struct takes 8 + 1 + 1 + 4 = 14 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct BpItemGem
    {
        public long i8GemGuid;                  // 宝石GUID
        public byte i1GemColor;                 // 宝石类型
        public byte i4Lvl;                      // 宝石等级
        public int i4GemIndex;                  // 宝石莫板
    };
}
