/*
 * Declares the logging contract: five levels, each with a plain-message and a composite-format
 * variant, plus two Debug variants that the tests expect to write only while a named appSettings
 * key is present.
 */
namespace RA.CCW.Logger
{
    public interface ICCWLogger
    {
        void DebugIfAppKey(object message, string appCfgKey);
        void DebugFormatIfAppKey(string format, string appCfgKey, params object[] args);
        void Debug(object message);
        void DebugFormat(string format, params object[] args);
        void Error(object message);
        void ErrorFormat(string format, params object[] args);
        void Fatal(object message);
        void FatalFormat(string format, params object[] args);
        void Info(object message);
        void InfoFormat(string format, params object[] args);
        void Warn(object message);
        void WarnFormat(string format, params object[] args);
    }
}
