/// <summary>
/// Plain value struct pairing a partnerId with an oldLevel and a newLevel.
/// </summary>
public struct GuDingJiangLi
{
    public int partnerId;
    public int oldLevel;
    public int newLevel;
};
