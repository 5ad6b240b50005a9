/*
 * Holds the list of addresses returned by an address lookup.
 */
using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData {
    public class AddressLookupResponseData
    {
        public List<Address> Addresses { get; set; }
    }
}
