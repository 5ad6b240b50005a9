using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The pickup, destination and payment remark lists, with their data stamp.
    /// </summary>
    public class RemarksResponseData
    {
        public DataStampedResponse<RemarksData> Remarks { get; set; }
    }
}
