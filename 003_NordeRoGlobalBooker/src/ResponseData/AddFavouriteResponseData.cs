using NordeRo.GlobalBooker.Models;
using System.Collections.Generic;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Add favourite response.
    /// | Property       | Value           |
    /// |----------------|-----------------|
    /// | Header         | ResponseHeader  |
    /// | Data           | [AddFavouriteResponseData] (#Response-Data_AddFavourite) |
    /// </summary>
    public class AddFavouriteResponseData : MessageResponse
    {
        /// <summary>
        /// The full favourites list sent with the reply, together with its data stamp.
        /// </summary>
        public DataStampedResponse<List<FavoriteLocation>> Favourites { get; set; }
    }
}
