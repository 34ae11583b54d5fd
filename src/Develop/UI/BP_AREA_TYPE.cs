// Areas open in this order as the player goes on (RecvValidMapListMsg keeps the highest, 1-4; 0 is none):
// main towns 1003, 1101, 1201.
public enum BP_AREA_TYPE
{
    AREA_EAST = 1,
    AREA_SOUTH,
    AREA_WEST,
}
