// Stand-in (S4) for the enums of the PcPos SDK (SSP1126.PcPos.Enums): a plain stand-in for a device SDK.
namespace SSP1126.PcPos.Enums
{
    public enum ResponseLanguage { Persian, English }

    public enum AsyncType { Sync, Callback }

    public enum MediaType { Lan, Com }

    public enum TransactionType { None, StarterPurchase, StarterPurchaseWithCashBack }
}
