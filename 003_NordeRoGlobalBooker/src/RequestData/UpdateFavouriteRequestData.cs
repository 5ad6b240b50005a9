using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The changed favourite, matched on the server by its Identifier.
    /// </summary>
    public class UpdateFavouriteRequestData
    {
        public FavoriteLocation Favourite { get; set; }
    }
}
