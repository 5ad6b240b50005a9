namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Value type of a place data field.
    /// </summary>
    public enum PlaceTagDataType
    {
        String,
        Integer,
        Decimal,
        Boolean,
        DateTime
    }
}
