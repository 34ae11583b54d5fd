/*
 * Helper types behind the mailbox board. MailItem holds one mail's data and attachments,
 * MailListItem wraps a cloned row prefab, ItemBox draws one attachment slot, and ConfirmPanel
 * wraps the delete confirmation. The static MailListItem.getUIElement is the shared child lookup
 * that all three UI wrappers use to find their widgets by name.
 */
using System.Collections.Generic;
using UnityEngine;

class ItemBox {
	/// <summary>
	/// The first decimal digit of an id picks its table in addItem: "2" item_main, "1" equipbase,
	/// "7" general_main.
	/// </summary>
	private const string ItemHead  = "2";
	private const string EquipHead = "1";
	private const string HeroHead  = "7";

	private UISlicedSprite icon;
	private Transform ts;

	public ItemBox(Transform ts) {
		this.ts = ts;
		this.Name = MailListItem.getUIElement<UILabel>            ("name"            , ts);
		Name.transform.localScale = new Vector3(16, 16, 1);
	}
	public UILabel          Name      { get; set; }
	/// <summary>
	/// Destroys the icon so the next addItem builds a fresh one. The label is cleared because
	/// addItem appends to it.
	/// </summary>
	public void reset() {
		Name.text  = string.Empty;
		if (icon != null) {
			NGUITools.Destroy(icon.gameObject);
			icon = null;
		}
	}
	/// <summary>
	/// The icon is created lazily and reused until reset. Ids matching none of the three prefixes
	/// leave atlas, sprite and name as they were, and only "X" and the count are appended. Example:
	/// id 2001 with count 3 shows its item_main name followed by X3.
	/// </summary>
	public void addItem(int id, int count) {
		if (icon == null) {
			icon = NGUITools.AddWidget<UISlicedSprite>(ts.gameObject);
			icon.transform.localScale = new Vector3(64, 64, 1);
			icon.transform.localPosition = new Vector3(0, 13, -1);
		}
		if (id.ToString().StartsWith(ItemHead))
		{
			Table itemMainTable = TableManager.Get().GetTableFrom("item_main");
			icon.atlas = GameUI.Get().m_ItemAtlas;
			icon.spriteName = itemMainTable.GetIniData(id.ToString(), "iconPic");
			Name.text       = itemMainTable.GetIniData(id.ToString(), "name");
		}else if (id.ToString().StartsWith(EquipHead)){
			Table equipBaseTable = TableManager.Get().GetTableFrom("equipbase");
			icon.atlas = GameUI.Get().m_EquipAtlas;
			icon.spriteName = equipBaseTable.GetIniData(id.ToString(), "icon");
			Name.text       = equipBaseTable.GetIniData(id.ToString(), "name");
		}else if (id.ToString().StartsWith(HeroHead)) {
			Table generalTable = TableManager.Get().GetTableFrom("general_main");
			icon.atlas = GameUI.Get().m_HeadsAtlas;
			icon.spriteName = generalTable.GetIniData(id.ToString(), "icon");
			Name.text       = generalTable.GetIniData(id.ToString(), "name");
		}
		Name.text += "X" + count;
	}
}
class ConfirmPanel {
	private Transform ts;
	public ConfirmPanel(Transform ts) {
		this.ts         = ts;
		WarningLabel    = MailListItem.getUIElement<UILabel>                     ("WarningText"     , ts);
		OKMsg           = MailListItem.getUIElement<SystemSettingButtonMessage>  ("Ok"              , ts);
		CancelMsg       = MailListItem.getUIElement<SystemSettingButtonMessage>  ("Cancel"          , ts);
	}

	public void Show(bool isShow) {
		ts.gameObject.SetActiveRecursively(isShow);
	}
	public SystemSettingButtonMessage OKMsg { get; set; }
	public SystemSettingButtonMessage CancelMsg { get; set; }
	public UILabel                 WarningLabel { get; set; }
}
public class MailItem{
	List<Pair<int, int>> itemList = new List<Pair<int, int>>();
	public long id {get;set;}

	public bool Readed {get;set;}

	public string Sender { get;set; }

	public string Subject { get;set; }

	public string Content { get;set; }

	public int Exp { get;set; }

	public int Golden { get;set; }

	public int retainDays { get;set; }

	public string getRetainDays() {
		// retainDays is treated as seconds, and both values round up: 90000 gives days = 89999 /
		// 86400 + 1 = 2. C# integer division truncates toward zero, so 0 also yields days = 1.
		int days = (this.retainDays - 1) / (24 * 60 * 60) + 1;
		int hours = ((this.retainDays % (24 * 60 * 60)) - 1) / (3600) + 1;
		if (days > 0) {
			return string.Format(GameUI.Get().GetDicText(10222), days);
		}
		return "" + hours + GameUI.Get().GetDicText(28011);
	}
	public void addItem(int id, int count) {
		itemList.Add(new Pair<int, int>(id, count));
	}

	public int ItemCount {
		get { return itemList.Count; }
	}

	/// <summary>
	/// Pair.first is the item id and second is the count, matching the argument order of addItem.
	/// </summary>
	public Pair<int, int> this[int index] {
		get { return itemList[index]; }
	}

	public void Clear() {
		itemList.Clear();
	}
}
class MailListItem{
	Transform   listItemTS    ;
	UILabel    retainDays     ;
	UILabel    sender         ;
	UILabel    subject        ;
	UISprite   mailIcon       ;

	public MailItem mailItem;

	public MailListItem(Transform ts) {
		// Works on a clone of the template row, so each wrapper owns its own widgets; the lookups
		// below use direct child names.
		this.listItemTS = Object.Instantiate(ts) as Transform;
		this.retainDays = getUIElement<UILabel>     ("days"        , this.listItemTS);
		this.sender     = getUIElement<UILabel>     ("sender"      , this.listItemTS);
		this.subject    = getUIElement<UILabel>     ("subject"     , this.listItemTS);
		this.mailIcon   = getUIElement<UISprite>    ("Sprite (xinfeng (1))" , this.listItemTS);
		this.DeleteMsg  = getUIElement<SystemSettingButtonMessage>("delete", this.listItemTS);
		this.ClickMsg   = getUIElement<SystemSettingButtonMessage>("highlight", this.listItemTS);
	}

	public void setName(string name) {
		this.listItemTS.name = name;
	}

	public void setPosition(Vector3 pos) {
		this.listItemTS.localPosition = pos;
	}

	public bool active {
		set { this.listItemTS.gameObject.SetActiveRecursively(value); }
	}
	public Transform parent {
		set { this.listItemTS.parent = value; }
	}

	public Transform transform {
		get { return this.listItemTS; }
	}
	
	/// <summary>
	/// Returns null both when the child is missing and when the lookup throws, logging only the
	/// exception case. Callers therefore get null widgets rather than an error.
	/// </summary>
	public static T getUIElement<T>(string name, Transform ts) where T : Component {
		try {
			if (ts.FindChild(name) != null) {
				return ts.FindChild(name).GetComponent<T>();
			} else {
				return null;
			}
		} catch (System.Exception e) {
			Debug.LogError(": " + e.Source + ": " + e.Message);
			return null;
		}
	}

	public void reset() {
		this.retainDays.text              = string.Empty;
		this.sender    .text              = string.Empty;
		this.subject   .text              = string.Empty;
		setReaded(false);
	}
	
	public SystemSettingButtonMessage DeleteMsg {
		get;
		set;
	}

	public SystemSettingButtonMessage ClickMsg {
		get;
		set;
	}
	
	public void setValue(MailItem item) {
		sender.text = item.Sender;
		subject.text = item.Subject;
		this.mailItem = item;
		setReaded(item.Readed);
		retainDays.text = item.getRetainDays();
	}

	/// <summary>
	/// Switches between two sprite names from the row's atlas and resizes the sprite to its native
	/// pixel size.
	/// </summary>
	public void setReaded(bool readed) {
		if (readed) {
			mailIcon.spriteName = "xinfeng (2)";
			mailIcon.MakePixelPerfect();
		}
		else {
			mailIcon.spriteName = "xinfeng (1)";
			mailIcon.MakePixelPerfect();
		}
	}
}
