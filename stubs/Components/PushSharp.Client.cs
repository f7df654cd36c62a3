// Stand-in for PushSharp.Client (the Android client of PushSharp) with Google's push service behind
// it: Register issues a registration id and hands it to the push service that the app's receiver
// names; the device's `push MESSAGE` reaches that service's OnMessage.
using System;
using System.Linq;
using Android.App;
using Android.Content;

namespace PushSharp.Client
{
	public static class PushClient
	{
		static string registrationId = "";
		static PushHandlerServiceBase service;

		public static void CheckDevice(Context context) { }

		public static void CheckManifest(Context context) { }

		public static void Register(Context context, params string[] senderIds)
		{
			service = CreateService(context);
			registrationId = Guid.NewGuid().ToString();
			Android.Device.PushDelivery = message => {
				var intent = new Intent();
				intent.PutExtra("message", message);
				service.OnMessage(service, intent);
			};
			service.OnRegistered(service, registrationId);
		}

		public static void UnRegister(Context context)
		{
			if (registrationId == "")
				return;
			var id = registrationId;
			registrationId = "";
			Android.Device.PushDelivery = null;
			service.OnUnRegistered(service, id);
		}

		public static string GetRegistrationId(Context context)
		{
			return registrationId;
		}

		// The service is the type argument of the app's PushHandlerBroadcastReceiverBase<TService> subclass.
		static PushHandlerServiceBase CreateService(Context context)
		{
			var receiver = context.GetType().Assembly.GetTypes().First(t => t.BaseType != null && t.BaseType.IsGenericType
				&& t.BaseType.GetGenericTypeDefinition() == typeof(PushHandlerBroadcastReceiverBase<>));
			var s = (PushHandlerServiceBase)Activator.CreateInstance(receiver.BaseType.GetGenericArguments()[0]);
			s.Attach(context.ApplicationContext ?? context);
			return s;
		}
	}

	public abstract class PushHandlerServiceBase : Service
	{
		public string[] SenderIds { get; private set; }

		protected PushHandlerServiceBase(params string[] senderIds)
		{
			SenderIds = senderIds;
		}

		internal void Attach(Context context)
		{
			AttachBaseContext(context);
		}

		public override Android.OS.IBinder OnBind(Intent intent)
		{
			return null;
		}

		protected internal virtual void OnRegistered(Context context, string registrationId) { }

		protected internal virtual void OnUnRegistered(Context context, string registrationId) { }

		protected internal virtual void OnMessage(Context context, Intent intent) { }

		protected internal virtual bool OnRecoverableError(Context context, string errorId)
		{
			return true;
		}

		protected internal virtual void OnError(Context context, string errorId) { }
	}

	public abstract class PushHandlerBroadcastReceiverBase<TService> : BroadcastReceiver where TService : PushHandlerServiceBase
	{
		public override void OnReceive(Context context, Intent intent) { }
	}
}
