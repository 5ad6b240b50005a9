/*
 * Adapts the shared GlobalBookerModel singleton to IGeocodeService. Each method forwards its input
 * to a model call and passes the model's result on to the caller's callback, which may be null.
 * Search results are copied into a new List<dynamic> before they are handed over.
 */
using System;
using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.LORRIRIA
{
	public class LORRIRIAGeocodeAddressService : IGeocodeService
	{
		/// <summary>
		/// Settable flag that none of the methods here read.
		/// </summary>
		public bool IsHome { get; set; }

		public void ReverseGeocode(GEOLocation location, Action<Address> callbackAction)
		{
            GlobalBookerModel model = GlobalBookerModel.Instance;
			model.GetLORRIRIAAddressForGeoLocation(location, address => { callbackAction?.Invoke(address); });
		}

		public void RetrievePlace(string searchText, LocationType locationType, Action<List<dynamic>> callbackAction)
		{
            GlobalBookerModel model = GlobalBookerModel.Instance;
            model.RetrieveAddress(searchText, locationType, list =>
			{
				callbackAction?.Invoke(new List<dynamic>(list));
			});
		}

		public void RetrievePlaceDetail(string placeID, Action<Address> callbackAction)
		{
			GlobalBookerModel model = GlobalBookerModel.Instance;
			model.GetGeoLocationForLORRIRIAPlaceId(placeID, address => { callbackAction?.Invoke(address); });
		}
	}
}
