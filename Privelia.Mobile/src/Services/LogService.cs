/*
 * Reads every log item through the log repository and wraps them in an entities response. Any
 * exception is logged and turned into a response that carries a general error message instead, so
 * the exception is not thrown on.
 */
using System;
using System.Threading.Tasks;
using Privelia.Mobile.GlobalResources;
using Privelia.Mobile.Model;
using Privelia.Mobile.Repository.Contracts;
using Privelia.Mobile.Services.Contracts;
using Privelia.Service.Domain;
using Privelia.Service.Domain.Messages;

namespace Privelia.Mobile.Services
{
    /// <summary>
    /// Reads the app's log items from the local database.
    /// </summary>
    [Preserve(Conditional = false)]
    public class LogService : ILogService
    {
        private readonly ILogRepository logRepository;

        public LogService(ILogRepository logRepository)
        {
            this.logRepository = logRepository;
        }

        public async Task<EntitiesResponse<LogItem>> GetLogs()
        {
            try
            {
                var logItems = await this.logRepository.All();
                return new EntitiesResponse<LogItem>(logItems);
            }
            catch (Exception ex)
            {
                // Callers read a failure from the response's error message rather than by
                // catching. In that case Entities stays null, because the error constructor leaves
                // it unset.
                Logger.Current.Error("GetLogs failed", ex);
                return new EntitiesResponse<LogItem>(ErrorMessages.Something_went_wrong);
            }
        }
    }
}
