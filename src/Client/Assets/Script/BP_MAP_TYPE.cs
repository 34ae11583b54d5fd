// The map type RecvEnterMapMsg sends (GameMain.SetGoToScene). No value is fixed by the client: 0 is the type before
// any map is entered, then the kinds of map in the order their features' messages were added.
public enum BP_MAP_TYPE
{
    MAP_TYPE_INVALID = -1,
    MAP_TYPE_NONE = 0,
    MAP_TYPE_SHARE,
    MAP_TYPE_PLOT,
    MAP_TYPE_MYHOME,
    MAP_TYPE_BATTLEGROUND,
    MAP_TYPE_DANHOUSE,
    MAP_TYPE_OFFLINEBATTLEGROUND,
    MAP_TYPE_SKY,
    MAP_TYPE_HELL,
    MAP_TYPE_TEAMWORK,
    MAP_TYPE_GUARDWAR,
}
