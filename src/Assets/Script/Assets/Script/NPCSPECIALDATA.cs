// GoAndTalk 要走去对话的 NPC 编号
public enum NPCSPECIALDATA
{
	GODREGION_HELL = 21003011,		// 主城里的地府活动 NPC
	GODREGION_SKY = 21003012,		// 主城里的天宫活动 NPC
	GOTOMAGICHOUSE = 29001001,		// 洞府(9001)的丹炉守卫 NPC，见新手引导第 28 组
}
