/*
 * Writes messages to the Windows event log under a fixed source name, registering that source
 * first if it does not exist. The two methods differ only in entry type, Information or Error, and
 * both use event ID 1 and category 1000.
 */
using System.Diagnostics;

namespace sf220pxs.Util
{
    class EventLogUtil
    {
        /// <summary>
        /// サービスが正しく開始され場合、サービスが正しく終了した場合、イベントログにメッセージを書きこむ
        /// </summary>
        /// <param name="message"></param>
        public static void WriteEventLog(string message)
        {
            //次のメッセージをイベントログに出力する
            try
            {
                string strEvent = "ScanFront Transfer Service";
                // Checking for or creating the source can fail, for example without sufficient
                // rights; the empty catch below swallows any such error, so logging never throws
                // into the service's start or stop path.
                if (!EventLog.SourceExists(strEvent))
                {
                    EventLog.CreateEventSource(strEvent, "");
                }
                EventLog.WriteEntry(
                   strEvent,
                    message, // 出力したいメッセージ                                
                    EventLogEntryType.Information, //エントリ種別
                    1, // イベントID
                    1000);
            }
            catch
            {
            }
        }

        /// <summary>
        /// サービスを起動できなかった場合、サービスを終了できなかった場合、イベントログにメッセージを書きこむ
        /// </summary>
        /// <param name="message"></param>
        public static void WriteErrorEventLog(string message)
        {
            //次のメッセージをイベントログに出力する
            try
            {
                string strEvent = "ScanFront Transfer Service";
                // Uses the same fixed source as WriteEventLog, so both entry types appear under
                // one source.
                if (!EventLog.SourceExists(strEvent))
                {
                    EventLog.CreateEventSource(strEvent, "");
                }
                EventLog.WriteEntry(
                   strEvent,
                    message, // 出力したいメッセージ                                
                    EventLogEntryType.Error, //エントリ種別
                    1, // イベントID
                    1000);
            }
            catch
            {
            }
        }
    }
}
