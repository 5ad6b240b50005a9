/*
 * Reports through a single flag whether a registration was cancelled.
 */
namespace NordeRo.GlobalBooker.ResponseData {
    public class CancelRegistrationResponseData
    {
        public bool Cancelled { get; set; }
    }
}
