namespace Bot
{
    /// <summary>
    /// Переносчик одного ордера от сервера СмартКом в коннектор
    /// </summary>
    public class SmartComOrderSender
    {
        public Order Order;
        private SmartComConnector Master;

        public SmartComOrderSender(SmartComConnector _Master)
        {
            Master = _Master;
        }

        /// <summary>
        /// новый ордер
        /// </summary>
        public void SendNewOrder()
        {
            Master.SetNewOrder(Order);
        }

        /// <summary>
        /// обновление ордера
        /// </summary>
        public void SendUpdateOrder()
        {
            Master.SetUpdateOrder(Order);
        }
    }
}
