/*
 * Provides the path and text helpers shared by the service and the admin tool. SplitPathString and
 * GetDataFolder fold an absolute path into a subpath under a base folder, and GetTargetFolder
 * reverses that. GetDateToString produces either a display time or a compact 17-digit stamp, and
 * GetDateStrToPathStr turns the first form into the second. Other helpers check input lengths and
 * numbers, fill the x1 placeholder and format network error lines.
 */
using System;

namespace sf220pxs.Util
{
    class StringUtil
    {
        /// <summary>
        /// 指定したパスをスラッシュ「/」で区切り、文字列の配列を返す。
        /// </summary>
        /// <param name="value"></param>
        /// <returns>スラッシュで区切られた文字列の配列</returns>
        public static string[] SplitPathString(string value)
        {
            // Splits on the directory separator, turns the volume colon into a space and trims
            // each part. For example, C:\scan\in gives the parts C, scan and in.
            string[] strArray = value.Split(System.IO.Path.DirectorySeparatorChar);

            // スラッシュ内のスペースがあるか確認
            for (int i = 0; i < strArray.Length; ++i)
            {
                string outStr = strArray[i].Replace(System.IO.Path.VolumeSeparatorChar, ' ').Trim();
                strArray[i] = outStr;
            }
            return strArray;
        }

        /// <summary>
        /// スラッシュで区切られた文字列の配列にフォルダを追記する。
        /// </summary>
        /// <param name="value"></param>
        /// <returns>スラッシュのパスに区切られた文字列の配列</returns>
        public static string GetDataFolder(string target, string path)
        {
            // For example, target D:\var with path C:\scan gives D:\var\C\scan, so each watched
            // drive gets its own branch under the target.
            string data = target;

            try
            {
                string[] dataArray = StringUtil.SplitPathString(path);
                for (int i = 0; i < dataArray.Length; i++)
                {
                    data += System.IO.Path.DirectorySeparatorChar + dataArray[i];
                }

                return data;
            }
            catch(Exception f)
            {
                string errstr;
                errstr = f.StackTrace;
                return null;
            }
        }

        /// <summary>
        /// 監視対象フォルダのパスからターゲットのIDのパスのみ抽出
        /// </summary>
        /// <param name="value"></param>
        /// <returns>ターゲットのIDのパス</returns>
        public static string GetTargetFolder(string path, string basepath)
        {
            string data = null;
            
            try
            {
                // targetパス以下の部分のみ残す
                string cutStr = path.Replace(basepath, "").Trim();
                string[] dataArray = cutStr.Split(System.IO.Path.DirectorySeparatorChar);

                for (int i = 0; i < dataArray.Length; i++)
                {
                    // Part 0 is the empty text before the leading separator, so it is skipped. A
                    // remainder without any separator therefore returns null.
                    if (i == 1)
                    {
                        data = data + dataArray[i] + System.IO.Path.VolumeSeparatorChar + System.IO.Path.DirectorySeparatorChar;
                    }
                    else if (i != 0)
                    {
                        data = data + dataArray[i] + System.IO.Path.DirectorySeparatorChar;
                    }
                }

                return data;
            }
            catch(Exception e)
            {
                string errstr;
                errstr = e.StackTrace;
                return null;
            }
        }

        /// <summary>
        /// アプリケーションのパスを取得し、返却
        /// </summary>
        /// <returns></returns>
        public static string GetApplicationPath()
        {
            // The result is the folder of the entry executable, not the current working directory.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetEntryAssembly();
            string dirName = System.IO.Path.GetDirectoryName(myAssembly.Location); 
            return dirName;
        }

        /// <summary>
        /// 値の範囲を確認する
        /// </summary>
        /// <param name="value"></param>
        /// <returns>条件を満たすかのブール値</returns>
        public static bool IsInRange(string value, int max)
        {
            // Only the length in characters is checked, not the numeric value.
            if (value.Length > max)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 値が数値かを確認する
        /// </summary>
        /// <param name="value"></param>
        /// <returns>条件を満たすかのブール値</returns>
        public static bool IsNum(string value)
        {
            try
            {
                // Text that is not a number, too large for an int, or null gives false.
                int.Parse(value);
                return true;
            }
            catch(Exception f)
            {
                string errstr;
                errstr = f.StackTrace;
                return false;
            }
        }

        /// <summary>
        /// エラーメッセージを作成する
        /// </summary>
        /// <param name="message">
        /// エラーメッセージ
        /// </param>
        /// <param name="errorcode">
        /// エラーコード番号
        /// </param>
        /// <returns>
        /// エラーメッセージ + エラーコード
        /// </returns>
        public static string CreateErrorMessage(string message, string errorcode)
        {
            try
            {
                // Every "x1" in the message is replaced, not only the first.
                string ret_str = message.Replace("x1", errorcode);
                return ret_str;
            }
            catch
            {
                return message;
            }
        }

        /// <summary>
        /// DateTime型の時間をログ形式の文字列へ変換する
        /// </summary>
        /// <param name="date">
        /// 日付
        /// </param>
        /// <returns>
        /// yyyymmddhhmmss.xxx形式※
        /// </returns>        
        public static string GetDateToString(DateTime date, bool stringtype)
        {
            string datestring = null;

            if (stringtype)
            {
                // The display form is yyyy/MM/dd HH:mm:ss followed by a dot and three-digit
                // milliseconds.
                datestring = string.Format("{0:yyyy/MM/dd HH:mm:ss}.{1:000}",date, date.Millisecond);
            }else
            {
                // The compact form is 17 digits, yyyyMMddHHmmssfff, which MoveErrorFile uses as
                // its folder name.
                datestring = date.Year.ToString().PadLeft(4, '0')
                         + date.Month.ToString().PadLeft(2, '0')
                         + date.Day.ToString().PadLeft(2, '0')
                         + date.Hour.ToString().PadLeft(2, '0')
                         + date.Minute.ToString().PadLeft(2, '0')
                         + date.Second.ToString().PadLeft(2, '0')
                         + date.Millisecond.ToString().PadLeft(3, '0');
            }
            return datestring;
        }

        public static string GetDateStrToPathStr(string date)
        {
            string pathstr = date;

            // Removing the slashes, colons, dot and space turns the display form of
            // GetDateToString into its compact form.
            pathstr = pathstr.Replace("/", "");
            pathstr = pathstr.Replace(":", "");
            pathstr = pathstr.Replace(".", "");
            pathstr = pathstr.Replace(" ", "");

            return pathstr;
        }

        /// <summary>
        /// ネットワークエラー情報のログ形式作成
        /// </summary>
        /// <param name="value">移送先のパス、ユーザー名、パスワード、エラーコード</param>
        /// <param name="all"></param>
        /// <returns>
        ///○○形式
        /// PATH = XXXXXXXXXXXXXXXX、USERID = XXXXXXXXXXXXXXXX
        /// </returns>
        public static string GetErrorLogFormat(string path, string user, string pass, int errorcode)
        {
            try
            {
                string time = GetDateToString(System.DateTime.Now, true);
                time += " - ";
                time += path;
                time += " : ";
                time += "UserName = " + user;
                time += ", ";
                // A null or empty password is passed through as it is. Any other password is
                // written as eight asterisks whatever its length.
                time += "Password = " + (string.IsNullOrEmpty(pass) ? pass : "********");
                time += ", ";
                time += "ErrorCode = " + errorcode.ToString();
                
                return time;
            }
            catch
            {
                // On failure an empty string is returned, and OutNetworkErrorLog then writes an
                // empty line.
                return "";
            }
        }
    }
}
