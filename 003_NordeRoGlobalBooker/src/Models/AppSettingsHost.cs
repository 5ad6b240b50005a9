/*
 * Stores host-side feature switches as a Realm-persisted object, each defaulting to off or zero.
 * The JSON mapping and Realm attributes let the same type be filled from a settings payload and
 * stored locally. Clone gives a detached copy of the switches, and Update copies every switch from
 * another instance onto this one within a single Realm write. Neither method reads or changes the
 * Realm state of the source object.
 */
using System;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Keeps every member from being stripped by the linker, since Realm reaches the properties
    /// through reflection.
    /// </summary>
    [Realms.Preserve(AllMembers = true)]
    public class AppSettingsHost : RealmObject, ICloneable
    {
        /// <summary>
        /// DoNotNotify keeps the PropertyChanged weaver from adding change notifications to this
        /// property, and the same holds for every switch below.
        /// </summary>
        [DoNotNotify]
        public bool ShowAccountBookingOption { get; set; } = false;
        [DoNotNotify]
        public bool CallOnApproachEnabled { get; set; } = false;
        [DoNotNotify]
        public bool SMSOnApproachEnabled { get; set; } = false;

        /// <summary>
        /// Reads and writes the JSON key "CCPaymentGatewayEnabled" while the C# property keeps its
        /// longer name.
        /// </summary>
        [JsonProperty("CCPaymentGatewayEnabled")]
        [DoNotNotify]
        public bool CreditCardPaymentGatewayEnabled { get; set; } = false;
        [DoNotNotify]
        public bool PreAuthoriseCreditCard { get; set; } = false;
        [DoNotNotify]
        public bool PromotionCodesEnabled { get; set; } = false;
        [DoNotNotify]
        public int PaybackCreditStatusUpdateInterval { get; set; } = 0;
        [DoNotNotify]
        public bool PushNotificationEnabled { get; set; } = false;

        [DoNotNotify]
        public bool CallDriverEnabled { get; set; } = false;
        [DoNotNotify]
        public bool SMSDriverEnabled { get; set; } = false;
        [DoNotNotify]
        public bool PreferredDriverEnabled { get; set; } = false;

        public object Clone()
        {
            // A newly constructed RealmObject is unmanaged until added to a realm, so the copy can
            // be changed freely without a write transaction.
            var cloned = new AppSettingsHost
            {
                ShowAccountBookingOption = this.ShowAccountBookingOption,
                CallOnApproachEnabled = this.CallOnApproachEnabled,
                SMSOnApproachEnabled = this.SMSOnApproachEnabled,
                CreditCardPaymentGatewayEnabled = this.CreditCardPaymentGatewayEnabled,
                PreAuthoriseCreditCard = this.PreAuthoriseCreditCard,
                PromotionCodesEnabled = this.PromotionCodesEnabled,
                PaybackCreditStatusUpdateInterval = this.PaybackCreditStatusUpdateInterval,
                PushNotificationEnabled = this.PushNotificationEnabled,
                CallDriverEnabled = this.CallDriverEnabled,
                SMSDriverEnabled = this.SMSDriverEnabled,
                PreferredDriverEnabled = this.PreferredDriverEnabled
            };
            return cloned;
        }

        /// <summary>
        /// Realm only allows changes to a managed object inside a write transaction, so all eleven
        /// assignments share one transaction and commit together.
        /// </summary>
        public void Update(AppSettingsHost settings, Realm realm)
        {
            using (var transaction = realm.BeginWrite())
            {
                this.ShowAccountBookingOption = settings.ShowAccountBookingOption;
                this.CallOnApproachEnabled = settings.CallOnApproachEnabled;
                this.SMSOnApproachEnabled = settings.SMSOnApproachEnabled;
                this.CreditCardPaymentGatewayEnabled = settings.CreditCardPaymentGatewayEnabled;
                this.PreAuthoriseCreditCard = settings.PreAuthoriseCreditCard;
                this.PromotionCodesEnabled = settings.PromotionCodesEnabled;
                this.PaybackCreditStatusUpdateInterval = settings.PaybackCreditStatusUpdateInterval;
                this.PushNotificationEnabled = settings.PushNotificationEnabled;
                this.CallDriverEnabled = settings.CallDriverEnabled;
                this.SMSDriverEnabled = settings.SMSDriverEnabled;
                this.PreferredDriverEnabled = settings.PreferredDriverEnabled;

                // If any assignment above throws, this line is skipped and disposing the
                // transaction rolls back the partial writes.
                transaction.Commit();
            }
        }
    }

}
