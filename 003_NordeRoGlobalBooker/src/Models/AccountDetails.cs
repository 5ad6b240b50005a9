using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's billing (corporate) account and the details it asks for. The nullable flags
    /// are unknown until the server has said.
    /// </summary>
    public class AccountDetails : ICloneable
    {
        public string AccountNumber { get; set; }

        public string AccountPIN { get; set; }

        public string UserNumber { get; set; }

        public string UserPIN { get; set; }

        public string CostCentreName { get; set; }

        public bool? ExternallyVerified { get; set; }

        public bool? RequiresCoPayment { get; set; }

        public bool? OrderNumberRequired { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
