namespace CIMap2
{
  /// <summary>
  /// エレメント描画位置
  /// </summary>
  public enum ElemSide
  {
    Top,    // 上
    Bottom, // 下
    Left,   // 左
    Right,  // 右
    Undefined,
  };
}
