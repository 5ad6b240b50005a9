namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Rows of the booking preferences list.
    /// </summary>
    public enum SettingType
    {
        Payment,
        CarType,
        Tip,
        PreferredDriver,
        Account,
        Card,
        RidePin
    }
}
