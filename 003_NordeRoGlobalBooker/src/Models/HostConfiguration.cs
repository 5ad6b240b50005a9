using System.Collections.Generic;
using System.Linq;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The fleets of the home or the roaming host, kept in the app-data realm with their stamp.
    /// The fleets are stored as JSON and read back once per instance.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class HostConfiguration : RealmObject
    {
        private List<FleetDetails> _fleets;

        [Preserve]
        public HostConfiguration()
        {
        }

        public HostConfiguration(GetHostConfigurationResponseData responseData, bool isHome)
        {
            IsHome = isHome;
            FleetsJson = JsonConvert.SerializeObject(responseData.Fleets?.Data);
            FleetDataStamp = responseData.Fleets?.DataStamp;
        }

        public bool IsHome { get; set; }

        public string FleetsJson { get; set; }

        public string FleetDataStamp { get; set; }

        [Ignored]
        public List<FleetDetails> Fleets => _fleets ??= FleetsJson == null ? null : JsonConvert.DeserializeObject<List<FleetDetails>>(FleetsJson);

        /// <summary>
        /// The fleet with this identifier, or null.
        /// </summary>
        public FleetDetails GetFleet(string identifier)
        {
            return Fleets?.FirstOrDefault(fleet => string.CompareOrdinal(fleet.Identifier, identifier) == 0);
        }

        /// <summary>
        /// Takes the fleets when the server reports them out of sync, in one write transaction.
        /// </summary>
        public void Update(GetHostConfigurationResponseData responseData, Realm realm)
        {
            if (responseData.Fleets?.InSync != DataStampedResponse<List<FleetDetails>>.InSyncCode.No)
            {
                return;
            }

            realm.Write(() =>
            {
                FleetsJson = JsonConvert.SerializeObject(responseData.Fleets.Data);
                FleetDataStamp = responseData.Fleets.DataStamp;
            });
            _fleets = null;
        }
    }
}
