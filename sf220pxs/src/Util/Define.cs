/*
 * Collects the shared constants: XML tag names of the settings files, the keys of the settings
 * Hashtable that FileMonitorProcess reads, folder and file names, service names and the polling
 * period. It also declares the MESSAGE_INFO record that carries the fields of a transfer log
 * entry.
 */
using System.Collections.Generic;

namespace sf220pxs.Util
{
    class Define
    {
        // TargetsInfomation.xmlのタグ
        public const string TargetFolderSetTag = "Target.Folder.Settings";    // 監視対象情報ファイルの格納場所

        // target.xmlの<TargetInfo>以下の情報のタグ
        public const string NetworkErrorListTag = "Network.ErrorCode.List";     // ネットワークエラーのエラーコード情報
        /// <summary>
        /// The value read under this tag is a file name. FileMonitorProcess appends network error
        /// lines to it, in the parent folder of the var folder.
        /// </summary>
        public const string NetworkErrorFileTag = "Debug.Filename";             // デバックファイル名情報

        // ファイルの文字列
        public const string UNCSymbol = @"\\";
        /// <summary>
        /// These tags double as the keys that the FileMonitorProcess constructor reads from its
        /// parameter Hashtable.
        /// </summary>
        public const string UserTag = "user";
        public const string PasswordTag = "password";
        public const string PathTag = "path";
        /// <summary>
        /// The values under the retry and interval keys must be integer strings, because the
        /// constructor parses them with int.Parse.
        /// </summary>
        public const string RetryTag = "retry";
        public const string IntervalTag = "interval";
        /// <summary>
        /// This key gives the temporary folder. Its parent also holds the Error folder and the
        /// network debug file.
        /// </summary>
        public const string VarPath = "varfolder";

        // XMLの列挙型定義
        public const string FindTargetTag = "TargetInfo";

        // フォルダの定義
        public const string VarFolder = "var";
        /// <summary>
        /// This name is appended to the parent of the var folder. For example, C:\app\var gives
        /// C:\app\Error.
        /// </summary>
        public const string ErrorFolder = "Error";

        public const string TargetXMLName = "target.xml";
        public const string TargetInfoXMLName = "TargetsInfomation.xml";

        /// <summary>
        /// This key gives the watched folder that FileMonitorProcess scans for new files.
        /// </summary>
        public const string TargetPathTag = "TargetPath";

        public const string TargetInfoRootTag = "sf220pxInfo";
        
        // サービスの名称
        public const string ProductName = "ScanFront Transfer Service Administrator";
        public const string ServiceName = "ScanFront Transfer Service";
        /// <summary>
        /// The polling period is in seconds. FileMonitorProcess multiplies it by 1000 for
        /// FileSystemWatcher.WaitForChanged.
        /// </summary>
        public const int PollingTime = 10;

        // メッセージの情報
        public struct MESSAGE_INFO
        {
            /// <summary>
            /// Every field is a string. The times come preformatted from
            /// StringUtil.GetDateToString, and the size is a byte count already turned into text.
            /// </summary>
            public string startTime;        // 解析開始時間
            public string endTime;          // 解析終了時間
            public string fileName;         // ファイル名
            public string fileSize;         // ファイルサイズ
            public string findPath;         // 監視先フォルダ
            public string storagePath;      // ファイル格納先フォルダ
            public string errorCode;        // エラーコード
        }
        // 暗号化鍵
        public const string EncryptKey = "YOUR_24_CHAR_ENCRYPT_KEY";
        public const string EncryptIV = "8CHAR_IV";

    }
}
