/*
 * Runs the service. On start it reads the target and destination folder lists from settings and
 * creates a var and an Error folder for each target under the configured work folder. It then
 * starts one FileMonitorProcess thread per target, passing its credentials and retry settings. On
 * stop it clears each worker's m_IsRun flag and joins every thread. Start failures are logged with
 * an error code and rethrown so the service does not start, while stop failures are only logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceProcess;
using System.Threading;
using System.IO;
using sf220pxs.Util;
using sf220pxs.Properties;


namespace sf220pxs
{
    public class sf220pxs : ServiceBase
    {
        /// <summary>
        /// Number of started workers; OnStop walks exactly this many entries of fProcess and
        /// threads.
        /// </summary>
        private int threadCount;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fixed capacity of 100: a 101st target throws IndexOutOfRangeException in OnStart, which
        /// the general catch reports as 1001002.
        /// </summary>
        private FileMonitorProcess[] fProcess = new FileMonitorProcess[100];
        private Thread[] threads = new Thread[100];

        public sf220pxs()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {

            EncryptionUtil util = new EncryptionUtil();

            List<string> targetPath = new List<string>();
            List<string> finalPath = new List<string>();
            List<string> varPath = new List<string>();
            Hashtable tParam = new Hashtable();

            try
            {
                //設定ファイル読込
                if (!XmlUtil.ReadTargetXML(ref targetPath, ref finalPath))
                {
                    //サービス起動にて失敗しました。(エラーコード：1001001)イベントログ書込
                    ErrorServiceStart("1001001");
                    throw new System.Xml.XmlException();
                }

                //転送元フォルダのvarフォルダ作成
                if (!CreateVarFolder(targetPath, ref varPath))
                {
                    // This is not one of the specific types caught below, so a folder-creation
                    // failure is reported under code 1001002.
                    throw new System.Exception();
                }

                // targetPath and finalPath are read as parallel lists, so finalPath must hold at
                // least as many entries as targetPath.
                threadCount = targetPath.Count;
                //スレッド起動
                for (int i = 0; i < threadCount; i++)
                {
                    tParam.Add("TargetPath", targetPath[i]);
                    tParam.Add("path", finalPath[i]);
                    tParam.Add("varfolder", varPath[i]);
                    tParam.Add("user", XmlUtil.ReadXML(targetPath[i], "user"));

                    // The stored password is decrypted here, and only the plain text goes into the
                    // worker's parameters.
                    string pass = XmlUtil.ReadXML(targetPath[i], "password");
                    string plainPass = util.DecryptionString(pass);
                    tParam.Add("password", plainPass);

                    tParam.Add("retry", XmlUtil.ReadXML(targetPath[i], "retry"));
                    tParam.Add("interval", XmlUtil.ReadXML(targetPath[i], "interval"));
                    //ファイル監視
                    fProcess[i] = new FileMonitorProcess(tParam);
                    //スレッド起動
                    threads[i] = new Thread(new ThreadStart(fProcess[i].Run));
                    threads[i].Start();
                    // Hashtable.Add throws on a duplicate key, so the table must be emptied before
                    // the next target reuses the same keys.
                    tParam.Clear();

                }

                //サービスが正しく開始されました。
                EventLogUtil.WriteEventLog(Resources.Message01);

            }
            catch (System.Xml.XmlException e)
            {
                // These three exception types all map to code 1001001; rethrowing makes the
                // service start fail.
                string id = e.StackTrace;
                //サービス起動にて失敗しました。(エラーコード：1001001)イベントログ書込
                ErrorServiceStart("1001001");

                throw e;
            }
            catch (System.IO.IOException e)
            {
                string id = e.StackTrace;
                //サービス起動にて失敗しました。(エラーコード：1001001)イベントログ書込
                ErrorServiceStart("1001001");

                throw e;
            }
            catch (System.UnauthorizedAccessException e)
            {
                string id = e.StackTrace;
                //サービス起動にて失敗しました。(エラーコード：1001001)イベントログ書込
                ErrorServiceStart("1001001");

                throw e;
            }
            catch (Exception e)
            {
                // Anything else, including the exception thrown for folder creation or an oversize
                // target list, is logged as 1001002 and rethrown.
                string id = e.StackTrace;
                //サービス起動にて失敗しました。(エラーコード：1001002)イベントログ書込
                ErrorServiceStart("1001002");
                throw e;
            }
        }

        protected override void OnStop()
        {
            try
            {

                // All flags are cleared before any Join, so no thread is waited on while others
                // are still told to run.
                for (int i = 0; i < threadCount; i++)
                {
                    fProcess[i].m_IsRun = false;
                }
                for (int i = 0; i < threadCount; i++)
                {
                    threads[i].Join();
                }

                //サービスが正しく終了しました。
                EventLogUtil.WriteEventLog(Resources.Message02);

            }
            catch (ThreadStateException e)
            {
                string id = e.StackTrace;
                //サービス終了にて失敗しました。(　エラーコード：　)イベントログ書込
                ErrorServiceStop("");
            }
            catch (Exception e)
            {
                string id = e.StackTrace;
                //サービス終了にて失敗しました。(　エラーコード：　)イベントログ書込
                ErrorServiceStop("");
            }
        }

        /// <summary>
        /// Called on system shutdown because CanShutdown is set, and it reuses the normal stop
        /// sequence.
        /// </summary>
        protected override void OnShutdown()
        {
            //サービス停止
            OnStop();
        }

        /// <summary>
        /// サービス起動にて失敗しました。
        /// </summary>
        /// <param name="errorcode">エラーコード</param>
        /// <returns></returns>
        private bool ErrorServiceStart(string errorcode)
        {
            //サービスを開始することができません。
            //（エラーコード：{0}）
            string strMsg = StringUtil.CreateErrorMessage(Resources.Message03, errorcode);
            EventLogUtil.WriteErrorEventLog(strMsg);

            return true;
        }

        /// <summary>
        /// サービス終了にて失敗しました。
        /// </summary>
        /// <param name="errorcode">エラーコード</param>
        /// <returns></returns>
        private bool ErrorServiceStop(string errorcode)
        {

            //サービス終了にて失敗しました。
            //サービスを終了できませんでした。
            //（エラーコード：{0}）
            string strMsg = StringUtil.CreateErrorMessage(Resources.Message04, errorcode);
            EventLogUtil.WriteErrorEventLog(strMsg);

            return true;
        }

        /// <summary>
        /// varフォルダ作成
        /// </summary>
        /// <remarks>
        /// 転送元フォルダ配下のvarは、エージェント全体で使用されるため、
        /// 個別に作成を行う。
        /// 配下にErrorフォルダも作成する。
        /// </remarks>
        /// <returns></returns>
        private bool CreateVarFolder(List<string> targetList, ref List<string> varList)
        {

            // The work folder comes from the Target.Folder.Settings key, the same key name the
            // installer writes.
            try
            {
                //ワーク作成場所
                string path = XmlUtil.ReadXML("Target.Folder.Settings");
                int iRow = targetList.Count;
                for (int i = 0; i < iRow; i++)
                {

                    string varpath = path;
                    string errorpath = null;
                    // Example: with work folder W and a split of {A, B}, varpath becomes W\A\B\var
                    // and errorpath becomes W\A\B\Error, using the platform separator.
                    string[] fPath = StringUtil.SplitPathString(targetList[i]);
                    for (int j = 0; j < fPath.Length; j++)
                    {
                        varpath += System.IO.Path.DirectorySeparatorChar;
                        varpath += fPath[j];
                    }
                    errorpath = varpath;
                    varpath += System.IO.Path.DirectorySeparatorChar + "var";
                    errorpath += System.IO.Path.DirectorySeparatorChar + "Error";
                    // Only the var path goes back to the caller, and it is added before its folder
                    // is created.
                    varList.Add(varpath);

                    if (!Directory.Exists(varpath))
                    {
                        Directory.CreateDirectory(varpath);
                    }
                    if (!Directory.Exists(errorpath))
                    {
                        Directory.CreateDirectory(errorpath);
                    }
                }


            }
            catch
            {
                // Any exception, including IO or access errors, becomes false here, which OnStart
                // turns into code 1001002.
                return false;
            }

            //作成成功後、varListに作成したファイルパスをためていく。
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoLog is off, so start and stop entries come only from the explicit EventLogUtil
        /// calls; the service name matches the installer's.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoLog = false;
            this.CanShutdown = true;
            this.ServiceName = "ScanFront Transfer Service";
        }
    }
}
