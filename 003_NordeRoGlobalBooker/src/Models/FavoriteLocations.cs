using System.Collections.Generic;
using System.Linq;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's favourites of the home and the roaming system with their stamps, kept in
    /// shared preferences as JSON.
    /// </summary>
    public class FavoriteLocations
    {
        public FavoriteLocations()
        {
        }

        public FavoriteLocations(DataStampedResponse<List<FavoriteLocation>> favorites, bool isHomeFavorites)
        {
            Set(favorites, isHomeFavorites);
        }

        public List<FavoriteLocation> HomeFavorites { get; set; }

        public string HomeDataStamp { get; set; }

        public List<FavoriteLocation> RoamingFavorites { get; set; }

        public string RoamingDataStamp { get; set; }

        /// <summary>
        /// Home favourites followed by roaming ones.
        /// </summary>
        [JsonIgnore]
        public List<FavoriteLocation> Favorites => (HomeFavorites ?? new List<FavoriteLocation>()).Concat(RoamingFavorites ?? new List<FavoriteLocation>()).ToList();

        /// <summary>
        /// Takes the list of one system when the server reports it out of sync.
        /// </summary>
        public void Update(DataStampedResponse<List<FavoriteLocation>> favorites, bool isHomeFavorites)
        {
            if (favorites?.InSync == DataStampedResponse<List<FavoriteLocation>>.InSyncCode.No)
            {
                Set(favorites, isHomeFavorites);
            }
        }

        private void Set(DataStampedResponse<List<FavoriteLocation>> favorites, bool isHomeFavorites)
        {
            if (isHomeFavorites)
            {
                HomeFavorites = favorites?.Data;
                HomeDataStamp = favorites?.DataStamp;
            }
            else
            {
                RoamingFavorites = favorites?.Data;
                RoamingDataStamp = favorites?.DataStamp;
            }
        }
    }
}
