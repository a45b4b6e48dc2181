/*
 * Builds log text from a template by replacing the placeholder tokens x1 through x6, plus x7 in
 * the error variant, with the matching MESSAGE_INFO fields, in that fixed order.
 */
using sf220pxs.Properties;
using MESSAGE_INFO = sf220pxs.Util.Define.MESSAGE_INFO;

namespace sf220pxs
{
    class MessageFactory
    {

        public static string CreateLogMessage(string message, MESSAGE_INFO msInfo)
        {
            // Each Replace works on the previous result, so a field value that itself contains a
            // later token such as x2 is rewritten too, and a null field removes its token.
            message = message.Replace("x1", msInfo.startTime);
            message = message.Replace("x2", msInfo.endTime);
            message = message.Replace("x3", msInfo.fileName);
            message = message.Replace("x4", msInfo.fileSize);
            message = message.Replace("x5", msInfo.findPath);
            message = message.Replace("x6", msInfo.storagePath);

            return message;
        }

        public static string CreateErrorLogMessage(string message, MESSAGE_INFO msInfo)
        {
            message = message.Replace("x1", msInfo.startTime);
            message = message.Replace("x2", msInfo.endTime);
            message = message.Replace("x3", msInfo.fileName);
            message = message.Replace("x4", msInfo.fileSize);
            message = message.Replace("x5", msInfo.findPath);
            message = message.Replace("x6", msInfo.storagePath);
            message = message.Replace("x7", msInfo.errorCode);
            return message;
        }

    }
}
