// 目标类型
public enum MAGTYPE
{
    /// <summary>
    /// Fixed is 0 and Curve is 1, so default(MAGTYPE) is Fixed.
    /// </summary>
    Fixed = 0,
    Curve,
};
