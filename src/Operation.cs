namespace CIMap2
{
  /// <summary>
  /// 処理種別
  /// </summary>
  public enum Operation
  {
    UndoClear,          // アンドゥクリア
    Add,                // 追加
    Delete,             // 削除
    Move,               // 移動
    Modify,             // 修正
    Expand,             // 展開
    Terminate,          // 中断
    MoveOrder,          // 順序移動
    AddNode,            // ノード追加
    /// <summary>
    /// Entity.execUndo reverses only DelNode, AddNode, MoveUpNode and MoveDownNode.
    /// </summary>
    DelNode,            // ノード削除
    MoveUpNode,         // ノード上移動
    MoveDownNode,       // ノード下移動
    ModifyNode,         // ノード修正
    ModifyAttachedEntity,   // エンティティ添付状況修正
  }
}
