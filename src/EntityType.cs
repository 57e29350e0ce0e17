namespace CIMap2
{
  /// <summary>
  /// エンティティ種別
  /// </summary>
  public enum EntityType
  {
    User,             // ユーザ
    ExternalSystem,   // 外部システム
    Interaction,      // インタラクション
    Image,            // イメージ
    Component,        // コンポーネント
    Undefined,        // 未定義
  }
}
