// UNUSE: the server leaves it to the client (AthleticsHonourUI.SetPlayerType); DELETE is set by the client only.
public enum AthleticsPlayerType
{
    UNUSE,
    OWN,
    FIGHT_ME,
    CAN_FIGHT,
    CANNOT_FIGHT,
    DELETE,
}
