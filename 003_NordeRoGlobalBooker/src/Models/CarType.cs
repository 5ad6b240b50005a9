using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A car type a fleet offers. NMsg is the description shown when the type is picked.
    /// </summary>
    public class CarType : ICloneable
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public string NMsg { get; set; }

        /// <summary>
        /// The name shown for the car type on the booking screen.
        /// </summary>
        public string Alias()
        {
            return Name;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
