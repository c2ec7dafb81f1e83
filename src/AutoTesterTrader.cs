/*
 * Drives automated test trading across every bot held by a BotKeeper. Buy10, Sell10 and
 * CloseAllPozition each hand their work to a fresh background thread and return at once, while
 * StopMove runs on the caller's thread. AgresseveTraderHome chains these calls in a fixed cycle of
 * buy, stop, close, sell, stop, close. Five-second pauses space the steps; the loop never waits
 * for the worker threads to finish. Long-running threads are kept in the Agressivetrader and
 * GeterIDThread fields; the first is stopped by renaming it "del", the second by Thread.Abort.
 */
using System.Threading;

namespace Bot
{
    public class AutoTesterTrader
    {
        /// <summary>
        /// Supplies the bot array that every method walks; MyBot is read afresh on each call rather
        /// than copied here.
        /// </summary>
        private BotKeeper Keeper ;

        
        public AutoTesterTrader(BotKeeper _Keeper)
        {
            Keeper = _Keeper;
        }

        #region Частые сделки
        /// <summary>
        /// Покупка по 1 лонгу
        /// </summary>
        public void Buy10()
        {
            // The worker gets the ru-RU culture without user overrides, so formatting inside the
            // bots does not depend on machine settings. Being a background thread, it does not
            // keep the process alive.
            Thread buy10SaveMethod = new Thread(Buy10SaveMethod);
            buy10SaveMethod.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            buy10SaveMethod.IsBackground = true;
            buy10SaveMethod.Start();
        }

        /// <summary>
        /// Покупка 2 сделками по 1 лонгу у каждого бота
        /// </summary>
        private void Buy10SaveMethod()
        {
            for (int j = 0; j < Keeper.MyBot.Length; j++)
            {
                // Two FastBuy calls are made per bot, so three bots give six calls, made one bot
                // after another on this single worker thread.
                for (int i = 0; i < 2; i++)
                {
                    Keeper.MyBot[j].Strateg.FastBuy();
                }
            }
        }

        /// <summary>
        /// Продажа по 1 лонгу
        /// </summary>
        public void Sell10()
        {
            Thread sell10SaveMethod = new Thread(Sell10SaveMethod);
            sell10SaveMethod.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            sell10SaveMethod.IsBackground = true;
            sell10SaveMethod.Start();
        }

        /// <summary>
        /// Продажа 2 сделками по 1 лонгу у каждого бота
        /// </summary>
        private void Sell10SaveMethod()
        {
            for (int j = 0; j < Keeper.MyBot.Length; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    Keeper.MyBot[j].Strateg.FastSell();
                }
            }
        }
        /// <summary>
        /// Закрываем все позиции
        /// </summary>
        public void CloseAllPozition()
        {
            Thread closePosition = new Thread(CloseAllPozitionSaveMethod);
            closePosition.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            closePosition.IsBackground = true;
            closePosition.Start();
        }
        public void CloseAllPozitionSaveMethod()
        {
            for (int i = 0; i < Keeper.MyBot.Length; i++)
            {
                // Both flag values are passed, so CloseAllDial runs in each of its two modes for
                // every bot.
                Keeper.MyBot[i].Strateg.CloseAllDial(true);
                Keeper.MyBot[i].Strateg.CloseAllDial(false);
            }
        }
        /// <summary>
        /// Выставляем стопы для всех открытых сделок
        /// </summary>
        public void StopMove()
        {
            for (int i = 0; i < Keeper.MyBot.Length; i++)
            {
                DialOpen[] MasBuy = Keeper.MyBot[i].Strateg.Journal.AllOpenDial;
                // A bot with no open-deal array is skipped instead of throwing.
                if (MasBuy == null) continue;
                for (int j = 0; j < MasBuy.Length; j++)
                {
                    // The stop is set again from the deal's own stored values, with its number as
                    // the key.
                    Keeper.MyBot[i].Strateg.SetStopForDeal(MasBuy[j].number, MasBuy[j].Stop._priseStop, MasBuy[j].Stop._prise);
                }
            }
        }
        #endregion

        #region ТорговляВКрайностях

        /// <summary>
        /// Запускает сделки открытие Buy, перевод Stop ордера, закрытие Buy, открытие Sell, перевод Stop ордера, закрытие Sell
        /// </summary>
        public void AgressiveTradeStart()
        {
            // Marking the previous thread "del" makes its loop end at its next check. A repeated
            // start therefore leaves only the new loop running once the old one finishes its
            // current cycle.
            if (Agressivetrader != null && Agressivetrader.Name != "del") Agressivetrader.Name = "del";
            Agressivetrader = new Thread(AgresseveTraderHome);
            Agressivetrader.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            Agressivetrader.IsBackground = true;
            Agressivetrader.Start();
        }

        /// <summary>
        /// Остановка торгов в экстраматике
        /// </summary>
        public void AgressiveTradeStop()
        {
            if (Agressivetrader != null && Agressivetrader.Name != "del") Agressivetrader.Name = "del";
        }

        /// <summary>
        /// Главный метод торгов в экстраматике
        /// </summary>
        private void AgresseveTraderHome()
        {
            // Any exception thrown by a step ends the loop for good without a message;
            // AgressiveTradeStart must be called again to resume.
            try
            {
                // The name is checked only at the top of a cycle. After AgressiveTradeStop, the
                // current cycle of six steps and 30 seconds of sleep still completes.
                while (Thread.CurrentThread.Name != "del")
                {
                    Buy10();
                    // Buy10, Sell10 and CloseAllPozition return before their workers finish. These
                    // five-second pauses are what give each step time to act before the next one
                    // starts.
                    System.Threading.Thread.Sleep(5000);
                    StopMove();
                    System.Threading.Thread.Sleep(5000);
                    CloseAllPozition();
                    System.Threading.Thread.Sleep(5000);
                    Sell10();
                    System.Threading.Thread.Sleep(5000);
                    StopMove();
                    System.Threading.Thread.Sleep(5000);
                    CloseAllPozition();
                    System.Threading.Thread.Sleep(5000);
                }
            }
            catch { }
        }
        #endregion

        #region ТестИДтранз
        public void GetIDInWhile()
        {
            // A running poller is aborted before a new one replaces it, so only one polling thread
            // is tracked here.
            if (GeterIDThread != null) { GeterIDThread.Abort(); GeterIDThread = null; }
            GeterIDThread = new Thread(GeterIDInWhileThreadHome);
            GeterIDThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            GeterIDThread.IsBackground = true;
            GeterIDThread.Start();
        }
        private void GeterIDInWhileThreadHome()
        {
            // The loop has no pause and no exit condition. It ends only through Abort in
            // GeterIDStop or GetIDInWhile, or with the process, since the thread is a background
            // one.
            while (true)
            {
                Static.GetIDDealGlobe();
                Static.GetIDTrans();
            }
        }
        public void GeterIDStop()
        {
            if (GeterIDThread != null) { GeterIDThread.Abort(); GeterIDThread = null; }
        }
        #endregion

        /// <summary>
        /// This holds the most recently started trading thread, whose name doubles as its stop
        /// signal.
        /// </summary>
        private Thread Agressivetrader;
        private Thread GeterIDThread;
    }
}
