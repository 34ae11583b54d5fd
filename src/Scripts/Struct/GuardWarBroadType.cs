// 护送过程中奖励的类型
public enum GuardWarBroadType
{
    /// <summary>
    /// Explicit zero anchors the values, so GUARD_HONOUR is 1 and GUARD_SCENE 2.
    /// </summary>
    GUARD_TIP = 0,
    GUARD_HONOUR,
    GUARD_SCENE,
};
