/*
 * Holds the driver's name, taxi licence and whether a photo exists as a Realm object, copied
 * through Clone.
 */
using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The driver assigned to a booking.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Driver : RealmObject, ICloneable
    {
        public string DriverName { get; set; }

        public string DriverTaxiLicenceNumber { get; set; }

        public bool DriverPhotoExists { get; set; }

        public object Clone()
        {
            // Builds a new unmanaged Driver with copied strings, so it can be kept or changed
            // apart from a managed one.
            return new Driver
            {
                DriverName = DriverName?.Clone() as string,
                DriverTaxiLicenceNumber = DriverTaxiLicenceNumber?.Clone() as string,
                DriverPhotoExists = DriverPhotoExists
            };
        }
    }
}
