// Stands in for Android's OS, Util, Net, Locations, Graphics and a few namespaces the app only names
// in using directives: the looper that is the UI thread, bundles, services' data, images.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.Res;

namespace Android.OS
{
	public interface IBinder { }

	internal sealed class Binder : Java.Lang.Object, IBinder { internal static readonly Binder Token = new Binder(); }

	public class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public Bundle() { }
		internal Bundle(Bundle other) { foreach (var kv in other.map) map[kv.Key] = kv.Value; }

		public void PutString(string key, string value) => map[key] = value;
		public void PutBoolean(string key, bool value) => map[key] = value;
		public string GetString(string key) => map.TryGetValue(key, out var v) ? v as string : null;
		public bool GetBoolean(string key, bool defaultValue = false) => map.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
		public bool ContainsKey(string key) => map.ContainsKey(key);
		public ICollection<string> KeySet() => map.Keys.ToList();

		public Java.Lang.Object Get(string key)
		{
			if (!map.TryGetValue(key, out var v) || v == null)
				return null;
			return v as Java.Lang.Object ?? new Android.Runtime.JavaObject(v);
		}
	}

	/// <summary>The main looper: one UI thread running posted work in time order, with its SynchronizationContext.</summary>
	public sealed class Looper : Java.Lang.Object
	{
		public static Looper MainLooper { get; } = new Looper();

		internal static Thread thread;
		internal static readonly object gate = new object();
		static readonly List<Msg> queue = new List<Msg>();
		static long seq;
		internal static bool busy;
		internal static long lastActivity;
		internal static long Now => Environment.TickCount64;

		sealed class Msg { public Action Run; public long Due, Seq; public bool Ambient; }

		sealed class UiContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => Looper.Post(() => d(state));
			public override void Send(SendOrPostCallback d, object state) => Android.Device.Invoke(() => { d(state); return 0; });
			public override SynchronizationContext CreateCopy() => this;
		}

		internal static bool OnUiThread => Thread.CurrentThread == thread;

		// Ticks of a System.Timers.Timer are "ambient": they run, but don't count as work that Idle waits for.
		internal static void Post(Action action, long delayMs = 0)
		{
			bool ambient = !OnUiThread && new StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType == typeof(System.Timers.Timer));
			lock (gate) {
				var m = new Msg { Run = action, Due = Now + Math.Max(0, delayMs), Seq = seq++, Ambient = ambient };
				int i = queue.FindIndex(q => q.Due > m.Due);
				queue.Insert(i < 0 ? queue.Count : i, m);
				if (!ambient)
					lastActivity = Now;
				Monitor.PulseAll(gate);
			}
		}

		internal static void Start()
		{
			thread = new Thread(Loop) { IsBackground = true, Name = "main" };
			thread.Start();
		}

		static void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new UiContext());
			while (true) {
				Msg m;
				lock (gate) {
					while (true) {
						if (queue.Count > 0) {
							long wait = queue[0].Due - Now;
							if (wait <= 0) { m = queue[0]; queue.RemoveAt(0); break; }
							Monitor.Wait(gate, (int)Math.Min(wait, int.MaxValue));
						} else
							Monitor.Wait(gate);
					}
					if (!m.Ambient)
						busy = true;
				}
				try {
					m.Run();
				} catch (Exception e) {
					Android.Device.Report(e);
				} finally {
					lock (gate) {
						if (!m.Ambient) { busy = false; lastActivity = Now; }
					}
				}
			}
		}

		/// <summary>True while UI work is running or due within <paramref name="horizonMs"/>.</summary>
		internal static bool Pending(long horizonMs)
		{
			lock (gate)
				return busy || queue.Any(q => !q.Ambient && q.Due <= Now + horizonMs);
		}
	}

	public class Handler : Java.Lang.Object
	{
		public Handler() { }
		public bool Post(Action action) { Looper.Post(action); return true; }
		public bool PostDelayed(Action action, long delayMillis) { Looper.Post(action, delayMillis); return true; }
	}

	public class Vibrator : Java.Lang.Object
	{
		/// <summary>
		/// Does nothing in this stub, unlike Android, where it runs the device's vibrator for the
		/// given number of milliseconds.
		/// </summary>
		public void Vibrate(long milliseconds) { }
	}
}

namespace Android.Util
{
	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

	public interface IAttributeSet
	{
		int AttributeCount { get; }
		string GetAttributeValue(string namespaceUri, string name);
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; } = 720;
		public int HeightPixels { get; set; } = 1280;
		public float Density { get; set; } = 2f;
	}
}

namespace Android.Net
{
	public sealed class Uri : Java.Lang.Object
	{
		readonly string value;
		Uri(string value) { this.value = value; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public override string ToString() => value;
		public override bool Equals(object obj) => obj is Uri u && u.value == value;
		public override int GetHashCode() => value?.GetHashCode() ?? 0;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		/// <summary>
		/// Always true in this stub, whereas on Android it reports whether the network is actually
		/// connected; here a network that is off shows instead as a null ActiveNetworkInfo.
		/// </summary>
		public bool IsConnected => true;
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		/// <summary>Null while the device's network is off, as on a phone with no connection.</summary>
		public NetworkInfo ActiveNetworkInfo => Android.Device.NetworkOn ? new NetworkInfo() : null;
	}
}

namespace Android.Locations
{
	public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }

	public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

	public class Criteria : Java.Lang.Object
	{
		public Accuracy Accuracy { get; set; }
	}

	public class Location : Java.Lang.Object
	{
		public Location(string provider) { Provider = provider; }
		public string Provider { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public interface ILocationListener
	{
		void OnLocationChanged(Location location);
		void OnProviderDisabled(string provider);
		void OnProviderEnabled(string provider);
		void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
	}

	public class LocationManager : Java.Lang.Object
	{
		public const string NetworkProvider = "network";
		public const string GpsProvider = "gps";

		internal readonly List<(string provider, ILocationListener listener)> listeners = new List<(string, ILocationListener)>();

		/// <summary>
		/// Both arguments are ignored in this stub, which always lists the network and GPS
		/// providers; Android filters the list by the criteria and, when enabledOnly is set, by
		/// which providers are enabled.
		/// </summary>
		public IList<string> GetProviders(Criteria criteria, bool enabledOnly) => new List<string> { NetworkProvider, GpsProvider };

		/// <summary>
		/// minTime and minDistance are ignored in this stub, whereas Android uses them to space out
		/// updates; here a listener is only recorded in listeners, once per provider.
		/// </summary>
		public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
		{
			if (provider != NetworkProvider && provider != GpsProvider)
				throw new Java.Lang.IllegalArgumentException("provider doesn't exist: " + provider);
			if (listener == null)
				throw new Java.Lang.IllegalArgumentException("invalid listener: null");
			if (!listeners.Contains((provider, listener)))
				listeners.Add((provider, listener));
		}

		public void RemoveUpdates(ILocationListener listener) => listeners.RemoveAll(l => l.listener == listener);
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		public byte A, R, G, B;
		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
		public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);
		public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
		public static Color White => new Color(255, 255, 255);
		public static Color Red => new Color(255, 0, 0);
		public static Color Transparent => new Color(0, 0, 0, 0);
	}

	public class Typeface : Java.Lang.Object
	{
		internal string Asset;
		public static Typeface Default { get; } = new Typeface();

		/// <summary>Throws for a missing asset, as the phone does.</summary>
		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			if (!mgr.Exists(path))
				throw new Java.Lang.RuntimeException("Font asset not found " + path);
			return new Typeface { Asset = path };
		}
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		internal Bitmap(string format, int width, int height) { Format = format; Width = width; Height = height; }
		internal string Format;
		public int Width { get; }
		public int Height { get; }
	}

	public static class BitmapFactory
	{
		/// <summary>Knows PNG, JPEG and GIF by their headers; null for bytes that aren't an image.</summary>
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			if (data == null || length < 10)
				return null;
			// Only the header is read, for the width and height, in this stub; no pixels are
			// decoded, unlike Android's decoder, which also handles formats such as WebP and BMP.
			var b = new ReadOnlySpan<byte>(data, offset, length);
			if (b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G')
				return new Bitmap("png", length >= 24 ? Be(b, 16) : 0, length >= 24 ? Be(b, 20) : 0);
			if (b[0] == (byte)'G' && b[1] == (byte)'I' && b[2] == (byte)'F')
				return new Bitmap("gif", b[6] | b[7] << 8, b[8] | b[9] << 8);
			if (b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF) {
				int w = 0, h = 0;
				for (int i = 2; i + 9 < b.Length;) {
					if (b[i] != 0xFF) break;
					byte marker = b[i + 1];
					if (marker >= 0xC0 && marker <= 0xC3) { h = b[i + 5] << 8 | b[i + 6]; w = b[i + 7] << 8 | b[i + 8]; break; }
					i += 2 + (b[i + 2] << 8 | b[i + 3]);
				}
				return new Bitmap("jpeg", w, h);
			}
			return null;
		}

		static int Be(ReadOnlySpan<byte> b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

		public static Bitmap DecodeStream(Stream stream)
		{
			var ms = new MemoryStream();
			stream.CopyTo(ms);
			var bytes = ms.ToArray();
			return DecodeByteArray(bytes, 0, bytes.Length);
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object { }
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context) =>
			context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
	}
}

// The namespaces below are named by the app's using directives; these small types let them exist.
namespace Android.Text
{
	public static class TextUtils
	{
		public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
	}
}

namespace Android.Text.Method
{
	public class PasswordTransformationMethod : Java.Lang.Object { }
}

namespace Android.Text.Style
{
	public class UnderlineSpan : Java.Lang.Object { }
}

namespace Android.Gestures
{
	public class GestureOverlayView : Java.Lang.Object { }
}

namespace Android.Animation
{
	public class ValueAnimator : Java.Lang.Object { }
}

namespace Android.Views.Animations
{
	public class Animation : Java.Lang.Object { }
}

namespace Android.Support.V4.Content
{
	public static class ContextCompat
	{
		/// <summary>
		/// Ignores the id in this stub and always gives white, unlike Android, which looks up the
		/// colour resource the id names.
		/// </summary>
		public static Android.Graphics.Color GetColor(Context context, int id) => Android.Graphics.Color.White;
	}
}
