using System;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Fare estimate with and without tolls, in the currency given by code and symbol.
    /// </summary>
    public class ServiceEstimateResponseData
    {
        public double IncTolls { get; set; }

        public double ExcTolls { get; set; }

        public string CurrencySymbol { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// The larger of the two fares, rounded to whole units after the currency symbol, e.g. "$14".
        /// </summary>
        public override string ToString()
        {
            return $"{CurrencySymbol}{Math.Round(Math.Max(IncTolls, ExcTolls))}";
        }
    }
}
