/// <summary>
/// Indexes three scenes as 0 to 2; END equals 3, the number of scenes listed before it.
/// </summary>
public enum GuardWarSceneType
{
    CHANGAN = 0,                                                            //长安
    BAOXIANGGUO,                                                            //宝象国
    NVERGUO,                                                                //女儿国
    END,
};
