/*
 * Scrolls announcement text right to left across a label, taking entries from the front of
 * AfficheManager's m_affAttrList. PlayAffiche starts one pass and hands MoveToLeft to LoadCommond.
 * Each pass decrements the entry's count, removes the entry at zero, and restarts the manager's
 * timer.
 */
using UnityEngine;

public class AfficheBroad : MonoBehaviour 
{
	private AfficheData m_affData;

	private UIFont font;

	public UILabel m_affLabel;
	public Transform m_affLabelTransform;

	private Vector3 m_startV3 = new Vector3(205, 0, 0);
	private Vector3 m_endV3 = Vector3.zero;

	private DragWindow dg;

	private ETimer m_eTimer = new ETimer();

	private int count = 1;

	void Start() 
	{
		AfficheManager.Get().m_affBroad = this;
		m_affData = AfficheManager.Get().m_affData;
		
		UIAnchor anch = base.transform.FindChild("Anchor").GetComponent<UIAnchor>();
		if( anch != null)
		{
			anch.uiCamera = GameUI.Get().m_UICamera;
		}

		font = GameUI.Get().m_MyFont;

		SetFont();

		if( m_affData.m_affAttrList.Count >= 0)
		{
			AfficheManager.Get().Show(true);
		}

		dg = base.gameObject.AddComponent<DragWindow>();

		Destroy(dg);

		base.transform.localPosition = Vector3.zero;
	}

	private void SetFont()
	{
		base.gameObject.BroadcastMessage("SetLabel", font, SendMessageOptions.DontRequireReceiver);
		base.gameObject.BroadcastMessage("SetLabelSize", 22, SendMessageOptions.DontRequireReceiver);
	}

	public void PlayAffiche()
	{
		if( m_affData.m_affAttrList.Count > 0)
		{
			if( m_affData.m_affAttrList[0].count > 0)
			{
				m_affData.m_bPlay = true;
				AfficheManager.Get().m_eTimer.Stop();
				m_affLabel.text = m_affData.m_affAttrList[0].text;
				m_affLabelTransform.localPosition = m_startV3;
				// The end x is the start minus 435 plus the scaled label width. A width of 300 at
				// scale 1, for example, gives 205 - 735 = -530, so longer text travels further.
				m_endV3.x = m_affLabelTransform.localPosition.x - (435 + m_affLabel.relativeSize.x * m_affLabel.transform.localScale.x);
				m_eTimer.Start();
				new LoadCommond( MoveToLeft);
				AfficheManager.Get().interval = m_affData.interval;
			}
			else
			{
				// Entries with no plays left are dropped without being shown.
				m_affData.m_affAttrList.RemoveAt(0);
			}
		}
	}

	/// <summary>
	/// Returns true once the pass ends. The count flag moves the label only on every second 0.02 s
	/// tick, by -0.8 × smoothDeltaTime each time.
	/// </summary>
	private bool MoveToLeft()
	{
		if( m_eTimer.TimePass(0.02f))
		{
			if( m_endV3.x >= m_affLabelTransform.localPosition.x)
			{
				// arrive the end
				m_affLabelTransform.localPosition = m_startV3;

				m_affData.m_bPlay = false;
				m_affData.m_affAttrList[0].count --;
				if( m_affData.m_affAttrList[0].count <= 0)
				{
					m_affData.m_affAttrList.RemoveAt(0);
				}

				AfficheManager.Get().Show(false);
				AfficheManager.Get().m_eTimer.Start();

				return true;
			}
			else
			{
				if( count == 1)
				{
					count = 0;
					Vector3 v3 = Vector3.zero;
					v3.x = -0.8f * Time.smoothDeltaTime;
					m_affLabelTransform.Translate(v3);
				}
				else
				{
					count++;
				}
			}
		}
		return false;
	}
}
