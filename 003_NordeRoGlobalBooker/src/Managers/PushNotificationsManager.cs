/*
 * Registers or removes the device's push token with the booking service, and applies incoming push
 * messages to the matching active booking held in GlobalBookerModel. A push for an unknown booking
 * triggers a booking history reload instead. For a known booking while logged in, a changed
 * dispatch status is handed to BookingStatusUpdate. Otherwise vehicle position and split payments
 * are updated in place and StatusUpdated is called.
 */
using System;
using System.Linq;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.AppSession;

namespace NordeRo.GlobalBooker.Managers
{
	public class PushNotificationsManager
    {
		private static readonly Lazy<PushNotificationsManager> Lazy = new Lazy<PushNotificationsManager>(() => new PushNotificationsManager());

        public static PushNotificationsManager Instance => Lazy.Value;

        private PushNotificationsManager()
		{
		}

        /// <summary>
        /// A null or empty token is ignored; isRegistration chooses between registering and
        /// removing, and the environment is fixed to production.
        /// </summary>
        public void ConfigurePushNotificationsOnBase(string token, bool isRegistration)
        {
            if (string.IsNullOrEmpty(token)) return;

            var requestData = new ConfigurePushNotificationsRequestData
            {
                Instruction = isRegistration ? PushNotificationInstruction.Registration : PushNotificationInstruction.RemoveRegistration,
                Context = token,
                PushTarget = PushTarget.Android,
                PushEnvironment = PushEnvironment.Production // Always production
            };

            // The request is flagged to be sent even when logged out, with GlobalBookerModel as
            // its delegate.
            var apiRequest = new ConfigurePushNotificationsRequest(RequestType.HostHome, requestData)
            {
				Delegate = GlobalBookerModel.Instance,
				SendWhenLoggedOut = true
			};
            apiRequest.OnSuccess += (request, response) =>
            {
                var notificationsResponse = response as ConfigurePushNotificationsResponse;
                var success = notificationsResponse?.Success;
            };
            // Failures are only logged; nothing here retries.
            apiRequest.OnFailed += request =>
            {
                GlobalBookerModel.Instance.LogMessage("PushNotificationManager: Failed to register for push notifications on base.", LogType.Error);
            };

            apiRequest.Execute();
        }

        /// <summary>
        /// Normal pushes match on the booking's BkIdentifier, roaming pushes on
        /// Identifier.UserBookingReference; SingleOrDefault throws if two active bookings share the
        /// ID.
        /// </summary>
        public void ProcessRemoteNotification(PushMessage push, bool isRoamingPush, bool isVehicleUpdate)
        {
            var bookingID = push.Details.BookingId;

            var booking = !isRoamingPush
                    ? GlobalBookerModel.Instance.BookingHistory?.ActiveBookings?.Where(b => b.BkIdentifier == bookingID).Select(b => b).SingleOrDefault()
                    : GlobalBookerModel.Instance.BookingHistory?.ActiveBookings?.Where(b => b.Identifier.UserBookingReference == bookingID).Select(b => b).SingleOrDefault();

            // For an unknown booking the history is reloaded with !isRoamingPush passed on, and
            // the push itself is dropped.
            if (booking == null)
            {
                GlobalBookerModel.Instance.RetrieveBookingHistory(!isRoamingPush);
                return;
            }

            // Pushes change the booking only while logged in.
            if (GlobalBookerModel.Instance.LoginState == LoginState.LoggedIn)
            {
	            // A push with a real status that differs from the stored one, including a booking
	            // with no status yet, goes to BookingStatusUpdate, and none of its vehicle or
	            // split data is applied.
	            if (push.Details.BookingStatus != DispatchStatus.None && push.Details.BookingStatus != booking.BookingStatus?.Status)
	            {
		            GlobalBookerModel.Instance.BookingStatusUpdate(booking);
		            return;
	            }

	            if (booking.BookingStatus == null)
	            {
		            booking.BookingStatus = new BookingStatus();
	            }

	            if (isVehicleUpdate)
	            {
		            if (booking.BookingStatus.Vehicle == null)
		            {
			            booking.BookingStatus.Vehicle = new VehicleDetails();
		            }


		            // Vehicle data is applied only if the push is newer than the last contact and
		            // the booking is Accepted or PickedUp; a push stamped 10:00:03 arriving after
		            // one applied at 10:00:05 is ignored.
		            if (booking.BookingStatus.Vehicle.LastContactDateUTC < push.Details.LocalCarTime && (booking.Status == DispatchStatus.Accepted || booking.Status == DispatchStatus.PickedUp))
		            {
			            ProcessVehicleLocationStatusUpdate(push, booking);
		            }
	            }

	            // Splits replace the stored list only when the push carries at least one; a null
	            // or empty array leaves earlier split data as it is.
	            if (push.Details.Splits != null && push.Details.Splits.Length > 0)
	            {
		            booking.BookingStatus.IsSplitPayment = true;
		            booking.BookingStatus.SplitPayments = push.Details.Splits.ToList();
	            }

	            // Called on every logged-in path that doesn't hand off to BookingStatusUpdate,
	            // even when nothing was changed.
	            booking.StatusUpdated();
            }
        }

        private void ProcessBookingStatusNotification(PushMessage push, Booking booking)
        {
            booking.Status = push.Details.BookingStatus;
            booking.StatusText = push.Details.BookingStatusLabel;

            booking.BookingStatus.Status = booking.Status;
            booking.BookingStatus.StatusText = booking.StatusText;
        }

        /// <summary>
        /// The caller has already created BookingStatus and Vehicle; GEOLocation is created here if
        /// missing. Saving LocalCarTime as LastContactDateUTC is what the next push's freshness
        /// check compares against.
        /// </summary>
        private void ProcessVehicleLocationStatusUpdate(PushMessage push, Booking booking)
        {
            booking.BookingStatus.Vehicle.Name = push.Details.CarLabel;
            booking.BookingStatus.Vehicle.Registration = push.Details.CarLabel;

            if (booking.BookingStatus.Vehicle.GEOLocation == null)
            {
                booking.BookingStatus.Vehicle.GEOLocation = new GEOLocation();
            }

            booking.BookingStatus.Vehicle.GEOLocation.Latitude = push.Details.Latitude;
            booking.BookingStatus.Vehicle.GEOLocation.Longitude = push.Details.Longitude;
            booking.BookingStatus.Vehicle.VehicleETAInMinutes = push.Details.CarEtaInMinutes;
            booking.BookingStatus.Vehicle.LastContactDateUTC = push.Details.LocalCarTime;
        }
    }
}
