namespace Games.GlobeDefine
{
	public enum GAME_STATE
	{
		/// <summary>
		/// Implicit values from 0 to 4, in declaration order.
		/// </summary>
		GAME_STATE_INIT,// 初始化状态

		GAME_STATE_START,// 启动状态至少在启动阶段，处理网络请求

		GAME_STATE_CSCENE,// 主界面状态

		GAME_STATE_GAME,// 游戏状态

		GAME_STATE_APPRUN,  // application running
	}

	public enum GAME_SIG
	{
		GAME_WISH,								// 许愿
		GAME_ADV_WISH,							// 高级许愿
		GAME_WISH_FOUNTAIN,						// 天庭许愿坊
		/// <summary>
		/// GAME_MAX is 3, the number of signals declared before it.
		/// </summary>
		GAME_MAX,
	}
}
