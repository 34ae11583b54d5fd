/// <summary>
/// Two layers numbered 0 and 1; SceneFirst is an alias for 0.
/// </summary>
public enum HellHonourSceneType
{
    HellOneLayer,    //地府第一层
    HellSecondLayer, //地府第二层
    SceneFirst = HellOneLayer,
};
