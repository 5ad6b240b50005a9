/*
 * Caches a server-supplied set of remark choices for pickup, destination and payment as JSON text
 * in a Realm object, together with the data stamp that came with them. Both the constructor and
 * Update serialize the three lists out of a RemarksResponseData. Update does so only when the
 * response reports the data as out of sync. The Ignored list properties turn that text back into
 * objects on every read. Each persisted property keeps its value in a private field until the
 * object is managed, and in the Realm after that.
 */
using System;
using System.Collections.Generic;
using NordeRo.GlobalBooker.Extensions;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.ViewModels;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Preserve(AllMembers) keeps every member through linking, since Realm reaches the persisted
    /// properties by name.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Remarks : RealmObject
    {
        /// <summary>
        /// These fields hold values only while the object is unmanaged. After it is added to a
        /// Realm, reads and writes go through GetValue and SetValue instead.
        /// </summary>
        private bool isHome;
        private string remarksDataStamp;
        private string pickupJson;
        private string destinationJson;
        private string paymentJson;

        #region Persisted

        /// <summary>
        /// DoNotNotify stops the PropertyChanged weaver from adding notification code, because the
        /// setter raises its own event on the unmanaged path.
        /// </summary>
        [DoNotNotify]
        public bool IsHome
        {
            get { return IsManaged ? (bool)this.GetValue(nameof(IsHome)) : isHome; }
            set
            {
                if (!IsManaged)
                {
                    isHome = value;
                    RaisePropertyChanged(nameof(IsHome));
                }
                else
                {
                    // A managed object can only be written inside an open Realm write transaction,
                    // so callers of these setters must already be in one.
                    this.SetValue(nameof(IsHome), value);
                }
            }
        }

        [DoNotNotify]
        public string RemarksDataStamp
        {
            get { return IsManaged ? (string)this.GetValue(nameof(RemarksDataStamp)) : remarksDataStamp; }
            set
            {
                if (!IsManaged)
                {
                    remarksDataStamp = value;
                    RaisePropertyChanged(nameof(RemarksDataStamp));
                }
                else
                {
                    this.SetValue(nameof(RemarksDataStamp), value);
                }
            }
        }

        [DoNotNotify]
        public string PickupJson
        {
            get { return IsManaged ? (string)this.GetValue(nameof(PickupJson)) : pickupJson; }
            set
            {
                if (!IsManaged)
                {
                    pickupJson = value;
                    RaisePropertyChanged(nameof(PickupJson));
                }
                else
                {
                    this.SetValue(nameof(PickupJson), value);
                }
            }
        }
        
        [DoNotNotify]
        public string DestinationJson
        {
            get { return IsManaged ? (string)this.GetValue(nameof(DestinationJson)) : destinationJson; }
            set
            {
                if (!IsManaged)
                {
                    destinationJson = value;
                    RaisePropertyChanged(nameof(DestinationJson));
                }
                else
                {
                    this.SetValue(nameof(DestinationJson), value);
                }
            }
        }

        [DoNotNotify]
        public string PaymentJson
        {
            get { return IsManaged ? (string)this.GetValue(nameof(PaymentJson)) : paymentJson; }
            set
            {
                if (!IsManaged)
                {
                    paymentJson = value;
                    RaisePropertyChanged(nameof(PaymentJson));
                }
                else
                {
                    this.SetValue(nameof(PaymentJson), value);
                }
            }
        }

        #endregion

        public Remarks()
        {
        }

        public Remarks(RemarksResponseData remarksResponse)
        {
            // When Remarks or Data is null, the stamp becomes null and each list serializes to the
            // JSON text null rather than to an empty array.
            RemarksDataStamp = remarksResponse.Remarks?.DataStamp?.Clone() as string;
            PickupJson = JsonConvert.SerializeObject(remarksResponse.Remarks?.Data?.Pickup);
            DestinationJson = JsonConvert.SerializeObject(remarksResponse.Remarks?.Data?.Destination);
            PaymentJson = JsonConvert.SerializeObject(remarksResponse.Remarks?.Data?.Payment);
        }

        [Ignored]
        public IList<NameIdentifierPair> Pickup
        {
            get
            {
                // A stored value of the text null is not whitespace, so it deserializes to a null
                // result rather than an empty list. Each read builds a new array, so changes made
                // to the returned list are not saved.
                return string.IsNullOrWhiteSpace(PickupJson)
                    ? new List<NameIdentifierPair>()
                    : JsonConvert.DeserializeObject<NameIdentifierPair[]>(PickupJson);
            }
        }

        [Ignored]
        public IList<NameIdentifierPair> Destination
        {
            get
            {
                return string.IsNullOrWhiteSpace(DestinationJson)
                    ? new List<NameIdentifierPair>()
                    : JsonConvert.DeserializeObject<NameIdentifierPair[]>(DestinationJson);
            }
        }

        [Ignored]
        public IList<NameIdentifierPair> Payment
        {
            get
            {
                return string.IsNullOrWhiteSpace(PaymentJson)
                    ? new List<NameIdentifierPair>()
                    : JsonConvert.DeserializeObject<NameIdentifierPair[]>(PaymentJson);
            }
        }

        public void Update(RemarksResponseData remarksResponse, Realm realm)
        {
            // A null Remarks makes this comparison false, so the stored stamp and lists are left
            // as they are. Any in-sync value other than No also keeps the cached data.
            if (remarksResponse.Remarks?.InSync == DataStampedResponse<RemarksData>.InSyncCode.No)
            {
                RemarksDataStamp = remarksResponse.Remarks?.DataStamp?.Clone() as string;
                PickupJson = JsonConvert.SerializeObject(remarksResponse.Remarks?.Data?.Pickup);
                DestinationJson = JsonConvert.SerializeObject(remarksResponse.Remarks?.Data?.Destination);
                PaymentJson = JsonConvert.SerializeObject(remarksResponse.Remarks?.Data?.Payment);
            }
        }
    }

    /// <summary>
    /// Holds the response payload that Remarks flattens into JSON. Clone copies each list through
    /// the Clone extension and keeps null lists as null.
    /// </summary>
    public class RemarksData : ICloneable
    {
        public List<NameIdentifierPair> Pickup { get; set; }
        public List<NameIdentifierPair> Destination { get; set; }
        public List<NameIdentifierPair> Payment { get; set; }

        public object Clone()
        {
            return new RemarksData()
            {
                Pickup = Pickup?.Clone(), Destination = Destination?.Clone(), Payment = Payment?.Clone()
            };
        }
    }
}
