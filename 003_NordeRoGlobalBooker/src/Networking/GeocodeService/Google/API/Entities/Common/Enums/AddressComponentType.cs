namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common.Enums
{
    /// <summary>
    /// Address component types by Google's names, matched without regard to case.
    /// </summary>
    public enum AddressComponentType
    {
        Premise,
        Subpremise,
        Street_Number,
        Route,
        Locality,
        Sublocality,
        Administrative_Area_Level_1,
        Administrative_Area_Level_2,
        Country,
        Postal_Code,
        Postal_Town
    }
}
