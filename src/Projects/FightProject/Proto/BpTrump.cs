/*
 * Lists the codes for the extra attributes that a trump can add.
 */
namespace Network.MsgStruct
{
    public enum BpTrumpExtraAddAttr
    {
        /// <summary>
        /// NONE is 0 while the named attributes use 501 to 520, so the codes from 1 to 500 have no
        /// member here.
        /// </summary>
        BP_TRUMP_EXTRA_ATTR_NONE = 0,				// 没有
        BP_TRUMP_EXTRA_ATTR_SHIXUE = 501,				        // 嗜血
        BP_TRUMP_EXTRA_ATTR_SHENYOU = 502,				    // 神佑
        BP_TRUMP_EXTRA_ATTR_POZHU = 503,				        // 破竹
        BP_TRUMP_EXTRA_ATTR_HOUPU = 504,				        // 厚朴
        BP_TRUMP_EXTRA_ATTR_POFANG = 505,				        // 破防
        BP_TRUMP_EXTRA_ATTR_CHAIZHAO = 506,				    // 拆招
        BP_TRUMP_EXTRA_ATTR_WEIYA = 507,				        // 危压
        BP_TRUMP_EXTRA_ATTR_JINGHUN = 508,				    // 惊魂
        BP_TRUMP_EXTRA_ATTR_JIYUN = 509,				        // 极运
        BP_TRUMP_EXTRA_ATTR_MIAOSHA = 510,				    // 妙杀
        BP_TRUMP_EXTRA_ATTR_GANGTI = 511,				        // 刚体
        BP_TRUMP_EXTRA_ATTR_FENGMANG = 512,				    // 蜂芒
        BP_TRUMP_EXTRA_ATTR_TAOHUI = 513,				        // 韬晦
        BP_TRUMP_EXTRA_ATTR_JINGTIAN = 514,				    // 惊天
        BP_TRUMP_EXTRA_ATTR_MIAOYIN = 515,				    // 妙音
        BP_TRUMP_EXTRA_ATTR_PUDU = 516,				            // 普渡
        BP_TRUMP_EXTRA_ATTR_YUANZHENG = 517,				// 远征
        BP_TRUMP_EXTRA_ATTR_GUANGSHI = 518,				    // 广识
        BP_TRUMP_EXTRA_ATTR_XIAOYAO = 519,				    // 逍遥
        BP_TRUMP_EXTRA_ATTR_CHUZHI = 520,				        // 储知
        /// <summary>
        /// MAX has no initializer, so it becomes 521, one past the last attribute. Valid attribute
        /// codes therefore run from 501 up to, but not including, MAX.
        /// </summary>
        BP_TRUMP_EXTRA_ATTR_MAX,
    };
}
