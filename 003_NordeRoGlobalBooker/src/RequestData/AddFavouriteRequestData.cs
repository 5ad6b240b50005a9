using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The favourite to add; the reply carries the whole favourites list.
    /// </summary>
    public class AddFavouriteRequestData
    {
        public FavoriteLocation Favourite { get; set; }
    }
}
