/*
 * Shared application state and helper routines. The constructor stores the main form, loads window
 * and default settings from settings.config beside the executable, and only then builds the panes,
 * entity form and clip stack, passing each this object so they can reach shared fields such as the
 * current tab, undo stack and page size. saveParameter writes the same file back using the live
 * window bounds and splitter positions. Static helpers convert sides, types, rectangles, points,
 * colors and fonts to and from the text forms read and written here, and colorsFromString picks
 * between two color formats by whether readFileVersion is set.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace CIMap2
{
	/// <summary>
	/// 全体に関わる設定情報、共通で使用するメソッド
	/// </summary>
	public class Common
	{
		public const string APPL_VERSION = "CIMap2.exe ver 1.4.2";
		public const string DATA_FORMAT	= "1.3";
		public const int PROPMINH = 96;
		public const int TAB_WIDTH = 150;
		public const int TAB_HEIGHT = 30;
		public const int TAB_CL_W = 20;
		/// <summary>
		/// Step that toGrid snaps coordinates to.
		/// </summary>
		public const int GRID = 10;
		
		/// <summary>
		/// 要素の種類、名前、エンティティ情報テーブル
		/// </summary>
		public object[][] ElemTable = {
			new object[]{ ElemType.Component, "Component", EntityType.Component },
			new object[]{ ElemType.User, "User", EntityType.User },
			new object[]{ ElemType.External, "ExternalSystem", EntityType.ExternalSystem },
			new object[]{ ElemType.BaseComponent, "BaseComponent", EntityType.Component },
			new object[]{ ElemType.Note, "Note", EntityType.Undefined },
			new object[]{ ElemType.Image, "Image", EntityType.Image },
			new object[]{ ElemType.Diamond, "Diamond", EntityType.Undefined },
			new object[]{ ElemType.Triangle, "Triangle", EntityType.Undefined },
			new object[]{ ElemType.Action, "Interaction", EntityType.Interaction },
			new object[]{ ElemType.Link, "Link", EntityType.Interaction },
			new object[]{ ElemType.BezierArrow, "BezierArrow", EntityType.Interaction },
			new object[]{ ElemType.BezierLink, "BezierLink", EntityType.Interaction },
			new object[]{ ElemType.StraightArrow, "StraightArrow", EntityType.Interaction },
			new object[]{ ElemType.StraightLink, "StraightLink", EntityType.Interaction },
			new object[]{ ElemType.Undefined, "Undefined", EntityType.Undefined }
		};
		
		/// <summary>
		/// エンティティの種類、名前テーブル
		/// </summary>
		public object[][] EntityTable = {
			new object[]{ EntityType.Component, "Component" },
			new object[]{ EntityType.ExternalSystem, "ExternalSystem" },
			new object[]{ EntityType.User, "User" },
			new object[]{ EntityType.Interaction, "Interaction" },
			new object[]{ EntityType.Image, "Image" }
		};
		
		/// <summary>
		/// FormのBounds初期値 
		/// </summary>
		public Rectangle FormBoundsInit = new Rectangle(100,100,800,500);
		
		/// <summary>
		/// 初期値などの初期設定情報
		/// </summary>
		public Setting systemDefault = new Setting();
		
		/// <summary>
		/// Formなど
		/// </summary>
		public CIMapForm cimapForm;
		/// <summary>
		/// Each of these is created by the constructor and given this Common instance.
		/// </summary>
		public EntityForm entityForm;
		public TabPane tabPane;
		public CompTreePane compTreePane;
		public EditPane editPane;
		public PropPane propPane;
		public ClipStack clipStack;
		
		/// <summary>
		/// 現在開いているタブの情報
		/// </summary>
		public TabInfo curTabInfo;
		
		/// <summary>
		/// 現在処理中の初期設定情報
		/// </summary>
		public Setting currentDefault;
		
		/// <summary>
		/// アンドゥのための情報
		/// </summary>
		public UndoStack undoStack;
		
		/// <summary>
		/// Form左部のペインの各サイズ
		/// </summary>
		public int componentTreeWidth = 196;
		/// <summary>
		/// These initial values apply when the settings file lacks the matching entries;
		/// loadParameter overwrites them from the file, and saveParameter writes the current
		/// splitter distances rather than these fields.
		/// </summary>
		public int editViewHeight = 480;
		public int nameTextWidth = 180;
		
		/// <summary>
		/// 未割当日エレメントを表示するか
		/// </summary>
		public bool dispUnAssigned;
		
		/// <summary>
		/// ページサイズ
		/// </summary>
		public Size pageSize;
		
		/// <summary>
		/// 読み込まれたファイルのバージョン
		/// </summary>
		public string readFileVersion;
		
		/// <summary>
		/// 読み込み中のファイルのIDの最新値
		/// </summary>
		public string lastReadID;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Common (CIMapForm _cimapForm)
		{
			cimapForm = _cimapForm;
			// cimapForm has to be assigned first because loadParameter and setDefaultParameter set
			// its WindowState; settings are loaded before any pane is constructed.
			loadParameter ();
			pageSize = new Size (1192, 793);
			tabPane = new TabPane (this);
			compTreePane = new CompTreePane (this);
			editPane = new EditPane (this);
			propPane = new PropPane (this);
			entityForm = new EntityForm (this);
			clipStack = new ClipStack (this);
		}

		/// <summary>
		/// パラメータを保存
		/// </summary>
		public void saveParameter ()
		{
			// The file sits in the executable's directory; loadParameter builds the same path.
			string settingPath = Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location) + "\\settings.config";
			using (XmlTextWriter xtw = new XmlTextWriter (settingPath, Encoding.UTF8)) {
				xtw.Formatting = Formatting.Indented;
				xtw.WriteStartDocument ();
				xtw.WriteStartElement ("CIMap.System.Settings");
				Rectangle bnd;
				// When the window is maximized or minimized, Bounds reports that state, so
				// RestoreBounds is stored to keep the normal-size rectangle for the next start.
				if (cimapForm.WindowState == FormWindowState.Normal) {
					bnd = cimapForm.Bounds;
				} else {
					bnd = cimapForm.RestoreBounds;
				}
				// Rectangle.ToString gives the "{X=..,Y=..,Width=..,Height=..}" form that
				// string2Rectangle parses back.
				xtw.WriteElementString ("WindowBounds", bnd.ToString ());
				xtw.WriteElementString ("WindowState", cimapForm.WindowState.ToString ());
				xtw.WriteElementString ("ComponentTreeWidth", cimapForm.splitContainer1.SplitterDistance.ToString ());
				xtw.WriteElementString ("EditViewHeight", cimapForm.splitContainer2.SplitterDistance.ToString ());
				xtw.WriteElementString ("NameTextWidth", cimapForm.splitContainer3.SplitterDistance.ToString ());
				// Writes a nested DefaultParameters element, which loadParameter hands to
				// Setting.loadFromXML when reading.
				systemDefault.saveToXML (xtw);
				xtw.WriteEndElement ();
				xtw.WriteEndDocument ();
			}
		}

		/// <summary>
		/// ページ設定
		/// </summary>
		public void pageSetting (PrintDocument printDocument1)
		{
			PageSetupDialog psdlg = new PageSetupDialog ();
			psdlg.EnableMetric = true;
			psdlg.Document = printDocument1;
			// Landscape is set before the dialog opens, so it is the preselected orientation.
			printDocument1.DefaultPageSettings.Landscape = true;
			if (psdlg.ShowDialog () == DialogResult.OK) {
				// PageSettings.Bounds is in hundredths of an inch; on Cancel, pageSize and the
				// edit pane stay unchanged.
				pageSize = psdlg.PageSettings.Bounds.Size;
				editPane.changePageSize (pageSize);
			}
			psdlg.Dispose ();
		}

		/// <summary>
		/// 設定ファイルから初期値・最後に使った値を読み込む
		/// </summary>
		void loadParameter ()
		{
			// Remembers the most recent element name so the Text node that follows can be matched
			// to it.
			string tag = "";

			string settingPath = Path.GetDirectoryName (Assembly.GetExecutingAssembly ().Location) + "\\settings.config";
			if (File.Exists (settingPath)) {
				try {
					using (XmlTextReader xtr = new XmlTextReader (settingPath)) {
						// With DTD processing prohibited, a file containing a DOCTYPE throws and
						// ends up in the catch below.
						xtr.DtdProcessing = DtdProcessing.Prohibit;
						while (xtr.Read ()) {
							switch (xtr.NodeType) {
							case XmlNodeType.Element:
								tag = xtr.Name;
								switch (tag) {
								case "DefaultParameters":
									// loadFromXML consumes nodes up to the closing
									// DefaultParameters tag, so the outer loop resumes after that
									// element.
									systemDefault.loadFromXML (xtr);
									break;
								}
								break;
							case XmlNodeType.Text:
								switch (tag) {
								case "WindowBounds":
									FormBoundsInit = string2Rectangle (xtr.Value);
									break;
								case "WindowState":
									// An unrecognised state string leaves WindowState as it was.
									switch (xtr.Value) {
									case "Normal":
										cimapForm.WindowState = FormWindowState.Normal;
										break;
									case "Maximized":
										cimapForm.WindowState = FormWindowState.Maximized;
										break;
									case "Minimized":
										cimapForm.WindowState = FormWindowState.Minimized;
										break;
									}
									break;
								case "ComponentTreeWidth":
									// int.Parse throws on non-numeric text, which the catch below
									// handles.
									componentTreeWidth = int.Parse (xtr.Value);
									break;
								case "EditViewHeight":
									editViewHeight = int.Parse (xtr.Value);
									break;
								case "NameTextWidth":
									nameTextWidth = int.Parse (xtr.Value);
									break;
								}
								break;
							}
						}
					}
				} catch (Exception e) {
					// On any failure, values read before the error, such as splitter sizes,
					// remain; setDefaultParameter then resets only the window bounds, window
					// state, three default colors and the font.
					Console.WriteLine (e);
					ShowError (Properties.Resources.E_ReadSettingFile);
					setDefaultParameter (systemDefault);
				}
			} else {
				setDefaultParameter (systemDefault);
			}
		}

		/// <summary>
		/// デフォルト値に戻す
		/// </summary>
		void setDefaultParameter (Setting _setting)
		{
			// These bounds replace the field initializer, which therefore survives only when a
			// readable file has no WindowBounds entry.
			FormBoundsInit = new Rectangle (50, 50, 950, 700);
			cimapForm.WindowState = FormWindowState.Normal;
			// FillColorInit, LineElemColorInit and LineElemPenInit are not reset here and keep
			// whatever they held.
			_setting.DefaultFont = Control.DefaultFont;
			_setting.DefaultBackColor = Color.White;
			_setting.DefaultForeColor = Color.Black;
			_setting.WarningColor = Color.Red;
		}

		/// <summary>
		/// 要素の辺を文字列(名前)に変換する
		/// </summary>
		public static string elemSide2string (ElemSide _direction)
		{
			// Inverse of string2elemSide for the four sides; any other side yields "---", which
			// string2elemSide maps to Undefined.
			switch (_direction) {
			case ElemSide.Top:
				return "Top";
			case ElemSide.Bottom:
				return "Bottom";
			case ElemSide.Left:
				return "Left";
			case ElemSide.Right:
				return "Right";
			default:
				return "---";
			}
		}

		/// <summary>
		/// 文字列(名前)を要素の辺に変換する
		/// </summary>
		public static ElemSide string2elemSide (string _string)
		{
			switch (_string) {
			case "Top":
				return ElemSide.Top;
			case "Bottom":
				return ElemSide.Bottom;
			case "Left":
				return ElemSide.Left;
			case "Right":
				return ElemSide.Right;
			}
			return ElemSide.Undefined;
		}

		/// <summary>
		/// 2点間の距離
		/// </summary>
		public static double Distance (Point p1, Point p2)
		{
			// Differences are squared as double, so the products do not overflow int; for (0,0)
			// and (3,4) the result is 5.
			double dx = p1.X - p2.X;
			double dy = p1.Y - p2.Y;
			return Math.Sqrt (dx * dx + dy * dy);
		}

		/// <summary>
		/// Form表示中、自ControlのElemInfo情報から
		/// ElemInfo文字列 ("エンティティ名.要素名"形式)を作成。
		/// </summary>
		public string createElemInfo (Entity _currentEntity, Element _elem)
		{
			// transElemInfo later splits this text at the first dot.
			return _currentEntity.Name + "." + _elem.Name;
		}

		/// <summary>
		/// 表示名 ("CompName(CompRight->CompLeft)"形式)を作成
		/// </summary>
		public string transElemInfo (string _elemInfo)
		{
			// Splitting at the first dot means the entity name ends there, while the element name
			// may itself contain dots.
			int pos = _elemInfo.IndexOf (".");
			string entityInfo = _elemInfo.Substring (0, pos);
			// Only Component entities of the current tab are searched, so curTabInfo must be set;
			// an unknown entity or element gives null.
			Entity entity = curTabInfo.getEntity (EntityType.Component, entityInfo);
			if (entity == null) {
				return null;
			}
			string transInfo = entity.Text;
			string elemName = _elemInfo.Substring (pos + 1);
			Element elem = entity.getElement (elemName);
			if (elem == null) {
				return null;
			}
			// Line elements get their two ends appended, so an entity "A" whose ends show B and
			// nothing gives "A(B->(none))"; other elements return the entity text alone.
			if (elem is LineElem) {
				transInfo += "(";
				for (int i = 0; i < 2; i++) {
					Element edgeElem = ((LineElem)elem).edgeElem [i];
					if (edgeElem != null) {
						// An unassigned end shows its own text; an assigned one shows the entity's
						// text only while that entity has a TreeView, otherwise "(none)".
						if (edgeElem.assignedEntity == null) {
							transInfo += edgeElem.Text;
						} else {
							if (edgeElem.assignedEntity.TreeView != null) {
								transInfo += edgeElem.assignedEntity.Text;
							} else {
								transInfo += "(none)";
							}
						}
					} else {
						transInfo += "(none)";
					}
					if (i == 0) {
						transInfo += "->";
					}
				}
				transInfo += ")";
			}
			return transInfo;
		}

		/// <summary>
		/// 指定した位置を格子点に切り捨てた位置を得る
		/// </summary>
		public static int toGrid (int _value)
		{
			// Integer division truncates toward zero, so 37 gives 30 and -37 gives -30, not -40.
			return _value / GRID * GRID;
		}

		/// <summary>
		/// \r\n --> \\n
		/// </summary>
		public static string replaceCR (string _text)
		{
			if (_text != null) {
				// Only CRLF pairs are escaped; a lone LF or CR stays as is.
				_text = _text.Replace ("\r\n", "\\n");
			}
			return _text;
		}

		/// <summary>
		/// \\n --> \r\n
		/// </summary>
		public static string restoreCR (string _text)
		{
			if (_text != null) {
				// Every literal backslash-n becomes CRLF, including one that was typed in the
				// original text.
				_text = _text.Replace ("\\n", "\r\n");
			}
			return _text;
		}

		/// <summary>
		/// 要素の種類を文字列(名前)に変換する
		/// </summary>
		public string elemType2String (ElemType _elemType)
		{
			foreach (object[] objs in ElemTable) {
				// Undefined is checked inside the loop, so it never reaches its own table row and
				// yields "---" rather than "Undefined".
				if (_elemType == ElemType.Undefined) {
					break;
				}
				if ((ElemType)objs [0] == _elemType) {
					return (string)objs [1];
				}
			}
			return "---";
		}

		/// <summary>
		/// 文字列(名前)を要素の種類に変換する
		/// </summary>
		public ElemType string2ElemType (string _string)
		{
			foreach (object[] objs in ElemTable) {
				// Linear search returning the first row whose name matches exactly and
				// case-sensitively; unknown names and "---" give Undefined.
				if ((string)objs [1] == _string) {
					return (ElemType)objs [0];
				}
			}
			return ElemType.Undefined;
		}

		/// <summary>
		/// エンティティの種類を文字列(名準)に変換する
		/// </summary>
		public string entityType2String (EntityType _entityType)
		{
			// EntityTable has no Undefined row, so Undefined or any unlisted type returns
			// "Undefined", which string2EntityType maps back to Undefined.
			foreach (object[] objs in EntityTable) {
				if ((EntityType)objs [0] == _entityType) {
					return (string)objs [1];
				}
			}
			return "Undefined";
		}

		/// <summary>
		/// 文字列(名前)をエンティティの種類に変換する
		/// </summary>
		public EntityType string2EntityType (string _string)
		{
			foreach (object[] objs in EntityTable) {
				if ((string)objs [1] == _string) {
					return (EntityType)objs [0];
				}
			}
			return EntityType.Undefined;
		}

		/// <summary>
		/// 指定した要素種別がどのエンティティに対応するか
		/// </summary>
		public EntityType elemType2entityType (ElemType _elemType)
		{
			foreach (object[] objs in ElemTable) {
				// Reads the third column; for example BaseComponent gives Component, and Note or
				// Diamond give Undefined.
				if ((ElemType)objs [0] == _elemType) {
					return (EntityType)objs [2];
				}
			}
			return EntityType.Undefined;
		}

		/// <summary>
		/// Rectangle <-> String変換
		/// </summary>
		public static Rectangle string2Rectangle (string str)
		{
			Rectangle rect = new Rectangle ();
			// Each field is the text after its label up to the next comma, Height up to the
			// closing brace: "{X=10,Y=20,Width=300,Height=40}" gives 10, 20, 300, 40. A missing
			// label makes parse return null and int.Parse throw.
			rect.X = int.Parse (parse (str, "X=", ","));
			rect.Y = int.Parse (parse (str, "Y=", ","));
			rect.Width = int.Parse (parse (str, "Width=", ","));
			rect.Height = int.Parse (parse (str, "Height=", "}"));
			return rect;
		}

		/// <summary>
		/// Point <=> String 変換
		/// </summary>
		public static Point string2Point (string str)
		{
			Point pt = new Point ();
			// Same scheme for the Point.ToString form, so "{X=5,Y=7}" gives (5,7).
			pt.X = int.Parse (parse (str, "X=", ","));
			pt.Y = int.Parse (parse (str, "Y=", "}"));
			return pt;
		}

		/// <summary>
		/// Color[] -> 文字列
		/// </summary>
		public static string colors2String (Color[] colors)
		{
			string w = "{";
			// Empty entries are left out and the rest written as signed ARGB integers, each
			// followed by a comma: only a red line gives "{Line=-65536,}". With all three empty
			// the result is null, not "{}".
			if (colors [(int)ElemColor.Line] != Color.Empty) {
				w += "Line=" + colors [(int)ElemColor.Line].ToArgb () + ",";
			}
			if (colors [(int)ElemColor.Fill] != Color.Empty) {
				w += "Fill=" + colors [(int)ElemColor.Fill].ToArgb () + ",";
			}
			if (colors [(int)ElemColor.Text] != Color.Empty) {
				w += "Text=" + colors [(int)ElemColor.Text].ToArgb () + ",";
			}
			if (w == "{") {
				return null;
			}
			return w + "}";
		}

		/// <summary>
		/// 文字列 -> Color[]
		/// </summary>
		public void colorsFromString (string str, Color[] colors)
		{
			// A null readFileVersion selects the older format with HTML color text; otherwise ARGB
			// integers are expected.
			if (readFileVersion == null) {
				colorsFromStringV0 (str, colors);
			} else {
				colorsFromStringV1 (str, colors);
			}
		}
		
		/// <summary>
		/// 文字列 -> Color[] + Old
		/// </summary>
		static void colorsFromStringV0 (string str, Color[] colors)
		{
			// All three labels are expected here, and Text ends at the closing brace.
			colors [(int)ElemColor.Line] = ColorTranslator.FromHtml (parse (str, "Line=", ","));
			colors [(int)ElemColor.Fill] = ColorTranslator.FromHtml (parse (str, "Fill=", ","));
			colors [(int)ElemColor.Text] = ColorTranslator.FromHtml (parse (str, "Text=", "}"));
		}
		
		/// <summary>
		/// 文字列 -> Color[] + New
		/// </summary>
		static void colorsFromStringV1 (string str, Color[] colors)
		{
			string w;
			
			// A missing label leaves that entry Color.Empty, mirroring colors2String, which omits
			// empty colors; Text also ends at a comma because colors2String writes one after every
			// entry.
			w = parse (str, "Line=", ",");
			if (w == null) {
				colors [(int)ElemColor.Line] = Color.Empty;
			} else {
				colors [(int)ElemColor.Line] = Color.FromArgb (int.Parse (w));
			}
			w = parse (str, "Fill=", ",");
			if (w == null) {
				colors [(int)ElemColor.Fill] = Color.Empty;
			} else {
				colors [(int)ElemColor.Fill] = Color.FromArgb (int.Parse (w));
			}
			w = parse (str, "Text=", ",");
			if (w == null) {
				colors [(int)ElemColor.Text] = Color.Empty;
			} else {
				colors [(int)ElemColor.Text] = Color.FromArgb (int.Parse (w));
			}
		}

		/// <summary>
		/// 文字列からnameの後ろ、delの前までを取り出す
		/// </summary>
		public static string parse (string str, string name, string del)
		{
			// Uses the first occurrence of name, and the delimiter search begins after it:
			// parse("{X=10,Y=20}", "X=", ",") has start 3 and end 5 and returns "10".
			int start = str.IndexOf (name);
			if (start < 0) {
				return null;
			}
			start += name.Length;
			int end;
			if (del != null) {
				end = str.IndexOf (del, start);
				// A missing delimiter takes the rest of the string.
				if (end < 0) {
					end = str.Length;
				}
			} else {
				// With no delimiter the last character is dropped, such as a trailing brace.
				end = str.Length - 1;
			}
			return str.Substring (start, end - start);
		}

		/// <summary>
		/// Font <-> String変換
		/// </summary>
		public static Font string2Font (string str)
		{
			string name = parse (str, "Name=", ",");
			string size = parse (str, "Size=", ",");
			// The style text is what font2String wrote from FontStyle.ToString, a comma-separated
			// list such as "Bold, Italic"; each flag found is ORed onto Regular.
			string style = parse (str, "Style={", "}");
			FontStyle fs = FontStyle.Regular;
			if (style.Contains ("Bold")) {
				fs |= FontStyle.Bold;
			}
			if (style.Contains ("Italic")) {
				fs |= FontStyle.Italic;
			}
			if (style.Contains ("Underline")) {
				fs |= FontStyle.Underline;
			}
			if (style.Contains ("Strikeout")) {
				fs |= FontStyle.Strikeout;
			}
			// Size is parsed with the invariant culture, as font2String writes it.
			return new Font (name, float.Parse (size, System.Globalization.CultureInfo.InvariantCulture), fs);
		}

		/// <summary>
		/// Font -> String変換
		/// </summary>
		public static string font2String (Font font)
		{
			// A 9.75-point bold font gives "{Name=…,Size=9.75,Style={Bold}}"; the inner closing
			// brace is where string2Font ends the style.
			return "{Name=" + font.Name + ",Size=" + font.Size.ToString (System.Globalization.CultureInfo.InvariantCulture) + ",Style={" + font.Style + "}}";
		}

		/// <summary>
		/// byte配列からImageに変換
		/// </summary>
		public static Image ByteArrayToImage (Byte[] b)
		{
			ImageConverter imgconv = new ImageConverter ();
			// ImageConverter decodes the bytes as image file data; ImageToByteArray does the
			// reverse.
			return (Image)imgconv.ConvertFrom (b);
		}

		/// <summary>
		/// byte配列に変換
		/// </summary>
		public static byte[] ImageToByteArray (Image img)
		{
			ImageConverter imgconv = new ImageConverter ();
			return (byte[])imgconv.ConvertTo (img, typeof(byte[]));
		}

		/// <summary>
		/// エラーメッセージ表示
		/// </summary>
		public static void ShowError (string message)
		{
			// The error, warning and question boxes share this pattern, each titled from the
			// resource strings; ShowQuestion returns Yes, No or Cancel.
			MessageBox.Show (message, Properties.Resources.T_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// ワーニングメッセージ表示
		/// </summary>
		public static void ShowWarning (string message)
		{
			MessageBox.Show (message, Properties.Resources.T_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// 質問メッセージ表示
		/// </summary>
		public static DialogResult ShowQuestion (string message)
		{
			return MessageBox.Show (message, Properties.Resources.T_Question, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
	}
}
