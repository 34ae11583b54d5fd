/// <summary>
/// Shortcut slot fields: position, id, type, item count and cooldown channel; type defaults to 1.
/// </summary>
public class ShortcutData
{
		public int m_slotPos = 0;
		public int m_shortcutID = 0;
		public int m_shortcutType = 1;			// 1 技能 ， 2 物品
		public int m_itemCount = 0;
		public int m_cdchannel = 0;
}
