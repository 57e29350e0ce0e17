/*
 * Manages a row of document tabs, each one a TabInfo, with one tab active at a time. curTabNo is
 * the active tab (-1 when there is none), leftTabNo is the first visible tab, and displayMax is
 * how many tabs fit in the current width, which sizeChanged sets. New and opened projects are
 * inserted at position 0 and activated. A click either picks a tab or closes it. Closing a tab
 * moves the active one to a neighbour, or resets the form when no tabs are left.
 */
namespace CIMap2
{
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  public class TabPane
  {
    private Common comm;
    private Size size;
    private int curTabNo;
    private int leftTabNo;
    private int displayMax;
    private List<TabInfo> tabs = new List<TabInfo>();

    public TabPane(Common _comm)
    {
      comm = _comm;

      // クリア
      tabs.Clear();
      curTabNo = -1;
      leftTabNo = 0;
    }

    public void paint(Graphics g)
    {
      int pos = 0;
      // Draws only tabs leftTabNo through leftTabNo + displayMax - 1, placed one TAB_WIDTH apart
      // from the left edge.
      for (int no = leftTabNo; no < tabs.Count; no++)
      {
        if (no < (leftTabNo + displayMax))
        {
          tabs[no].paint(g, pos, (no == curTabNo));
          pos += Common.TAB_WIDTH;
        }
      }
      // Draws a 3-pixel light gray strip along the bottom edge.
      g.FillRectangle(Brushes.LightGray, 0, size.Height - 3, size.Width, 3);
    }

    public void sizeChanged(Size _size)
    {
      size = _size;
      // Uses integer division: the width minus 110, divided by TAB_WIDTH.
      displayMax = (size.Width - 110) / Common.TAB_WIDTH;

      // タブ表示・切り替えボタンの再配置
      Panel tabButtonPNL = comm.cimapForm.tabButtonsPNL;
      tabButtonPNL.Location = new Point(size.Width - tabButtonPNL.Size.Width, 0);

      // タブの表示調整
      if (curTabNo >= (leftTabNo + displayMax))
      {
        leftTabNo = (curTabNo - displayMax) + 1;
        if (leftTabNo < 0)
          leftTabNo = 0;
      }
    }

    /// <summary>
    /// Closes one tab per call, always the first one. OK means no tabs are left, Retry means one
    /// was closed and the call should be repeated, and Abort means the user cancelled.
    /// </summary>
    public DialogResult FormClosing()
    {
      if (tabs.Count == 0)
        return DialogResult.OK;

      // 指定タブをアクティベートする
      if (curTabNo != 0) activate(0);

      // タブを閉じる
      if (close(0) == DialogResult.OK)
        return DialogResult.Retry;
      else
        return DialogResult.Abort;
    }

    public void newProject()
    {
      // The current tab is deactivated before the insert. The new tab takes index 0, shifts the
      // others right and becomes current.
      if (curTabNo != -1) tabs[curTabNo].deactivate();

      tabs.Insert(0, new TabInfo(comm, null));

      tabs[curTabNo = 0].activate();

      comm.cimapForm.setMenu(true);
    }

    public void openProject(string fileName)
    {
      if (fileName == null)
      {
        OpenFileDialog ofd = comm.cimapForm.openFileDialog1;
        ofd.Filter = Properties.Resources.F_cimap;
        ofd.FilterIndex = 1;
        if (ofd.ShowDialog() != DialogResult.OK) return;

        // Opening a file that is already shown in a tab gives a warning and switches to that tab
        // instead of opening the file again.
        for (int n = 0; n < tabs.Count; n++)
        {
          if (ofd.FileName == tabs[n].fileFullName)
          {
            Common.ShowWarning(Properties.Resources.W_AlreadyOpened);
            activate(n);
            return;
          }
        }
        fileName = ofd.FileName;
      }

      if (curTabNo != -1) tabs[curTabNo].deactivate();

      tabs.Insert(0, new TabInfo(comm, fileName));

      tabs[curTabNo = 0].activate();

      comm.cimapForm.setMenu(true);
    }

    public void mouseClick(MouseEventArgs e)
    {
      // The clicked slot is e.X / TAB_WIDTH. The last TAB_CL_W pixels at the right end of a slot
      // close that tab; a click anywhere else in the slot activates it.
      if ((e.X / Common.TAB_WIDTH) < displayMax)
      {
        int no = leftTabNo + (e.X / Common.TAB_WIDTH);
        if (no < (tabs.Count))
        {
          if ((Common.TAB_WIDTH * (1 + (e.X / Common.TAB_WIDTH)) - e.X) > Common.TAB_CL_W)
            activate(no);
          else
            close(no);
        }
      }
    }

    public void moveFirstTab()
    {
      leftTabNo = 0;
    }

    public void moveLeftTab()
    {
      if (leftTabNo > 0)
        leftTabNo--;
    }

    public void moveRightTab()
    {
      if (tabs.Count > leftTabNo + displayMax)
        leftTabNo++;
    }

    public void moveLastTab()
    {
      // Scrolls so the last tab is the rightmost visible one, or to 0 when all tabs fit.
      leftTabNo = tabs.Count - displayMax;
      if (leftTabNo < 0)
        leftTabNo = 0;
    }

    /// <summary>
    /// Deactivates the current tab, then scrolls the row just far enough that the chosen tab is
    /// visible before activating it.
    /// </summary>
    private void activate(int _tabNo)
    {
      // Needs a current tab: with curTabNo at -1 this index is out of range.
      tabs[curTabNo].deactivate();
      curTabNo = _tabNo;
      if (curTabNo < leftTabNo)
        leftTabNo = curTabNo;
      else if (curTabNo >= (leftTabNo + displayMax))
        leftTabNo = (curTabNo - displayMax) + 1;
      tabs[curTabNo].activate();
    }

    private DialogResult close(int _tabNo)
    {
      // 指定タブを表示する
      tabs[_tabNo].deactivate();
      // Only a tab with changes (isUpdated) is asked to close, and it is shown first. If the tab's
      // close returns Abort, the tab stays open and is activated again.
      if (tabs[_tabNo].isUpdated == true)
      {
        if (curTabNo != _tabNo) activate(_tabNo);
        DialogResult ret = tabs[_tabNo].close();
        if (ret == DialogResult.Abort)
        {
          tabs[_tabNo].activate();
          return DialogResult.Abort;
        }
      }

      // 指定タブを削除する
      tabs[_tabNo].releaseAtRemove();
      // After the removal, every tab to the right of _tabNo moves left by one. If the removed tab
      // was the current one or to its left, curTabNo drops by one. For example, with tabs 0 to 3
      // and tab 2 current, closing 1 keeps the same tab current (now at 1), and closing 2 makes
      // tab 1 current.
      tabs.RemoveAt(_tabNo);

      // カレントタブよりも左側のタブを削除した場合
      if (curTabNo >= _tabNo)
      {
        // 直前のタブをアクティベートする
        curTabNo--;

        // 前がすべて無効になった場合
        if (curTabNo < 0)
        {
          // ウィンドウ配下がすべて無くなった場合
          if (tabs.Count == 0)
          {
            // ウィンドウタイトル
            comm.cimapForm.Text = "CIMap2";

            // 操作対象なし
            comm.curTabInfo = null;

            // 構成ツリー
            comm.compTreePane.tabChanged();

            // メニュー処理
            comm.cimapForm.setMenu(false);
          }
          else
          {
            // 次のタブをアクティベートする
            tabs[curTabNo = 0].activate();
          }
        }
        else
        {
          // さっきまで表示していたタブをアクティベートする
          tabs[curTabNo].activate();
        }
      }

      // Also returned after the last tab is closed, once the title, comm.curTabInfo, the component
      // tree and the menu have been reset.
      return DialogResult.OK;
    }
  }
}
