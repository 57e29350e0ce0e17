namespace CIMap2
{
  /// <summary>
  /// 操作ステータス
  /// </summary>
  public enum EditStatus
  {
    Select,         // 選択状態
    RectSelect,     // 選択中（矩形で囲んでいる最中）
    DrawingAction,  // 描画中
    MovingElems,    // 移動中
    /// <summary>
    /// The BP and PT states follow the order of the matching ElemPoint values.
    /// </summary>
    MovingBP0,      // BP0移動中
    MovingBP1,      // BP1移動中
    MovingBP2,      // BP2移動中
    MovingBP3,      // BP3移動中
    MovingPT0,      // PT0移動中
    MovingPT1,      // PT1移動中
    MovingPT2,      // PT2移動中
    MovingPT3,      // PT3移動中
    MovingLabel,    // ラベル移動中
    MovingCamvas,   // キャンバス移動中
  }
}
