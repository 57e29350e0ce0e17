/*
 * Dialog that edits the default colors, font, fill transparency and line style. The constructor
 * copies comm.currentDefault into tempDefault, and each handler changes only tempDefault and calls
 * Refresh. samplePBX_Paint then redraws a sample box, label and line from those values. This class
 * never writes tempDefault back; the field is public so the code that shows the form can read the
 * result. Closing with OK first passes the transparency text through valueCheck, which also
 * applies it to the fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CIMap2
{
    public partial class SettingForm : Form
    {
        private Common comm;

        /// <summary>
        /// Working copy of the defaults. An empty fill or line color means the default back or fore
        /// color applies.
        /// </summary>
        public Setting tempDefault = new Setting();


        /// <summary>
        /// Leaves comm unset and tempDefault as a new Setting, without copying any defaults.
        /// </summary>
        public SettingForm()
        {
            InitializeComponent();
        }

        public SettingForm(Common _comm)
        {
            InitializeComponent();
            this.comm = _comm;

            comm.currentDefault.CopyTo( tempDefault );

            // Setting these indexes raises their SelectedIndexChanged handlers. Pattern index 0
            // changes no colors, and the pen style handler writes back the value just read.
            patternCBX.SelectedIndex = 0;
            // An empty fill starts the slider at 255; otherwise the slider starts at the fill's
            // own alpha.
            if (tempDefault.FillColorInit == Color.Empty)
            {
                valueHSB.Value = 255;
            }
            else
            {
                valueHSB.Value = comm.currentDefault.FillColorInit.A;
            }
            valueTBX.Text = valueHSB.Value.ToString();

            penStyleCBX.SelectedIndex = (int)tempDefault.LineElemPenInit;
        }

        ///////////////////////////////////////////////////////////////
        //// event handler                                           //
        ///////////////////////////////////////////////////////////////
        #region event handler

        private void SettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked, and a bad transparency value keeps the form open.
            // Cancel closes without checks.
            if ((DialogResult == DialogResult.OK) && !valueCheck())
            {
                e.Cancel = true;
            }
        }

        /////// Sample Picture Box /////////
        private void samplePBX_Paint(object sender, PaintEventArgs e)
        {
            // 表示領域
            Rectangle r = new Rectangle(50, 25, 100, 60);
            Rectangle r2 = new Rectangle();

            Graphics g = e.Graphics;

            // 初期化
            g.Clear(tempDefault.DefaultBackColor);
            Font f = tempDefault.DefaultFont;
            String s = CIMap2.Properties.Resources.T_Sample;
            SizeF sf = g.MeasureString(s, f);
            r2.Width = (int)sf.Width;
            r2.Height = (int)sf.Height;
            // Centers the sample text in r. With the 100 px box at X 50, a 40 px wide string
            // starts at (100 - 40) / 2 + 50 = 80.
            r2.X = (r.Width - r2.Width) / 2 + r.X;
            r2.Y = r.Y + (r.Height - r2.Height) / 2;

            // フレーム描写
            Pen p1 = new Pen(tempDefault.DefaultForeColor);
            SolidBrush b1 = new SolidBrush(tempDefault.DefaultForeColor);
            SolidBrush b2;
            // An empty fill is painted in the default back color, the same rule elements use.
            if (tempDefault.FillColorInit == Color.Empty)
            {
                b2 = new SolidBrush(tempDefault.DefaultBackColor);
            }
            else
            {
                b2 = new SolidBrush(tempDefault.FillColorInit);
            }
            SolidBrush b3 = new SolidBrush(tempDefault.WarningColor);

            g.FillRectangle(b2, r);
            g.DrawRectangle(p1, r);
            g.DrawString(s, f, b1, r2.X, r2.Y);

            // 線表示
            if ( tempDefault.LineElemColorInit != Color.Empty )
            {
                p1.Dispose();
                p1 = new Pen(tempDefault.LineElemColorInit);
            }
            switch (tempDefault.LineElemPenInit)
            {
                case ElemPen.Normal:
                    p1.Width = 1;
                    p1.DashStyle = DashStyle.Solid;
                    break;
                case ElemPen.Bold:
                    p1.Width = 6;
                    p1.DashStyle = DashStyle.Solid;
                    break;
                case ElemPen.Dash:
                    p1.Width = 1;
                    p1.DashStyle = DashStyle.Dash;
                    break;
            }
            p1.CustomEndCap = new AdjustableArrowCap(4, 5, true);

            // The sample line spans the box's width 40 px below it, with an arrow cap at the end
            // and a warning-colored dot at the start.
            Point p2 = new Point(r.X , r.Bottom + 40);
            Point p3 = new Point(r.Right, r.Bottom + 40);

            g.DrawLine(p1, p2, p3);
            g.FillEllipse(b3, p2.X-5, p2.Y-5, 10, 10);
            p1.Dispose();
            b1.Dispose();
            b2.Dispose();
            b3.Dispose();

        }

        ////// Color Button Setting ////////

        private void foreColorBTN_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = tempDefault.DefaultForeColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // Choosing a fore or back color by hand returns the pattern list to index 0, which
                // keeps colors as they are. This lets a later pick of the same pattern fire its
                // handler again.
                this.patternCBX.SelectedIndex = 0;
                tempDefault.DefaultForeColor = colorDialog1.Color;
                this.Refresh();
            }
        }

        private void backColorBTN_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = tempDefault.DefaultBackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.patternCBX.SelectedIndex = 0;
                tempDefault.DefaultBackColor = colorDialog1.Color;
                this.Refresh();
            }
        }

        private void warningColorBTN_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = tempDefault.WarningColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                tempDefault.WarningColor = colorDialog1.Color;
                this.Refresh();
            }
        }

        private void selFontBTN_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = tempDefault.DefaultFont;
            fontDialog1.AllowVerticalFonts = false;
            fontDialog1.ShowColor = false;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                tempDefault.DefaultFont = fontDialog1.Font;
                this.Refresh();
            }
        }

        /////// Pattern Combo Box Setting /////////
        private void patternCBX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 sets nothing; indexes 1 to 5 overwrite both the fore and back colors with a
            // fixed pair.
            switch (patternCBX.SelectedIndex)
            {
                case 1:     // 白地に黒
                    tempDefault.DefaultForeColor = Color.Black;
                    tempDefault.DefaultBackColor = Color.White;
                    break;
                case 2:     // 黄地に黒
                    tempDefault.DefaultForeColor = Color.Black;
                    tempDefault.DefaultBackColor = ColorTranslator.FromHtml("#FFFF99");
                    break;
                case 3:     // 灰地に白
                    tempDefault.DefaultForeColor = Color.White;
                    tempDefault.DefaultBackColor = ColorTranslator.FromHtml("#666666");
                    break;
                case 4:     // 黒地に白
                    tempDefault.DefaultForeColor = Color.White;
                    tempDefault.DefaultBackColor = Color.Black;
                    break;
                case 5:     // 黒地に緑
                    tempDefault.DefaultForeColor = Color.Lime;
                    tempDefault.DefaultBackColor = Color.Black;
                    break;
            }
            this.Refresh();
        }


        /////// Transparency Setting /////////

        private void fillColorBTN_Click(object sender, EventArgs e)
        {
            // valueCheck runs first so the slider holds the typed alpha, which is then joined to
            // the chosen color. A result whose ARGB equals the default back color is stored as
            // Empty.
            if (valueCheck())
            {
                if ( tempDefault.FillColorInit == Color.Empty )
                {
                    colorDialog1.Color = tempDefault.DefaultBackColor;
                }
                else
                {
                    colorDialog1.Color = tempDefault.FillColorInit;
                }

                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    tempDefault.FillColorInit = Color.FromArgb(valueHSB.Value, colorDialog1.Color);
                    if (tempDefault.FillColorInit.ToArgb() == tempDefault.DefaultBackColor.ToArgb())
                    {
                        tempDefault.FillColorInit = Color.Empty;
                    }
                    this.Refresh();
                }
            }
        }

        private void valueHSB_Scroll(object sender, ScrollEventArgs e)
        {
            valueTBX.Text = valueHSB.Value.ToString();
            // An empty fill starts from the default back color before the alpha is applied. With a
            // white default and the slider at 255, the fill matches the default and goes back to
            // Empty. e is never read, which lets valueCheck call this handler with null.
            if (tempDefault.FillColorInit == Color.Empty )
            {
                tempDefault.FillColorInit = tempDefault.DefaultBackColor;
            }
            tempDefault.FillColorInit = Color.FromArgb(valueHSB.Value, tempDefault.FillColorInit);
            if (tempDefault.FillColorInit.ToArgb() == tempDefault.DefaultBackColor.ToArgb())
            {
                tempDefault.FillColorInit = Color.Empty;
            }
            this.Refresh();
        }

        /////// Line Setting /////////

        private void lineColorBTN_Click(object sender, EventArgs e)
        {
            if ( tempDefault.LineElemColorInit == Color.Empty )
            {
                colorDialog1.Color = tempDefault.DefaultForeColor;
            }
            else
            {
                colorDialog1.Color = tempDefault.LineElemColorInit;
            }
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // A chosen color equal to the default fore color is stored as Empty, so the line
                // follows the default.
                if (colorDialog1.Color == tempDefault.DefaultForeColor)
                {
                    tempDefault.LineElemColorInit = Color.Empty;    // 初期値として登録
                }
                else
                {
                    tempDefault.LineElemColorInit = colorDialog1.Color;
                }
                this.Refresh();
            }
        }

        private void penStyleCBX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // List positions map directly onto ElemPen values, so the item order must follow the
            // enum.
            tempDefault.LineElemPenInit = (ElemPen)penStyleCBX.SelectedIndex;
            this.Refresh();
        }

        #endregion

        ///////////////////////////////////////////////////////////////
        //// utility                                                 //
        ///////////////////////////////////////////////////////////////
        #region utility

        private bool valueCheck()
        {
            int ret;
            if (int.TryParse(valueTBX.Text, out ret))
            {
                // Alpha must be between 0 and 255; on success the scroll bar is synced because
                // fillColorBTN_Click reads its value, and the fill takes it as a scroll would.
                if (ret >= 0 && ret < 256)
                {
                    valueHSB.Value = ret;
                    valueHSB_Scroll(valueHSB, null);
                    return true;
                }
            }
            // Reached for text that is not a number or lies outside 0 to 255, such as 300. The
            // warning is shown and focus returns to the text box.
            Common.ShowWarning(CIMap2.Properties.Resources.W_TransparenceValue);
            valueTBX.Focus();
            return false;
        }

        #endregion

    }


}
