// Stand-in for PushSharp.Client (the Android client of PushSharp) with Google's push service behind
// it: Register issues a registration id, which the service keeps across starts of the app (here in
// the app's shared preferences), and hands it to the push service that the app's receiver names; the
// device's `push MESSAGE` is Google's RECEIVE broadcast, which the receiver hands to that service.
using System;
using System.Linq;
using Android.App;
using Android.Content;

namespace PushSharp.Client
{
	public static class PushClient
	{
		const string RegistrationKey = "registration_id";

		static ISharedPreferences Registration(Context context)
		{
			return (context.ApplicationContext ?? context).GetSharedPreferences("pushsharp_client", FileCreationMode.Private);
		}

		public static void CheckDevice(Context context) { }

		public static void CheckManifest(Context context) { }

		public static void Register(Context context, params string[] senderIds)
		{
			var registrationId = Guid.NewGuid().ToString();
			Registration(context).Edit().PutString(RegistrationKey, registrationId).Commit();
			var service = CreateService(context);
			service.OnRegistered(service, registrationId);
		}

		public static void UnRegister(Context context)
		{
			var id = GetRegistrationId(context);
			if (id == "")
				return;
			Registration(context).Edit().Remove(RegistrationKey).Commit();
			var service = CreateService(context);
			service.OnUnRegistered(service, id);
		}

		public static string GetRegistrationId(Context context)
		{
			return Registration(context).GetString(RegistrationKey, "");
		}

		// The service is the type argument of the app's PushHandlerBroadcastReceiverBase<TService> subclass.
		static PushHandlerServiceBase CreateService(Context context)
		{
			var receiver = context.GetType().Assembly.GetTypes().First(t => t.BaseType != null && t.BaseType.IsGenericType
				&& t.BaseType.GetGenericTypeDefinition() == typeof(PushHandlerBroadcastReceiverBase<>));
			return CreateService(context, receiver.BaseType.GetGenericArguments()[0]);
		}

		internal static PushHandlerServiceBase CreateService(Context context, Type serviceType)
		{
			var s = (PushHandlerServiceBase)Activator.CreateInstance(serviceType);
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
		/// <summary>A message from Google's service reaches the app's service while a registration is held.</summary>
		public override void OnReceive(Context context, Intent intent)
		{
			if (intent.Action != "com.google.android.c2dm.intent.RECEIVE" || PushClient.GetRegistrationId(context) == "")
				return;
			var service = PushClient.CreateService(context, typeof(TService));
			service.OnMessage(service, intent);
		}
	}
}
