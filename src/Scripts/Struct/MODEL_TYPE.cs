// 人物模型类型
public enum MODEL_TYPE
{
	SIM_MODEL	= 0,	// 普通模型
	/// <summary>
	/// Implicitly 1, following SIM_MODEL; a default MODEL_TYPE is SIM_MODEL.
	/// </summary>
	COM_MODEL			// 组合模型
}
