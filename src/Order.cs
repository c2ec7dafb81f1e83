/*
 * Holds one exchange order as plain strings and numbers, filled either from SmartCOM callback
 * arguments or from a row of values delivered from QUIK. Both paths translate the source's state
 * codes into the same lowercase words, such as "filled", "cancel", "pending" and "partial", so
 * orders from either source can be compared the same way.
 */
using System;

using SmartCOM3Lib;

namespace Bot
{
    public class Order
    {
        public string portfolio;
        public string symbol;
        public string state;
        public string action;
        public string type;
        public string validity;

        public double price;
        public double amount;
        public double stop;
        public double filled;

        public DateTime datetime;
        public string id;
        public string no;

        public int cookie;

        public void SetFromSmatrComData(string _portfolio, string _symbol, StOrder_State _state,
            StOrder_Action _action, StOrder_Type _type, StOrder_Validity _validity, double _price, double _amount,
            double _stop, double _filled, DateTime _datetime, string _id, string _no, int _cookie)
            {
                amount = _amount;
                cookie = _cookie;
                datetime = _datetime;
                filled = _filled;
                id = _id;
                no = _no;
                portfolio = _portfolio;
                price = _price;
                stop = _stop;
                symbol = _symbol;

                // Contragent and system cancels or rejects all collapse to "failed". A state,
                // action, type or validity that matches no branch leaves its field with the
                // earlier value, which is null on a new object.
                if (_state == StOrder_State.StOrder_State_Cancel) state = "cancel";
                else if (_state == StOrder_State.StOrder_State_Filled) state = "filled";
                else if (_state == StOrder_State.StOrder_State_Partial) state = "partial";
                else if (_state == StOrder_State.StOrder_State_Pending) state = "pending";
                else if (_state == StOrder_State.StOrder_State_Open) state = "open";
                else if (_state == StOrder_State.StOrder_State_ContragentCancel || _state == StOrder_State.StOrder_State_ContragentReject ||
                    _state == StOrder_State.StOrder_State_SystemCancel || _state == StOrder_State.StOrder_State_SystemReject) state = "failed";

                if (_action == StOrder_Action.StOrder_Action_Buy) action = "buy";
                else if (_action == StOrder_Action.StOrder_Action_Sell) action = "sell";

                if (_type == StOrder_Type.StOrder_Type_Limit) type = "limit";
                else if (_type == StOrder_Type.StOrder_Type_Market) type = "market";
                else if (_type == StOrder_Type.StOrder_Type_Stop) type = "stopMarket";
                else if (_type == StOrder_Type.StOrder_Type_StopLimit) type = "stopLimit";

                // Good-till-cancelled validity is stored as "max".
                if (_validity == StOrder_Validity.StOrder_Validity_Day) validity = "day";
                else if (_validity == StOrder_Validity.StOrder_Validity_Gtc) validity = "max";
            }

        /// <summary>
        /// Expects at least four items: index 0 is the cookie (parsed with ToInt16), 1 the id, 2
        /// the status text and 3 the price. Only these four fields change; symbol, amount and the
        /// rest keep their previous values.
        /// </summary>
        public void SetFromQuikData(object[] DataFromQuik)
        {
            cookie =  Convert.ToInt16(DataFromQuik[0]);
            id = Convert.ToString(DataFromQuik[1]);
            price = Convert.ToDouble(DataFromQuik[3]);

            // Three status texts are matched exactly, and any other text becomes "partial".
            if (DataFromQuik[2].ToString() == "Исполнена") state = "filled";
            else if (DataFromQuik[2].ToString() == "Снята") state = "cancel";
            else if (DataFromQuik[2].ToString() == "Активна") state = "pending";
            else state = "partial";
        }
    }
}
