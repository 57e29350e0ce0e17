/*
 * Holds the state of one open document tab: its file names, its entity trees, its default
 * settings, its undo stack and its printing position. Creating a TabInfo registers it and its undo
 * stack in comm, then either builds an empty project or loads one from an XML file. activate
 * registers the tab's settings and undo stack in comm again when the tab is switched to. Saving
 * writes the settings, one root per entity type and the component tree to XML, and reading
 * rebuilds them in the same order. Printing first collects the pages into printPageStack, after
 * which printPage is called once per page and steps curPage until the requested range is done.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace CIMap2
{
    public class TabInfo
    {
        private Common comm;
        private String fileName;                                    // タブ上に表示するファイル名
        public String fileFullName;                                 // 開いた元のファイル、及び保存するファイル名
        /// <summary>
        /// Off-screen tree whose root at index i is the root for EntityType i, from 0 up to Image;
        /// the component tree is held apart in compRoot and shown in compRootTV.
        /// </summary>
        TreeView entityRootTV = new TreeView();                     // entityRoot(TreeView部)の実体。
        public Entity compRoot;                                // コンポーネント図のエンティティルートの実体
        public Entity editComp;                                  // コンポーネント階層を変更する時など、現在編集中のTreeNode
        private Setting defaultSetting;                             // 次に作成するファイルの初期値。
        private UndoStack undoStack;                                // アンドゥ用スタック
        private TreeView compRootTV;
        private Boolean isCurrent;
        public Boolean isUpdated;                                   // ファイルの内容に更新があったかどうか
        /// <summary>
        /// Filled afresh by printPreview and printProject; printPage indexes it with curPage - 1.
        /// </summary>
        private List<Entity> printPageStack = new List<Entity>();   // 印刷対象となるツリー・ページの要素を入れるスタック
        /// <summary>
        /// A value of 1 tells printPage that a new print job is starting, and printPage sets it
        /// back to 1 when a job ends.
        /// </summary>
        private Int32 curPage = 1;                                  // 現在印刷する予定のページ番号
        private Int32 toPage;                                       // 印刷する最終ページ番号
        private Int32[] pageCounts = new int[2];                    // 各コンポーネント図の印刷時の作図ページ数
        /// <summary>
        /// Page index of the edited component inside printPageStack, or -1 when there is none; used
        /// for a Selection print range.
        /// </summary>
        private Int32 curCompPage;                                  // 印刷対象のコンポーネント図の作図ページ番号

        /// <summary>
        /// コンストラクタ。_fileFullNameに新規作成する場合はnullを渡す。
        /// </summary>
        /// <param name="_comm"></param>
        /// <param name="_fileFullName"></param>
        public TabInfo(Common _comm, String _fileFullName)
        {
            // comm's current tab and undo stack are switched to this tab before the project is
            // built, so the tab is already current while it is being filled.
            this.comm = _comm;                                      // commのプロパティ curTabInfoに現在のタブを設定する
            comm.curTabInfo = this;
            this.compRootTV = comm.cimapForm.treeView1;
            undoStack = new UndoStack(comm);                  // アンドゥ用スタックを作成する。
            comm.undoStack = undoStack;

            if (_fileFullName == null)
                this.newProject();
            else
                this.openProject(_fileFullName);
        }

        /// <summary>
        /// Graphics _gにより、xの位置にタブを描画する
        /// </summary>
        /// <param name="_g"></param>
        /// <param name="x"></param>
        public void paint(Graphics _g, Int32 x, Boolean _isCurrent)
        {
            Brush color, textcolor;

            // The flag is updated on each paint, so the tab drawn as current also becomes the
            // current one here.
            this.isCurrent = _isCurrent;
            if (isCurrent)
            {
                color = Brushes.Wheat;
                textcolor = Brushes.Black;
            }
            else
            {
                color = Brushes.Gray;
                textcolor = Brushes.LightGray;
            }
            _g.FillRectangle(color, x, 2, Common.TAB_WIDTH, Common.TAB_HEIGHT);                      // タブを描く
            _g.DrawRectangle(Pens.Black, new Rectangle(x, 2, Common.TAB_WIDTH, Common.TAB_HEIGHT));
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;

            // The name is clipped with an ellipsis to the tab width minus the close area, which
            // keeps it clear of the "×" drawn next.
            _g.DrawString(fileName, Control.DefaultFont,
                textcolor, new RectangleF(x+5, 8, Common.TAB_WIDTH-Common.TAB_CL_W, Common.TAB_HEIGHT-8), stringFormat);            // タブ上の文字列を描く
            _g.DrawString("×", Control.DefaultFont, textcolor, x+Common.TAB_WIDTH-Common.TAB_CL_W+2, 8);           // タブ上の「×」を描く
            stringFormat.Dispose();
        }

        /// <summary>
        /// 画像エンティティ削除前に、紐付いている要素から切り離しを行う
        /// </summary>
        public void releaseAtRemove()
        {
            // The Image root is found by its index in entityRootTV, which relies on the roots
            // being stored in type order.
            Entity elementEntityRoot = (Entity)entityRootTV.Nodes[(int)EntityType.Image];
            elementEntityRoot.releaseAtRemove();                // 画像エンティティのルートに対し、releaseAtRemoveを行う。
        }

        /// <summary>
        /// 要素エンティティを作成に合わせ、引数_entityを、要素エンティティのルートに登録する。
        /// </summary>
        /// <param name="_entity"></param>
        public void addImageEntity(Entity _entity)
        {
            entityRootTV.Nodes[(int)EntityType.Image].Nodes.Add(_entity);
        }

        /// <summary>
        /// _envityTypeで指定される分類の要素から、_entityNameによってエンティティの検索を行い、
        /// 見つかった場合は、そのエンティティを、見つからなかった場合は、nullを返す。
        /// </summary>
        /// <param name="_envityType"></param>
        /// <param name="_entityName"></param>
        /// <returns></returns>
        public Entity getEntity(ElemType _elemType, String _entityName)
        {
            // Element types are converted to their entity type; an element type without one yields
            // Undefined, and the overload below then returns null.
            return this.getEntity(comm.elemType2entityType(_elemType), _entityName);
        }
        public Entity getEntity(EntityType _entityType, String _entityName)
        {
            Entity retEntity;
            
            if (_entityType == EntityType.Undefined)
                return null;
            else if (_entityType == EntityType.Component)
                retEntity = compRoot;                                   // 指定されているのがコンポーネント図ならば、コンポーネント図のルートを検索の開始位置とする。
            else
                retEntity = (Entity)entityRootTV.Nodes[(int)_entityType];   // 指定されているのがその他の分類なら、その分類ための要素のルートを検索の開始位置とする
            return retEntity.getEntity(_entityName);            // 要素を検索する。見つからない場合はnullが返される。
        }

        /// <summary>
        /// entityType2で指定される分類の要素のルートノードのコピーを削除する。
        /// 削除したルートを戻り値として返す。
        /// </summary>
        /// <param name="_entityType"></param>
        /// <returns></returns>        
        public Entity removeEntityRoot(EntityType _entityType)
        {
            Entity entityRoot;

            // For components the real root is detached and a clone is left in compRootTV in its
            // place; the detached original is returned.
            if (_entityType == EntityType.Component)
            {                                          // エンティティの属性分類がコンポーネント図ならば
                entityRoot = compRoot;            // その分類に実体への参照を渡し、
                entityRoot.Remove();                    // コンポーネント図から削除し、
                compRootTV.Nodes.Add((TreeNode)entityRoot.Clone()); // コンポーネント図にはコピーを登録する。
            }
            else
            {                                                       // それ以外の分類ならば、
                // Other roots are taken out of entityRootTV entirely, so until restoreEntityRoot
                // puts them back the indexes of the later roots move down by one.
                entityRoot = (Entity)entityRootTV.Nodes[(int)_entityType];      // その分類自体を、
                entityRoot.Remove();                                // その分類を管理するnodeから削除する。
            }
            return entityRoot;
        }

        /// <summary>
        /// removeEnityRootで取り出したentityRootを元に戻す。
        /// </summary>
        /// <param name="_entityRoot"></param>        
        public void restoreEntityRoot(Entity _entityRoot)
        {
            // 登録先ノードから、引数のエンティティルートを削除し、
            if (_entityRoot.TreeView != null) _entityRoot.Remove();

            // 登録先nodeに引数のエンティティルートを登録する。
            if (_entityRoot.entityType == EntityType.Component)
            {                                          // エンティティの属性分類がコンポーネント図ならば
                compRootTV.Nodes.Clear();                     // コンポーネント図を空にして、
                compRootTV.Nodes.Add(_entityRoot);                // 渡された実体を登録し、
                compRootTV.SelectedNode = editComp;               // 編集中コンポーネントを選択状態にする。
            }
            else
            {                                                   // それ以外の分類ならば、その管理nodeの下に、その分類の要素を新たに登録する。
                // The root is inserted at its type's index, which restores the order that the
                // other index lookups depend on.
                entityRootTV.Nodes.Insert((int)_entityRoot.entityType, _entityRoot);
            }
        }

        /// <summary>
        /// 要素の属性を編集するメニューが選択されたときのイベントハンドラ
        /// </summary>
        /// <param name="_entityType"></param>
        public void execEntityMenu(EntityType _entityType)
        {
            if (comm.entityForm == null)
            {
                comm.entityForm = new EntityForm(comm);
            }
            // The same lazily created dialog is shared with PropPane through comm.
            comm.entityForm.entityEditDialog(_entityType);
        }

        /// <summary>アクティブなタブ状態に設定し、タブのプロパティをcommに設定する。</summary>
        public void activate()
        {
            // Rewriting the file name also resets the window title to this tab's file.
            this.setFileName(fileFullName);
            isCurrent = true;
            this.comm.curTabInfo = this;                      // アクティブにしているタブを、commの現在タブ情報に登録
            comm.currentDefault = defaultSetting;           // commのデフォルト設定値をこのタブのデフォルト値に変更する。
            comm.undoStack = undoStack;
            comm.compTreePane.tabChanged();                         // コンポーネントツリーペインに、対象コンポーネント図が切り替わったことを通知する
        }

        /// <summary>このインスタンスのタブ状態を解除する</summary>
        public void deactivate()
        {
            // Whether the tab counts as updated is taken from whether its undo stack holds any
            // operations.
            if (undoStack.hasUndoOperations())
                isUpdated = true;
            else
                isUpdated = false;
        }

        /// <summary>
        /// このタブで表示している図の内容が変更されている時は、保存するかどうか確認し、
        /// 保存する・しないの選択、タブを閉じるなら、DialogResult.OKがリターンされる。
        /// </summary>
        public DialogResult close()
        {
            DialogResult r = DialogResult.OK;
            // The question is asked up to ten times: cancelling the save dialog after answering
            // Yes asks again, and after ten rounds Abort is returned.
            for (int errCnt = 0; errCnt < 10; errCnt++)
            {
                DialogResult r2 = Common.ShowQuestion(Properties.Resources.Q_AskSaveFile);      // 内容が更新されている旨の表示・保存を促す表示を行なう
                if (r2 == DialogResult.Yes)
                {
                    // Saves to the known file, or asks for a name when there is none yet.
                    r = this.saveProject(true);
                    if (r == DialogResult.OK)
                        return DialogResult.OK;
                    else if (r == DialogResult.Cancel)     // 保存のキャンセルがあった場合
                        continue;
                    else
                        return DialogResult.Abort;
                }
                else if (r2 == DialogResult.No)
                {
                    return DialogResult.OK;
                }
                else if (r2 == DialogResult.Cancel)
                {
                    return DialogResult.Abort;
                }
            }
            return DialogResult.Abort;
        }

        /// <summary>
        /// foverwriteがtrueならば、以前保存したファイルに保存し、
        /// 　くはファイル名を指定され、以前保存したファイル名がない場合は、その名前に、
        /// falseならば、新しいファイル名を聞いて保存する。
        /// </summary>
        /// <param name="_overwrite"></param>
        /// <returns></returns>
        public DialogResult saveProject(Boolean _overwrite)
        {
            DialogResult rtn = DialogResult.OK;
            SaveFileDialog sfd = comm.cimapForm.saveFileDialog1;
            String saveFileName = fileFullName;

            // A name is asked for on Save As, and also on Save when the project has never been
            // saved.
            if (_overwrite == false || saveFileName == null)
            {                                  // 副上書き保存の場合、又は以前に名称が指定されていない場合
                if (saveFileName == null)
                    sfd.FileName = "Untitled.cimap";              // 以前に名称が指定されていないなら、Untitledという名称
                else
                    sfd.FileName = "";
                sfd.Filter = Properties.Resources.F_cimap;
                sfd.FilterIndex = 1;
                DialogResult sfdRet = sfd.ShowDialog();             // 保存ファイル名を尋ねるダイアログを表示する
                if (sfdRet == DialogResult.OK)
                {                               // OKボタンで閉じられたら、
                    saveFileName = sfd.FileName;
                    // Calls the private overload, which writes the file; the tab's name changes
                    // only when that write succeeds.
                    rtn = this.saveProject(saveFileName);           // 保存処理メソッドを呼び出す。
                    if (rtn == DialogResult.OK)                                              // 保存が正常終了ならば
                        this.setFileName(saveFileName);        // ファイル名を設定する。
                }
                else
                {                                       // キャンセルされたならば、もし、今まで以前保存していなかったのなら、
                    rtn = DialogResult.Cancel;
                }
            }
            else
            {                                           // 上書き保存の場合で、以前にも名称が指定されている場合
                rtn = this.saveProject(saveFileName);                // 保存処理メソッドを呼び出す。
            }
            return rtn;
        }

        /// <summary>
        /// 既存ファイルのファイル名指定を行うダイアログを表示し、
        /// 入力されたファイルのパス名（存在すれば）に要素のリストを書き出す
        /// </summary>
        public void saveList()
        {
            SaveFileDialog sfd = comm.cimapForm.saveFileDialog1;
            String sl = "";
            
            if (fileFullName != null)
            {
                // The file name is cut from the path and its last extension replaced, so "a.cimap"
                // becomes "a.csv"; a name with no dot is left as it is.
                sl = this.fileFullName.Substring(this.fileFullName.LastIndexOf(Path.DirectorySeparatorChar) + 1);  // ファイルパス名 から ファイル名（仮）を取得する
                int idx = sl.LastIndexOf(".");
                if (idx >= 0)
                {
                    sl = sl.Substring(0, idx) + ".csv";
                }
            }
            else
            {
                sl = "Untitled.csv";
            }

            sfd.FileName = sl;
            sfd.Filter = Properties.Resources.F_csv;
            sfd.FilterIndex = 1;
            if (sfd.ShowDialog() == DialogResult.OK)
            {                                   // 存在するファイルをまたはファイル名の新規作成した場合
                // The list is written in the Shift_JIS encoding and replaces any existing file.
                using (StreamWriter sw = new StreamWriter(sfd.FileName, false, System.Text.Encoding.GetEncoding("shift_jis")))
                {                       // 上書きモードで、ファイルストリームを開く。
                    // One section headed by the type name and followed by a blank line is written
                    // for each root from index 0 to Image, then the component tree last.
                    for (Int32 i = 0; i <= (int)EntityType.Image; i++)
                    {                              // 各要素分類別に繰り返す。
                        if (entityRootTV.Nodes[i] != null)
                        {               // 要素の分類別のnodeが存在すれば
                            sw.WriteLine("[" + comm.entityType2String((EntityType)i) + "]");
                            ((Entity)entityRootTV.Nodes[i]).writeList(sw, "");      // リストを出力する。
                            sw.WriteLine();                                         // 空行を入れて区切りにする。
                        }
                    }
                    sw.WriteLine("[Component]");
                    this.compRoot.writeList(sw, "");       // 最後に、コンポーネント図を出力する。
                }
            }
        }

        /// <summary>
        /// 印刷プレビューを表示する。
        /// </summary>
        /// <param name="printDocument1"></param>
        public void printPreview(PrintDocument printDocument1)
        {
            printPageStack = new List<Entity>();                    // printPageStackを初期状態にする。
            // Collects the pages of the whole tree from compRoot and returns the page index of
            // editComp, which printPage uses for a Selection range.
            curCompPage = compRoot.stackPrintPages(printPageStack, editComp);          // イベントの対象は、編集中のコンポーネント図のみにするので、rootから処理する
            printDocument1.PrintController = new StandardPrintController();
            PrintPreviewDialog previewDialog = new PrintPreviewDialog();
            previewDialog.Document = printDocument1;
            // Pages are printed in landscape.
            printDocument1.DefaultPageSettings.Landscape = true;
            previewDialog.ShowDialog();
            previewDialog.Dispose();
        }

        /// <summary>
        /// 印刷を行う
        /// </summary>
        /// <param name="printDocument1"></param>
        public void printProject(PrintDocument printDocument1)
        {
            printPageStack = new List<Entity>();                    // printPageStackを初期状態にする。
            curCompPage = compRoot.stackPrintPages(printPageStack, editComp);          // イベントの対象は、編集中のコンポーネント図のみにするので、rootから処理する
            printDocument1.PrintController = new StandardPrintController();
            PrintDialog pdlg = new PrintDialog();
            pdlg.Document = printDocument1;
            pdlg.AllowSomePages = true;
            pdlg.AllowSelection = true;
            printDocument1.DefaultPageSettings.Landscape = true;
            pdlg.PrinterSettings.MinimumPage = 1;
            // The page range offered in the dialog covers every page collected into
            // printPageStack.
            pdlg.PrinterSettings.MaximumPage = printPageStack.Count;
            pdlg.PrinterSettings.FromPage = pdlg.PrinterSettings.MinimumPage;
            pdlg.PrinterSettings.ToPage = pdlg.PrinterSettings.MaximumPage;
            if (pdlg.ShowDialog() == DialogResult.OK)
                printDocument1.Print();
        }

        /// <summary>
        /// 印刷イベントハンドラ
        /// </summary>
        /// <param name="e"></param>
        public void printPage(PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // The range is worked out only on the first call of a job; later calls use curPage and
            // toPage as left by the previous call.
            if (curPage == 1)
            {                                       // ページ番号の初期化、印刷対象の初期化
                toPage = printPageStack.Count;
                if (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.Selection)
                {               // 対象が「システムコンテクスト」「編集中のコンポーネント図」で、
                    if (curCompPage != -1)
                    {                                   // とあるなら
                        // Prints only the page of the edited component; for example, curCompPage 2
                        // makes curPage and toPage both 3, printing printPageStack[2].
                        curPage = curCompPage + 1;                    // 開始・終了ページを設定する。
                        toPage =  curCompPage + 1;                    //
                    }
                    else
                    {
                        Common.ShowWarning(Properties.Resources.W_NoElement);                          // 対象がない場合は警告を表示する。
                        e.HasMorePages = false;                  // これ以上印刷しない
                        return;
                    }
                }
                else if (e.PageSettings.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages)
                {                       // 対象が「ページ指定」の場合は
                    // With a page range the user's From and To pages are used as they are,
                    // counting from 1.
                    curPage = e.PageSettings.PrinterSettings.FromPage;
                    toPage = e.PageSettings.PrinterSettings.ToPage;
                }
            }
            printPageStack[curPage - 1].printPage(g, curPage);       // 現在のページを印刷する。
            // When the last page is reached curPage is reset to 1, so the next job starts its
            // range calculation afresh.
            if (curPage >= toPage)
            {                                       // 該当する全てのページを印刷したら、
                e.HasMorePages = false;                      // 印刷終了の印をセットし、
                curPage = 1;                                        // ページ番号を初期状態にする。
            }
            else
            {                                                   // これから印刷するような場合は、
                e.HasMorePages = true;                       // 継続印刷の印をセットし、
                curPage = curPage + 1;                              // ページ番号を次のページにする。
            }
        }
        
        /// <summary>新規プロジェクトのとき呼ばれる。デフォルトのプロパティを含めて新規作成</summary>
        private void newProject()
        {
            setFileName(null);                    // ファイル名を保存して新規プロジェクト名を表示する。
            defaultSetting = new Setting();           // デフォルトのプロパティを新規作成する。
            // The new project's defaults start as a copy of the system defaults.
            comm.systemDefault.CopyTo(defaultSetting);     // システム規定値をデフォルト値にコピーする。

            entityRootTV.Nodes.Clear();                       // デフォルトのエンティティを新規作成する。
            // Each root is added at the index equal to its EntityType value, which the index
            // lookups in this class rely on.
            for (int i = 0; i <= (int)EntityType.Image; i++)
            {
                entityRootTV.Nodes.Add(new Entity(comm, (EntityType)i, i));
                entityRootTV.Nodes[i].Text = comm.entityType2String((EntityType)i);   // ルートの名称を、ノード用に文字列に変換した名称に変更する。
            }
            // The component root is created apart from entityRootTV and also becomes the component
            // being edited.
            compRoot = new Entity(comm, EntityType.Component, 4);
            compRoot.Text = "SystemContext";
            editComp = compRoot;
        }

        /// <summary>
        /// インスタンスに保存されているファイル名でプロジェクトを保存する。
        /// 成功したらDialogResult.OK、それ以外はDialogResult.Abortが帰る。
        /// </summary>
        private DialogResult saveProject(String fname)
        {
            try
            {
                using (XmlTextWriter xtw = new XmlTextWriter(fname, System.Text.Encoding.UTF8))
                {
                    xtw.WriteStartDocument();
                    xtw.WriteStartElement("CIMap.Project");

                    // The order written here, the version, the settings, the type roots and then
                    // the component tree, is the order openProject and readXml read back.
                    xtw.WriteElementString("Version", Common.DATA_FORMAT);
                    defaultSetting.saveToXML(xtw);
                    for (Int32 i = 0; i <= (int)EntityType.Image; i++)
                    {
                        if (entityRootTV.Nodes[i] != null)
                        {
                            ((Entity)entityRootTV.Nodes[i]).writeXml(xtw);
                        }
                    }
                    compRoot.writeXml(xtw);                        // システムコンテクストから読む（タグはEntityタグに属性としてtype="Component"が付いている）
                    xtw.WriteEndElement();
                    xtw.WriteEndDocument();
                }
                // A successful save clears the updated flag and marks this point in the undo
                // stack.
                isUpdated = false;
                comm.undoStack.setUndoPoint(Operation.UndoClear);          // 保存日時点をアンドゥスタックに積む
                return DialogResult.OK;
            }
            catch (Exception e)
            {
                // Any write error is caught and reported, and Abort is returned instead of an
                // exception.
                Console.WriteLine(e);
                Common.ShowError(Properties.Resources.E_WriteFileError);
                return DialogResult.Abort;
            }
        }

        /// <summary>指定されたファイルから、プロジェクトファイルの内容を読み出す</summary>
        private void openProject(String _fileFullName)
        {
            try
            {
                // A fresh empty project is built first, so roots not found in the file keep their
                // defaults.
                this.newProject();                                          // すこしでも読めない場合に備えて、default値を用意する。
                // lastReadID marks how far loading got; it is appended to the error message if
                // reading fails.
                comm.lastReadID = "None";
                using (XmlTextReader xtr = new XmlTextReader(_fileFullName))
                {
                    comm.lastReadID = "Default Setting";
                    comm.readFileVersion = defaultSetting.loadFromXML(xtr);        // デフォルト値を読み込む
                    comm.currentDefault = defaultSetting;
                    this.readXml(xtr);                                          // プロジェクトファイルの内容を読み出す（Entityタグから読む）
                    // Runs after the whole file has been read, so the entity names stored in the
                    // file can be matched against entities that are already loaded.
                    compRoot.resolveEntityName();                            // 名称でしか登録されていないエンティティを実際のエンティティインスタンスに変換し、要素に登録する（システムコンテクストにのみ適用すればよい）
                    // The file name is set only after a successful read, so a failed open leaves
                    // the tab as "New File".
                    this.setFileName(_fileFullName);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Common.ShowError(Properties.Resources.E_ReadFileError + "\n\n" + comm.lastReadID);
                // After any read error the project is rebuilt empty, discarding whatever had been
                // partly loaded.
                this.newProject();
            }
        }

        /// <summary>
        /// ReadStart()からインスタンスのファイル名に情報を読み出す
        /// </summary>
        /// <param name="xtr"></param>
        private void readXml(XmlTextReader xtr)
        {
            String nodeName = null;
            Entity entityRoot = null;                                 // 読み込んだファイルの内容から作成した、エンティティのルートnode

            while (xtr.Read())
            {
                switch (xtr.NodeType)
                {
                    case XmlNodeType.Element:
                        nodeName = xtr.Name;                        // ノードタイプ（ポップ、プロセッサ、システム、コンポーネント）を代入する。
                        switch (nodeName)
                        {
                            case "Entity":                          // 要素タイプの場合
                                // Only the element's first attribute is checked; an Entity element
                                // whose first attribute is not "type" is skipped.
                                xtr.MoveToNextAttribute();                              // ノードタイプ(システム属性エンティティ等)を得る。
                                if (xtr.Name == "type")
                                {                                  // ノードタイプ属性が存在する場合
                                    EntityType entityType = comm.string2EntityType(xtr.Value); // 要素タイプを保存する。
                                    entityRoot = new Entity(comm, entityType, 0); // 読み込んだ内容を保持するためのエンティティルートを作成する。
                                    entityRoot.readXml(xtr);          // ファイルの内容から、エンティティルートを読み込んだ内容で更新する。
                                    if (entityType != EntityType.Component)
                                    {                         // エンティティの種類がコンポーネント以外ならば、読み込んだ内容で、実体のエンティティルートを更新する。
                                        // The loaded root replaces the default one at the same
                                        // index, so the type order of entityRootTV is kept.
                                        entityRootTV.Nodes.RemoveAt((int)entityType);
                                        entityRootTV.Nodes.Insert((int)entityType, entityRoot);
                                    }
                                    else
                                    {
                                        // A loaded component tree replaces compRoot and also
                                        // becomes the component being edited.
                                        this.editComp = this.compRoot = entityRoot;
                                    }
                                }
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Reading stops at the end of the project element; Entity elements read
                        // after that point are not processed.
                        if (xtr.Name == "CIMap.Project")
                            return;
                        break;
                }
            }
        }

        /// <summary>
        /// 保存日時点のファイル名とタブ上のファイル名を、引数_fileNameにより変更する。
        /// </summary>
        /// <param name="_fileName"></param>
        private void setFileName(String _fileName)
        {
            // fileFullName is updated in the same step, so null also clears the stored path.
            String Name = fileFullName = _fileName;             // 保存日時点のファイル名を保存する
            if (Name != null)
            {
                // Everything after the last directory separator is kept, so "dir\a.cimap" is shown
                // on the tab as "a.cimap", while the window title shows the full path.
                int ii = Name.LastIndexOf(Path.DirectorySeparatorChar);                  // ファイルパス名 から ファイル名（仮）を取得する
                if (ii >= 0)
                    Name = Name.Substring(ii + 1);
                comm.cimapForm.Text = "CIMap2 - " + fileFullName;        // ウィンドウタイトルを変更する。
            }
            else
            {
                Name = "New File";                                  // ヌルが渡されたときは、「New File」をファイル名として表示する。
                comm.cimapForm.Text = "CIMap2 - " + Name;
            }
            fileName = Name;
        }
    }
}
