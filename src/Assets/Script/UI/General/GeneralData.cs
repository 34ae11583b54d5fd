/// <summary>
/// Holds one record's id, level, current soul value and two integer flags, with no behaviour of its
/// own.
/// </summary>
public class GeneralData {
  public int m_Id;
  public int m_iIsZhaoMu;
  public int m_iLevel;
  public int m_iIsChuZhan;
  public int m_iCurSoul;
}
