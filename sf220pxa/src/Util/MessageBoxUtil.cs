/*
 * Static helpers wrap MessageBox.Show in three fixed styles: an error box with one OK button, an
 * information box with one OK button, and a Yes/No question box. The error variant first passes
 * the message and code through StringUtil.CreateErrorMessage and shows that result. Callers pass
 * the caption each time.
 */
using System.Windows.Forms;


namespace sf220pxa.Util
{
    /// <summary>
    /// The class has no state, and every member is static.
    /// </summary>
    class MessageBoxUtil
    {
        /// <summary>
        ///  エラーメッセージを表示する
        /// </summary>
        /// <param name="caption">タイトル</param>
        /// <param name="message">表示するメッセージ</param>
        /// <param name="errcode">エラーコード</param>
        public static void ShowErrorMessageBox(string caption,
                    string message,
                string errcode)
        {
            //エラーコードの作成
            string messageError = StringUtil.CreateErrorMessage(message, errcode);

            // The box shows the combined message and code from StringUtil rather than the raw
            // message.
            MessageBox.Show(messageError,
                           caption,
                           MessageBoxButtons.OK,
                           MessageBoxIcon.Error,
                           MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// メッセージボックスを出力する
        /// </summary>
        /// <param name="caption">タイトル</param>
        /// <param name="message">表示するメッセージ</param>
        public static void ShowMessageBox(string caption,
            string message)
        {
            // The message is shown exactly as passed, without an error code.
            MessageBox.Show(message,
                            caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// YNメッセージボックスを出力する
        /// </summary>
        /// <param name="caption">タイトル</param>
        /// <param name="message">表示するメッセージ</param>
        /// <returns></returns>
        public static bool ShowMessageBoxYN(string caption,
            string message)
        {
            // Only the Yes button maps to true, so callers treat No as a cancel.
            if (MessageBox.Show(message,
                               caption,
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question) == DialogResult.Yes)
            {

                return true;
            }

            // Any result other than Yes falls through to here.
            return false;
        }
    }
}
