/*
 * Holds default colors, font and initial line element style, and reads and writes them as a
 * DefaultParameters element in the settings file that Common loads and saves. Common keeps one
 * instance as systemDefault.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace CIMap2
{
	/// <summary>
	/// 初期値、最後の設定値として使用
	/// </summary>
	public class Setting
	{
		public Color DefaultBackColor = Color.White;
		public Color DefaultForeColor = Color.Black;
		public Font DefaultFont = Control.DefaultFont;
		public Color WarningColor = Color.Red;
		public Color FillColorInit = Color.Empty;
		public Color LineElemColorInit = Color.Empty;
		public ElemPen LineElemPenInit;

		/// <summary>
		/// コピー
		/// </summary>
		public void CopyTo (Setting _dest)
		{
			// Plain assignments, so both objects then share one Font instance.
			_dest.DefaultBackColor = DefaultBackColor;
			_dest.DefaultForeColor = DefaultForeColor;
			_dest.DefaultFont = DefaultFont;
			_dest.WarningColor = WarningColor;
			_dest.FillColorInit = FillColorInit;
			_dest.LineElemColorInit = LineElemColorInit;
			_dest.LineElemPenInit = LineElemPenInit;
		}

		/// <summary>
		/// パラメータをXMLに保存
		/// </summary>
		public void saveToXML (XmlTextWriter xtw)
		{
			xtw.WriteStartElement ("DefaultParameters");
			// Base colors are stored as HTML color text, the initial fill and line colors as
			// signed ARGB integers.
			xtw.WriteElementString ("BackColor", ColorTranslator.ToHtml (DefaultBackColor));
			xtw.WriteElementString ("ForeColor", ColorTranslator.ToHtml (DefaultForeColor));
			xtw.WriteElementString ("WarningColor", ColorTranslator.ToHtml (WarningColor));
			xtw.WriteElementString ("Font", Common.font2String (DefaultFont));
			// Empty colors and a Normal pen are not written; on loading, their elements are absent
			// and the fields keep their current values.
			if (FillColorInit != Color.Empty) {
				xtw.WriteElementString ("FillColorInit", FillColorInit.ToArgb ().ToString ());
			}
			if (LineElemColorInit != Color.Empty) {
				xtw.WriteElementString ("LineElemColorInit", LineElemColorInit.ToArgb ().ToString ());
			}
			if (LineElemPenInit != ElemPen.Normal) {
				xtw.WriteElementString ("LineElemPenInit", LineElemPenInit.ToString ());
			}
			xtw.WriteEndElement ();
		}
		
		/// <summary>
		/// XMLからパラメータを読み込み、ファイルバージョンを返す
		/// </summary>
		public string loadFromXML (XmlTextReader xtr)
		{
			string tag = "";
			// Common calls this with the reader on the DefaultParameters start tag; tag tracks the
			// last element so each Text node is assigned to it.
			string readFileVersion = null;
			while (xtr.Read ()) {
				switch (xtr.NodeType) {
				case XmlNodeType.Element:
					tag = xtr.Name;
					break;
				case XmlNodeType.Text:
					switch (tag) {
					case "Version":
						readFileVersion = xtr.Value;
						break;
					case "BackColor":
						DefaultBackColor = ColorTranslator.FromHtml (xtr.Value);
						break;
					case "ForeColor":
						DefaultForeColor = ColorTranslator.FromHtml (xtr.Value);
						break;
					case "Font":
						DefaultFont = Common.string2Font (xtr.Value);
						break;
					case "WarningColor":
						WarningColor = ColorTranslator.FromHtml (xtr.Value);
						break;
					case "FillColorInit":
						FillColorInit = Color.FromArgb (Int32.Parse (xtr.Value));
						break;
					case "LineElemColorInit":
						LineElemColorInit = Color.FromArgb (Int32.Parse (xtr.Value));
						break;
					case "LineElemPenInit":
						// Any pen name other than Dash or Bold becomes Normal.
						switch (xtr.Value) {
						case "Dash":
							LineElemPenInit = ElemPen.Dash;
							break;
						case "Bold":
							LineElemPenInit = ElemPen.Bold;
							break;
						default:
							LineElemPenInit = ElemPen.Normal;
							break;
						}
						break;
					}
					break;
				case XmlNodeType.EndElement:
					// Returning at this end tag leaves the reader on it, so the caller's next Read
					// continues after the element; reaching the end of input first returns null.
					if (xtr.Name == "DefaultParameters") {
						return readFileVersion;
					}
					break;
				}
			}
			return null;
		}
	}
}
