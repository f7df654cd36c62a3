// Stands in for Android.App: activities (their window is a view tree), services, dialogs,
// notifications and pending intents. The device (Host.cs) runs the lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public string Label { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
		public string[] Categories { get; set; }
	}

	public class Application : ContextWrapper
	{
		internal static readonly Application Instance = new Application();
	}

	public abstract class Service : ContextWrapper
	{
		public abstract IBinder OnBind(Intent intent);
	}

	public class Activity : ContextThemeWrapper
	{
		internal readonly FrameLayout content;
		internal readonly List<Dialog> dialogs = new List<Dialog>();
		internal View focus;
		internal bool finishing, resumed;
		LayoutInflater inflater;

		public Activity()
		{
			content = new FrameLayout(this) { Id = Android.Resource.Id.Content };
		}

		public Intent Intent { get; set; }
		public LayoutInflater LayoutInflater => inflater ?? (inflater = new LayoutInflater(this));
		public View CurrentFocus => focus;

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnPostCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		public virtual void OnBackPressed() => Finish();
		public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

		internal void PerformCreate() => OnCreate(null);
		internal void PerformStart(bool restart) { if (restart) OnRestart(); OnStart(); }
		internal void PerformPostCreate() => OnPostCreate(null);
		internal void PerformResume() { OnResume(); resumed = true; }
		internal void PerformPause() { if (resumed) { resumed = false; OnPause(); } }
		internal void PerformStop() => OnStop();
		internal void PerformDestroy() => OnDestroy();

		/// <summary>
		/// Always answers true and accepts any feature at any time, whereas Android returns whether
		/// the feature was granted and throws if it is requested after content has been added.
		/// </summary>
		public bool RequestWindowFeature(WindowFeatures featureId) => true;

		public void SetContentView(int layoutResID)
		{
			content.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, content, true);
		}

		public void SetContentView(View view)
		{
			content.RemoveAllViews();
			content.AddView(view);
		}

		public View FindViewById(int id) => content.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => content.FindViewById<T>(id);

		public virtual void Finish()
		{
			if (finishing)
				return;
			finishing = true;
			Looper.Post(() => Android.Device.FinishActivity(this));
		}

		public void RunOnUiThread(Action action)
		{
			if (Looper.OnUiThread)
				action();
			else
				Looper.Post(action);
		}

		/// <summary>
		/// The request code is dropped and the activity is simply started, so no result ever comes
		/// back; on Android the result would later reach the calling activity's OnActivityResult
		/// with this request code.
		/// </summary>
		public void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);
	}

	public class Dialog : Java.Lang.Object
	{
		internal readonly Activity owner;
		internal string title, message;
		internal bool cancelable = true;
		internal readonly List<(string text, int which, EventHandler<DialogClickEventArgs> handler)> buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();
		internal Action dismissed;

		/// <summary>
		/// While an activity runs, a context that is not an activity (such as the application
		/// context) still gets the foreground activity as owner through Device.ActivityOf, so such
		/// a dialog shows here, where Android throws a BadTokenException.
		/// </summary>
		public Dialog(Context context) { owner = Android.Device.ActivityOf(context); }

		public bool IsShowing { get; private set; }

		public void SetTitle(string title) => this.title = title;
		public void SetCancelable(bool flag) => cancelable = flag;

		public virtual void Show()
		{
			// Android throws WindowManager.BadTokenException with this message; this stub throws
			// an IllegalStateException instead.
			if (owner == null)
				throw new Java.Lang.IllegalStateException("Unable to add window -- token null is not for an application");
			owner.dialogs.Remove(this);
			owner.dialogs.Add(this);
			IsShowing = true;
		}

		public void Hide() => IsShowing = false;

		public void Dismiss()
		{
			if (owner == null || !owner.dialogs.Remove(this))
				return;
			IsShowing = false;
			dismissed?.Invoke();
		}

		public void Cancel() => Dismiss();
	}

	public class AlertDialog : Dialog
	{
		public AlertDialog(Context context) : base(context) { }

		public void SetMessage(string message) => this.message = message;

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			string title, message;
			bool cancelable = true;
			readonly List<(string, int, EventHandler<DialogClickEventArgs>)> buttons = new List<(string, int, EventHandler<DialogClickEventArgs>)>();

			public Builder(Context context) { this.context = context; }

			public Builder SetTitle(string title) { this.title = title; return this; }
			public Builder SetMessage(string message) { this.message = message; return this; }
			public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -1, handler);
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -2, handler);
			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -3, handler);

			Builder Button(string text, int which, EventHandler<DialogClickEventArgs> handler)
			{
				buttons.RemoveAll(b => b.Item2 == which);
				buttons.Add((text, which, handler));
				return this;
			}

			public AlertDialog Create()
			{
				var d = new AlertDialog(context) { title = title, message = message, cancelable = cancelable };
				d.buttons.AddRange(buttons);
				return d;
			}

			public AlertDialog Show()
			{
				var d = Create();
				d.Show();
				return d;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context) { }

		public bool Indeterminate { get; set; }

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate) => Show(context, title, message, indeterminate, false);

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable)
		{
			var d = new ProgressDialog(context) { title = title, message = message, Indeterminate = indeterminate };
			d.cancelable = cancelable;
			d.Show();
			return d;
		}
	}

	[Flags]
	public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, Insistent = 4, OnlyAlertOnce = 8, AutoCancel = 16, NoClear = 32 }

	public class Notification : Java.Lang.Object
	{
		internal string title, text;

		public Notification() { }
		public Notification(int icon, string tickerText) { Icon = icon; TickerText = tickerText; }

		public int Icon { get; set; }
		public string TickerText { get; set; }
		public NotificationFlags Flags { get; set; }
		public PendingIntent ContentIntent { get; set; }

		public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
		{
			title = contentTitle;
			text = contentText;
			ContentIntent = contentIntent;
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify(int id, Notification notification) => Notify(null, id, notification);
		public void Notify(string tag, int id, Notification notification) => Android.Device.PostNotification(tag, id, notification);
		public void Cancel(int id) => Cancel(null, id);
		public void Cancel(string tag, int id) => Android.Device.CancelNotification(tag, id);
		public void CancelAll() => Android.Device.CancelNotification(null, null);
	}

	[Flags]
	public enum PendingIntentFlags { UpdateCurrent = 134217728, CancelCurrent = 268435456, NoCreate = 536870912, OneShot = 1073741824 }

	/// <summary>As on Android, an equal intent with the same request code gives back the existing pending
	/// intent, with its old extras unless UpdateCurrent (or CancelCurrent) is passed.</summary>
	public sealed class PendingIntent : Java.Lang.Object
	{
		static readonly List<PendingIntent> all = new List<PendingIntent>();
		internal Intent intent;
		int requestCode;

		/// <summary>
		/// Only activity pending intents exist here, and NoCreate and OneShot are ignored: NoCreate
		/// still creates one instead of returning null, and a OneShot one can be sent again, unlike
		/// Android.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			lock (all) {
				var p = all.FirstOrDefault(x => x.requestCode == requestCode && x.intent.FilterEquals(intent));
				if (p != null && (flags & PendingIntentFlags.CancelCurrent) != 0) {
					all.Remove(p);
					p = null;
				}
				if (p == null) {
					p = new PendingIntent { intent = new Intent(intent), requestCode = requestCode };
					all.Add(p);
				} else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
					p.intent.extras = new Bundle(intent.extras);
				return p;
			}
		}

		public void Send() => Android.Device.StartActivity(new Intent(intent));
	}
}
