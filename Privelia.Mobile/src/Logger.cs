using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Service.Domain;
using Xamarin;
using XLabs.Ioc;

namespace Privelia.Mobile
{
    [Preserve]
    public class Logger
    {
        private static Logger instance;
        private readonly ConcurrentQueue<LogItem> logmessages;

        private Logger()
        {
            this.logmessages = new ConcurrentQueue<LogItem>();
        }

        public static Logger Current
        {
            get { return instance ?? (instance = new Logger()); }
        }

        /// <summary>
        /// SaveLog keeps only queued items at or above this level and drops the rest.
        /// </summary>
        public LogLevel MinimumLevel
        {
            get
            {
                var minimumLevel = LogLevel.Debug;
                return minimumLevel;
            }
        }

        /// <summary>
        ///     Log debug information
        /// </summary>
        /// <param name="format">The formatting string</param>
        /// <param name="arguments">Format arguments</param>
        public void Debug(string format, params object[] arguments)
        {
            // Each message goes both to Insights and to the in-memory queue. The format is
            // expanded separately for each, so a format that does not match its arguments throws
            // here before anything is queued.
            Insights.Track(string.Format(format, arguments), "log", "debug");
            this.Log(LogLevel.Debug, format, arguments);
        }

        /// <summary>
        ///     Log information
        /// </summary>
        /// <param name="format">The formatting string</param>
        /// <param name="arguments">Format arguments</param>
        public void Info(string format, params object[] arguments)
        {
            Insights.Track(string.Format(format, arguments), "log", "info");
            this.Log(LogLevel.Info, format, arguments);
        }

        /// <summary>
        ///     Log a warning event
        /// </summary>
        /// <param name="format">The formatting string</param>
        /// <param name="arguments">Format arguments</param>
        public void Warning(string format, params object[] arguments)
        {
            Insights.Report(new Exception(string.Format(format, arguments)), Insights.Severity.Warning);
            this.Log(LogLevel.Warning, format, arguments);
        }

        /// <summary>
        ///     Log a warning event with exception
        /// </summary>
        /// <param name="format">The formatting string</param>
        /// <param name="arguments">Format arguments</param>
        public void Warning(string format, Exception ex, params object[] arguments)
        {
            Insights.Report(ex, "message", string.Format(format, arguments), Insights.Severity.Warning);
            // The caller's text is formatted first and passed as one argument, so braces inside it
            // are not read again by the outer format.
            this.Log(LogLevel.Warning, "{0} | Exception: {1} | Stacktrace: {2}", string.Format(format, arguments), ex.Message, ex.StackTrace);
        }

        /// <summary>
        ///     Log an error event
        /// </summary>
        /// <param name="format">The formatting string</param>
        /// <param name="arguments">Format arguments</param>
        public void Error(string format, params object[] arguments)
        {
            Insights.Report(new Exception(string.Format(format, arguments)), Insights.Severity.Error);
            this.Log(LogLevel.Error, format, arguments);
        }

        /// <summary>
        ///     Log an error event
        /// </summary>
        /// <param name="format">The formatting string</param>
        /// <param name="arguments">Format arguments</param>
        public void Error(string format, Exception ex, params object[] arguments)
        {
            Insights.Report(ex, "message", string.Format(format, arguments), Insights.Severity.Error);
            this.Log(LogLevel.Error, "{0} | Exception: {1} | Stacktrace: {2}", string.Format(format, arguments), ex.Message, ex.StackTrace);
        }

        /// <summary>
        ///     Track the given message, and optional values, with Xamarin Insights.
        /// </summary>
        /// <param name="message">The message to track.</param>
        /// <param name="values">The optional key-value pairs to track.</param>
        public void Track(string message, Dictionary<string, string> values = null)
        {
            // Returns quietly when Insights is not initialized, unlike TrackTime, which throws.
            if (!Insights.IsInitialized)
            {
                return;
            }

            Insights.Track(message, values);
        }

        /// <summary>
        ///     Create a timed event with Xamarin Insights
        ///     Returns a tracker that must be disposed using the
        ///     <code>using(...){...}</code> construct to end tracking the event length.
        /// </summary>
        /// <param name="message">The message to track.</param>
        /// <param name="values">The key-value pairs to track.</param>
        /// <returns></returns>
        public ITrackHandle TrackTime(string message, IDictionary<string, string> values)
        {
            // Callers dispose the returned handle, so when Insights is not initialized there is no
            // handle to give and this throws InvalidOperationException instead.
            if (!Insights.IsInitialized)
            {
                throw new InvalidOperationException("Insights is not initialized.");
            }
            return Insights.TrackTime(message, values);
        }

        /// <summary>
        /// Save log
        /// </summary>
        /// <returns>Task</returns>
        public async Task SaveLog()
        {
            var logRepository = Resolver.Resolve<ILogRepository>();
            if (logRepository != null)
            {
                // Logged before the transaction runs, so this entry is already queued and is
                // written in the same batch.
                this.Info("Logs saved to database.");
                // Passes the private overload, which drains the whole queue inside one
                // transaction.
                await logRepository.RunInTransaction(this.SaveLog).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Scrub log
        /// </summary>
        /// <returns>Task</returns>
        public async Task ScrubLog()
        {
            var logRepository = Resolver.Resolve<ILogRepository>();
            if (logRepository != null)
            {
                this.Info("Scrubbing log.");
                // Only items below Warning that are older than seven days are deleted; warnings
                // and errors are kept however old they are.
                var dateToDelete = DateTime.UtcNow.AddDays(-7);
                await logRepository.RunInTransaction(transaction =>
                {
                    foreach (var logItem in transaction.FindEntitiesBy(p => p.Level < LogLevel.Warning && p.Created < dateToDelete))
                    {
                        transaction.DeleteEntity(logItem);
                    }
                }).ConfigureAwait(false);
            }
        }

        private void Log(LogLevel level, string format, params object[] arguments)
        {
            // CreatedReadable holds the UTC time as text, to the second, on a 24-hour clock.
            this.logmessages.Enqueue(new LogItem
            {
                Created = DateTime.UtcNow,
                CreatedReadable = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"),
                Level = level,
                Message = string.Format(format, arguments)
            });
        }

        private void SaveLog(ITransactionRepository<LogItem> transactionRepository)
        {
            LogItem message;
            // Dequeues until the queue is empty. Items below MinimumLevel are discarded rather
            // than requeued, and items enqueued during the loop are drained in the same pass.
            while (this.logmessages.TryDequeue(out message))
            {
                if (message.Level >= this.MinimumLevel)
                {
                    transactionRepository.AddEntity(message);
                }
            }
        }
    }
}
