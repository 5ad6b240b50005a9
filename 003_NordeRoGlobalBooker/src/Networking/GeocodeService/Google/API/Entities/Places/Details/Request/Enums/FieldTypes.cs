using System;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Request.Enums
{
    /// <summary>
    /// Place details fields by Google's names; Basic is the set Google bills as basic data.
    /// </summary>
    [Flags]
    public enum FieldTypes
    {
        Address_Components = 1 << 0,
        Adr_Address = 1 << 1,
        Business_Status = 1 << 2,
        Formatted_Address = 1 << 3,
        Geometry = 1 << 4,
        Icon = 1 << 5,
        Name = 1 << 6,
        Place_Id = 1 << 7,
        Plus_Code = 1 << 8,
        Type = 1 << 9,
        Url = 1 << 10,
        Utc_Offset = 1 << 11,
        Vicinity = 1 << 12,
        Basic = Address_Components | Adr_Address | Business_Status | Formatted_Address | Geometry | Icon | Name | Place_Id | Plus_Code | Type | Url | Utc_Offset | Vicinity
    }
}
