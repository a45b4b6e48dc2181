/*
 * Edits a single setting, the transfer destination folder, stored under the key
 * "Target.Folder.Settings" through XmlUtil. On Load the stored value is read into m_TargetPath,
 * which serves as the baseline, and is shown in the text box. TextChanged enables OK only while
 * the text differs from that baseline. The browse button fills the text box from a folder picker.
 * OK asks for confirmation, writes a non-empty path and closes. A No answer or an empty path keeps
 * the dialog open, and an exception triggers an attempt to write the baseline back.
 */
using System;
using System.Windows.Forms;
using sf220pxa.Properties;
using System.ServiceProcess;
using sf220pxa.Util;

namespace sf220pxa
{
    public partial class FormEditOption : Form
    {
        /*======================================*/
        /* フィールド定義                                */
        /*======================================*/
        private string m_TargetPath; //転送先設定

        /*======================================*/
        /*	構築子                                  */
        /*======================================*/
        public FormEditOption()
        {
            // The controls must exist before InitForm runs, and InitForm then replaces the
            // captions that the designer resources applied.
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
            this.Text                      = Resources.FormLabel25; //オプション編集
            //## ラベル設定
            this.lblTargetPathSetting.Text = Resources.FormLabel27; //転送先設定
            //## ボタン設定
            this.btnTargetReference.Text   = Resources.FormLabel28; //参照
            // The OK and Cancel captions come from the same resource keys that the version dialog
            // uses.
            this.btnOK.Text                = Resources.FormLabel21; //OK
            this.btnCancel.Text            = Resources.FormLabel22; //キャンセル
            //ボタンに初期のフォーカスを設定する
            this.AcceptButton = btnOK;
            // Escape presses btnCancel, whose designer DialogResult of Cancel and its Click
            // handler both close the form.
            this.CancelButton = btnCancel;
        }        

        /*======================================*/
        /* フォームコントロールイベント処理メソッド定義       */
        /*======================================*/

        /// <summary>
        /// 「キャンセル」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //フォームを閉じる
            this.Close();
        }

        /// <summary>
        /// 「参照」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTargetReference_Click(object sender, EventArgs e)
        {
            // The picker always opens at the root of drive C rather than at the current text box
            // value.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = @"C:\" ; //初期のフォルダパス
            dialog.Description  = Resources.Message18; //UNCパスで転送先ディレクトリを指定する。
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The text box changes only when the picker returns OK, and the assignment raises
                // TextChanged, which enables OK if the new path differs from the baseline.
                txtTargetFolder.Text = dialog.SelectedPath;
            }
            dialog.Dispose(); //フォルダブラウザ終了
        }

        /// <summary>
        /// 「OK」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //転送先ディレクトリ
            string textTargetPath = this.txtTargetFolder.Text;

            //更新前にあらかじめ確認メッセージを表示させる
            try
            {
                //更新前に確認する。
                if (!MessageBoxUtil.ShowMessageBoxYN("ScanFront Transfer Service Administrator", Resources.Message04)) 
                {
                    // Resetting DialogResult to None keeps a modal dialog open after the handler
                    // returns, so the user can keep editing.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Only null or "" is rejected, so a path of spaces alone passes and is written.
                if (!string.IsNullOrEmpty(textTargetPath))
                {
                    XmlUtil.EditWriteXML("Target.Folder.Settings", textTargetPath);
                }
                else
                {
                    //転送先設定が空白です。
                    MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Resources.Message06, "2001001");					

                    //フォームを閉じない。
                    this.DialogResult = DialogResult.None;
                    // Focus moves back to the empty box so the user can type a path straight away.
                    txtTargetFolder.Focus();
                    return;
                }

                //フォームを閉じる
                this.Close();
            }
            catch
            {
                // This attempts to restore the baseline read at Load, and a failure of that
                // restore is swallowed. The finally block still always shows error 2001003 and
                // keeps the dialog open.
                try
                {
                    //例外が起こったときに元に戻す。
                    XmlUtil.EditWriteXML("Target.Folder.Settings", this.m_TargetPath);
                }
                catch
                {
                }
                finally 
                {
                    //転送先設定の変更に失敗しました。詳細はログを確認してください。
                    MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Resources.Message10, "2001003");					
                    //フォームを閉じない。
                    this.DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// フォームがロードされるときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormEditOption_Load(object sender, EventArgs e)
        {
            // A read failure shows error 2001002 and leaves m_TargetPath null. OK then keeps its
            // designer state, and TextChanged treats any text as a change.
            try
            {
                //xmlファイルから転送先設定を読込
                string text_TargetPath = XmlUtil.ReadXML("Target.Folder.Settings");

                //読み込んだファイルを保存する
                this.m_TargetPath = text_TargetPath;
                //画面に設定する。
                this.txtTargetFolder.Text = text_TargetPath;

                // m_TargetPath was set before the text box, so the TextChanged raised by that
                // assignment already saw equal values. This line also covers the case where the
                // text did not change and no event fired.
                this.btnOK.Enabled = false; //保存ボタンのOFF設定
            }
            catch (Exception)
            {
                //XML読込エラーメッセージ
                MessageBoxUtil.ShowErrorMessageBox("ScanFront Transfer Service Administrator", Resources.Message05, "2001002");
            }
        }

        /// <summary>
        /// 「転送先設定」テキストボックスのテキストが更新されたイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTargetFolder_TextChanged(object sender, EventArgs e)
        {
            // string.Equals is ordinal and case-sensitive, so changing "C:\Data" to "c:\data"
            // counts as a change and enables OK.
            if (!txtTargetFolder.Text.Equals(this.m_TargetPath))
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                // Typing the original path back exactly disables OK again.
                this.btnOK.Enabled = false;
            }
        }
    }
}
