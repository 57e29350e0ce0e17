namespace CIMap2
{
  /// <summary>
  /// 線座標種別
  /// </summary>
  public enum ElemPoint
  {
    IN,     // 開始
    OUT,    // 終了
    BP0,    // ベジェ制御点０
    BP1,    // ベジェ制御点１
    BP2,    // ベジェ制御点２
    BP3,    // ベジェ制御点３
    PT0,    // ポリライン座標０
    PT1,    // ポリライン座標１
    PT2,    // ポリライン座標２
    PT3,    // ポリライン座標３
    LABEL,  // ラベル位置
  };
}
