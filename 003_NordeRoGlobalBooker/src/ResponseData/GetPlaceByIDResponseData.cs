using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The place's address and the data fields to fill in for it.
    /// </summary>
    public class GetPlaceByIDResponseData
    {
        public Address Address { get; set; }

        public List<DataField> DataFields { get; set; }
    }
}
