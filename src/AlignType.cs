namespace CIMap2
{
  /// <summary>
  /// アライン種別
  /// </summary>
  public enum AlignType
  {
    SameWidth,      // 幅の統一
    MinWidth,       // 幅の最小化
    SameHeight,     // 高さの統一
    MinHeight,      // 高さの最小化
    AlignLeft,      // 左揃え
    AlignUpper,     // 上揃え
    AlignHorizon,   // 水平整列
    AlignVertical,  // 垂直整列
    AlignRight,     // 右揃え
    AlignBottom,    // 下揃え
    InterHorizon,   // 水平間隔均等化
    InterVertical,  // 垂直間隔均等化
  };
}
