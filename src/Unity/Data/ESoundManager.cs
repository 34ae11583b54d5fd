/*
 * Owns a lazily created global sound state. This covers the looping background track, the list of
 * playing one-shot sounds and a pool of idle sound GameObjects looked up by name. Tick drives
 * PlayBackSound when music is enabled and hides and removes sounds that report stopped. The
 * background track is restarted only after it has stayed stopped for m_BKPlayTime, which is
 * tracked by comparing this tick's stop state with the previous one. Clear destroys the listed
 * sounds, the pooled objects and the background track.
 */
using UnityEngine;
using System.Collections;

public class ESoundManager
{
	public ArrayList m_SoundList = null;		//环境音效列表
	public ArrayList m_IdleSoundObjList = null;	//游离的音效对象列表

	public ESound m_BKSound;				//背景音乐
	ETimer m_BKTimer;						//不播放留白时间
	bool m_IsStop;
	bool m_LastStop;
	public ESoundManager()
	{
		m_SoundList = new ArrayList();
		m_IdleSoundObjList = new ArrayList();
		m_BKTimer = new ETimer();
	}
	
	/// <summary>
	/// Silence length, as measured by ETimer.TimePass, before a stopped background track is played
	/// again.
	/// </summary>
	float m_BKPlayTime = 3.0f;

	static public ESoundManager m_sSoundMgr = null;
	static public ESoundManager Get()
	{
		if (m_sSoundMgr == null)
		{
			m_sSoundMgr = new ESoundManager();
		}
		return m_sSoundMgr;
	}
	
	/// <summary>
	/// Takes the first pooled object whose name equals IDS out of the pool and returns it; returns
	/// null when none matches.
	/// </summary>
	public GameObject GetIdleObj(string IDS)
	{
		GameObject res = null;
		
		for (int i=0;i < m_IdleSoundObjList.Count;i++)
		{
			if (m_IdleSoundObjList[i] != null)
			{
				if (((GameObject)m_IdleSoundObjList[i]).name.Equals(IDS))
				{
					res = (GameObject)m_IdleSoundObjList[i];
					m_IdleSoundObjList.RemoveAt(i);
					break;
				}
			}
		}
		return res;
	}
	public void AddIdleObj(GameObject obj)
	{
		m_IdleSoundObjList.Add(obj);
	}
		
	public void PlayBackSound()
	{
		if ( !GameMain.m_sGameMain.LoadSceneOK() )
		{
			return;
		}
		
		// A track is recreated whenever none exists or its GameObject is gone, destroying the old
		// wrapper first.
		if (m_BKSound == null || m_BKSound.m_Obj == null)
		{
			if (m_BKSound != null)
				m_BKSound.Destroy();
			m_BKSound = new ESound(GetBkSoundName(),new Vector3(0,0,0),true);
		}
		m_IsStop = m_BKSound.IsStop();		//如果背景中断
		// Trace: the first tick that sees the track stopped only resets the timer; later stopped
		// ticks replay it once TimePass(3.0) succeeds, and a playing tick clears m_LastStop so the
		// next stop resets the timer again.
		if (m_IsStop)
		{

			if (m_LastStop)
			{
				if (m_BKTimer.TimePass(m_BKPlayTime))	//如果背景结束后暂停超过某时间。
				{
					m_BKSound.Play(GetBkSoundName());		//再次播放申请的背景音乐	
				}
			}
			else
			{
				m_BKTimer.Reset();
			}
		}
		
		m_LastStop = m_IsStop;
	}
	
	public void StopBackSound()
	{
		if (m_BKSound != null)
			m_BKSound.Stop();
	}
	
	private string GetBkSoundName()
	{
		Table _Table = TableManager.Get().GetTableFrom("map_name");
		string res = string.Empty;
		res = _Table.GetIniData(GameMain.m_sGameMain.m_CurSceneID.ToString(),"sound");
		// An empty or "0" sound entry for the current scene falls back to a fixed default track
		// name.
		if( res == string.Empty || res == "0")
		{
			res = "zhucheng1";
		}
		
		return res;
	}
	
	public void PlaySoundEffect(string IDS, Vector3 Pos)
	{
		if (SystemSettingBoardManager.playSoundEffect == false){ return; }
		ESound Sd = new ESound(IDS, Pos, false);
		Sd.Play(false);
		m_SoundList.Add(Sd);	
	}

	public string GetEffectSoundName(ObjOther obj)
	{
		string str = "zhanshi";
		// Class 1 selects one effect name; every other class gets the default.
		if (obj.GetClass() == 1)
		{
			str = "fashi";
		}
		return str;
	}
	public void PlaySoundEffect(ObjOther obj)
	{
		if (SystemSettingBoardManager.playSoundEffect == false){ return; }
		ESound Sd = new ESound(GetEffectSoundName(obj), Vector3.zero, false);
		Sd.Play(false);
		m_SoundList.Add(Sd);	
	}
	

	
	public void Stop(ESound Sd)
	{
		// Stops every listed sound with the same IDS, not only the given instance.
		for (int i=0;i < m_SoundList.Count;i++)
		{
			if (Sd.GetIDS() == ((ESound)(m_SoundList[i])).GetIDS())
			{
				((ESound)m_SoundList[i]).Stop();
			}
		}
	}
	
	public void Add(ESound sd)
	{
		m_SoundList.Add(sd);
	}
	
	public void Del(ESound Sd)
	{
		m_SoundList.Remove(Sd);
	}
	public void Tick()
	{
		if (SystemSettingBoardManager.playMusic)
			PlayBackSound();
		for (int i=0;i < m_SoundList.Count;i++)
		{
			if	(((ESound)m_SoundList[i]).IsStop())
			{
				((ESound)m_SoundList[i]).Hide();
				// Step back after RemoveAt so the element shifted into slot i is not skipped.
				m_SoundList.RemoveAt(i);
				i--;
			}
			
		}	
	}
	public void Clear()
	{
		for (int i=0;i < m_SoundList.Count;i++)
		{
			((ESound)m_SoundList[i]).Destroy();
		}
		for (int i=0;i < m_IdleSoundObjList.Count;i++)
		{
			if (m_IdleSoundObjList[i] != null)
			{
				UnityEngine.Object.Destroy((GameObject)m_IdleSoundObjList[i]);
			}
		}
		m_SoundList.Clear();
		m_IdleSoundObjList.Clear();
		if (m_BKSound != null)
			m_BKSound.Destroy();
		m_BKSound = null;			
	}
}
