// Stand-in (S4) for the result type of the PcPos SDK (SSP1126.PcPos.BaseClasses): a plain stand-in for a device SDK.
namespace SSP1126.PcPos.BaseClasses
{
    public class PosResult
    {
        public string ResponseCode { get; set; }
    }
}
