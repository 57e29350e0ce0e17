namespace CIMap2
{
  /// <summary>
  /// 線種別
  /// </summary>
  public enum ElemPen
  {
    Normal,     // 標準線
    Dash,       // 点線
    Bold,       // 太線
    Undefined,  // 未定義
  };
}
