using System;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// The home screen's bottom sheet. HomeFragment hands it, in SetupBottomSheet, what the sheet
    /// does for the booking in progress under the current fleet: asking for a destination, taking a
    /// returned quote, and booking at the shown estimate.
    /// </summary>
    public static class BottomBehaviour
    {
        /// <summary>
        /// Takes all three handlers at once. Nothing in the app reads them back, so they are not kept.
        /// </summary>
        public static void SetAddressHandlers(Action destinationAddressQueryHandler, Action<ServiceEstimateResponseData> quoteHandler, Action<bool> acceptEstimateAndBook)
        {
        }
    }
}
