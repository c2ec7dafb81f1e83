/*
 * Attaches and detaches the connector's four handlers on the SmartCom server object: bars,
 * bid/ask, new own orders and order updates.
 */
namespace Bot
{
    public partial class SmartComConnector
    {
        /// <summary>
        /// отписка от событий сервера СмартКом
        /// </summary>
        private void OptEvents()
        {
            // May run before the server object exists, so it returns quietly.
            if (MyServer == null || MyServer.SmartServer == null)
            {
                return;
            }
            MyServer.SmartServer.AddBar -= CandleIncome;
            MyServer.SmartServer.UpdateBidAsk -= SmartServer_UpdateBidAsk;
            MyServer.SmartServer.SetMyOrder -= SmartServer_SetMyOrder;
            MyServer.SmartServer.UpdateOrder -= SmartServer_UpdateOrder;
        }

        /// <summary>
        /// подписка на события сервера СмартКом: свечи, цены, ордера
        /// </summary>
        private void SetEvents()
        {
            // No null check here; each call adds the handlers again, so two calls deliver every
            // event twice.
            MyServer.SmartServer.AddBar += CandleIncome;
            MyServer.SmartServer.UpdateBidAsk += SmartServer_UpdateBidAsk;
            MyServer.SmartServer.SetMyOrder += SmartServer_SetMyOrder;
            MyServer.SmartServer.UpdateOrder += SmartServer_UpdateOrder;
        }
    }
}
