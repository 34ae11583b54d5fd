using System.Runtime;
using System.Runtime.InteropServices;
using ProtoBuf;


namespace Network.MsgStruct
{
    /// <summary>
    /// Pack = 1 removes all padding, so field order is byte order. Size is 8 + 10 × (4 + 2 + 3 ×
    /// 14) = 488 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct BpTmNetSpcChange
    {
        public long ui8SpcGuid;
        public int i4Weapon;			//武器
        /// <summary>
        /// A short despite the i4 prefix, so it takes 2 bytes, not 4.
        /// </summary>
        public short i4WeaponLvl;	    // 武器强化等级
        public BpItemGem WeaponHole1; // 武器孔1
        public BpItemGem WeaponHole2; // 武器孔2
        public BpItemGem WeaponHole3; // 武器孔3

        /// <summary>
        /// Each equipment slot repeats the same 48-byte pattern: an item int, a level short, then
        /// three 14-byte gems.
        /// </summary>
        public int i4Helmet;			//头盔
        public short i4HelmetLvl;	    			//头盔强化等级
        public BpItemGem HelmetHole1;	            // 头盔孔1
        public BpItemGem HelmetHole2;               // 头盔孔2
        public BpItemGem HelmetHole3;               // 头盔孔3
        public int i4Armour;			//衣服
        public short i4ArmourLvl;	    //衣服	强化等级
        public BpItemGem ArmourHole1;	//衣服宝石孔1
        public BpItemGem ArmourHole2;	//衣服宝石孔2
        public BpItemGem ArmourHole3;	//衣服宝石孔3
        public int i4Bracelet;			//链条
        public short i4BraceletLvl;	    //链条	   强化等级
        public BpItemGem BraceletHole1;	//链条宝石孔1
        public BpItemGem BraceletHole2;	//链条宝石孔2
        public BpItemGem BraceletHole3;	//链条宝石孔3
        public int i4Shoe;				//鞋子
        public short i4ShoeLvl;		    //鞋子	   强化等级
        public BpItemGem ShoeHole1;		//鞋子宝石孔1
        public BpItemGem ShoeHole2;		//鞋子宝石孔2
        public BpItemGem ShoeHole3;		//鞋子宝石孔3
        public int i4Ring;				//戒子（右手戒）
        public short i4RingLvl;		    //戒子（右手戒） 强化等级
        public BpItemGem RingHole1;			//戒子（右手戒）宝石孔1
        public BpItemGem RingHole2;			//戒子（右手戒）宝石孔2
        public BpItemGem RingHole3;			//戒子（右手戒）宝石孔3
        public int i4Necklace;			//项链
        public short i4NecklaceLvl;	    //项链	   强化等级
        public BpItemGem NecklaceHole1;	    //项链	   宝石孔1
        public BpItemGem NecklaceHole2;	    //项链	   宝石孔2
        public BpItemGem NecklaceHole3;	    //项链	   宝石孔3
        public int i4Earing;			//耳环
        public short i4EaringLvl;		//耳环 强化等级
        public BpItemGem EaringHole1;	//耳环 宝石孔1
        public BpItemGem EaringHole2;	//耳环 宝石孔2
        public BpItemGem EaringHole3;	//耳环 宝石孔3
        public int i4Shield;			//徽章
        public short i4ShieldLvl;		//徽章 强化等级
        public BpItemGem ShieldHole1;		//徽章宝石孔1
        public BpItemGem ShieldHole2;		//徽章宝石孔2
        public BpItemGem ShieldHole3;		//徽章宝石孔3
        public int i4MagicObj;			//信物饰品
        public short i4MagicObjLvl;		// 信物饰品 强化等级
        public BpItemGem MagicObjHole1;     //信物饰品宝石孔1
        public BpItemGem MagicObjHole2;     //信物饰品宝石孔2
        public BpItemGem MagicObjHole3;     //信物饰品宝石孔3
    };
}
