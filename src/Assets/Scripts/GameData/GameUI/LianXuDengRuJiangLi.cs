/*
 * Runs a continuous-login board: the player signs in once per day until curDay reaches totalDay,
 * then claims the reward. Show requests the board load the first time it opens, with initBoard as
 * the callback; initBoard styles the backgrounds, caches the labels, hooks the close and sign
 * buttons and fills the data. Refresh redraws at once while the board is open, or else sets
 * needUpdate so the next Show redraws. A sign-in hides the board and, half a second later, plays
 * the egg animations. If curDay equals totalDay at that point, the board reopens once the egg clip
 * stops.
 */
using UnityEngine;

public class LianXuDengRuJiangLiManager : UIBase {
	
	public LianXuDengRuJiangLiBoard m_Board;
	/// <summary>
	/// True once all days are signed; loginSign then sends the reward claim instead of a sign-in.
	/// </summary>
	public bool CanGet;
	
	private static LianXuDengRuJiangLiManager m_Instance;
	private UIFilledSprite m_DayProgress;
	private UILabel m_Days;
	private UILabel m_Times;
	private UILabel m_Description;
	private UILabel m_DescriptionAnother;
	private UISprite m_LoginSignSprite;
	
	private ContinuousLoginData data;
	
	ItemPack[] leftItems = new ItemPack[24];
	/// <summary>
	/// Wrappers for the three reward slots in m_Board.m_CurItems, filled from the first three
	/// selectedItems.
	/// </summary>
	ItemPack[] rightItems = new ItemPack[3];
	ETimer m_TimerForEggAnim = new ETimer();
	
	private bool needUpdate;
	
	
	public static LianXuDengRuJiangLiManager Get()
	{
		if (m_Instance == null)
		{
			m_Instance = new LianXuDengRuJiangLiManager();
			m_Instance.Init();
		}
		return m_Instance;
	}
	
	public override void Init()
	{
		m_Name = "LianXuDengRuJiangLiManager";
		m_SrcName = "LianXuDengRuJiangLiBoard";
	}

	
	public override void Show(bool isShow)
	{
		m_isOpen = isShow;
		// The load is requested only on an opening call, and only once; initBoard runs when it
		// completes.
		if (!m_is_SendLoad && isShow)
		{
			m_is_SendLoad = true;
			EUI.Get().Load(m_SrcName,new EUISectionFunc(initBoard), isShow);
		}
		
		if(m_Board != null){
			m_Board.gameObject.SetActiveRecursively(isShow);
			// Data that changed while the board was closed is redrawn here, once.
			if(isShow && needUpdate){
				fillData();
				needUpdate = false;
			}
		}
	}
	
	private void initBoard(bool value)
	{
		UISprite[] childBgSps = m_Board.transform.FindChild("Common").GetComponentsInChildren<UISprite>();
		foreach (UISprite bg in childBgSps)
		{
			bg.atlas = GameUI.Get().m_PubBGAtlas;
			if (bg.name.Contains("bg"))
			{
				// Children whose name contains "bg" get the first background colour at depth 0 and
				// the second at any other depth.
				if (bg.depth == 0)
				{
					bg.color = GameUI.Get().m_BGColor1;
				}
				else
				{
					bg.color = GameUI.Get().m_BGColor2;
				}
			}
		}
		m_Board.gameObject.BroadcastMessage("SetLabel",GameUI.Get().m_MyFont,SendMessageOptions.DontRequireReceiver);
		
		rightItems[0] = new ItemPack(m_Board.m_CurItems[0]);
		rightItems[1] = new ItemPack(m_Board.m_CurItems[1]);
		rightItems[2] = new ItemPack(m_Board.m_CurItems[2]);
		
		m_Board.m_Close.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(close);	
		m_Board.m_LoginSign.GetComponent<SystemSettingButtonMessage>().m_OnClickCallBack += new CallBack(loginSign);
		
		m_DayProgress = m_Board.m_DaysProgress.GetComponent<UIFilledSprite>();
		m_Days = m_Board.m_Days.GetComponent<UILabel>();
		m_Description = m_Board.m_Description.GetComponent<UILabel>();
		m_LoginSignSprite = m_Board.m_LoginSign.FindChild("Sprite (dengluqiandao)").GetComponent<UISprite>();
		m_Board.m_DescriptionAward.GetComponent<UILabel>().text = GameUI.Get().GetDicText(12510);
		m_Board.m_Tips.GetComponent<UILabel>().text = GameUI.Get().GetDicText(10344);
		
		data = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData;
		
		fillData();
	}
	
	
	public void Refresh()
	{
		if(m_isOpen)
			fillData();
		else
			needUpdate = true;
	}
	
	public void fillData(){
		data = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData;
		
		if (data != null)
		{
			int itemIndex = 0;
			// Only the first three selected items have slots; any further entries are skipped.
			foreach (Pair<int, int> item in data.selectedItems)
			{
				if (itemIndex >= 3)
				{
					break;
				}
				rightItems[itemIndex].setItemID(item.first);
				rightItems[itemIndex].setItemCount(item.second);
				itemIndex++;
			}
			setDay(data.curDay + "/" + data.totalDay);
			// Fraction of days signed; for example, 3 of 7 fills 0.43 of the bar.
			setDayProgress(((float)data.curDay) / ((float)data.totalDay));
			setDescription(string.Format(GameUI.Get().GetDicText(10323), data.totalDay - data.curDay));
			// A finished cycle turns the button into a claim button that is always enabled.
			// Otherwise it is a sign-in button, enabled only when canSign is set.
			if (data.curDay == data.totalDay)
			{
				m_LoginSignSprite.spriteName = "lingqujiangli";
				CanGet = true;
				MailBoxBoardManager.setButtonActive(m_Board.m_LoginSign,true);
			}
			else
			{
				m_LoginSignSprite.spriteName = "dengluqiandao";
				CanGet = false;
				if (data.canSign)
				{
					MailBoxBoardManager.setButtonActive(m_Board.m_LoginSign, true);
				}
				else
				{
					MailBoxBoardManager.setButtonActive(m_Board.m_LoginSign, false);
				}
			}
		}
	}
	
	public void setDayProgress(float v)
	{
		m_DayProgress.fillAmount = v;
	}
	
	public void setDay(string v)
	{
		m_Days.text = v;
	}
	
	public void setDescription(string s)
	{
		m_Description.text = s;
	}
	
	private void close()
	{
		Show(false);
	}
	private void free()
	{
		
	}
	private void promoteVip()
	{
		
	}
	private void needGolden()
	{
		
	}
	private void loginSign()
	{
		if (!CanGet)
		{
			SendNM_SPC_SIGN_INMsg msg = new SendNM_SPC_SIGN_INMsg();
			msg.Send();
			
			// The board is hidden and the timer started, so _doEggAnim can start the animations
			// after 0.5 s.
			Show(false);
			
			m_TimerForEggAnim.Reset();
			m_TimerForEggAnim.Start();
			new LoadCommond(new LoadFunc(_doEggAnim));
		}
		else
		{
			SendNM_GET_CONTINUOUS_REWARDMsg msg = new SendNM_GET_CONTINUOUS_REWARDMsg();
			msg.Send();
		}
	}
	
	/// <summary>
	/// Returns false until the timer passes 0.5 s, then starts the animations, stops the timer and
	/// returns true.
	/// </summary>
	bool _doEggAnim()
	{
		if (m_TimerForEggAnim.TimePass(0.5f))
		{
			doEggAnim();
			m_TimerForEggAnim.Stop();
			return true;
		}
		return false;
	}
	
	void doEggAnim()
	{
		GameObject anim_effect = GameObject.Find("m_dt_jindan_wj");
		if (anim_effect != null)
		{
			Animation anim = anim_effect.GetComponent<Animation>();
			anim.Play();
		}
		
		GameObject anim_egg = GameObject.Find("m_dt_egg_wj");
		if (anim_egg != null)
		{
			int totalDay = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.totalDay;
			int curDay = GameMain.m_sGameMain.m_Me.m_Data.coutinuousLoginData.curDay;
			// The egg clip plays frames from 115 to 135, scaled by progress: day 3 of 10 plays
			// frames 121 to 123. The end fraction is capped at 1.0, so the clip never runs past
			// frame 135.
			float progress2 = (curDay + 1f) / totalDay;
			progress2 = Mathf.Min(progress2, 1.0f);
			
			float progress1 = curDay * 1f / totalDay;
			Animation egg = anim_egg.GetComponent<Animation>();
			// A completed cycle plays frames 80 to 110 instead.
			if (curDay == totalDay)
				egg.AddClip(egg.clip, "play", 80, 110, false);
			else
				egg.AddClip(egg.clip, "play", 115 + (int)(20f * progress1), 115 + (int)(20f * progress2), false);
			egg.Play("play");
			
			ObjMonster me = ObjManager.Get().GetNpcByNpcID(29004006);
			if (me != null)
			{
				ObjEffect_ZhaoHuoBan eye_candy = new ObjEffect_ZhaoHuoBan(me);
				eye_candy.start(true, 1);
			}
			
			// Only on completion is the board reopened, and only after the clip has stopped.
			if (curDay == totalDay)
			{
				new LoadCommond(new LoadFuncWithArg(showUIAfterAnimComplete), egg);	
			}
		}
		
		T49JinDan.setEggEffectVisible(false);
	}
	
	/// <summary>
	/// Returns false while the clip is still playing, then shows the board and returns true.
	/// </summary>
	bool showUIAfterAnimComplete(object anim)
	{
		Animation egg = anim as Animation;
		if (egg.isPlaying)
			return false;
		
		Show(true);
		return true;
	}
	
	internal class ItemPack{
		
		Transform ts;
		BagItemBroad m_ItemBoard;
		
		public ItemPack(Transform ts)
		{
			this.ts = ts;
			m_ItemBoard = ts.GetComponent<BagItemBroad>();
		}
		
		/// <summary>
		/// Moves the item in x and y while keeping its current z.
		/// </summary>
		public Vector2 Position {
			set { ts.transform.localPosition = new Vector3(value.x, value.y, ts.transform.localPosition.z); }
		}
		
		public Vector2 Offset
		{
			set{
				Vector3 newPos = ts.transform.localPosition;
				newPos.x += value.x;
				newPos.y += value.y;
				ts.transform.localPosition = newPos;
			}
		}
		
		public void setItemID(int id)
		{
			m_ItemBoard.m_Item = Item.GetItem(id, 0);
			m_ItemBoard.Refresh(m_ItemBoard.m_Item);
		}
		
		/// <summary>
		/// Call setItemID first, since the count is written into the item that setItemID created.
		/// </summary>
		public void setItemCount(int count)
		{
			m_ItemBoard.m_Item.attribute_normal.count = count;
			m_ItemBoard.Refresh(m_ItemBoard.m_Item);
		}
		
		/// <summary>
		/// The copy gets the same parent and local position, with its scale reset to one.
		/// </summary>
		public ItemPack Clone(){
			Transform cloned = Object.Instantiate(ts) as Transform;
			cloned.transform.parent = ts.transform.parent;
			cloned.transform.localPosition = ts.transform.localPosition;
			cloned.transform.localScale = Vector3.one;
			
			return new ItemPack(cloned);
		}
	}
}
