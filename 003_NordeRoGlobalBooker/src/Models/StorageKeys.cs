namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Keys of the values kept in shared preferences.
    /// </summary>
    public enum StorageKeys
    {
        GCMToken,
        RegisteredCards,
        FavoriteLocations,
        TrackMyTaxiNumbers,
        Disclaimer,
        LatestPlayStoreVersion,
        NextVersionUpdateCheck
    }
}
