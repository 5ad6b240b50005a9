/*
 * Turns coordinates, typed search text and chosen place IDs into the app's Address model by
 * calling geocoding, autocomplete and place-details request classes with the lookup key from the
 * remote settings, and reports each result through a callback instead of a return value. Reverse
 * geocoding and place details both walk the returned address components and map their type tags
 * onto Address fields. SetGeocodeClient has to run before RetrievePlace, because RetrievePlace
 * builds its search circle from the stored bounds. SessionToken is sent with both the autocomplete
 * and the details request, and is cleared once a details result has been turned into an Address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Location.Places;
using Android.Gms.Maps.Model;
using Android.Locations;
using Java.Util;
using NordeRo.GlobalBooker.Logs;
using NordeRo.GlobalBooker.Models;
using static Android.Manifest;
using Address = NordeRo.GlobalBooker.Models.Address;
using Location = Android.Locations.Location;
using AGeoLocation = NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common.Location;

using Command = NordeRo.GlobalBooker.Models.Command;


using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common.Enums;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Maps.GeoCoding.Request;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.GoogleMaps;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Maps.GeoCoding.Response;
using System.Dynamic;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.AutoComplete.Request;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.AutoComplete.Response;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.GooglePlaces;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Request;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Response;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Request.Enums;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google
{
    public class GoogleGeocodeAddressService : IGeocodeService
    {
        /// <summary>
        /// Set only by SetGeocodeClient. RetrievePlace reads its Center, so a search made before
        /// that call throws inside the request setup, which sits outside the method's try block.
        /// </summary>
        private LatLngBounds _bounds;

        /// <summary>
        /// An async void method, so callers cannot await it and learn the outcome only through
        /// callbackAction. A null callback makes the method run without reporting anything.
        /// </summary>
        public async void ReverseGeocode(GEOLocation location, Action<Address> callbackAction)
        {
            var request = new LocationGeocodeRequest()
            {
                Key = GlobalBookerModel.Instance.RemoteSettings.PlacesLookupKey,
                Location = new AGeoLocation(location.Latitude, location.Longitude)
            };

            try
            {
                var response = await LocationGeocode.QueryAsync(request);

                // A status other than Ok, or an Ok status with no results, skips straight to the
                // null callback below. Only the first result is used, even when the service
                // returns several candidates.
                if (response.Status == Status.Ok)
                {
                    if (response.Results?.Count() > 0)
                    {
                        var address = response.Results?.ElementAt(0);

                        var retVal = new Address()
                        {
                            FullTextAddress = address.FormattedAddress,
                            GEOLocation = new GEOLocation() { Latitude = (double)address.Geometry?.Location?.Latitude, Longitude = (double)address.Geometry?.Location?.Longitude }
                        };

                        var modelAddress = retVal;

                        // The premise and postal-town values are held here rather than written
                        // straight into the Address. They act only as fallbacks, applied after the
                        // loop and only to fields still blank.
                        string sPlaceName = string.Empty;
                        string sPostalTown = string.Empty;

                        if (address?.AddressComponents != null)
                        {
                            // Each component stops at the first type in this sequence that it
                            // matches, because of the continue statements. A component tagged both
                            // Locality and Sublocality, for example, fills only Locality1. A later
                            // component with the same type overwrites an earlier one. All fields
                            // take LongName except AdminLevel1, which takes ShortName.
                            foreach (var c in address.AddressComponents)
                            {
                                if (c?.Types?.Contains(AddressComponentType.Premise) == true)
                                {
                                    // Place Name (eg The Calgary Pearsons)
                                    sPlaceName = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Subpremise) == true)
                                {
                                    // Suite Number (eg Unit 100) // 1102
                                    modelAddress.Unit = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Street_Number) == true)
                                {
                                    // Street Address (2950 Voco)
                                    modelAddress.Number = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Route) == true)
                                {
                                    // Street Name (McKnight Blvd.)
                                    modelAddress.StreetName = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Locality) == true)
                                {
                                    // Locality (City)
                                    modelAddress.Locality1 = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Sublocality) == true)
                                {
                                    // Sublocality (eg Dartmouth)
                                    modelAddress.Locality2 = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Administrative_Area_Level_1) == true)
                                {
                                    // AdminLevel1 (Province/State)
                                    modelAddress.AdminLevel1 = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Administrative_Area_Level_2) == true)
                                {
                                    // AdminLevel2 (Third Divison)
                                    modelAddress.AdminLevel2 = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Country) == true)
                                {
                                    // Country
                                    modelAddress.Country = c.LongName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Postal_Code) == true)
                                {
                                    // Postal Code
                                    modelAddress.PostCode = c.LongName;
                                    continue;
                                }

                                // Postal town is last in the sequence and has no continue, so a
                                // component reaches it only when none of the earlier types
                                // matched.
                                if (c?.Types?.Contains(AddressComponentType.Postal_Town) == true)
                                {
                                    // Postal Town (eg Down Town)
                                    sPostalTown = c.LongName;
                                }
                            }
                        }

                        // A postal town fills Locality1 only when no Locality component set it.
                        // For example, a result whose only town-level component is tagged
                        // Postal_Town still gets a city value.
                        if (!string.IsNullOrWhiteSpace(sPostalTown))
                        {
                            if (string.IsNullOrWhiteSpace(modelAddress.Locality1))
                                modelAddress.Locality1 = sPostalTown;
                        }

                        if (!string.IsNullOrWhiteSpace(sPlaceName))
                        {
                            if (string.IsNullOrWhiteSpace(modelAddress.Place))
                                modelAddress.Place = sPlaceName;
                        }

                        callbackAction?.Invoke(modelAddress);
                        return;
                    }
                }
                callbackAction?.Invoke(null);
            }
            catch (Exception ex)
            {
                // Any failure in the query or the mapping, including a cast from a missing
                // coordinate, is reported as a null address rather than rethrown.
                callbackAction?.Invoke(null);
            }

        }



        /// <summary>
        /// Only the bounds are kept; the client argument is not stored. Calling this again replaces
        /// the search area for later autocomplete requests.
        /// </summary>
        public void SetGeocodeClient(GeoDataClient client, LatLngBounds bounds)
        {
            _bounds = bounds;
        }

        /// <summary>
        /// Runs an autocomplete query restricted to a circle around the center of the stored
        /// bounds. Strictbounds drops predictions outside that circle, and the radius of 500000 is
        /// in metres, so about 500 km. The callback fires only when at least one prediction comes
        /// back. A null response, an empty prediction list or an exception invokes nothing, and the
        /// exception is only written to the console.
        /// </summary>
        public async void RetrievePlace(string searchText, LocationType locationType, Action<List<object>> callbackAction)
        {
            var request = new PlacesAutoCompleteRequest()
            {
                Key = GlobalBookerModel.Instance.RemoteSettings.PlacesLookupKey,
                Input = searchText,
                SessionToken = this.SessionToken,
                Strictbounds = true,
                Radius = 500000,
                Location = new AGeoLocation()
                {
                    Latitude = _bounds.Center.Latitude,
                    Longitude = _bounds.Center.Longitude
                }
            };

            try
            {
                var response = await AutoComplete.QueryAsync(request);

                if (response != null)
                {
                    if (response.Predictions?.Count() > 0)
                    {
                        // The list is built as List<dynamic> and passed to an
                        // Action<List<object>>. This compiles because dynamic and object are the
                        // same runtime type. Callers read the members by the exact names set
                        // below, so renaming placeID, address, addressLine1 or addressLine2 breaks
                        // them.
                        var predictions = new List<dynamic>();

                        foreach (var prediction in response.Predictions)
                        {
                            dynamic list = new ExpandoObject();
                            // placeID is the value the caller later passes to RetrievePlaceDetail.
                            // The null-conditional chain leaves a member null instead of throwing
                            // when that part of the prediction is missing.
                            list.placeID = prediction.PlaceId?.Clone()?.ToString();
                            list.address = prediction.StructuredFormatting?.ToString();
                            list.addressLine1 = prediction.StructuredFormatting?.MainText?.Clone()?.ToString();
                            list.addressLine2 = prediction.StructuredFormatting?.SecondaryText?.Clone()?.ToString();
                            predictions.Add(list);
                        }

                        callbackAction?.Invoke(predictions);
                        return;
                    }
                }

            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Fetches basic details for one place and maps them into an Address. A failed query
        /// reports null. A response with an error message, or with no result, invokes no callback
        /// at all.
        /// </summary>
        public async void RetrievePlaceDetail(string placeID, Action<Address> callbackAction)
        {
            var request = new PlacesDetailsRequest()
            {
                SessionToken = this.SessionToken,
                Key = GlobalBookerModel.Instance.RemoteSettings.PlacesLookupKey,
                PlaceId = placeID,
                Fields = FieldTypes.Basic
            };

            PlacesDetailsResponse response;
            try
            {
                response = await Details.QueryAsync(request);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                callbackAction?.Invoke(null);
                return;
            }

            // An empty or whitespace ErrorMessage is treated as success. A null response also
            // passes this test, and is stopped by the Result check on the next line.
            if (string.IsNullOrWhiteSpace(response?.ErrorMessage))
            {
                if (response?.Result != null)
                {
                    try
                    {
                        // The session token is cleared as soon as a usable result arrives, before
                        // any mapping, so the next autocomplete request goes out with an empty
                        // token.
                        this.SessionToken = string.Empty;

                        var retVal = new Address();

                        retVal.FullTextAddress = response.Result.FormattedAddress;

                        // Two place-name candidates are kept here. The first is the top-level
                        // Name, which is used only if it is not part of the formatted address. The
                        // second is a Premise component, used as a fallback.
                        var sPlaceName = response.Result.Name;
                        var sPlaceName2 = string.Empty;

                        if (response?.Result?.AddressComponents != null)
                        {
                            // Uses the same first-match order as ReverseGeocode, but every field
                            // takes ShortName. A details lookup and a reverse geocode of the same
                            // spot can therefore give different text, such as an abbreviated
                            // country. Postal_Town is not checked here.
                            foreach (var c in response.Result.AddressComponents)
                            {
                                if (c?.Types?.Contains(AddressComponentType.Premise) == true)
                                {
                                    // Place Name (eg The Calgary Pearsons)
                                    sPlaceName2 = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Subpremise) == true)
                                {
                                    // Suite Number (eg Unit 100) // 1102
                                    retVal.Unit = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Street_Number) == true)
                                {
                                    // Street Address (2950 Voco)
                                    retVal.Number = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Route) == true)
                                {
                                    // Street Name (McKnight Blvd.)
                                    retVal.StreetName = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Locality) == true)
                                {
                                    // Locality (City)
                                    retVal.Locality1 = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Sublocality) == true)
                                {
                                    // Sublocality (eg Dartmouth)
                                    retVal.Locality2 = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Administrative_Area_Level_1) == true)
                                {
                                    // AdminLevel1 (Province/State)
                                    retVal.AdminLevel1 = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Administrative_Area_Level_2) == true)
                                {
                                    // AdminLevel2 (Third Divison)
                                    retVal.AdminLevel2 = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Country) == true)
                                {
                                    // Country
                                    retVal.Country = c.ShortName;
                                    continue;
                                }

                                if (c?.Types?.Contains(AddressComponentType.Postal_Code) == true)
                                {
                                    // Postal Code
                                    retVal.PostCode = c.ShortName;
                                    continue;
                                }

                            }
                        }

                        // Use the name value at the top of the result instead.
                        // The part of the address contain the proper plcae name only when the place is a business, govornment building, school etc.
                        // Else, the AddressComponents contains the place name.

                        if (!string.IsNullOrWhiteSpace(sPlaceName) && response != null)
                        {
                            // Observed that result.Name can contain just stree address or other text that is a detail of a place that
                            // is not the name of the place.
                            // So we only use this if it is not part of the formatted address.
                            if (response.Result.FormattedAddress?.Contains(sPlaceName) == false)
                            {
                                // Contains is an ordinal, case-sensitive check. If Name is "12
                                // High St" and the formatted address is "12 High St, Town", Name
                                // is rejected. If the formatted address is null, the comparison
                                // with false fails, so Name is never used.
                                retVal.Place = sPlaceName;
                            }
                        }

                        // The premise component applies only when the Name test above left Place
                        // blank.
                        if (!string.IsNullOrWhiteSpace(sPlaceName2) && string.IsNullOrWhiteSpace(retVal.Place))
                        {
                            retVal.Place = sPlaceName2;
                        }


                        // These casts throw when the geometry is missing, and the catch below
                        // turns that into a null callback.
                        var lat = (double)response.Result?.Geometry?.Location?.Latitude;
                        var lon = (double)response.Result?.Geometry?.Location?.Longitude;

                        // The fixed coordinates below apply only when the configured system group
                        // and home system ID both match these literals. For any other deployment
                        // the place keeps the coordinates the service returned.
                        var isAirdrie = GlobalBookerModel.Instance.AppConfig.SystemGroup == "CCCG" && GlobalBookerModel.Instance.AppConfig.HomeSystemID == "CCC";

                        // On October 16th, 2024, Google API started providing inaccurate lat/longs for the Airdrie Airport.
                        if (isAirdrie && placeID.Trim().ToUpper().Equals("CHIJDZV2EW9KCVMRV3S8XB-H6DS"))
                        {
                            lat = 51.1322887;
                            lon = -114.0110455;
                        }

                        retVal.GEOLocation = new GEOLocation() { Latitude = lat, Longitude = lon };

                        callbackAction?.Invoke(retVal);
                        return;
                    }
                    catch(Exception ex)
                    {
                        // Covers the mapping and the coordinate override. A failure there, for
                        // example from a null placeID reaching Trim, reports null, just as a
                        // failed query does.
                        Console.WriteLine(ex);
                        callbackAction?.Invoke(null);
                    }
                }
            }
        }


        /// <summary>
        /// Maps an Android platform Address into the app's Address. A null input gives null.
        /// </summary>
        private Address GetLocationFromGeoCoder(global::Android.Locations.Address address)
        {
            if (address != null)
            {
                var retVal = new Address();

                if (!string.IsNullOrWhiteSpace(address.FeatureName))
                {
                    retVal.Place = address.FeatureName;
                }

                retVal.FullTextAddress = "";
                // Joins the address lines from 0 to MaxAddressLineIndex with ", ". With lines "10
                // High St" and "Town" the result is "10 High St, Town". When MaxAddressLineIndex
                // is -1 the loop does not run and the text stays empty.
                for (var i = 0; i <= address.MaxAddressLineIndex; i++)
                {
                    if (retVal.FullTextAddress.Length == 0)
                    {
                        retVal.FullTextAddress = address.GetAddressLine(i);
                        continue;
                    }
                    retVal.FullTextAddress = $"{retVal.FullTextAddress}, {address.GetAddressLine(i)}";
                }
                retVal.Number = address.SubThoroughfare;

                // If Place is same as the number then dont use it
                if (string.CompareOrdinal(retVal.Place, retVal.Number) == 0)
                    retVal.Place = string.Empty;

                retVal.StreetName = address.Thoroughfare;
                retVal.Locality1 = address.Locality;
                retVal.Locality2 = address.SubLocality;
                retVal.AdminLevel1 = address.AdminArea;
                retVal.AdminLevel2 = address.SubAdminArea;
                retVal.Country = address.CountryName;
                retVal.PostCode = address.PostalCode;
                // Latitude and Longitude are read directly from the platform address and are not
                // checked for presence first.
                retVal.GEOLocation = new GEOLocation { Latitude = address.Latitude, Longitude = address.Longitude };

                return retVal;
            }

            return null;
        }

        public bool IsHome { get; set; }

        /// <summary>
        /// Starts empty. It is read by both autocomplete and details requests, and reset to empty
        /// by RetrievePlaceDetail once a result is accepted.
        /// </summary>
        public string SessionToken { get; set; } = string.Empty;
    }
}
