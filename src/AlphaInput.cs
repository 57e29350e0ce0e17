/*
 * Dialog for a transparency value: scrolling copies the bar position into the text box, and
 * closing with OK accepts only a whole number from 0 to 255, writes it back to the bar, and
 * otherwise warns, refocuses the box and cancels the close.
 */
using System;
using System.Windows.Forms;

namespace CIMap2
{
	public partial class AlphaInput : Form
	{
		public AlphaInput ()
		{
			InitializeComponent ();
		}

		void valueHSB_Scroll (object sender, ScrollEventArgs e)
		{
			valueTBX.Text = valueHSB.Value.ToString ();
		}

		/// <summary>
		/// close前のイベント処理
		/// </summary>
		void AlphaInput_FormClosing (object sender, FormClosingEventArgs e)
		{
			Console.WriteLine ("DialogResult = " + DialogResult);

			if (DialogResult == DialogResult.OK) {
				int a;
				
				//透明度の値が正しいかチェック
				if (Int32.TryParse (valueTBX.Text, out a) && a >= 0 && a < 256) {
					valueHSB.Value = a;
				} else {
					Common.ShowWarning (Properties.Resources.W_TransparenceValue);
					valueTBX.Focus ();
					e.Cancel = true;
				}
			}
		}
	}
}
