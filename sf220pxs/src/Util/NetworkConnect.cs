/*
 * Wraps the WNet functions of the Windows mpr.dll to connect to and disconnect from a shared disk
 * folder with a user name and password. Both methods return the raw Win32 result, 0 on success,
 * which callers compare with the NetworkErrorCode constants.
 */
using System.Runtime.InteropServices;

namespace sf220pxs.Util
{
    class NetworkConnect
    {
        // mpr.dllに渡す接続先情報
        [StructLayout(LayoutKind.Sequential)]
        private struct NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        private const int RESOURCETYPE_DISK = 1;

        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection2(ref NETRESOURCE lpNetResource, string lpPassword, string lpUsername, int dwFlags);

        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string lpName, int dwFlags, bool fForce);

        /// <summary>
        /// 移送先フォルダに接続する
        /// </summary>
        /// <param name="path">移送先のパス</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <returns>NetworkErrorCodeのエラーコード</returns>
        public static int ConnectDisk(string path, string user, string password)
        {
            NETRESOURCE netResource = new NETRESOURCE();
            // Only the type and remote name are set, so with lpLocalName null no drive letter is
            // mapped, and flags 0 keep the connection from being remembered.
            netResource.dwType = RESOURCETYPE_DISK;
            netResource.lpRemoteName = path;

            return WNetAddConnection2(ref netResource, password, user, 0);
        }

        /// <summary>
        /// 移送先フォルダの接続を切断する
        /// </summary>
        /// <param name="path">移送先のパス</param>
        /// <returns>NetworkErrorCodeのエラーコード</returns>
        public static int DisConnectDisk(string path)
        {
            // fForce true cancels the connection even while files on it are still open.
            return WNetCancelConnection2(path, 0, true);
        }
    }
}
