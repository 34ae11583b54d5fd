// 定义了一个用于资源加载的委托
public delegate bool LoadFunc();

/// <summary>
/// Same bool-returning loader shape as LoadFunc, but it takes one untyped object argument.
/// </summary>
public delegate bool LoadFuncWithArg(object arg);

// 异步加载时的任务委托
public delegate bool LoadTaskFunc(TaskStruct ts);

// 通过下面的结构描述加载信息
public enum LoadType
{
	/// <summary>
	/// Zero-based, so TYPE_FILE_SYSTEM is 0 and TYPE_WWW is 1.
	/// </summary>
	TYPE_FILE_SYSTEM = 0,
	TYPE_WWW,
}
