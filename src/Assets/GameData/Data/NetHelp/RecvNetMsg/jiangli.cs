// One random reward card of the trial reward (RecvNM_MAPGRADEAWARD): what it is and how many.
public class jiangli
{
	public byte type;	// item, partner or nothing
	public int id;		// item id or partner id, 0 for nothing
	public int count;
}
