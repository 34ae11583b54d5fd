/*
 * Builds a draggable list of chat paragraphs, each one a GameObject of per-character NGUI labels
 * under the panel's Table child. Add appends a paragraph, recycling the oldest once maxEntries is
 * reached. UpdateNewText splits the text into typed sections at the marker characters in c and
 * lays out each character through InsertChar, InsertMultiChar or InsertMultiCharItem. The insert
 * methods share pos, lineheight, temppos, LabelList and LineList with UpdateNewText, so they only
 * work inside it. Lines grow upward: new characters stay at y zero while earlier lines are pushed
 * up, and each new paragraph pushes the older ones up by its height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIParagraphs : MonoBehaviour
{
	public class UIParagraph
	{
		public GameObject panelObj;

		public string text;

		public float height;

		public GameObject para;
	}

	private class Section
	{
		public int type;

		public string text;
	}

	public GameObject panelObj;

	/// <summary>
	/// Oldest first, kept index-aligned with mParaghObjs.
	/// </summary>
	public List<UIParagraph> mParagraphs = new List<UIParagraph>();

	public UIFont font;

	public UIFont font1;

	/// <summary>
	/// Numbers the paragraph object names; after 10001 it wraps back to 0.
	/// </summary>
	private int count;

	private int charcount;

	/// <summary>
	/// Height of the line being built; once spacing is applied it includes the linespace gap.
	/// </summary>
	private float lineheight;

	private List<GameObject> mParaghObjs = new List<GameObject>();

	/// <summary>
	/// Sum of the heights of the paragraphs currently held.
	/// </summary>
	public float TotalHeight;

	public int maxEntries;

	/// <summary>
	/// Every label of the paragraph being built, whereas LineList holds only those on its current
	/// line.
	/// </summary>
	private List<GameObject> LabelList = new List<GameObject>();

	private List<GameObject> LineList = new List<GameObject>();

	/// <summary>
	/// Layout cursor; only x moves, and y stays 0 because finished lines are raised instead.
	/// </summary>
	private Vector3 pos = Vector3.zero;

	private Vector3 temppos = Vector3.zero;

	/// <summary>
	/// The index of a marker in this array is the section type UpdateNewText assigns to it.
	/// </summary>
	private char[] c = new char[4] { 'Ф', 'Й', 'Г', 'Ж' };

	/// <summary>
	/// Multiplier from glyph height to line height.
	/// </summary>
	private float linespace = 1.3f;

	public Vector3 pivot1 = new Vector3(0f, 0f, 0f);

	public Vector3 pivot2 = new Vector3(0f, 0.5f, 0f);

	public void Add(Color color, string text, bool updateVisible)
	{
		UIParagraph uIParagraph = null;
		// Below the cap a new paragraph is made; otherwise the oldest is destroyed and its
		// UIParagraph object reused.
		if (mParagraphs.Count < maxEntries)
		{
			uIParagraph = new UIParagraph();
		}
		else
		{
			uIParagraph = mParagraphs[0];
			TotalHeight -= uIParagraph.height;
			UnityEngine.Object.Destroy(uIParagraph.para);
			mParaghObjs.RemoveAt(0);
			mParagraphs.RemoveAt(0);
		}
		uIParagraph.text = text;
		uIParagraph.height = 0f;
		mParagraphs.Add(uIParagraph);
		UpdateNewText(color, uIParagraph, updateVisible);
	}

	public void RemoveObj()
	{
		// Precondition: at least one paragraph exists, or indexing [0] throws.
		UIParagraph uIParagraph = mParagraphs[0];
		TotalHeight -= uIParagraph.height;
		UnityEngine.Object.Destroy(uIParagraph.para);
		mParaghObjs.RemoveAt(0);
		mParagraphs.RemoveAt(0);
		if (ChatManager.Get().m_isOpen)
		{
			ChatManager.Get().chatbd.ChangeTags(ChatManager.Get().chatData.itag, false);
		}
	}

	protected void UpdateNewText(Color color, UIParagraph curpg, bool updateVisible)
	{
		font = GameUI.Get().m_MyFont;
		if (count > 10000)
		{
			count = 0;
		}
		else
		{
			count++;
		}
		lineheight = 0f;
		pos.x = 0f;
		GameObject gameObject = new GameObject("Paragraph" + count);
		curpg.para = gameObject;
		// Requires panelObj to have a child named Table and a BoxCollider.
		gameObject.transform.parent = panelObj.transform.FindChild("Table");
		gameObject.layer = panelObj.layer;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
		UIDragObject uIDragObject = gameObject.AddComponent<UIDragObject>();
		uIDragObject.target = gameObject.transform.parent;
		uIDragObject.restrictWithinPanel = true;
		uIDragObject.dragEffect = UIDragObject.DragEffect.None;
		// A drag scale of zero on x and y one lets the Table be dragged only vertically.
		uIDragObject.scale = new Vector3(0f, 1f, 0f);
		BoxCollider boxCollider = NGUITools.AddWidgetCollider(gameObject);
		boxCollider.center = new Vector3(330f, 10f, -0.75f);
		boxCollider.size = new Vector3(650f, 92f, 0f);
		Vector3 localPosition = panelObj.transform.localPosition;
		// Places the paragraph at the bottom-left of the panel collider while keeping the panel's
		// z. For example, with center (0,0) and size (660,300), x becomes -330 and y -150.
		localPosition.x = (panelObj.collider as BoxCollider).center.x - (panelObj.collider as BoxCollider).size.x / 2f;
		localPosition.y = (panelObj.collider as BoxCollider).center.y - (panelObj.collider as BoxCollider).size.y / 2f;
		gameObject.transform.localPosition = localPosition + pivot1;
		mParaghObjs.Add(gameObject);
		int num = curpg.text.IndexOfAny(c);
		string text = string.Empty;
		int num2 = 0;
		List<Section> list = new List<Section>();
		LabelList.Clear();
		LineList.Clear();
		// Each marker starts a section that runs to the next marker or the end, and text before
		// the first marker is dropped. For example, c[0]+"Hi"+c[2]+"Bob{42}" gives sections
		// (0,"Hi") and (2,"Bob{42}").
		while (num != -1)
		{
			switch (curpg.text[num])
			{
			case 'Ф':
				num2 = 0;
				break;
			case 'Й':
				num2 = 1;
				break;
			case 'Г':
				num2 = 2;
				break;
			case 'Ж':
				num2 = 3;
				break;
			default:
				num2 = 0;
				break;
			}
			int num3 = curpg.text.IndexOfAny(c, num + 1);
			if (num3 != -1)
			{
				text = curpg.text.Substring(num + 1, num3 - num - 1);
			}
			else
			{
				text = curpg.text.Substring(num + 1);
			}
			num = num3;
			Section item = new Section
			{
				text = text,
				type = num2
			};
			list.Add(item);
		}
		foreach (Section item2 in list)
		{
			switch (item2.type)
			{
			case 0:
				foreach (char ch in item2.text)
				{
					string text2 = ch.ToString();
					InsertChar(text2, color, gameObject, LabelList, LineList, curpg);
				}
				break;
			// Type-1 sections produce no labels.
			case 1:
				break;
			case 2:
			{
				// Expects name{id}; a section missing either brace is skipped. Convert.ToInt64
				// throws if the id is not a number, and Substring throws if the closing brace
				// comes before the opening one.
				int num5 = item2.text.IndexOf('{');
				int num6 = item2.text.IndexOf('}');
				if (num5 == -1 || num6 == -1)
				{
					break;
				}
				string name2 = item2.text.Substring(0, num5);
				long id = Convert.ToInt64(item2.text.Substring(num5 + 1, num6 - num5 - 1));
				foreach (char c2 in name2)
				{
					string s2 = c2.ToString();
					InsertMultiChar(name2, s2, color, 0, id, gameObject, LabelList, LineList, curpg);
				}
				break;
			}
			case 3:
			{
				int num4 = item2.text.IndexOf('{');
				int num7 = item2.text.IndexOf('}');
				if (num4 == -1 || num7 == -1)
				{
					break;
				}
				string text3 = item2.text.Substring(0, num4);
				long id = Convert.ToInt64(item2.text.Substring(num4 + 1, num7 - num4 - 1));
				bool flag = false;
				Color yellow = Color.yellow;
				Item item3 = null;
				// If the shared item with this guid is found, its quality color replaces yellow
				// and the underline is drawn; otherwise the text stays yellow with no underline.
				foreach (Item shareItem in ChatManager.Get().chatData.ShareItemList)
				{
					if (shareItem.attribute_normal.guid == id)
					{
						string qualityColor = Item.GetQualityColor(shareItem.attribute_normal.itemQuality);
						yellow = NGUITools.ParseColor(qualityColor, 1);
						item3 = shareItem;
						break;
					}
				}
				if (item3 != null)
				{
					flag = true;
				}
				foreach (char c3 in text3)
				{
					string s3 = c3.ToString();
					InsertMultiCharItem(text3, s3, yellow, 1, id, gameObject, LabelList, LineList, curpg, flag);
				}
				break;
			}
			}
		}
		// Adds the last line, which no wrap has counted yet.
		curpg.height += lineheight;
		temppos.y = curpg.height;
		// Lifts every older paragraph by this one's height so the new paragraph sits at the
		// bottom.
		for (int l = 0; l < mParaghObjs.Count - 1; l++)
		{
			mParaghObjs[l].transform.localPosition += temppos;
		}
		temppos = Vector3.zero;
		TotalHeight += curpg.height;
		if (!updateVisible || !ChatManager.Get().m_isOpen)
		{
			curpg.para.SetActiveRecursively(false);
		}
	}

	private void InsertChar(string s, Color color, GameObject go, List<GameObject> LabelList, List<GameObject> LineList, UIParagraph curpg)
	{
		charcount++;
		GameObject gameObject = new GameObject(charcount + "char-" + s);
		gameObject.transform.parent = go.transform;
		gameObject.layer = go.layer;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
		UILabel uILabel = NGUITools.AddWidget<UILabel>(gameObject);
		uILabel.pivot = UIWidget.Pivot.BottomLeft;
		uILabel.SetLabel(font, -1f);
		uILabel.SetLabelSize(22f);
		uILabel.text = s;
		uILabel.color = color;
		uILabel.depth = 1;
		uILabel.cachedTransform.localPosition = Vector3.zero;
		// relativeSize is scaled by the 22 font size to get pixel width and height.
		Vector2 vector = uILabel.relativeSize * 22f;
		temppos = Vector3.zero;
		// Wraps against this component's own collider width. All labels already placed in the
		// paragraph move up one spaced line, the finished line's height is banked, and the new
		// line starts at x zero.
		if (pos.x + vector.x > (base.gameObject.collider as BoxCollider).size.x)
		{
			temppos.y = vector.y * linespace;
			pos.x = 0f;
			foreach (GameObject LabelObj in LabelList)
			{
				LabelObj.transform.localPosition += temppos;
				// Clearing here empties the current line, so after a wrap LineList holds only the
				// characters of the new line.
				LineList.Clear();
			}
			curpg.height += lineheight;
			lineheight = temppos.y;
			temppos = Vector3.zero;
		}
		// One unit of gap precedes every character.
		pos.x += 1f;
		gameObject.transform.localPosition = pos + pivot2;
		LabelList.Add(gameObject);
		LineList.Add(gameObject);
		pos.x += vector.x;
		// When a taller glyph raises the line, earlier lines move up and lineheight grows. Tracing
		// 20-high glyphs on a fresh line: lineheight goes 0 to 20 on the first, then 20*0.3+20=26
		// on the second, and the third no longer triggers since 26 is not above 26.
		if (vector.y * linespace > lineheight)
		{
			temppos.y = vector.y - lineheight / linespace;
			foreach (GameObject LabelObj2 in LabelList)
			{
				if (!LineList.Contains(LabelObj2))
				{
					LabelObj2.transform.localPosition += temppos;
				}
			}
			lineheight = lineheight * (linespace - 1f) + vector.y;
			temppos = Vector3.zero;
		}
	}

	private void InsertMultiChar(string name, string s, Color color, int type, long id, GameObject go, List<GameObject> LabelList, List<GameObject> LineList, UIParagraph curpg)
	{
		charcount++;
		GameObject gameObject = new GameObject(charcount + "_");
		gameObject.transform.parent = go.transform;
		gameObject.layer = go.layer;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
		UILabel uILabel = NGUITools.AddWidget<UILabel>(gameObject);
		uILabel.pivot = UIWidget.Pivot.BottomLeft;
		uILabel.SetLabel(font, -1f);
		uILabel.SetLabelSize(22f);
		// The underline is one underscore for a single-byte character, two for a multi-byte one,
		// and empty when the byte length is zero.
		int num = NetHelp.StringToByteArray(s).Length;
		if (num == 1)
		{
			uILabel.text = "_";
		}
		else if (num > 1)
		{
			uILabel.text = "__";
		}
		else
		{
			uILabel.text = string.Empty;
		}
		uILabel.color = color;
		uILabel.depth = 2;
		// The underline sits 1.3 units below the character and draws above it at depth 2.
		uILabel.cachedTransform.localPosition = Vector3.down * linespace;
		uILabel.MakePixelPerfect();
		charcount++;
		GameObject gameObject2 = new GameObject(charcount + "char-" + s);
		gameObject2.transform.parent = go.transform;
		gameObject2.layer = go.layer;
		gameObject2.transform.localRotation = Quaternion.identity;
		gameObject2.transform.localScale = Vector3.one;
		UILabel uILabel2 = NGUITools.AddWidget<UILabel>(gameObject2);
		uILabel2.pivot = UIWidget.Pivot.BottomLeft;
		uILabel2.SetLabel(font, -1f);
		uILabel2.SetLabelSize(22f);
		uILabel2.text = s;
		uILabel2.color = color;
		uILabel2.depth = 1;
		uILabel2.cachedTransform.localPosition = Vector3.zero;
		// The Link holds the type, id and full name, so every character of the name carries the
		// same link.
		Link link = gameObject2.AddComponent<Link>();
		link.type = type;
		link.id = id;
		link.fname = name;
		BoxCollider boxCollider = NGUITools.AddWidgetCollider(gameObject2);
		temppos.z = 0f - boxCollider.center.z;
		boxCollider.center = boxCollider.center + temppos;
		// Net effect: the collider's center z is -1, whatever it was before.
		boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y, -1f);
		temppos = Vector3.zero;
		// Same wrap and line-height logic as InsertChar, but the width and height come from the
		// character's collider instead of relativeSize.
		if (pos.x + boxCollider.size.x > (base.gameObject.collider as BoxCollider).size.x)
		{
			temppos.y = boxCollider.size.y * linespace;
			pos.x = 0f;
			foreach (GameObject LabelObj in LabelList)
			{
				LabelObj.transform.localPosition += temppos;
				LineList.Clear();
			}
			curpg.height += lineheight;
			lineheight = temppos.y;
			temppos = Vector3.zero;
		}
		pos.x += 1f;
		gameObject.transform.localPosition = pos + pivot2;
		gameObject2.transform.localPosition = pos + pivot2;
		LabelList.Add(gameObject);
		LabelList.Add(gameObject2);
		LineList.Add(gameObject);
		LineList.Add(gameObject2);
		pos.x += boxCollider.size.x;
		if (boxCollider.size.y * linespace > lineheight)
		{
			temppos.y = boxCollider.size.y - lineheight / linespace;
			foreach (GameObject LabelObj2 in LabelList)
			{
				if (!LineList.Contains(LabelObj2))
				{
					LabelObj2.transform.localPosition += temppos;
				}
			}
			lineheight = lineheight * (linespace - 1f) + boxCollider.size.y;
			temppos = Vector3.zero;
		}
	}

	private void InsertMultiCharItem(string name, string s, Color color, int type, long id, GameObject go, List<GameObject> LabelList, List<GameObject> LineList, UIParagraph curpg, bool _need)
	{
		charcount++;
		GameObject gameObject = new GameObject(charcount + "_");
		gameObject.transform.parent = go.transform;
		gameObject.layer = go.layer;
		gameObject.transform.localRotation = Quaternion.identity;
		gameObject.transform.localScale = Vector3.one;
		// The underline label is added only when the item was found; the empty underline object is
		// still created and laid out.
		if (_need)
		{
			UILabel uILabel = NGUITools.AddWidget<UILabel>(gameObject);
			uILabel.pivot = UIWidget.Pivot.BottomLeft;
			uILabel.SetLabel(font, -1f);
			uILabel.SetLabelSize(22f);
			int num = NetHelp.StringToByteArray(s).Length;
			if (num == 1)
			{
				uILabel.text = "_";
			}
			else if (num > 1)
			{
				uILabel.text = "__";
			}
			else
			{
				uILabel.text = string.Empty;
			}
			uILabel.color = color;
			uILabel.depth = 2;
			uILabel.cachedTransform.localPosition = Vector3.down * linespace;
			uILabel.MakePixelPerfect();
			charcount++;
		}
		GameObject gameObject2 = new GameObject(charcount + "char-" + s);
		gameObject2.transform.parent = go.transform;
		gameObject2.layer = go.layer;
		gameObject2.transform.localRotation = Quaternion.identity;
		gameObject2.transform.localScale = Vector3.one;
		UILabel uILabel2 = NGUITools.AddWidget<UILabel>(gameObject2);
		uILabel2.pivot = UIWidget.Pivot.BottomLeft;
		uILabel2.SetLabel(font, -1f);
		uILabel2.SetLabelSize(22f);
		uILabel2.text = s;
		uILabel2.color = color;
		uILabel2.depth = 1;
		uILabel2.cachedTransform.localPosition = Vector3.zero;
		BoxCollider boxCollider = NGUITools.AddWidgetCollider(gameObject2);
		temppos.z = 0f - boxCollider.center.z;
		boxCollider.center = boxCollider.center + temppos;
		boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y, -1f);
		temppos = Vector3.zero;
		if (pos.x + boxCollider.size.x > (base.gameObject.collider as BoxCollider).size.x)
		{
			temppos.y = boxCollider.size.y * linespace;
			pos.x = 0f;
			foreach (GameObject LabelObj in LabelList)
			{
				LabelObj.transform.localPosition += temppos;
				LineList.Clear();
			}
			curpg.height += lineheight;
			lineheight = temppos.y;
			temppos = Vector3.zero;
		}
		pos.x += 1f;
		gameObject.transform.localPosition = pos + pivot2;
		gameObject2.transform.localPosition = pos + pivot2;
		LabelList.Add(gameObject);
		LabelList.Add(gameObject2);
		LineList.Add(gameObject);
		LineList.Add(gameObject2);
		pos.x += boxCollider.size.x;
		if (boxCollider.size.y * linespace > lineheight)
		{
			temppos.y = boxCollider.size.y - lineheight / linespace;
			foreach (GameObject LabelObj2 in LabelList)
			{
				if (!LineList.Contains(LabelObj2))
				{
					LabelObj2.transform.localPosition += temppos;
				}
			}
			lineheight = lineheight * (linespace - 1f) + boxCollider.size.y;
			temppos = Vector3.zero;
		}
		// The Link is attached after layout, unlike in InsertMultiChar; the stored values are the
		// same.
		Link link = gameObject2.AddComponent<Link>();
		link.type = type;
		link.id = id;
		link.fname = name;
	}
}
