// The pvp type RecvEnterMapMsg sends; the client only keeps it.
public enum BP_PVP_TYPE
{
}
