// In the order of the decompiled switch (a jump table lists its cases by value); 0 is success.
public enum BpApplyChallengeOfflineEnum
{
    BPOFFLINE_BATTLE_OPPISNONE = 1,
    BPOFFLINE_BATTLE_OPPINBAT,
    BPOFFLINE_BATTLE_LEVELERR,
    BPOFFLINE_BATTLE_ITEMERR,
    BPOFFLINE_BATTLE_MONEYERR,
    BPOFFLINE_BATTLE_FAILED,
    BPOFFLINE_BATTLE_TIMEERR,
    BPOFFLINE_BATTLE_CANPKYOURSELF,
}
