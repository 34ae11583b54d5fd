using UnityEngine;

// The gem-inlay (宝石镶嵌) tab of the intensify board: the equipment put in to work on (target).
public class baoshixiangqianBroad : MonoBehaviour
{
	public BagItemBroad target;

	public void Refresh()
	{
		target.Refresh(null);
	}

	public void clear()
	{
		target.clear();
	}
}
