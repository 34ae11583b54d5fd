// Index of ScreenFlowWordMgr.Add's style arrays; NORMAL is its default, 0.
public enum FLY_TEXT_TYPE
{
    FLY_TEXT_NORMAL,
}
