// Stands in for Android.Content (with .PM and .Res): contexts, intents, shared preferences, the
// app's resources and assets read from the app's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string LocationService = "location";
		public const string VibratorService = "vibrator";
		public const string NotificationService = "notification";
		public const string InputMethodService = "input_method";
		public const string WindowService = "window";

		public virtual Java.Lang.Object GetSystemService(string name) => Android.Device.SystemService(name);
		public virtual void StartActivity(Intent intent) => Android.Device.StartActivity(intent);
		public void StartActivity(Type type) => StartActivity(new Intent(this, type));
		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);
		public virtual string PackageName => Android.Device.PackageName;
		public virtual Context ApplicationContext => Android.App.Application.Instance;
		public virtual Resources Resources => Resources.Instance;
		public virtual AssetManager Assets => AssetManager.Instance;
	}

	public class ContextWrapper : Context
	{
		public Context BaseContext { get; private set; }
		protected virtual void AttachBaseContext(Context @base) => BaseContext = @base;
	}

	public class ContextThemeWrapper : ContextWrapper { }

	[Flags]
	public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768 }

	public class ActivityNotFoundException : Java.Lang.RuntimeException
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Permission { get; set; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionDial = "android.intent.action.DIAL";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		internal Type Component;
		internal string ClassPackage, ClassName;
		internal Intent Target;
		internal Bundle extras = new Bundle();

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent(Context packageContext, Type type) { Component = type; }
		public Intent(Intent o) { Action = o.Action; Data = o.Data; Type = o.Type; Component = o.Component; ClassPackage = o.ClassPackage; ClassName = o.ClassName; Target = o.Target; extras = new Bundle(o.extras); }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; set; }
		public Bundle Extras => extras.map.Count == 0 ? null : new Bundle(extras);

		public Intent SetType(string type) { Type = type; return this; }
		public Intent SetClassName(string packageName, string className) { ClassPackage = packageName; ClassName = className; Component = null; return this; }

		public Intent PutExtra(string name, string value) { extras.map[name] = value; return this; }
		public Intent PutExtra(string name, string[] value) { extras.map[name] = value; return this; }
		public Intent PutExtra(string name, bool value) { extras.map[name] = value; return this; }
		public Intent PutExtras(Bundle bundle) { foreach (var kv in bundle.map) extras.map[kv.Key] = kv.Value; return this; }
		public string GetStringExtra(string name) => extras.GetString(name);
		public bool GetBooleanExtra(string name, bool defaultValue) => extras.GetBoolean(name, defaultValue);

		public static Intent CreateChooser(Intent target, string title)
		{
			var i = new Intent(ActionChooser) { Target = target };
			i.PutExtra(ExtraTitle, title);
			return i;
		}

		// Android's filterEquals: what makes two pending intents the same one (extras don't count).
		internal bool FilterEquals(Intent o) => o.Action == Action && Equals(o.Data, Data) && o.Type == Type && o.Component == Component && o.ClassName == ClassName;

		/// <summary>The readable line the device records for an intent that leaves the app.</summary>
		internal string Describe()
		{
			if (Action == ActionChooser && Target != null)
				return "chooser \"" + GetStringExtra(ExtraTitle) + "\": " + Target.Describe();
			var parts = new List<string> { Action ?? "(no action)" };
			if (Data != null) parts.Add("data=" + Data);
			if (Type != null) parts.Add("type=" + Type);
			if (ClassName != null) parts.Add("component=" + ClassPackage + "/" + ClassName);
			foreach (var kv in extras.map) {
				var key = kv.Key.StartsWith("android.intent.extra.") ? kv.Key.Substring(21).ToLowerInvariant() : kv.Key;
				var value = kv.Value is string[] a ? string.Join(",", a) : kv.Value?.ToString();
				parts.Add(key + "=\"" + value?.Replace("\n", "\\n") + "\"");
			}
			return string.Join(" ", parts);
		}

		public override string ToString() => "Intent { " + Describe() + " }";
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor Remove(string key);
		bool Commit();
		void Apply();
	}

	public interface ISharedPreferences
	{
		string GetString(string key, string defValue);
		bool GetBoolean(string key, bool defValue);
		ISharedPreferencesEditor Edit();
	}

	/// <summary>Preferences kept as JSON in the app's data folder, under shared_prefs.</summary>
	internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> all = new Dictionary<string, SharedPreferences>();
		readonly string path;
		internal Dictionary<string, string> values;

		SharedPreferences(string name)
		{
			path = Path.Combine(Android.Device.DataDir, "shared_prefs", name + ".json");
			values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		internal static SharedPreferences Get(string name)
		{
			lock (all) {
				if (!all.TryGetValue(name, out var p))
					all[name] = p = new SharedPreferences(name);
				return p;
			}
		}

		internal void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			lock (this) File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		public string GetString(string key, string defValue) { lock (this) return values.TryGetValue(key, out var v) ? v : defValue; }
		/// <summary>
		/// Every value is stored as a string, so a PutString of "True" reads back as a boolean and
		/// a boolean reads back through GetString as "True" or "False"; Android throws
		/// ClassCastException when a key holds the other type.
		/// </summary>
		public bool GetBoolean(string key, bool defValue) => bool.TryParse(GetString(key, null), out var b) ? b : defValue;
		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly List<Action<Dictionary<string, string>>> changes = new List<Action<Dictionary<string, string>>>();
			public Editor(SharedPreferences prefs) { this.prefs = prefs; }

			ISharedPreferencesEditor Put(string key, string value) { changes.Add(d => { if (value == null) d.Remove(key); else d[key] = value; }); return this; }
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value.ToString());
			public ISharedPreferencesEditor Remove(string key) => Put(key, null);
			/// <summary>
			/// Android's Apply writes to disk in the background; this one writes the file
			/// synchronously before returning.
			/// </summary>
			public void Apply() => Commit();

			/// <summary>
			/// A failed write throws out of Save instead of giving false as Android's commit does,
			/// so this always returns true when it returns.
			/// </summary>
			public bool Commit()
			{
				lock (prefs) foreach (var c in changes) c(prefs.values);
				changes.Clear();
				prefs.Save();
				return true;
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object { }

	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources();

		public Android.Util.DisplayMetrics DisplayMetrics => new Android.Util.DisplayMetrics();
		public Configuration Configuration { get; } = new Configuration();

		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException(string message) : base(message) { }
		}
	}

	/// <summary>The app's Assets folder; a missing asset throws, as on a phone.</summary>
	public class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager();

		internal bool Exists(string fileName) => File.Exists(Path.Combine(Android.Device.AppDir, "Assets", fileName));

		public Stream Open(string fileName)
		{
			if (!Exists(fileName))
				throw new Java.IO.FileNotFoundException(fileName);
			return File.OpenRead(Path.Combine(Android.Device.AppDir, "Assets", fileName));
		}
	}
}
