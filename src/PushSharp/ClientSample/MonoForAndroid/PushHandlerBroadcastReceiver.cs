using Android.App;
using Android.Content;
using PushSharp.Client;

namespace PushSharp.ClientSample.MonoForAndroid
{
	/// <summary>
	/// Receives Google's push intents and hands them to PushHandlerService.
	/// </summary>
	[BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
	[IntentFilter(new string[] { "com.google.android.c2dm.intent.RECEIVE", "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new string[] { "@PACKAGE_NAME@" })]
	public class PushHandlerBroadcastReceiver : PushHandlerBroadcastReceiverBase<PushHandlerService>
	{
		// The Google project number that the app's push messages are sent from.
		public static string[] SENDER_IDS = new string[] { "123456789012" };
	}
}
