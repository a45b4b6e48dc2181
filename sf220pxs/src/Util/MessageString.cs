/*
 * Holds the Japanese message texts of the admin tool as constants: confirmations, error notices
 * and service status reports. Placeholders marked x1 to x7 are filled in by replacing text.
 */
using System;

namespace sf220pxs.Util
{
    /// <summary>
    /// Message18 and Message19 use x1 to x7 in the same order as the fields of Define.MESSAGE_INFO:
    /// start time, end time, file name, size, watched folder, storage folder and error code.
    /// </summary>
    class MessageString
    {
        // 設定登録
        public const string Message01 = "指定の情報で監視設定情報の登録を行います。よろしいですか？";
        /// <summary>
        /// StringUtil.CreateErrorMessage replaces only "x1", so the "(x)" markers in these messages
        /// pass through it unchanged.
        /// </summary>
        public const string Message02 = "指定の情報で監視設定情報の変更を行います。よろしいですか？";
        public const string Message03 = "選択されている監視設定情報の削除を行います。よろしいですか？";
        public const string Message04 = "指定の情報で監視設定情報フォルダの変更を行います。よろしいですか？";
        public const string Message05 = "監視設定情報が不正です。監視設定情報ファイルの確認を行ってください。(x)";
        public const string Message06 = "入力情報が不正です。入力情報の確認を行ってください。(x)";
        public const string Message07 = "監視設定情報の登録に失敗しました。該当のファイルの確認を行い、再度登録処理を行ってください。(x)";
        public const string Message08 = "監視設定情報の変更に失敗しました。該当のファイルの確認を行い、再度変更処理を行ってください。(x)";
        public const string Message09 = "監視設定情報の削除に失敗しました。該当のファイルの確認を行い、再度削除処理を行ってください。(x)";
        public const string Message10 = "監視設定情報フォルダの変更に失敗しました。該当のファイルの確認を行い、再度変更処理を行ってください。(x)";
        public const string Message11 = "監視設定情報が更新されました。ScanFront 220 Proxy Serviceの再起動を行います。よろしいですか？";
        public const string Message12 = "ScanFront 220 Proxy Serviceの再起動が終了しました。";
        public const string Message13 = "ScanFront 220 Proxy Serviceの再起動に失敗しました。Windowsイベントログよりエラーの内容を確認し、再度サービスの起動を行ってください。 (x)";
        public const string Message14 = "ScanFront 220 Proxy Serviceが起動されました。";
        public const string Message15 = "ScanFront 220 Proxy Serviceが停止されました。";
        /// <summary>
        /// The x1 here receives the error code through StringUtil.CreateErrorMessage, which
        /// replaces every "x1" in the text.
        /// </summary>
        public const string Message16 = "ScanFront 220 Proxy Serviceの起動中に失敗しました。\nエラーコード　:　x1";
        public const string Message17 = "ScanFront 220 Proxy Serviceの停止中に失敗しました。\nエラーコード　：　x1";
        public const string Message18 = "ファイル転送処理が行われました。\n開始時刻 : x1\n終了時刻 : x2\nファイル名 : x3\nファイルサイズ：x4 Byte\n監視先フォルダ　：x5\nファイル格納フォルダ　：x6";
        public const string Message19 = "ファイル転送処理に失敗しました。\n開始時刻 : x1\n終了時刻 : x2\nファイル名 : x3\nファイルサイズ：x4 Byte\n監視先フォルダ　：x5\nファイル格納フォルダ　：x6\nエラーコード : x7";


    }
}
