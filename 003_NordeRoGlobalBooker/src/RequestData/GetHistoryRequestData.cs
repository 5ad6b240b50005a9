using System;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The time of the last history retrieval; null asks for the whole history.
    /// </summary>
    public class GetHistoryRequestData
    {
        public DateTime? LastRetrievalTimeUTC { get; set; }
    }
}
