namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Answer of an invited rider to a split fare.
    /// </summary>
    public enum SplitPaymentRequestStatusType
    {
        Unknown,
        Accepted,
        Rejected
    }
}
