/// <summary>
/// Result codes 0 to 3 for claiming a guard-war award; without an access modifier the enum is
/// internal to its assembly.
/// </summary>
enum GuardWarGetAwardState
{
    GUARDWARGETAWARD_SUCCESS = 0,
    GUARDWARGETAWARD_FAIL = 1,
    GUARDWARGETAWARD_HAVEGOTAWARD = 2,                                       //已经领取过奖励
    GUARDWARGETAWARD_OTHERERROR = 3,                                         //其他原因无法领取奖励
};
