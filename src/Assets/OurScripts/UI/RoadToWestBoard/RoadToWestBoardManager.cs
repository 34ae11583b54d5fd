/*
 * A seven-day login-reward board built on the UIBase load and show cycle. Get creates one manager,
 * and Show asks EUI to load the prefab once; initBoard then runs a single time and clones the day
 * button, condition row and item box templates to fill fixed arrays. For whichever day is
 * selected, condition text and rewards come from the "aimaward" table (rows keyed by the day
 * number), and condition status comes from the static conditionData list. This class reads that
 * list and writes only its seriseState. Day buttons pick the day by parsing digits from their own
 * object name, the claim button sends the selected day, and each condition row can send a paid
 * quick-finish request.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class RoadToWestBoardManager : UIBase
{
	public RoadToWestBoard m_Board;
	public static bool clickToShow = false;

	private static RoadToWestBoardManager mInstance;

	/// <summary>
	/// Loaded lazily: initBoard and every per-day setter check for null first, so whichever runs
	/// first fetches the table.
	/// </summary>
	private Table aimAwardTable;

	private UILabel takenButtonLabel;
	private UILabel currentDayLabel;

	/// <summary>
	/// The player's current login day. A condition's quick-finish button is enabled only when the
	/// day being viewed equals this value.
	/// </summary>
	private byte loginDay = 1;
	/// <summary>
	/// Set only by dayButtonPressed and sent by takenPressed. Show resets the view to day 1 but
	/// leaves this value as it was.
	/// </summary>
	private int curDay = 1;

	/// <summary>
	/// Sizes match the loops in initBoard: seven day buttons, and four condition rows and four item
	/// boxes. Loops over table counts stop at these lengths, so extra table entries are ignored.
	/// </summary>
	private Transform[] dayButtons = new Transform[7];
	private Condition[] conditions = new Condition[4];
	private ItemBox[] items = new ItemBox[4];

	/// <summary>
	/// Index day-1 holds that day's data. In seriseState, 0 keeps the claim button disabled, 1
	/// enables it, and 2 shows the alternate label with it disabled.
	/// </summary>
	public static List<SeriseLoginData> conditionData = new List<SeriseLoginData>();

	public byte LoginDay {
		get {
			return loginDay;
		}
		set {
			loginDay = value;
			// Assigning the property also refreshes the "current day" label, but only once the
			// board exists.
			setLoginDay (loginDay);
		}
	}

	/// <summary>
	/// Creates the manager and runs Init exactly once, on first access.
	/// </summary>
	public static RoadToWestBoardManager Get ()
	{
		if (mInstance == null) {
			mInstance = new RoadToWestBoardManager ();
			mInstance.Init ();
		}
		
		return mInstance;
	}
	
	public override void Init ()
	{
		m_Name = "RoadToWestBoardManager";
		m_SrcName = "RoadToWestBoard";
		new PriorityUI (this,PriorityType.PRIOR_ROADWEST,WeightType.WEIGHT_ONE,true);
	}
	
	// 界面显示
	public override void Show (bool isShow)
	{
		PrioritySet (isShow);
		
		// 加载界面
		if (!m_is_SendLoad) {
			m_is_SendLoad = true;
			EUI.Get ().Load (m_SrcName, initBoard, isShow);
		}

		if (m_Board != null) {
			m_Board.gameObject.active = isShow;
			m_Board.gameObject.SetActiveRecursively (isShow);

			// Every show resets to day 1 and highlights the first day button, whatever day was
			// viewed before.
			if (isShow) {
				setConditioTargetOnDay (1);
				setConditionStatusOnDay (1);
				setItemsOnDay (1);
				changeButtonColor (dayButtons [0].gameObject);
				setLoginDay (loginDay);
			}
		}
	}

	/// <summary>
	/// Refreshes only status, buttons and claim state for the given day. Targets and rewards stay
	/// as they are.
	/// </summary>
	public void updateUIOnDay (byte day)
	{
		setConditionStatusOnDay (day);
	}
	
	private void initBoard (bool isShow)
	{
		// Pushes the game font to every child that has a SetLabel handler; children without one
		// are skipped silently.
		m_Board.gameObject.BroadcastMessage ("SetLabel", GameUI.Get ().m_MyFont, SendMessageOptions.DontRequireReceiver);
		
		//设置背景颜色
		UISlicedSprite[] objs = m_Board.mCommon.GetComponentsInChildren<UISlicedSprite> ();
		foreach (UISlicedSprite val in objs) {
			val.atlas = GameUI.Get ().m_PubBGAtlas;
			// Only sprites whose name contains "(bg)" are recoloured: depth 0 gets the first
			// background colour and any other depth gets the second.
			if (val.name.Contains ("(bg)")) {
				if (val.depth == 0) {
					val.color = GameUI.Get ().m_BGColor1;
				} else {
					val.color = GameUI.Get ().m_BGColor2;
				}
			}
		}
		
		// 给个关闭按扭
		m_Board.mClose.GetComponent<SystemSettingButtonMessage> ().m_OnClickCallBack += close;
		m_Board.mDayButton.GetComponent <SystemSettingButtonMessage> ().m_OnClickCallBackWithSender += dayButtonPressed;
		m_Board.mDayButton.GetComponentInChildren<UILabel> ().text = getDayString (1);
		m_Board.mDayButton.GetComponentInChildren<UILabel> ().SetLabelSize (26f);

		// The template itself is day 1, so its name must parse to 1 in dayButtonPressed.
		dayButtons [0] = m_Board.mDayButton;

		// Clones days 2 to 7 below the template. For i = 3, the clone sits 110 units lower, is
		// named "Button_Day3" (the name dayButtonPressed parses) and goes into dayButtons[2].
		for (int i = 2; i < 8; i++) {
			GameObject dayBtn = GameObject.Instantiate (m_Board.mDayButton.gameObject) as GameObject;
			dayBtn.transform.parent = m_Board.mDayButton.parent;
			dayBtn.transform.localScale = Vector3.one;
			dayBtn.transform.localPosition = m_Board.mDayButton.localPosition - Vector3.up * 55 * (i - 1);
			dayBtn.name = "Button_Day" + i;
			dayBtn.GetComponent <SystemSettingButtonMessage> ().m_OnClickCallBackWithSender += dayButtonPressed;
			dayBtn.GetComponentInChildren<UILabel> ().text = getDayString (i);
			dayBtn.GetComponentInChildren<UILabel> ().SetLabelSize (26f);
			dayButtons [i - 1] = dayBtn.transform;
		}

		conditions [0] = new Condition (m_Board.mCondition);
		
		// Rows 2 to 4 are cloned 45 units apart; for i = 4 the offset is 135 units downward.
		for (int i = 2; i < 5; i++) {
			conditions [i - 1] = new Condition (m_Board.mCondition, Vector3.up * (1 - i) * 45.0f, "Condition" + i);
		}

		items [0] = new ItemBox (m_Board.mItem);

		// Item boxes 2 to 4 are placed 125 units apart to the right; for i = 3 the offset is 250.
		for (int i = 2; i < 5; i++) {
			items [i - 1] = new ItemBox (m_Board.mItem, Vector3.right * (i - 1) * 125.0f);
		}
		
		m_Board.mTaken.GetComponent <SystemSettingButtonMessage> ().m_OnClickCallBack += takenPressed;
		
		takenButtonLabel = m_Board.mTaken.GetComponentInChildren<UILabel> ();
		takenButtonLabel.text = GameUI.Get ().GetDicText (12616);
		takenButtonLabel.SetLabelSize (26f);
		
		currentDayLabel = m_Board.mCurrentDay.GetComponentInChildren<UILabel> ();
		currentDayLabel.SetLabelSize (26f);
		
		if (aimAwardTable == null) {
			aimAwardTable = TableManager.Get ().GetTableFrom ("aimaward");
		}
		
		setConditioTargetOnDay (1);
		setConditionStatusOnDay (1);
		setItemsOnDay (1);
		changeButtonColor (dayButtons [0].gameObject);
		setLoginDay (loginDay);
	}
	
	/// <summary>
	/// Formats dictionary text 10569 with the day. currentDayLabel is assigned in initBoard, which
	/// sets m_Board, so the null check also covers the label.
	/// </summary>
	private void setLoginDay (int day)
	{
		if (m_Board != null) {
			string dicValue = GameUI.Get ().GetDicText (10569);
			currentDayLabel.text = string.Format (dicValue, day);
		}
	}
	
	private void close ()
	{
		Show (false);
	}
	
	private void setConditioTargetOnDay (int day)
	{
		if (aimAwardTable == null) {
			aimAwardTable = TableManager.Get ().GetTableFrom ("aimaward");
		}
		
		// int.Parse throws if the row for this day has no integer AimCount.
		int count = int.Parse (aimAwardTable.GetIniData (day.ToString (), "AimCount"));

		for (int i = 0; i < count && conditions.Length > i; i++) {
			string target = aimAwardTable.GetIniData (day.ToString (), "AimExplain" + (i + 1));
			conditions [i].setTarget (target);
		}
	}
	
	private void setConditionStatusOnDay (int day)
	{
		// Stops when the server data has no entry for this day, for example day 3 with only two
		// entries. The message prints the row array length, not the data count.
		if (day > conditionData.Count) {
			Debug.LogError ("condition count is not correct " + conditions.Length);
			return;
		}
		
		if (aimAwardTable == null) {
			aimAwardTable = TableManager.Get ().GetTableFrom ("aimaward");
		}
		
		int count = int.Parse (aimAwardTable.GetIniData (day.ToString (), "AimCount"));

		bool isConditionAllFinished = true;

		if (conditionData.Count >= day) {
			// Walks the server's conditions for the day. Each pair's first value is the condition
			// id and its second value is 1 when finished.
			for (int i = 0; i < conditionData[day - 1].conditionData.Count; i++) {
				if (conditions [i] == null)
					continue;

				string status = conditionData[day - 1].conditionData[i].second == 1 ? GameUI.Get ().GetDicText (10266) : GameUI.Get ().GetDicText (10491);
				
				conditions [i].setStatus (status);
				conditions [i].setSeriseAndIndex (conditionData[day - 1].seriseId, conditionData[day - 1].conditionData[i].first, (byte)(i + 1));
				
				// Finished conditions never get a quick-finish button. An unfinished one gets it
				// only on the login day; with loginDay 3, an unfinished condition on day 2 stays
				// disabled.
				if (conditionData[day - 1].conditionData[i].second == 1) {
					conditions [i].setButton (false);
				} else {
					if (loginDay != day) {
						conditions [i].setButton (false);
					} else {
						conditions [i].setButton (true);
					}

					isConditionAllFinished = false;
				}
			}
		}

		// Once every condition is finished, or the day has none, state 0 is promoted to 1 locally,
		// which enables the claim button below.
		if (isConditionAllFinished && conditionData[day - 1].seriseState == 0) {
			conditionData [day - 1].seriseState = 1;
		}
		
		// Null until initBoard has run. A state outside 0 to 2 leaves the label and button
		// unchanged.
		if (takenButtonLabel != null) {
			switch (conditionData[day - 1].seriseState) {
			case 0:
				takenButtonLabel.text = GameUI.Get ().GetDicText (12616);
				MailBoxBoardManager.setButtonActive (m_Board.mTaken, false);
				break;
			case 2:
				takenButtonLabel.text = GameUI.Get ().GetDicText (10493);
				MailBoxBoardManager.setButtonActive (m_Board.mTaken, false);
				break;
			case 1:
				takenButtonLabel.text = GameUI.Get ().GetDicText (12616);
				MailBoxBoardManager.setButtonActive (m_Board.mTaken, true);
				break;
			}
		}
	}
	
	private void setItemsOnDay (int day)
	{
		if (aimAwardTable == null) {
			aimAwardTable = TableManager.Get ().GetTableFrom ("aimaward");
		}
		
		// Reward columns are numbered from 1: AwardItem1 and AwardNum1 fill items[0], and so on up
		// to AwardCount.
		int count = int.Parse (aimAwardTable.GetIniData (day.ToString (), "AwardCount"));

		for (int i = 0; i < count && items.Length > i; i++) {
			int itemId = int.Parse (aimAwardTable.GetIniData (day.ToString (), "AwardItem" + (i + 1)));
			int itemCount = int.Parse (aimAwardTable.GetIniData (day.ToString (), "AwardNum" + (i + 1)));
			items [i].setItemIdAndCount (itemId, itemCount);
		}
	}
	
	private void dayButtonPressed (GameObject sender)
	{
		string name = sender.name;   
		// Keeps only the digits of the object name, so "Button_Day5" gives 5. All digits are
		// joined, so a name with another digit would give a different day.
		int day = int.Parse (new string (name.Where (t => char.IsDigit (t)).ToArray ()));
		curDay = day;

		setConditioTargetOnDay (day);
		setConditionStatusOnDay (day);
		setItemsOnDay (day);
		changeButtonColor (sender);
	}
	
	private void changeButtonColor (GameObject sender)
	{
		// Resets all seven buttons to white before marking the pressed one red, so only one button
		// is ever highlighted.
		foreach (Transform ts in dayButtons) {
			ts.GetComponentInChildren<UISprite> ().color = Color.white;
		}
		
		sender.GetComponentInChildren<UISprite> ().color = Color.red;
	}
	
	private void takenPressed ()
	{
		SendGETSERIESLOGINAWARD msg = new SendGETSERIESLOGINAWARD ();
		// The selected day number is sent as the series id, cast to a byte.
		msg.seriesId = (byte)curDay;
		msg.Send ();
	}
	
	private string getDayString (int day)
	{
		// Dictionary keys follow the day, so day 1 reads 12596 and day 7 reads 12602.
		return GameUI.Get ().GetDicText (12595 + day);
	}

	/// <summary>
	/// One condition row: target and status labels plus a quick-finish button. It keeps the ids
	/// that quickPressed needs in order to send its request.
	/// </summary>
	class Condition
	{
		private UILabel mTarget;
		private UILabel mStatus;
		private Transform mQuickFinish;

		private byte seriseId;
		private byte conditionId;
		private byte index;

		public Condition (UILabel target, UILabel status, Transform quickFinish)
		{
			mTarget = target;
			mStatus = status; 
			mQuickFinish = quickFinish;
			init ();
		}

		/// <summary>
		/// Wraps an existing row and expects children named Target, Status and QuickFinish;
		/// FindChild returns null when one is missing, so the next call fails.
		/// </summary>
		public Condition (Transform root)
		{
			mTarget = root.FindChild ("Target").GetComponent<UILabel> ();
			mStatus = root.FindChild ("Status").GetComponent<UILabel> ();
			mQuickFinish = root.FindChild ("QuickFinish").transform;
			init ();
		}

		/// <summary>
		/// Clones the template row under the same parent, shifted by offset and renamed, then binds
		/// that copy's children.
		/// </summary>
		public Condition (Transform root, Vector3 offset, string name)
		{
			GameObject condition = GameObject.Instantiate (root.gameObject) as GameObject;
			condition.transform.parent = root.parent;
			condition.transform.localScale = Vector3.one;
			condition.transform.localPosition = root.localPosition + offset;
			condition.name = name;
			mTarget = condition.transform.FindChild ("Target").GetComponent<UILabel> ();
			mStatus = condition.transform.FindChild ("Status").GetComponent<UILabel> ();
			mQuickFinish = condition.transform.FindChild ("QuickFinish").transform;
			init ();
		}

		public void setButton (bool value)
		{
			MailBoxBoardManager.setButtonActive (mQuickFinish, value);
		}

		public void setTarget (string value)
		{
			mTarget.text = value;
		}

		public void setStatus (string value)
		{
			mStatus.text = value;
		}

		/// <summary>
		/// Recorded on each status refresh; sendMsg relies on these values, and index is 1-based.
		/// </summary>
		public void setSeriseAndIndex (byte seriseId, byte conditionId, byte index)
		{
			this.seriseId = seriseId;
			this.conditionId = conditionId;
			this.index = index;
		}

		private void init ()
		{
			// 设置大小
			mTarget.SetLabelSize (22f);
			mStatus.SetLabelSize (22f);
			mQuickFinish.GetComponent<SystemSettingButtonMessage> ().m_OnClickCallBackWithSender += quickPressed;
		}

		/// <summary>
		/// Opens a confirmation popup; only the second button is wired, and it runs sendMsg.
		/// </summary>
		private void quickPressed (GameObject sender)
		{

			Deploy deploy = new Deploy ();
			deploy.m_bIsFoibidOtherOperate = true;
			deploy.m_sCenterNotice = GameUI.Get ().GetDicText (10494);
			deploy.m_eButtonDir = EMPOPBOXBUTTONDIR.DIR_HORIZONTAL;
			deploy.m_sButText1 = GameUI.Get ().GetDicText (25016);
			deploy.m_sButText2 = GameUI.Get ().GetDicText (25017);
			deploy.m_Function2 = sendMsg;
			
			Popbox2Manager.Get ().Show (deploy, true);
		}

		private void sendMsg (bool attr)
		{
			Table temp = TableManager.Get ().GetTableFrom ("aimaward");
			int money = 0;
			// The cost comes from table row seriseId, column "NeedRmb" plus index; seriseId 2 with
			// index 3 reads row "2", column "NeedRmb3". If the value does not parse, money stays 0
			// and the balance check passes.
			int.TryParse (temp.GetIniData (seriseId.ToString (), "NeedRmb" + index), out money);
			if (GameMain.m_sGameMain.m_Me.GetYuanBao () < money) {
				ScreenFlowWordMgr.Get ().Add (10153);
				return;
			}
			SendSERIESLOGINCONDITIONFINISH msg = new SendSERIESLOGINCONDITIONFINISH ();
			msg.mSeriesId = seriseId;
			msg.mConditionId = conditionId;
			msg.Send ();
		}
	}

	/// <summary>
	/// One reward slot, backed by the BagItemBroad found under its transform.
	/// </summary>
	class ItemBox
	{
		private BagItemBroad bagItemBoard;
		private Transform ts;

		public ItemBox (Transform root)
		{
			ts = root;
			// Only the template's labels are resized here; the cloning constructor skips this
			// step.
			foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
				label.SetLabelSize (22f);
			init ();
		}

		public ItemBox (Transform root, Vector3 offset)
		{
			GameObject item = GameObject.Instantiate (root.gameObject) as GameObject;
			item.transform.parent = root.parent;
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = root.localPosition + offset;
			ts = item.transform;
			init ();
		}

		public void setItemIdAndCount (int id, int count)
		{
			// Does nothing when no BagItemBroad child was found. Otherwise it builds the item from
			// the id and overrides its normal count.
			if (bagItemBoard != null) {
				bagItemBoard.m_Item = Item.GetItem (id, 0);
				bagItemBoard.m_Item.attribute_normal.count = count;
				bagItemBoard.Refresh (bagItemBoard.m_Item);
			}
		}

		private void init ()
		{
			bagItemBoard = ts.GetComponentInChildren<BagItemBroad> ();
		}
	}
}

/// <summary>
/// One day's login-series data. Each pair holds a condition id and a finished flag, where 1 means
/// done.
/// </summary>
public class SeriseLoginData
{
	public byte seriseId;
	public byte seriseState;
	public List<Pair<byte, byte>> conditionData = new List<Pair<byte, byte>> ();
}
