/*
 * Push-message service that registers this device for the current user's store, shows a
 * notification for each incoming deal message and saves the message's extras. A message of the
 * form text|id splits into the notification text and an id that is passed to HomeActivity when the
 * notification is tapped.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using PushSharp.Client;
using Android.Preferences;
using ObviTia;
using Android.Util;
using System.Text;

namespace PushSharp.ClientSample.MonoForAndroid
{
    [Service]
    public class PushHandlerService : PushHandlerServiceBase
    {
        public PushHandlerService() : base(PushHandlerBroadcastReceiver.SENDER_IDS)
        {

        }

        protected override void OnRegistered(Context context, string registrationId)
        {
            System.Console.WriteLine("registrationId: " + registrationId);

            // Requires a signed-in user with a store; the registration is stored against that
            // store number.
            var storeNumber = Global.CurrentUser.GetStore().StoreNumber;

            MobileUser.AddAndroidRegistration(storeNumber, registrationId);

        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
            MobileUser.RemoveAndroidRegistration(registrationId);
        }

        protected override void OnMessage(Context context, Intent intent)
        {
            var bundleStr = new StringBuilder();

            string addlMessage = "";

            string actualMessage = "";

            if (intent != null && intent.Extras != null)
            {

                foreach (var key in intent.Extras.KeySet())
                {
                    // Each extra becomes one key=value line, and the whole set is saved under
                    // last_msg.
                    bundleStr.AppendLine(key + "=" + intent.Extras.Get(key).ToString());
                }

                // Extras that carry no "message" key leave the message empty.
                actualMessage = intent.Extras.Get("message")?.ToString() ?? "";
            }

            string[] sitecoreArr;

            // For example, "50% off|1234" gives the text "50% off" and the id "1234"; any parts
            // after a second bar are dropped.
            if (actualMessage.Contains("|"))
            {
                sitecoreArr = actualMessage.Split('|');

                actualMessage = sitecoreArr[0];

                addlMessage = sitecoreArr[1];
            }

            // The preferences file is named after the package and is private to the app; each
            // message overwrites the last.
            ISharedPreferences prefs = GetSharedPreferences(context.PackageName, FileCreationMode.Private);

            ISharedPreferencesEditor editor = prefs.Edit();

            editor.PutString("last_msg", bundleStr.ToString());

            editor.Commit();

            createNotification("New Deal Added!", actualMessage, addlMessage);

        }

        protected override bool OnRecoverableError(Context context, string errorId)
        {
            return base.OnRecoverableError(context, errorId);
        }

        protected override void OnError(Context context, string errorId)
        {

        }

        private void createNotification(string title, string desc, string sitecoreId)
        {

            NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

            Intent notificationIntent = new Intent(this, typeof(HomeActivity));

            Bundle extras = new Bundle();
            extras.PutBoolean("loaddetails", true);
            extras.PutString("sitecoreid", sitecoreId);

            notificationIntent.PutExtras(extras);

            // The notification carries the fixed title as ticker text and is removed once tapped.
            Notification notification = new Notification(Resource.Drawable.ef_small_icon, title);
            notification.Flags |= NotificationFlags.AutoCancel;
            // UpdateCurrent puts this deal's extras into the pending intent that request code 0 reuses.
            notification.SetLatestEventInfo(this, title, desc, PendingIntent.GetActivity(this, 0, notificationIntent, PendingIntentFlags.UpdateCurrent));

            // Fixed id 1, so a new deal notification replaces the previous one.
            notificationManager.Notify(1, notification);

        }
    }
}
