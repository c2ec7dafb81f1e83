using SmartCOM3Lib;

namespace Bot
{
    public partial class SmartComSingleServer
    {
        /// <summary>
        /// Создание объекта сервера, если его ещё нет, и подписка на его события
        /// </summary>
        private void CreateServer()
        {
            lock (CreateLocker)
            {
                if (SmartServer == null)
                {
                    SmartServer = new StServerClass();
                    SmartServer.Connected += SmartServer_Connected;
                    SmartServer.Disconnected += SmartServer_Disconnected;
                    SmartServer.AddPortfolio += SmartServer_AddPortfolio;
                }
            }
        }
    }
}
