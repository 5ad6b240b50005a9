using System;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// Holds what the home screen's bottom sheet does for the booking in progress: asking for a
    /// destination, taking a returned quote, and booking at the shown estimate. HomeFragment sets
    /// them for the current fleet in SetupBottomSheet.
    /// </summary>
    public static class BottomBehaviour
    {
        public static Action DestinationAddressQueryHandler { get; private set; }

        public static Action<ServiceEstimateResponseData> QuoteHandler { get; private set; }

        public static Action<bool> AcceptEstimateAndBook { get; private set; }

        /// <summary>
        /// Replaces all three handlers at once.
        /// </summary>
        public static void SetAddressHandlers(Action destinationAddressQueryHandler, Action<ServiceEstimateResponseData> quoteHandler, Action<bool> acceptEstimateAndBook)
        {
            DestinationAddressQueryHandler = destinationAddressQueryHandler;
            QuoteHandler = quoteHandler;
            AcceptEstimateAndBook = acceptEstimateAndBook;
        }
    }
}
