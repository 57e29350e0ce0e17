namespace CIMap2
{
  /// <summary>
  /// 色種別
  /// </summary>
  public enum ElemColor
  {
    Line,
    Fill,
    Text,
    Undefined,
  };
}
