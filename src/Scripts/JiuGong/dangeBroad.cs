using UnityEngine;

// One of the eight slots of the pill furnace (BagualuBroad.m_dangeList): locked (stata1), free (stata2), brewing
// with cd seconds left (stata3) or done, waiting to be collected (stata4). dange shows the pill in the slot.
public class dangeBroad : MonoBehaviour
{
	public BagualuBroad m_bb
	{
		get { return NGUITools.FindInParents<BagualuBroad>(gameObject); }
	}

	// Its place in the board's slot list.
	public int index
	{
		get { return System.Array.IndexOf(m_bb.m_dangeList, gameObject); }
	}

	public int cd;
	public BagItemBroad dange;
	public UILabel m_cdLabel;
	public GameObject m_goLock;

	private bagualuStata m_stata = bagualuStata.stata1;
	private float m_fCD;

	public void ChangeStata(bagualuStata stata)
	{
		m_stata = stata;
		m_goLock.SetActiveRecursively(stata == bagualuStata.stata1);
		m_fCD = stata == bagualuStata.stata3 ? cd : 0f;
		m_cdLabel.text = string.Empty;
	}

	// A free or locked slot holds no pill.
	public void clear()
	{
		if (m_stata == bagualuStata.stata1 || m_stata == bagualuStata.stata2)
		{
			dange.Refresh(null);
		}
	}

	// The brewing is over (its time ran out, or the server cleared the wait).
	public void timeup()
	{
		cd = 0;
		m_bb.bs[index] = bagualuStata.stata4;
		ChangeStata(bagualuStata.stata4);
	}

	void Update()
	{
		if (m_stata != bagualuStata.stata3)
		{
			return;
		}
		m_fCD -= Time.deltaTime;
		if (m_fCD > 0f)
		{
			m_cdLabel.text = BufferBroad.Get().TimeFormat((int)m_fCD * 1000);
		}
		else
		{
			timeup();
		}
	}
}
