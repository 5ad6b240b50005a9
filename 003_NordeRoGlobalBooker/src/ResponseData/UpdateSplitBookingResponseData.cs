namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to answering a split-fare invitation, with a message for the user.
    /// </summary>
    public class UpdateSplitBookingResponseData : MessageResponse
    {
    }
}
