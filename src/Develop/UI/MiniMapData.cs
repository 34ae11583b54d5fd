/// <summary>
/// Empty class with no fields or methods; instances carry no data.
/// </summary>
public class MiniMapData
{	
}
