namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Dispatch state of a booking. None means no status is known; Future and Past are display states worked out from the requested time.
    /// </summary>
    public enum DispatchStatus
    {
        None,
        New,
        Creating,
        Pending,
        Dispatched,
        Accepted,
        PickedUp,
        Completed,
        Cancelled,
        NoPickup,
        AutoDiscard,
        Updating,
        Cancelling,
        Future,
        Past,
        Invitation
    }
}
