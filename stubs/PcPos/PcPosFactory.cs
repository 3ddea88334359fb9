// Stand-in (S4) for the PcPos SDK's terminal client (SSP1126.PcPos.Infrastructure.PcPosFactory): a plain stand-in
// for a device SDK. It records the media and settings; a purchase raises CardSwiped, then PosResultReceived, from
// another thread, with ResponseCode "00" for an amount of 1 to 12 digits that is not zero, and "13" otherwise.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using SSP1126.PcPos.BaseClasses;
using SSP1126.PcPos.Enums;

namespace SSP1126.PcPos.Infrastructure
{
    public class PcPosFactory
    {
        private TransactionType transactionType;

        public event Action<PosResult> CardSwiped;

        public event Action<PosResult> PosResultReceived;

        public MediaType Media { get; private set; }

        public string Address { get; private set; }

        public ResponseLanguage Language { get; private set; }

        public int Timeout { get; private set; }

        public AsyncType AsyncType { get; private set; }

        public void SetLan(string ip)
        {
            Media = MediaType.Lan;
            Address = ip;
        }

        public void SetCom(string portName)
        {
            Media = MediaType.Com;
            Address = portName;
        }

        public void Initialization(ResponseLanguage language, int timeout, AsyncType asyncType)
        {
            Language = language;
            Timeout = timeout;
            AsyncType = asyncType;
        }

        public TransactionType GetTransactionType()
        {
            return transactionType;
        }

        public void PcStarterPurchase(string amount, string payerId, List<string> additionalAmounts,
            string additionalData, string discountAmount, string invoiceNumber)
        {
            transactionType = TransactionType.StarterPurchase;
            bool valid = amount != null && Regex.IsMatch(amount, @"^[0-9]{1,12}\z") && amount.Trim('0').Length > 0;
            Task.Run(() =>
            {
                CardSwiped?.Invoke(new PosResult());
                PosResultReceived?.Invoke(new PosResult { ResponseCode = valid ? "00" : "13" });
            });
        }
    }
}
