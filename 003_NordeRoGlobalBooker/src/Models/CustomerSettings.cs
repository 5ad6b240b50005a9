/*
 * Holds four customer notification flags in a Realm-persisted object; DoNotNotify keeps them out
 * of change-notification weaving, and Clone copies them.
 */
using System;
using Newtonsoft.Json;
using Realms;
using PropertyChanged;

namespace NordeRo.GlobalBooker.Models {
    [Preserve (AllMembers = true)]
    public class CustomerSettings : RealmObject, ICloneable {

        [DoNotNotify]
        public bool EmailOnApproach { get; set; }

        [DoNotNotify]
        public bool SMSOnApproach { get; set; }

        [DoNotNotify]
        public bool SoundOnAccept { get; set; }

        [DoNotNotify]
        public bool SoundOnApproach { get; set; }

        /// <summary>
        /// Returns a new instance that no Realm manages, so the copy can be changed outside a write
        /// transaction.
        /// </summary>
        public object Clone () {
            return new CustomerSettings () {
                EmailOnApproach = EmailOnApproach,
                SMSOnApproach = SMSOnApproach,
                SoundOnAccept = SoundOnAccept,
                SoundOnApproach = SoundOnApproach
            };
        }
    }
}
