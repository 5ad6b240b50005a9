using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to adding or removing tracker contacts: a message and the whole contact list, with
    /// its data stamp.
    /// </summary>
    public class TrackMyTaxiPhoneNumbersResponseData : MessageResponse
    {
        public DataStampedResponse<List<TrackMyTaxiData>> Contacts { get; set; }
    }
}
