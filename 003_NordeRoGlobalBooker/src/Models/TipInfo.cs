using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A tip choice offered by the service: a fixed amount or a percentage of the fare. A negative
    /// Identifier marks a placeholder rather than a real choice.
    /// </summary>
    public class TipInfo : ICloneable
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public int Amount { get; set; }

        public TipType TipType { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
