using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Which details the billing account now requires. A null ExternallyVerified or
    /// RequiresCoPayment means the server does not say.
    /// </summary>
    public class GetAccountRequiredDetailsResponseData
    {
        public bool AccountPinRequired { get; set; }

        public bool UserNumberRequired { get; set; }

        public bool UserPinRequired { get; set; }

        public bool CostCentreRequired { get; set; }

        public bool OrderNumberRequired { get; set; }

        public bool? ExternallyVerified { get; set; }

        public bool? RequiresCoPayment { get; set; }

        /// <summary>
        /// The cost centres the account offers; a first entry with a blank Identifier is the one
        /// the customer types.
        /// </summary>
        public List<NameIdentifierPair> CostCentres { get; set; }
    }
}
