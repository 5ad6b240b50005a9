namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Identifier of the favourite to delete.
    /// </summary>
    public class DeleteFavouriteRequestData
    {
        public string Identifier { get; set; }
    }
}
