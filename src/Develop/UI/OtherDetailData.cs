/// <summary>
/// Holds another player's name and guid, empty and zero by default.
/// </summary>
public class OtherDetailData
{
	public string othername = string.Empty;
	public long otherguid = 0;
}
