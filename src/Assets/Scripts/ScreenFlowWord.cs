/*
 * One floating tip label that rises from y 120 to 180, then fades out and clears itself. Starts
 * begins a run, Update moves it in whole-unit steps, and Clear stops it and removes it from the
 * manager's sorted list. ReStart lets the manager move a running label to another stacking slot.
 */
using UnityEngine;

public class ScreenFlowWord : MonoBehaviour
{
	public bool m_bIsBegin;
	public UILabel m_lblWord;
	public int m_iCurPosIndex = 0;

	/// <summary>
	/// Shared by all labels; the manager sets it before each tip, so speed applies to every running
	/// label.
	/// </summary>
	static float m_ShowWordTime = 0.5f;
	ETimer m_Timer = new ETimer(); 

	void Start ()
	{
		m_lblWord = gameObject.GetComponent<UILabel>();
		ScreenFlowWordMgr.Get().m_list.Add (this);
	}

	Color m_Color = new Color (1, 1, 0, 0);
	Vector3 m_vOriginal = new Vector3(0,120,0);
	/// <summary>
	/// Sub-unit movement carried between frames; only the whole part is used, the fraction is kept.
	/// </summary>
	float vtemp;
	Vector3 m_Pos = Vector3.zero;
	void Update ()
	{
		if (m_bIsBegin)
		{
			// Speed is 30 / m_ShowWordTime units per second: 0.5 gives 60, 1.5 gives 20.
			vtemp += 30 / m_ShowWordTime * Time.deltaTime;
			if (vtemp < 1.0f)
				return;

			m_Pos = transform.localPosition;

			if (m_Pos.y < 150)
			{
				m_Pos.y += vtemp;
			}
			else if (m_Pos.y == 150)
			{
				// Slot 1 is y 150; the manager reads m_iCurPosIndex to detect two labels in the
				// same slot.
				m_iCurPosIndex = 1;
				m_Pos.y += vtemp;
			}
			else if (m_Pos.y < 180)
			{
				m_Pos.y += vtemp;
			}
			else if (m_Pos.y >= 180)
			{
				m_iCurPosIndex = 2;
				m_Pos.y = 180;

				// Fades by 0.05 per step, so from full alpha it takes about 20 steps at the top
				// before Clear.
				if (m_Color.a >= 0.05f)
				{
					m_Color.a -= 0.05f;
				}
				else
				{
					Clear ();		
				}
			}
			
			m_lblWord.color = m_Color;

			m_Pos.y = (int)m_Pos.y;
			transform.localPosition = m_Pos;

			vtemp -= (int)vtemp;

		}
	}

	public void Starts(string m_tContent)
	{
		// Clear also calls Del, so a reused label leaves the sorted list before the manager adds
		// it again.
		Clear ();
		m_iCurPosIndex = 0;
		m_bIsBegin = true;
		m_Color.a = 1.0f;

		transform.localPosition = m_vOriginal;
		m_Color.a = 1.0f;
		m_lblWord.color = m_Color;
		m_lblWord.text = m_tContent;
	}

	public void ReStart(int posIndex)
	{
		m_bIsBegin = true;
		m_iCurPosIndex = posIndex;
		switch (posIndex) 
		{
		case 1:
			transform.localPosition = new Vector3(0,150,0);
			break;
		case 2:
			transform.localPosition = new Vector3(0,180,0);
			break;
		}
	}
	
	public void Clear()
	{
		m_bIsBegin = false;
		m_Color.a = 0;
		m_lblWord.color = m_Color;
		m_lblWord.text = string.Empty;
		m_lblWord.transform.localPosition = m_vOriginal;
		ScreenFlowWordMgr.Get().Del (this);
	}

	public static void SetShowTipTime(float time)
	{
		m_ShowWordTime = time;
	}
}
