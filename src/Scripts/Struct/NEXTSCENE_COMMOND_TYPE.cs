// 切换的场景伴随的命令类型
public enum NEXTSCENE_COMMOND_TYPE
{
	NORMAL = 0,		// 普通跳转
	/// <summary>
	/// Implicitly 1; a default command type is NORMAL, a plain jump.
	/// </summary>
	PATH_FIND,		// 一键寻路
}
