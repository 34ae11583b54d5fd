using UnityEngine;

// A tab of the chat board (Anchor/Tags): a click shows the tab's lines (MChatBroad.ChangeTags with its ChatTags value).
public class ChatTagButton : MonoBehaviour
{
	public ChatTags m_Tag = ChatTags.CTG_ALL;

	void OnClick()
	{
		ChatManager.Get().chatbd.ChangeTags((short)m_Tag);
	}
}
