/*
 * Runs the polling loop of the transfer service. Each pass waits up to the polling time for a
 * change in the watched folder, connects to the destination share, retries parked failures, and
 * then moves every file from the watched folder through the temporary folder to the share. A file
 * that fails is parked in a dated subfolder of the error folder. It is tracked in a Hashtable
 * keyed by its parked path, and each entry holds a retry count, the seconds waited since the last
 * attempt, log data and a result flag. RetryFileMove updates those entries before new files are
 * moved, and DeleteErrorInfo then removes the finished ones and logs them, so these steps must run
 * in that order within a pass. The loop ends when m_IsRun turns false, and the share is then
 * disconnected.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using sf220pxs.Util;

namespace sf220pxs
{
    class FileMonitorProcess
    {
        private string m_ReceivePath;           // 監視フォルダのパス
        private string m_MovePath;              // 移送先のパス
        private string m_VarPath;               // ファイル一次保存先パス
        /// <summary>
        /// This is the Error folder beside the var folder. It is built once, from the parent of the
        /// var path.
        /// </summary>
        private string m_ErrorPath;             // エラーファイル保存先パス

        /// <summary>
        /// The user name and password are null when the setting is empty, and they are passed as
        /// they are to NetworkConnect.ConnectDisk.
        /// </summary>
        private string m_UserName;              // 認証情報ユーザー名
        private string m_Password;              // 認証情報パスワード
        /// <summary>
        /// m_Retry is the most retry attempts allowed per parked file. m_Interval is the number of
        /// seconds a parked file must wait between attempts.
        /// </summary>
        private int m_Retry;                    // リトライ回数
        private int m_Interval;                 // リトライ時間

        /// <summary>
        /// Run loops while this is true. IsFolderExists clears it when the watched folder is gone.
        /// </summary>
        public bool m_IsRun;                    // サービス起動フラグ
        /// <summary>
        /// This is false when either the retry count or the interval is 0. Failures are then logged
        /// at once and never queued.
        /// </summary>
        public bool m_RetryFlg;                 // リトライフラグ
        /// <summary>
        /// Once CheckNetworkErrorCode finds a returned code in the configured list, this flag is
        /// cleared, and later passes skip the connection attempt. Nothing in this class sets it
        /// back to true.
        /// </summary>
        public bool m_ConnectFlg;               // ネットワーク接続不良フラグ

        /// <summary>
        /// Builds the settings from the Hashtable. Missing entries for the var path, retry or
        /// interval make this constructor throw.
        /// </summary>
        public FileMonitorProcess(Hashtable param)
        {
            m_ReceivePath = (string)param[Define.TargetPathTag];
            m_MovePath = (string)param[Define.PathTag];

            m_VarPath = (string)param[Define.VarPath];
            // The error path is derived from the var path, so the var path must have a parent
            // folder.
            m_ErrorPath = System.IO.Directory.GetParent(m_VarPath).ToString();

            m_ErrorPath = m_ErrorPath + Path.DirectorySeparatorChar + Define.ErrorFolder;

            if (string.IsNullOrEmpty((string)param[Define.UserTag]))
            {
                m_UserName = null;
            }
            else
            {
                m_UserName = (string)param[Define.UserTag];
            }

            if (string.IsNullOrEmpty((string)param[Define.PasswordTag]))
            {
                m_Password = null;
            }
            else
            {
                m_Password = (string)param[Define.PasswordTag];
            }

            // int.Parse throws on a missing or non-numeric value, so the object is never created
            // with unparsed retry settings.
            m_Retry = int.Parse((string)param[Define.RetryTag]);
            m_Interval = int.Parse((string)param[Define.IntervalTag]);

            m_IsRun = true;
            if (m_Retry == 0 || m_Interval == 0)
            {
                m_RetryFlg = false;
            }
            else
            {
                m_RetryFlg = true;
            }

            this.m_ConnectFlg = true;
        }

        /// <summary>
        /// Each pass of the loop runs in this order: wait, connect, retry the parked files, move
        /// the new files, then prune the parked list. The parked list, errorInfo, lives only inside
        /// this call.
        /// </summary>
        public void Run()
        {
            Hashtable errorInfo = new Hashtable();
            
            // The watcher never raises events. It is used only through the blocking WaitForChanged
            // call as a timed wait that ends early when something changes.
            FileSystemWatcher watcher = new FileSystemWatcher();

            Stopwatch stopWatcher = new Stopwatch();
            int retCode = 0;

            // If the watched folder is missing at start, IsFolderExists clears m_IsRun, so the
            // loop is skipped and only the disconnect runs.
            if (IsFolderExists())
            {
                watcher.Path = this.m_ReceivePath;
                watcher.Filter = "";
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;
                watcher.IncludeSubdirectories = false;
                // A buffer of 4096 bytes is the minimum that FileSystemWatcher accepts.
                watcher.InternalBufferSize = 4096;
            }

            // The loop is re-checked once per pass. IsFolderExists can end it when the watched
            // folder disappears between passes.
            while (true == m_IsRun)
            {
                // ポーリング時間を変更
                int pollingTime = Define.PollingTime;   // デフォルトの待受時間
                // The wait is shortened only while files are parked. For example, with a retry
                // interval of 5 seconds the wait is 5 seconds, not 10.
                if (errorInfo.Count > 0)
                {
                    pollingTime = GetPollingTime();
                }
                else
                {
                    pollingTime = Define.PollingTime;
                }

                // The stopwatch times the actual wait, so the retry counters advance by the
                // seconds that really passed when the wait ends early.
                stopWatcher.Start();

                // 指定したディレクトリのイベントを待ち受け
                WaitForChangedResult result = watcher.WaitForChanged(WatcherChangeTypes.All, pollingTime * 1000);
                stopWatcher.Stop();

                // ネットワーク接続を行う
                if (m_ConnectFlg)
                {
                    // 移送先フォルダに接続しているかのチェック
                    retCode = NetworkConnect.ConnectDisk(this.m_MovePath, this.m_UserName, this.m_Password);
                    // The network code is checked first, so a listed code stops all later
                    // connection attempts, even while the current one is still logged below.
                    CheckNetworkErrorCode(retCode);
                    // Any nonzero result is appended to the network debug file, if one is
                    // configured.
                    if (NetworkErrorCode.NO_ERROR != retCode)
                    {
                        OutNetworkErrorLog(retCode);
                    }
                }

                // リトライ処理
                if (this.m_RetryFlg)
                {
                    long progressTime = 0;  // 監視処理の経過時間

                    // 監視処理により処理したfalse
                    if (result.TimedOut)
                    {
                        // A timeout credits the full polling time without reading the stopwatch.
                        progressTime = pollingTime;
                    }
                    else
                    {
                        // Math.Round on a decimal rounds half to even. For example, 2600 ms gives
                        // 3 seconds, 2500 ms gives 2, and 400 ms gives 0.
                        progressTime =(long)System.Math.Round((decimal)stopWatcher.ElapsedMilliseconds / 1000);
                    }
                    // Retries run before the new files are moved. DeleteErrorInfo at the end of
                    // the pass then sees both the retry results and the new failures.
                    RetryFileMove(ref errorInfo, (int)progressTime);
                }

                // The stopwatch accumulates across Start and Stop calls, so it must be reset
                // before the next wait.
                stopWatcher.Reset();

                // 移送処理開始時刻
                DateTime startTime = System.DateTime.Now;

                // ファイルを移送
                if (IsFolderExists())
                {
                    // GetFiles lists only top-level files, so subfolders of the watched folder are
                    // never transferred.
                    string[] files = Directory.GetFiles(this.m_ReceivePath);
                    for (int i = 0; i < files.Length; i++)
                    {
                        string receivePathData = null;
                        string varPathData = null;
                        string movePathData = null;

                        string srcFilename = Path.GetFileName(files[i]);
                        // All three paths reuse the bare file name, so a file keeps its name in
                        // the var folder and on the share.
                        receivePathData = this.m_ReceivePath + Path.DirectorySeparatorChar + srcFilename;
                        varPathData = this.m_VarPath + Path.DirectorySeparatorChar + srcFilename;
                        movePathData = this.m_MovePath + Path.DirectorySeparatorChar + srcFilename;

                        // A file that could not be parked is already queued under its path here,
                        // and RetryFileMove moves it.
                        if (errorInfo.ContainsKey(receivePathData))
                        {
                            continue;
                        }

                        // The size is read while the file is still in the watched folder. All
                        // files in one pass share the same start time.
                        Hashtable logInfo = CreateFileInfo(startTime, receivePathData);
                        // 検出したファイルを監視フォルダから一時格納場所へ移送する。
                        if (MoveFile(receivePathData, varPathData))
                        {
                            // 一時格納場所から移送先へ移送する。
                            if (MoveFile(varPathData, movePathData))
                            {
                                // Only a file that reached the share through both moves is logged
                                // here. Files that succeed on a retry are logged by
                                // DeleteErrorInfo.
                                OutSuccessfulLog(movePathData, logInfo); // 成功ログ 
                            }
                            else
                            {
                                // 移動したファイルをerrorInfoに登録
                                AddErrorInfo(ref errorInfo, varPathData, logInfo);
                            }
                        }
                        else
                        {
                            // 移動したファイルをerrorInfoに登録
                            AddErrorInfo(ref errorInfo, receivePathData, logInfo);
                        }
                    }

                    // リトライ後の連想配列をチェックし、移送に成功したものは削除、失敗したものはエラーログに登録する。
                    DeleteErrorInfo(ref errorInfo);
                }
            }
            // サービス終了時にドライブの切断
            NetworkConnect.DisConnectDisk(m_MovePath);
        }

        /// <summary>
        /// Waits up to the polling time until the source can be opened with FileShare.None, meaning
        /// no other process still holds it open. It then closes the file and moves it. It returns
        /// false when the source is missing, stays held open, or the close or the move throws.
        /// </summary>
        private bool MoveFile(string srcpath, string movepath)
        {
            Stream stream = null;
            int count = 0;
            try
            {
                do
                {
                    try
                    {

                        // A missing source ends the loop with the stream still null. Nothing is
                        // moved, and the method returns false.
                        if (!System.IO.File.Exists(srcpath))
                        {
                            break;
                        }

                        // Each failed open is retried after a one-second sleep, for up to the
                        // polling time.
                        stream = System.IO.File.Open(srcpath, System.IO.FileMode.Open,
                            System.IO.FileAccess.Read, System.IO.FileShare.None);

                        if (null != stream)
                        {
                            break;
                        }

                    }
                    catch
                    {
                        Thread.Sleep(1000);
                    }
                } while (null == stream && ++count < Define.PollingTime);

                if (null != stream)
                {
                    // The file's own handle must be closed first, because File.Move cannot move a
                    // file that is open.
                    stream.Close();
                    // File.Move throws when the target already exists or cannot be reached. The
                    // outer catch turns that into false.
                    System.IO.File.Move(srcpath, movepath);
                }

                return null != stream;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 移送に失敗したファイルの再移送処理
        /// </summary>
        /// <param name="errorInfo">移送に失敗したファイルの情報</param>
        /// <param name="progressTime">監視処理の経過時間</param>
        private void RetryFileMove(ref Hashtable errorInfo, int progressTime)
        {
            // foreach内でコンテナの変更ができないのでクローンを作成
            Hashtable cloneInfo = (Hashtable)errorInfo.Clone();
            // The loop enumerates a clone while EditErrorInfo writes to the original. The value
            // Hashtables are shared by both, so the edits are visible to DeleteErrorInfo.
            try
            {
                IDictionaryEnumerator _enum = cloneInfo.GetEnumerator();
                while (_enum.MoveNext())
                {
                    // リトライ回数、リトライ時間を取得
                    Hashtable paramInfo = (Hashtable)_enum.Value;
                    // retry counts failed attempts so far, and interval counts the seconds waited
                    // since the last attempt. For example, with m_Interval 60 and 10-second
                    // passes, interval climbs 10, 20 and so on to 50, and the next pass attempts
                    // the move because 50 + 10 >= 60. Entries whose retry already equals m_Retry
                    // are left untouched here.
                    int retry = (int)paramInfo["retry"];
                    int interval = (int)paramInfo["interval"];

                    // リトライ回数が設定回数より小さい場合
                    if (retry + 1 <= this.m_Retry)
                    {
                        // リトライ時間が上限時間より大きい場合
                        if (interval + progressTime >= this.m_Interval)
                        {
                            // 再度ファイルのコピーを行う
                            try
                            {
                                // The key is the file's current path: its dated error subfolder,
                                // or its earlier path if parking failed.
                                string p = (string)_enum.Key;
                                string p_move = this.m_MovePath + Path.DirectorySeparatorChar + Path.GetFileName(p);

                                // A retry moves the file straight to the share, without passing
                                // through the var folder.
                                File.Move(p, p_move);
                                // After a successful move, the dated error subfolder that held the
                                // file is deleted once it has no entries left.
                                string p_dir = System.IO.Directory.GetParent(p).ToString();
                                if (System.IO.Directory.GetParent(p_dir).ToString() == this.m_ErrorPath &&
                                    System.IO.Directory.GetFileSystemEntries(p_dir).Length == 0)
                                {
                                    System.IO.Directory.Delete(p_dir, true);
                                }

                                // Success is recorded with zeroed counters. DeleteErrorInfo
                                // removes the entry and writes the success log later in the same
                                // pass.
                                EditErrorInfo(ref errorInfo, (string)_enum.Key, 0, 0, true);
                            }
                            catch
                            {
                                // 失敗
                                interval = 0;
                                // A failed attempt restarts the wait from 0 and uses up one retry.
                                // When retry reaches m_Retry, DeleteErrorInfo gives up on the
                                // file.
                                retry = retry + 1;

                                EditErrorInfo(ref errorInfo, (string)_enum.Key, retry, interval, false);
                            }
                        }
                        else
                        {
                            // The entry is not yet due, so the wait grows by this pass's elapsed
                            // seconds.
                            interval = interval + progressTime;
                            EditErrorInfo(ref errorInfo, (string)_enum.Key, retry, interval, false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here ends the walk over the remaining entries. Their counters stay
                // unchanged until the next pass.
                string e_str;
                e_str = e.StackTrace;
            }
        }

        /// <summary>
        /// 移送に失敗した場合の管理対象ファイルの情報を連想配列に登録
        /// </summary>
        /// <param name="errorinfo">移送に失敗したファイルの情報</param>
        /// <param name="filename">対象ファイルのフルパス</param>
        /// <param name="logInfo">ログ情報</param>
        private void AddErrorInfo(ref Hashtable errorinfo, string filename, Hashtable logInfo)
        {
            // The file is parked under Error\<17-digit start time>. The key is the parked path, or
            // the original path when parking fails.
            string retValue = MoveErrorFile(filename, StringUtil.GetDateToString((DateTime)logInfo["StartTime"], false));

            // With retry enabled, the file is queued with zero counters. Without retry, the
            // failure is logged at once and the file stays parked.
            if (m_RetryFlg)
            {
                Hashtable param = new Hashtable();
                param.Add("retry", 0);
                param.Add("interval", 0);
                param.Add("LogInfo", logInfo);
                param.Add("Result", false);

                // Hashtable.Add throws if this key is already present.
                errorinfo.Add(retValue, param);
            }
            else
            {
                // 危険信号Log (リトライなしの場合のみログ出力)
                OutErrorLog(filename, logInfo, "1001007");         // 1001007 -> 移送失敗
            }
        }

        /// <summary>
        /// 移送に失敗した管理対象ファイルの情報の編集
        /// </summary>
        /// <param name="errorinfo">移送に失敗したファイルの情報</param>
        /// <param name="filename">対象ファイルのフルパス</param>
        /// <param name="retry">リトライ回数</param>
        /// <param name="interval">リトライ経過時間</param>
        /// <param name="result">移送結果</param>
        private void EditErrorInfo(ref Hashtable errorinfo, string filename, int retry, int interval, bool result)
        {
            // Without retry nothing is queued, so there is nothing to edit.
            if (m_RetryFlg)
            {
                Hashtable param = (Hashtable)errorinfo[filename];
                param["retry"] = retry;
                param["interval"] = interval;
                param["Result"] = result;

                // The stored value is the same Hashtable that was fetched and changed in place
                // above, so this assignment only rewrites the same reference.
                errorinfo[filename] = param;
            }
        }

        /// <summary>
        /// 移送に失敗したファイルを連想配列から削除し、ログで確認できるようにする。
        /// </summary>
        /// <param name="errorinfo">移送に失敗したファイルの情報</param>
        private void DeleteErrorInfo(ref Hashtable errorinfo)
        {
            // delInfo is walked while entries are removed from cloneInfo. errorinfo is then
            // replaced by the pruned copy through the ref parameter.
            if (m_RetryFlg)
            {
                //  冗長区間の連想配列を受け取り
                Hashtable delInfo = (Hashtable)errorinfo.Clone();

                //  foreach内でコンテナの変更ができないのでクローンを作成
                Hashtable cloneInfo = (Hashtable)errorinfo.Clone();

                IDictionaryEnumerator _enum = delInfo.GetEnumerator();

                while (_enum.MoveNext())
                {
                    // リトライの実行結果を取得
                    Hashtable paramInfo = (Hashtable)_enum.Value;
                    // Each entry's Result was set by RetryFileMove in this pass, or is still false
                    // for a file queued in this pass.
                    bool result = (bool)paramInfo["Result"];

                    // 移送処理の結果が成功の場合 -> 連想配列から対象ファイルを削除 [成功ログを出力]
                    if (result)
                    {
                        // A file that succeeded is dropped and logged. The log uses only the file
                        // name from the key path.
                        cloneInfo.Remove((string)_enum.Key);
                        OutSuccessfulLog((string)_enum.Key, (Hashtable)paramInfo["LogInfo"]);
                    
                    }
                    else
                    {
                        // A failed entry stays queued until its retry count reaches m_Retry
                        // exactly. For example, with m_Retry 3 it is dropped after the third
                        // failed retry, and the failure is logged once.
                        int retry = (int)paramInfo["retry"];

                        // リトライの回数の上限を越えたファイルは連想配列の情報を削除 [危険信号ログにファイルパスを出力]
                        if (this.m_Retry == retry)
                        {
                            cloneInfo.Remove((string)_enum.Key);                            
                            OutErrorLog((string)_enum.Key, (Hashtable)paramInfo["LogInfo"], "1001007");         // 1001007 -> 移送失敗
                        }
                    }
                }
                // エラー情報を更新
                errorinfo = cloneInfo;
            }
        }
        /// <summary>
        /// ログ出力(ファイル移送成功時のみ出力)
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <param name="LogInfo">ログ情報(移送処理開始時間、ファイルサイズ)</param>
        private void OutSuccessfulLog(string filename, Hashtable LogInfo)
        {
            // メッセージ情報を取得
            Define.MESSAGE_INFO info = new Define.MESSAGE_INFO();
            // Only the file name goes into the log. The folders come from the settings, not from
            // the path passed in.
            info.fileName = System.IO.Path.GetFileName(filename);
            info.fileSize = (string)LogInfo["FileSize"];
            info.startTime = StringUtil.GetDateToString((DateTime)LogInfo["StartTime"], true);
            info.storagePath = this.m_MovePath;
            info.findPath = this.m_ReceivePath;
            // The end time is the moment of logging, which for a retried file can be long after
            // the start time.
            info.endTime = StringUtil.GetDateToString(System.DateTime.Now, true);

            string formatMessage;

            // The message template comes from the project's resources, and MessageFactory fills it
            // from the info fields.
            formatMessage = MessageFactory.CreateLogMessage(Properties.Resources.Message05, info);
            EventLogUtil.WriteEventLog(formatMessage);
        }

        /// <summary>
        /// ログ出力(ファイル移送失敗時のみ出力)
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <param name="LogInfo">ログ情報(移送処理開始時間、ファイルサイズ)</param>
        /// <param name="errorcode">エラーコード</param>
        private void OutErrorLog(string filename, Hashtable LogInfo, string errorcode)
        {
            // メッセージ情報を取得
            Define.MESSAGE_INFO info = new Define.MESSAGE_INFO();
            // This is built the same way as the success entry, plus the error code, and it is
            // written as an error event.
            info.fileName = Path.GetFileName(filename);
            info.fileSize = (string)LogInfo["FileSize"];
            info.startTime = StringUtil.GetDateToString((DateTime)LogInfo["StartTime"], true);
            info.storagePath = this.m_MovePath;
            info.findPath = this.m_ReceivePath;
            info.endTime = StringUtil.GetDateToString(System.DateTime.Now, true);
            info.errorCode = errorcode;

            string formatMessage;

            formatMessage = MessageFactory.CreateErrorLogMessage(Properties.Resources.Message06, info);
            EventLogUtil.WriteErrorEventLog(formatMessage);
            
        }

        /// <summary>
        /// 指定したファイルのパスがどこに存在しているかを調査し、パスを返す。
        /// </summary>
        /// <param name="filepath">指定するファイルパス</param>
        /// <param name="starttime">移送処理開始時刻</param>
        /// <returns>対象ファイルが存在するパス</returns>
        private string GetExistFileName(string filepath, string starttime)
        {
            // Looks for the file by name in the watched folder, the var folder, the share and the
            // dated error subfolder, in that order. It returns the first path that exists, or an
            // empty string when none is found or a check throws.
            char p = Path.DirectorySeparatorChar;
            string pathstr = p.ToString();

            try
            {
                string filename = Path.GetFileName(filepath);

                string receivePathData = this.m_ReceivePath + pathstr + filename;
                string varPathData = this.m_VarPath + pathstr + filename;
                string movePathData = this.m_MovePath + pathstr + filename;
                // starttime must be in the display form, yyyy/MM/dd HH:mm:ss.fff.
                // GetDateStrToPathStr strips its separators so that it matches MoveErrorFile's
                // folder name.
                string errorPathData = this.m_ErrorPath + pathstr + StringUtil.GetDateStrToPathStr(starttime) + pathstr + filename;

                // 監視フォルダで存在するか
                if (File.Exists(receivePathData))
                {
                    return receivePathData;
                }

                // 一次退避フォルダで存在するか
                if (File.Exists(varPathData))
                {
                    return varPathData;
                }

                // 移送先フォルダで存在するか
                if (File.Exists(movePathData))
                {
                    return movePathData;
                }

                // エラーファイル退避フォルダで存在するか
                if (File.Exists(errorPathData))
                {
                    return errorPathData;
                }

                return "";

            }catch
            {
                return "";
            }
        }

        /// <summary>
        /// ポーリング周期に対する監視処理時間(リトライ処理時間)を取得
        /// </summary>
        private int GetPollingTime()
        {
            // 監視処理時間の設定
            if (m_Interval < Define.PollingTime)
            {
                // リトライの間隔が監視待受時間より小さい場合、リトライの間隔を監視待受時間にする
                if (m_RetryFlg)
                {
                    // With retry enabled and an interval under the polling period, the shorter
                    // interval becomes the wait.
                    return m_Interval;
                }
                return Define.PollingTime;
            }
            // An interval at or above the polling period keeps the default wait. Retries then fall
            // due at polling-period steps.
            return Define.PollingTime;
        }

        /// <summary>
        /// 監視対象のフォルダが存在しているかの確認
        /// </summary>
        /// <returns>存在確認</returns>
        private bool IsFolderExists()
        {
            if (Directory.Exists(m_ReceivePath))
            {
                return true;
            }
            else
            {
                // As a side effect, a missing watched folder stops the service loop.
                m_IsRun = false;
                return false;
            }
        }

        /// <summary>
        /// 移送に失敗したファイルを保存フォルダに移動する。
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="datestring"></param>
        private string MoveErrorFile(string filepath, string datestring)
        {
            try
            {
                char p = Path.DirectorySeparatorChar;
                string filename = Path.GetFileName(filepath);

                // There is one subfolder per pass start time, in the 17-digit form
                // yyyyMMddHHmmssfff, so files parked in the same pass share a folder.
                string pf_path = this.m_ErrorPath + p + datestring;

                if (!System.IO.Directory.Exists(pf_path))
                {
                    // CreateDirectory also creates a missing Error folder along the way.
                    System.IO.Directory.CreateDirectory(pf_path);
                }

                pf_path = pf_path + p + filename;

                // ファイルを移動
                if (this.MoveFile(filepath, pf_path))
                {
                    return pf_path;
                }
                else
                {
                    // Returning the original path keeps the caller's key pointing at where the
                    // file still is.
                    return filepath;
                }
            }
            catch
            {
                return filepath;
            }
        }

        /// <summary>
        /// ネットワークエラーを追加し、確認する。
        /// </summary>
        /// <param name="errorcode"></param>
        private void CheckNetworkErrorCode(int errorcode)
        {
            try
            {
                // The configured list is a comma-separated string of integer codes.
                string errorList = XmlUtil.ReadXML(Define.NetworkErrorListTag);

                // , 区切りの配列を作成
                foreach (string value in errorList.Split(','))
                {
                    string str = value.Trim();

                    // A non-numeric item makes int.Parse throw, and the catch ends the check
                    // without changing the flag.
                    if (errorcode == int.Parse(str))
                    {
                        // One matching code is enough to stop all later connection attempts.
                        this.m_ConnectFlg = false;
                        break;
                    }
                }
            }
            catch
            {
                // 何もしない
            }
        }

        /// <summary>
        /// ネットワークエラーコードをファイル出力する
        /// </summary>
        /// <param name="errorcode"></param>
        private void OutNetworkErrorLog(int errorcode)
        {
            System.IO.StreamWriter file = null;

            try
            {
                // An empty or missing file name setting means nothing is written.
                string errorFilename = XmlUtil.ReadXML(Define.NetworkErrorFileTag);

                if (!string.IsNullOrEmpty(errorFilename))
                {
                    // The debug file sits in the parent folder of the var folder, beside the Error
                    // folder.
                    string errorPath = System.IO.Directory.GetParent(this.m_VarPath).ToString();
                    errorPath += Path.DirectorySeparatorChar;
                    errorPath += errorFilename;
                    // GetErrorLogFormat writes the password as asterisks unless it is null or
                    // empty.
                    string outString = StringUtil.GetErrorLogFormat(m_MovePath, m_UserName, m_Password, errorcode);

                    // The file is opened in append mode and written in Shift_JIS.
                    file = new StreamWriter(errorPath, true, Encoding.GetEncoding("Shift_Jis"));
                    file.WriteLine(outString);
                    file.Close();
                }
            }
            catch
            {
                try
                {
                    // file is still null if the failure happened before it was opened. The inner
                    // catch absorbs the resulting exception.
                    file.Close();
                }
                catch
                {
                    
                }
            }
        }

        /// <summary>
        /// ファイル情報を格納する連想配列を返す。
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="filename"></param>
        private Hashtable CreateFileInfo(DateTime starttime, string filename)
        {
            // The table always has StartTime and FileSize keys, and the logging methods read both.
            Hashtable paramInfo = new Hashtable();

            string filesize = null;

            try
            {
                paramInfo.Add("StartTime", starttime);

                // ファイルの存在確認
                if (File.Exists(filename))
                {
                    FileInfo file = new FileInfo(filename);
                    // The size is a byte count stored as text, because MESSAGE_INFO.fileSize is a
                    // string.
                    filesize = file.Length.ToString();
                }
                else
                {
                    // A file that vanished after the scan gets an empty size instead of an error.
                    filesize = "";
                }

                paramInfo.Add("FileSize", filesize);

                return paramInfo;
            }
            catch
            {
                try
                {
                    // If anything throws partway, a fresh table with an empty size replaces the
                    // partly filled one.
                    paramInfo = new Hashtable();
                    paramInfo.Add("StartTime", starttime);
                    paramInfo.Add("FileSize", "");
                    return paramInfo;
                }
                catch
                {
                    return null;
                }
            }
        }

    }
}
