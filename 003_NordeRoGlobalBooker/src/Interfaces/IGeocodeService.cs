using System;
using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.GeocodeService
{
    /// <summary>
    /// Address search and lookup for the home or roaming area: position to address, search text
    /// to a list of candidates, and a chosen candidate to its full address.
    /// </summary>
    public interface IGeocodeService
    {
        bool IsHome { get; set; }

        void ReverseGeocode(GEOLocation location, Action<Address> callbackAction);

        void RetrievePlace(string searchText, LocationType locationType, Action<List<object>> callbackAction);

        void RetrievePlaceDetail(string placeID, Action<Address> callbackAction);
    }
}
