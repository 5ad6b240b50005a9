namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Rows of the billing account details list.
    /// </summary>
    public enum AccountItemType
    {
        AccountNumber,
        AccountPin,
        UserNumber,
        UserPin,
        CostCentre
    }
}
