/*
 * Wraps one shared log4net logger so that each instance puts its type name and a " | " separator
 * in front of every message, and checks whether the level is enabled before writing. Instances
 * come only from GetLogger, which uses the ToString of the given type as that name. The IfAppKey
 * variants write debug output only while a named appSettings key is present in the application
 * configuration.
 */
using System.Configuration;
using log4net;

namespace RA.CCW.Logger
{
    public class CCWLogger : ICCWLogger
    {
        /// <summary>
        /// Every instance shares this one logger named "__CCWLogger__", so log4net settings for
        /// that name decide all level checks; types differ only by their message prefix.
        /// </summary>
        private static ILog logger_ = log4net.LogManager.GetLogger("__CCWLogger__");

        /// <summary>
        /// Improve timely debugging of a production problem over a specific time frame.
        /// </summary>
        public void DebugIfAppKey(object message, string appCfgKey)
        {
            // Only the key's presence matters: any value enables output, and a missing key
            // suppresses it.
            if (ConfigurationManager.AppSettings[appCfgKey] != null)
            {
                Debug(message);
            }
        }


        /// <summary>
        /// The key comes before the params array so that it is never taken as a format argument.
        /// </summary>
        public void DebugFormatIfAppKey(string format, string appCfgKey, params object[] args)
        {
            if (ConfigurationManager.AppSettings[appCfgKey] != null)
            {
                DebugFormat(format, args);
            }
        }
        public static CCWLogger GetLogger(System.Type t)
        {
            return new CCWLogger(t.ToString());
        }

        /// <summary>
        /// For example, a type whose ToString is "A.B" gives the prefix "A.B | ".
        /// </summary>
        private CCWLogger(string type)
        {
            type_ = type + " | ";
        }
        
        public void Debug(object message)
        {
            if (logger_.IsDebugEnabled)
                logger_.Debug(type_ + message);
        }
        public void DebugFormat(string format, params object[] args)
        {
            if (logger_.IsDebugEnabled)
                logger_.DebugFormat(type_ + format, args);
        }
        
        public void Error(object message)
        {
            if (logger_.IsErrorEnabled)
                logger_.Error(type_ + message);
        }
        public void ErrorFormat(string format, params object[] args)
        {
            if (logger_.IsErrorEnabled)
                logger_.ErrorFormat(type_ + format, args);
        }

        public void Fatal(object message)
        {
            if (logger_.IsFatalEnabled)
                logger_.Fatal(type_ + message);
        }
        public void FatalFormat(string format, params object[] args)
        {
            if (logger_.IsFatalEnabled)
                logger_.FatalFormat(type_ + format, args);
        }

        public void Info(object message)
        {
            if (logger_.IsInfoEnabled)
                logger_.Info(type_ + message);
        }
        public void InfoFormat(string format, params object[] args)
        {
            if (logger_.IsInfoEnabled)
                logger_.InfoFormat(type_ + format, args);
        }

        public void Warn(object message)
        {
            if (logger_.IsWarnEnabled)
                logger_.Warn(type_ + message);
        }
        public void WarnFormat(string format, params object[] args)
        {
            if (logger_.IsWarnEnabled)
                logger_.WarnFormat(type_ + format, args);
        }

        /// <summary>
        /// Set once by the constructor and put in front of every message and format string.
        /// </summary>
        private string type_;
    }
}
