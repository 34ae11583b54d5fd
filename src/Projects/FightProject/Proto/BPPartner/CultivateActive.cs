/*
 * Defines a message struct with four int counters, each paired as a gain value and a count.
 */
using System.Runtime.InteropServices;

namespace Network.MsgStruct
{
    /// <summary>
    /// Sequential layout with Pack = 1 gives a fixed 16-byte block of four ints.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    struct BpCultivateActive
    {
        public int EileInte;				// 铁阱石获取
        public int EileNum;					// 铁阱石个数
        public int WoodInte;				// 宝木获取
        public int WoodNum;					// 宝木个数
    }
}
