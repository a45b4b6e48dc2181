/*
 * Runs the administrator window, which lists watched folders with their transfer destinations as
 * read from TargetsInfomation.xml in the application directory. On load it creates that file with
 * an empty root if it is absent, then fills the list. The new, edit, option and version buttons
 * open modal dialogs, and the list is re-read from disk after each one closes. Delete asks for
 * confirmation before removing the selected entry through XmlUtil. The first column's text, the
 * TargetPath attribute, is the key that edit and delete pass on, so the list holds no state beyond
 * what the file holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using sf220pxa.Properties;
using sf220pxa.Util;

namespace sf220pxa
{
    public partial class FormMain : Form
    {
        /*======================================*/
        /*	構築子                                  */
        /*======================================*/
        public FormMain()
        {
            // InitForm sets texts on controls that InitializeComponent creates, so it must run
            // second; in the other order those control fields would still be null.
            InitializeComponent();
            InitForm();
        }

        /*======================================*/
        /* 前処理系メソッド定義                           */
        /*======================================*/

        /// <summary>
        /// フォームを初期化する
        /// </summary>
        private void InitForm()
        {
            //## ウインドウタイトル設定
            this.Text               = Resources.FormLabel01; //ScanFront Transfer Service Administrator
            //## 一覧の列設定
            this.colTargetPath.Text = Resources.FormLabel02; //監視フォルダ
            this.colPath.Text       = Resources.FormLabel03; //転送先
            //## ボタン設定
            this.btnNew.Text        = Resources.FormLabel04; //新規登録
            this.btnEdit.Text       = Resources.FormLabel05; //編集
            this.btnDelete.Text     = Resources.FormLabel06; //削除
            this.btnOption.Text     = Resources.FormLabel07; //オプション
            this.btnVersion.Text    = Resources.FormLabel08; //バージョン情報
            this.btnClose.Text      = Resources.FormLabel09; //閉じる
            // Esc now triggers btnClose, whose DialogResult is Cancel and whose click handler
            // closes the form.
            this.CancelButton = btnClose;
        }

        /// <summary>
        /// 登録済みの監視設定情報を一覧に表示する
        /// </summary>
        private void ReadTargetList()
        {
            // New lists are built on every refresh, because ReadTargetXML appends to whatever
            // lists it is given.
            List<string> targetList = new List<string>();
            List<string> storageList = new List<string>();

            // Clearing first means a read failure leaves the list empty rather than showing stale
            // rows.
            this.lvTarget.Items.Clear();
            if (!XmlUtil.ReadTargetXML(ref targetList, ref storageList))
            {
                //XML読込エラーメッセージ
                MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Resources.Message05, "2001002");
                return;
            }
            // Each row pairs the i-th target with the i-th destination, so both lists are expected
            // to have the same length.
            for (int i = 0; i < targetList.Count; i++)
            {
                // The item's Text, the first column, is the TargetPath that btnEdit_Click and
                // btnDelete_Click hand on as the entry key.
                this.lvTarget.Items.Add(new ListViewItem(new string[] { targetList[i], storageList[i] }));
            }
        }

        /*======================================*/
        /* フォームコントロールイベント処理メソッド定義       */
        /*======================================*/

        /// <summary>
        /// フォームがロードされるときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            //監視設定情報ファイルがない場合は新規作成する
            if (!File.Exists(StringUtil.GetApplicationPath() + Path.DirectorySeparatorChar + "TargetsInfomation.xml"))
            {
                // The result is ignored; if creation fails, ReadTargetList then reports the load
                // error instead.
                XmlUtil.CreateNewXML("sf220pxInfo");
            }
            ReadTargetList();
        }

        /// <summary>
        /// 「新規登録」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            //サービスが監視できるのは100件まで
            if (!XmlUtil.IsDataCount(100))
            {
                // IsDataCount(100) is true only while the root holds fewer than 100 child nodes,
                // so with 100 entries no dialog opens.
                MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Resources.Message07, "2001003");
                return;
            }
            // An empty target path opens the edit dialog for a new entry.
            ShowEditData("");
        }

        /// <summary>
        /// 「編集」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item can be selected; with none selected the
            // click does nothing.
            if (this.lvTarget.SelectedItems.Count > 0)
            {
                ShowEditData(this.lvTarget.SelectedItems[0].Text);
            }
        }

        /// <summary>
        /// 監視設定編集画面を表示し、一覧を読み直す
        /// </summary>
        /// <param name="targetPath">監視フォルダ（新規登録時は空）</param>
        private void ShowEditData(string targetPath)
        {
            FormEditData form = new FormEditData(targetPath);
            // ShowDialog blocks until the dialog closes. A form shown modally is not disposed on
            // close, hence the explicit Dispose, and the list reloads whether or not anything was
            // saved.
            form.ShowDialog(this);
            form.Dispose();
            ReadTargetList();
        }

        /// <summary>
        /// 「削除」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lvTarget.SelectedItems.Count == 0)
            {
                return;
            }
            //削除前に確認する。
            if (!MessageBoxUtil.ShowMessageBoxYN("ScanFront Transfer Service Administrator", Resources.Message03))
            {
                return;
            }
            try
            {
                // Any exception from the XML update, not only the rethrown XML and file errors,
                // ends up in the failure message below.
                XmlUtil.DeleteTargetXML(this.lvTarget.SelectedItems[0].Text);
            }
            catch (Exception)
            {
                MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Resources.Message09, "2001003");
            }
            // The list reloads even after a failure, so it mirrors whatever the file now holds.
            ReadTargetList();
        }

        /// <summary>
        /// 「オプション」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOption_Click(object sender, EventArgs e)
        {
            FormEditOption form = new FormEditOption();
            form.ShowDialog(this);
            form.Dispose();
            // The list is re-read after this dialog too, like after every other dialog here.
            ReadTargetList();
        }

        /// <summary>
        /// 「バージョン情報」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            FormVersionInfo form = new FormVersionInfo();
            form.ShowDialog(this);
            form.Dispose();
            ReadTargetList();
        }

        /// <summary>
        /// 「閉じる」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // FormMain is the form passed to Application.Run, so closing it ends the message loop
            // and the program.
            this.Close();
        }
    }
}
