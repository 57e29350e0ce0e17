namespace CIMap2
{
  /// <summary>
  /// エレメントタイプ
  /// </summary>
  public enum ElemType
  {
    Component,            // コンポーネント
    User,                 // ユーザ
    External,             // 外部システム
    BaseComponent,        // ベースコンポーネント
    Note,                 // 注釈
    Image,                // イメージ
    Diamond,              // ひし形
    Triangle,             // 三角
    Action,               // アクション
    Link,                 // リンク
    StraightArrow,        // 直線矢印
    StraightLink,         // 直線線分
    BezierArrow,          // ベジェ曲線矢印
    BezierLink,           // ベジェ曲線線分
    Undefined,            // 未定義
  };
}
