/*
 * Names the Win32 error codes that ConnectDisk and DisConnectDisk can return, as uint constants,
 * while those methods return int, so a comparison needs a cast.
 */
namespace sf220pxs.Util
{
    class NetworkErrorCode
    {
        public const uint NO_ERROR = 0;
        public const uint ERROR_ACCESS_DENIED = 5;
        public const uint ERROR_ALREADY_ASSIGNED = 85;
        public const uint ERROR_BAD_DEV_TYPE = 66;
        public const uint ERROR_BAD_DEVICE = 1200;
        public const uint ERROR_BAD_NET_NAME = 67;
        public const uint ERROR_BAD_PROFILE = 1206;
        public const uint ERROR_BAD_PROVIDER = 1204;
        public const uint ERROR_BUSY = 170;
        public const uint ERROR_CANCELLED = 1223;
        public const uint ERROR_CANNOT_OPEN_PROFILE = 1205;
        public const uint ERROR_DEVICE_ALREADY_REMEMBERED = 1202;
        /// <summary>
        /// This code means the provider's own error must be fetched separately with
        /// WNetGetLastError.
        /// </summary>
        public const uint ERROR_EXTENDED_ERROR = 1208;
        public const uint ERROR_INVALID_PASSWORD = 86;
        public const uint ERROR_NO_NET_OR_BAD_PATH = 1203;
        public const uint ERROR_NO_NETWORK = 1222;
    }
}
