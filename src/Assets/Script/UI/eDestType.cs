// NewTrainData.curDestType(byte): 0 角色, 6 武将
public static class eDestType
{
	public const byte Digimon = 6;
}
