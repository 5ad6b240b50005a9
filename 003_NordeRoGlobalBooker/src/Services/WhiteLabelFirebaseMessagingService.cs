/*
 * Receives Firebase push messages and token refreshes for the Android app. A message with data
 * entries is parsed from one JSON details entry into a PushMessage. That message may raise a
 * system notification, and when its details parse it is rebroadcast locally as a WLAPushData
 * intent for the splash activity. A message with only a notification body just raises a
 * notification. New tokens are saved to storage and to the shared GlobalBookerModel instance, and
 * SendNotification posts every notification under id 0.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using AndroidX.Core.App;
using AndroidX.LocalBroadcastManager.Content;
using Android.Util;
using ACBooking = NordeRo.GlobalBooker.Activities.SplashScreenActivity;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Managers;
using Firebase.Messaging;
using Android.Graphics;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Services
{
    /// <summary>
    /// White label firebase messaging service.
    /// Handles incoming push messages and token refreshes.
    /// </summary>
    [Service(Exported = false)]
    [IntentFilter(new[] {"com.google.firebase.MESSAGING_EVENT",
                         "com.google.firebase.INSTANCE_ID_EVENT"})]
    public class WhiteLabelFirebaseMessagingService : FirebaseMessagingService
    {
        private const string TAG = "WhiteLabelFirebaseMsgService";

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);

            //Try for text message first
            try
            {
                // Notification body, or null when the message has no notification part; it serves
                // as the fallback text in both branches.
                string body = message?.GetNotification()?.Body;
                if(message?.Data.Count > 0)
                {
                    // This is a push notification with attached information
                    var broadcastIntent = new Intent("WLAPushData");

                    PushMessage pushMessage = null;
                    bool isRoamingPush = false;
                    bool isVehicleUpdate = false;
                    string details = string.Empty;
                    // Details are looked up under ld, then d, then rd, and the first non-blank
                    // value wins; TryGetValue leaves null when a key is missing.
                    message?.Data.TryGetValue("ld", out details);
                    if (string.IsNullOrWhiteSpace(details))
                    {
                        message?.Data.TryGetValue("d", out details);
                    }

                    if (string.IsNullOrWhiteSpace(details))
                    {
                        // The roaming flag is set whenever the lookup falls through to rd, even if
                        // rd is absent too, though with no details nothing is broadcast.
                        message?.Data.TryGetValue("rd", out details);
                        isRoamingPush = true;
                    }
                    if (!string.IsNullOrWhiteSpace(details))
                    {
                        Android.Util.Log.Info(TAG, "Message: " + details);

                        // Attach Push messge
                        string pushMessageString = string.Empty;
                        // Text comes from the message data entry, else the notification body. For
                        // example, data holding d and message "Driver arrived" shows that text
                        // with IsRoamingPush false.
                        message?.Data.TryGetValue("message", out pushMessageString);
                        if (string.IsNullOrWhiteSpace(pushMessageString))
                        {
                            pushMessageString = body;
                        }

                        broadcastIntent.PutExtra("MessageDetails", details);
                        broadcastIntent.PutExtra("PushMessage", pushMessageString);

                        // A malformed details string throws here and is caught below, so nothing
                        // is notified or broadcast for that push.
                        PushMessageDetails pushMessageDetails = JsonConvert.DeserializeObject<PushMessageDetails>(details);
                        pushMessage = new PushMessage()
                        {
                            Details = pushMessageDetails,
                            Message = pushMessageString
                        };
                    }
                    else
                    {
                        Android.Util.Log.Error(TAG, "No message in push");
                    }

                    // A notification is shown only for non-blank text on a status other than
                    // ResetMessage. A reset or a silent push instead marks the broadcast as a
                    // vehicle update.
                    if (pushMessage != null && 
                        !string.IsNullOrWhiteSpace(pushMessage.Message) && 
                        pushMessage.Details.BookingStatus != BookingStatus.ResetMessage)
                    {
                        // For "Message" only
                        SendNotification(pushMessage.Message);
                    }
                    else
                    {
                        isVehicleUpdate = true;
                    }

                    // Broadcast only when the details parsed to an object. For example, rd alone
                    // with no text sends IsRoamingPush true and IsVehicleUpdate true.
                    if (pushMessage?.Details != null)
                    {
                        // When the above push flow is finished, the SplashScreenActivity will watch for and react to this push intent
                        broadcastIntent.PutExtra("IsRoamingPush", isRoamingPush);
                        broadcastIntent.PutExtra("IsVehicleUpdate", isVehicleUpdate);
                        LocalBroadcastManager.GetInstance(this).SendBroadcast(broadcastIntent);
                    }

                }
                else if(!string.IsNullOrWhiteSpace(body))
                {
                    // No details arrived with this push
                    SendNotification(body);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged at Info level with only the stack trace, and the push is
                // dropped.
                Android.Util.Log.Info(TAG, "Message: Error on push notification handling: " + ex.StackTrace);
            }
        }

        public override void OnNewToken(string token)
        {
            base.OnNewToken(token);

            // The token is saved under the GCMToken storage key and mirrored onto the shared
            // model, so code reading either source finds it.
            LORRIRIAStorageManager.Instance.Set<string>(StorageKeys.GCMToken, token);
            GlobalBookerModel.Instance.FirebaseToken = token?.Clone() as string;
        }

        private void SendNotification(string message)
        {
            Intent intent = new Intent(this, typeof(ACBooking));
            intent.AddFlags(ActivityFlags.PreviousIsTop);
            intent.PutExtra("NOTIFICATION_TAPPED", true);
            // With request code 0 and OneShot, the pending intent opens the splash activity with
            // NOTIFICATION_TAPPED set and can be used only once.
            PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);
            var soundUri = RingtoneManager.GetActualDefaultRingtoneUri(Android.App.Application.Context, RingtoneType.Notification);
            var bigTextStyle = new NotificationCompat.BigTextStyle();
            // Big text style lets long messages expand beyond the single collapsed line.
            _ = bigTextStyle.BigText(message);

            // The channel id and the title both come from string resources, so on Android 8 and
            // later channel_name must match a registered channel for the notification to appear.
            string channelId = Application.Context.Resources.GetString(Resource.String.channel_name);
            string messageTitle = Application.Context.Resources.GetString(Resource.String.app_name);

            var notificationBuilder = new NotificationCompat.Builder(this, channelId)
                .SetSmallIcon(Resource.Mipmap.ic_launcher_foreground)
                .SetContentTitle(messageTitle)
                .SetContentText(message)
                .SetAutoCancel(true)
                .SetSound(soundUri)
                .SetContentIntent(pendingIntent)
                .SetStyle(bigTextStyle)
                .SetPriority(NotificationCompat.PriorityMax);

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            // Because the id is always 0, each new notification replaces the one still showing.
            notificationManager.Notify(0, notificationBuilder.Build());
        }

    }
}
