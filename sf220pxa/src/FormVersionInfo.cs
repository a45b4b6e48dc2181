/*
 * Shows a fixed-size information dialog. The constructor builds the designer controls, then
 * InitForm replaces the window title, the three caption labels and the button text with strings
 * from Resources. The three value labels keep whatever text the designer resources gave them. OK
 * closes the form.
 */
using System;
using System.Windows.Forms;
using sf220pxa.Properties;

namespace sf220pxa
{
    public partial class FormVersionInfo : Form
    {
        /*======================================*/
        /*	構築子                                  */
        /*======================================*/
        public FormVersionInfo()
        {
            // InitForm must run after the controls are created, because it overwrites their
            // designer captions.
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
            this.Text = Resources.FormLabel29; //バージョン情報
            //## ラベル設定
            this.lblProductName.Text       = Resources.FormLabel30; //製品名
            // Only the caption labels are set here, and each value label beside them keeps its
            // designer text.
            this.lblProductVersion.Text    = Resources.FormLabel31; //バージョン
            this.lblCopyright.Text         = Resources.FormLabel32; //コピーライト
            //## ボタン設定
            this.btnOK.Text                = Resources.FormLabel21; //OK
            //ボタンに初期のフォーカスを設定する
            this.AcceptButton = btnOK;
        }

        /*======================================*/
        /* フォームコントロールイベント処理メソッド定義       */
        /*======================================*/

        /// <summary>
        /// 「OK」ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //フォームを閉じる
            this.Close();
        }
    }
}
