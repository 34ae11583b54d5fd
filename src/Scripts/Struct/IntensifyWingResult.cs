/// <summary>
/// Internal result codes for wing strengthening: 0 and 1 are successes, 2 to 5 are failures, and
/// INTENSIFYWING_MAX equals 6.
/// </summary>
enum IntensifyWingResult
{
	INTENSIFYWING_SUCCESS = 0,              //羽翼进化成功
	INTENSIFYWING_INJECTSUCCESS,            //注入仙羽成功
	INTENSIFYWING_NOTENOUGHDAN,             //没有相应的领悟清道理丹或者升级金
	INTENSIFYWING_NOTENOUGHITEM,            //没有相应的强化仙羽	
	INTENSIFYWING_MAXLV,                    //已达到最大强化羽翼等级
	INTENSIFYWING_INBATTLEGROUND,           //在战场中无法强化
	INTENSIFYWING_MAX,
};
