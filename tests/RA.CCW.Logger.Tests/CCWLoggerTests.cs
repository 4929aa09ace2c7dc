/*
 * Checks CCWLogger by capturing its output in a log4net MemoryAppender. Each test starts from a
 * freshly reset repository for the logger's assembly, logs through the interface, and compares the
 * captured events, reduced to level and message, with the expected list.
 */
using System.Configuration;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Repository;
using Xunit;

namespace RA.CCW.Logger.Tests
{
    public class CCWLoggerTests
    {
        /// <summary>
        /// Events reach this appender only if CCWLogger's loggers live in the repository of its own
        /// assembly.
        /// </summary>
        private readonly ILoggerRepository repository_ = LogManager.GetRepository(typeof(CCWLogger).Assembly);
        private readonly MemoryAppender memory_ = new MemoryAppender();
        private readonly ICCWLogger logger_ = CCWLogger.GetLogger(typeof(CCWLoggerTests));

        public CCWLoggerTests()
        {
            // xUnit builds a new instance per test, so this reset drops the appender and Warn
            // threshold an earlier test left behind.
            repository_.ResetConfiguration();
            BasicConfigurator.Configure(repository_, memory_);
        }

        private string[] Written()
        {
            string prefix = typeof(CCWLoggerTests).FullName + " | ";
            var events = memory_.GetEvents();
            // Every event must carry the caller type's full name and " | " before the message.
            Assert.All(events, e => Assert.StartsWith(prefix, e.RenderedMessage));
            // Event "RA.CCW.Logger.Tests.CCWLoggerTests | d1" at Debug becomes "DEBUG d1".
            return events.Select(e => e.Level + " " + e.RenderedMessage.Substring(prefix.Length)).ToArray();
        }

        [Fact]
        public void EachLevelWritesPrefixedMessage()
        {
            logger_.Debug("d");
            logger_.DebugFormat("d{0}", 1);
            logger_.Info("i");
            logger_.InfoFormat("i{0}", 2);
            logger_.Warn("w");
            logger_.WarnFormat("w{0}", 3);
            logger_.Error("e");
            logger_.ErrorFormat("e{0}", 4);
            logger_.Fatal("f");
            logger_.FatalFormat("f{0}", 5);
            Assert.Equal(new[] { "DEBUG d", "DEBUG d1", "INFO i", "INFO i2", "WARN w", "WARN w3",
                "ERROR e", "ERROR e4", "FATAL f", "FATAL f5" }, Written());
        }

        [Fact]
        public void LevelsBelowThresholdWriteNothing()
        {
            // The repository threshold discards Debug and Info events before any appender sees
            // them.
            repository_.Threshold = Level.Warn;
            logger_.Debug("d");
            logger_.InfoFormat("i");
            logger_.Warn("w");
            Assert.Equal(new[] { "WARN w" }, Written());
        }

        [Fact]
        public void DebugIfAppKeyWritesOnlyWhileKeyIsSet()
        {
            // The key is not yet set, so these two calls must add nothing to the expected output.
            logger_.DebugIfAppKey("x", "Trace");
            logger_.DebugFormatIfAppKey("x", "Trace");
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Add("Trace", "on");
            config.Save();
            // Without the refresh, the cached appSettings section would not show the key just
            // saved.
            ConfigurationManager.RefreshSection("appSettings");
            try
            {
                logger_.DebugIfAppKey("on", "Trace");
                logger_.DebugFormatIfAppKey("on{0}", "Trace", 1);
            }
            finally
            {
                // Removing the key in finally keeps it out of the config file even if logging
                // throws.
                config.AppSettings.Settings.Remove("Trace");
                config.Save();
                ConfigurationManager.RefreshSection("appSettings");
            }
            Assert.Equal(new[] { "DEBUG on", "DEBUG on1" }, Written());
        }
    }
}
