/*
 * Keeps cooldown channels keyed by id and counts them down in fixed steps. Init must run before
 * any other call, because it creates the channel dictionary, the matching key list used for
 * indexed loops, and the step timer; Get does not call it. Tick subtracts the time gathered since
 * the last step from each running channel and refreshes the shortcut bar's cooldown sprites. It
 * then sends OnCD with the remaining seconds to each active GameObject registered through
 * RegCDObj. GetGCDState reads channel 1, and RegCDObj hands out channels from 10000000 upward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CDManager
{
	public CDManager()
	{
	}

	public void Init()
	{
		this.m_CDChannelList = new Dictionary<int, CDChannelData>();
		this.m_channelKeyList = new List<int>();
		this.m_eTimer = new ETimer();
		this.m_eTimer.Start();
	}

	public static CDManager Get()
	{
		if (CDManager.m_cdMgr == null)
		{
			CDManager.m_cdMgr = new CDManager();
		}
		return CDManager.m_cdMgr;
	}

	public void Tick()
	{
		// Time adds up on every call but is applied only every fInterval (0.05 s), so with 0.05
		// gathered a channel at 0.03 remaining drops to 0, and its max is cleared too.
		this.fdeltatime += Time.deltaTime;
		if (this.m_eTimer.TimePass(this.fInterval))
		{
			this.m_eTimer.Reset();
			for (int i = 0; i < this.m_channelKeyList.Count; i++)
			{
				if (this.m_CDChannelList[this.m_channelKeyList[i]].m_CDRemain != 0f)
				{
					if (this.m_CDChannelList[this.m_channelKeyList[i]].m_CDRemain - this.fdeltatime <= 0f)
					{
						this.m_CDChannelList[this.m_channelKeyList[i]].m_CDRemain = 0f;
						this.m_CDChannelList[this.m_channelKeyList[i]].m_CDMax = 0f;
					}
					else
					{
						this.m_CDChannelList[this.m_channelKeyList[i]].m_CDRemain -= this.fdeltatime;
					}
				}
			}
			this.fdeltatime = 0f;
			if (ShortcutManager.Get() != null && ShortcutManager.Get().m_shortcutBroad != null)
			{
				ShortcutManager.Get().m_shortcutBroad.RefreshAllCDSprites();
			}
			if (this.m_regCDList != null)
			{
				foreach (KeyValuePair<GameObject, int> keyValuePair in this.m_regCDList)
				{
					GameObject key = keyValuePair.Key;
					// Percent times max gives the remaining seconds, e.g. 0.5 × 3 = 1.5; a
					// finished channel gives 0, so no message is sent for it.
					float num = this.GetCDPercent(keyValuePair.Value) * this.m_CDChannelList[keyValuePair.Value].m_CDMax;
					if (key != null && key.active)
					{
						if (num > 0f)
						{
							key.SendMessage("OnCD", num, SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							this.m_bCDFinish = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Overwrites a channel's remaining and max time, and adds the channel and its key entry if it
	/// is new.
	/// </summary>
	public void ResetChannelData(int channelid, float cdremain, float cdmax)
	{
		CDChannelData cdchannelData = null;
		if (!this.m_CDChannelList.ContainsKey(channelid))
		{
			cdchannelData = new CDChannelData();
		}
		else
		{
			cdchannelData = this.m_CDChannelList[channelid];
		}
		cdchannelData.m_CDChannel = channelid;
		cdchannelData.m_CDRemain = cdremain;
		cdchannelData.m_CDMax = cdmax;
		if (!this.m_CDChannelList.ContainsKey(channelid))
		{
			this.m_CDChannelList.Add(channelid, cdchannelData);
			this.m_channelKeyList.Add(channelid);
		}
	}

	/// <summary>
	/// Adds to an existing channel's times rather than replacing them: remaining 2 and max 5, plus
	/// (1, 1), give 3 and 6.
	/// </summary>
	public void SetChannelData(int channelid, float cdremain, float cdmax)
	{
		if (this.m_CDChannelList.ContainsKey(channelid))
		{
			this.m_CDChannelList[channelid].m_CDChannel = channelid;
			this.m_CDChannelList[channelid].m_CDRemain += cdremain;
			this.m_CDChannelList[channelid].m_CDMax += cdmax;
		}
		else
		{
			this.m_CDChannelList.Add(channelid, new CDChannelData
			{
				m_CDChannel = channelid,
				m_CDRemain = cdremain,
				m_CDMax = cdmax
			});
			this.m_channelKeyList.Add(channelid);
		}
	}

	/// <summary>
	/// True for unknown channels, or when the remaining time is 0 or less.
	/// </summary>
	public bool IsCDChannelAvailable(int channelid)
	{
		return !this.m_CDChannelList.ContainsKey(channelid) || this.m_CDChannelList[channelid].m_CDRemain <= 0f;
	}

	public bool GetGCDState()
	{
		return !this.m_CDChannelList.ContainsKey(1) || this.m_CDChannelList[1].m_CDRemain <= 0f;
	}

	/// <summary>
	/// Remaining divided by max, or 0 when max isn't positive; an unknown id is added as an idle
	/// channel, so this call can also grow the key list.
	/// </summary>
	public float GetCDPercent(int channelid)
	{
		if (this.m_CDChannelList.ContainsKey(channelid))
		{
			if (this.m_CDChannelList[channelid].m_CDMax > 0f)
			{
				return this.m_CDChannelList[channelid].m_CDRemain / this.m_CDChannelList[channelid].m_CDMax;
			}
			return 0f;
		}
		else
		{
			CDChannelData cdchannelData = new CDChannelData();
			cdchannelData.m_CDChannel = channelid;
			cdchannelData.m_CDRemain = 0f;
			cdchannelData.m_CDMax = 0f;
			this.m_CDChannelList.Add(channelid, cdchannelData);
			this.m_channelKeyList.Add(channelid);
			return 0f;
		}
	}

	/// <summary>
	/// -1 clears every channel; any other id is cleared only if it is currently running.
	/// </summary>
	public void ResetCDChannel(int channelid)
	{
		if (channelid == -1)
		{
			for (int i = 0; i < this.m_channelKeyList.Count; i++)
			{
				this.m_CDChannelList[this.m_channelKeyList[i]].m_CDRemain = 0f;
				this.m_CDChannelList[this.m_channelKeyList[i]].m_CDMax = 0f;
			}
		}
		else if (this.m_CDChannelList.ContainsKey(channelid) && this.m_CDChannelList[channelid].m_CDRemain > 0f)
		{
			this.m_CDChannelList[channelid].m_CDRemain = 0f;
			this.m_CDChannelList[channelid].m_CDMax = 0f;
		}
	}

	/// <summary>
	/// Returns 0 when the input is rejected: a time that isn't positive, a remaining time above the
	/// full duration, or a null object. A GameObject that is already registered keeps its channel,
	/// which is reset to the new times; a new one gets the next user channel id.
	/// </summary>
	public int RegCDObj(GameObject go, float surplustime, float cdtime)
	{
		if (surplustime <= 0f || cdtime <= 0f || surplustime > cdtime)
		{
			return 0;
		}
		if (go == null)
		{
			Debug.LogError("this gameobject is null");
			return 0;
		}
		if (this.m_regCDList == null)
		{
			this.m_regCDList = new ArrayList();
		}
		else
		{
			foreach (KeyValuePair<GameObject, int> keyValuePair in this.m_regCDList)
			{
				if (keyValuePair.Key == go)
				{
					this.ResetChannelData(keyValuePair.Value, surplustime, cdtime);
					return keyValuePair.Value;
				}
			}
		}
		this.SetChannelData(this.m_iUserChannel, surplustime, cdtime);
		int iUserChannel = this.m_iUserChannel;
		this.m_iUserChannel++;
		KeyValuePair<GameObject, int> value = new KeyValuePair<GameObject, int>(go, iUserChannel);
		this.m_regCDList.Add(value);
		return iUserChannel;
	}

	public Dictionary<int, CDChannelData> m_CDChannelList;

	public List<int> m_channelKeyList;

	private ShortcutBroad m_shortcutBroad;

	private float fdeltatime;

	private bool m_bCDFinish;

	private ETimer m_eTimer = new ETimer();

	private float fInterval = 0.05f;

	public static CDManager m_cdMgr = null;

	/// <summary>
	/// Next channel id for RegCDObj, raised by one for each new registration.
	/// </summary>
	private int m_iUserChannel = 10000000;

	/// <summary>
	/// Holds GameObject and channel-id pairs boxed in a non-generic list; loops read them back as
	/// KeyValuePair&lt;GameObject, int&gt;.
	/// </summary>
	private ArrayList m_regCDList = new ArrayList();
}
