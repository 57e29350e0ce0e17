/*
 * A fixed-size dialog with a centered label and an OK button that Enter also presses.
 */
using System.Windows.Forms;

namespace CIMap2
{
    /// <summary>
    /// バージョン情報ダイアログ。label1にはCIMapFormがバージョン文字列を設定する。
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }
    }
}
