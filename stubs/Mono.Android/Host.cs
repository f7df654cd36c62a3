// Stands in for the phone itself (no Android API): the device runs one app on its UI thread, keeps
// the activity stack, notifications and intents that leave the app, and gives the host what a person
// has on a phone: the screen as text and touch, keys and the system's events.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Locations;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Android
{
	/// <summary>An input the device can't carry out (no such view, no dialog...); the message is the error line.</summary>
	public class DeviceException : System.Exception
	{
		public DeviceException(string message) : base(message) { }
	}

	public static class Device
	{
		public static Assembly App { get; private set; }
		public static string AppDir { get; private set; }
		public static string DataDir { get; private set; }
		public static string PackageName { get; private set; }
		public static bool NetworkOn { get; private set; } = true;

		/// <summary>How long the UI thread must stay without work before Idle returns.</summary>
		public static int QuietMs = 300;

		static readonly List<Activity> stack = new List<Activity>();
		static readonly List<Intent> external = new List<Intent>();
		static readonly List<(string tag, int id, Notification n)> notes = new List<(string, int, Notification)>();
		static readonly ConcurrentQueue<string> errors = new ConcurrentQueue<string>();
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
		static bool layoutPosted;

		/// <summary>The foreground activity, or null when none runs.</summary>
		public static Activity Foreground => Looper.OnUiThread ? stack.LastOrDefault() : Invoke(() => stack.LastOrDefault());

		/// <summary>Sets HOME to the data folder, starts the UI thread and the app's MainLauncher activity.
		/// The app folder (Resources/, Assets/) is the app assembly's folder. Returns error lines, if any.</summary>
		public static string Start(Assembly app, string dataDir)
		{
			if (App != null)
				throw new InvalidOperationException("the device already runs " + App.GetName().Name);
			App = app;
			AppDir = Path.GetDirectoryName(Path.GetFullPath(app.Location));
			DataDir = Path.GetFullPath(dataDir);
			Directory.CreateDirectory(DataDir);
			Environment.SetEnvironmentVariable("HOME", DataDir);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", DataDir);
			foreach (var r in app.GetReferencedAssemblies())
				try { Assembly.Load(r); } catch (System.Exception) { }
			// A phone has one SQLite: Mono.Data.Sqlite's "sqlite3" is the library that sqlite-net loads,
			// so both keep the same file locks on the app's database.
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "Mono.Data.Sqlite"))
				NativeLibrary.SetDllImportResolver(a, (name, asm, path) => name == "sqlite3" ? NativeLibrary.Load("e_sqlite3", asm, path) : IntPtr.Zero);
			var manifest = Path.Combine(AppDir, "Properties", "AndroidManifest.xml");
			PackageName = (File.Exists(manifest) ? (string)XDocument.Load(manifest).Root.Attribute("package") : null) ?? app.GetName().Name.ToLowerInvariant();
			var launcher = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
				?? throw new DeviceException("no [Activity(MainLauncher = true)] in " + app.GetName().Name);
			Looper.Start();
			return Command(() => {
				StartActivity(new Intent(Intent.ActionMain) { Component = launcher });
				return "started " + launcher.Name;
			});
		}

		/// <summary>Runs queued UI work until the UI thread has been quiet for QuietMs (posts from the app's
		/// threads included, timer ticks not); work posted with a delay of up to 2 s is waited for.</summary>
		public static void Idle()
		{
			var start = Looper.Now;
			while (Looper.Now - start < 30000) {
				if (!Looper.Pending(2000) && Looper.Now - Looper.lastActivity >= QuietMs)
					return;
				Thread.Sleep(5);
			}
		}

		/// <summary>Runs the function on the UI thread and returns its result (exceptions come back to the caller).</summary>
		public static T Invoke<T>(Func<T> f)
		{
			if (Looper.OnUiThread)
				return f();
			if (Looper.thread == null)
				throw new InvalidOperationException("the device has not been started");
			T result = default;
			ExceptionDispatchInfo error = null;
			using (var done = new ManualResetEventSlim()) {
				Looper.Post(() => {
					try { result = f(); } catch (System.Exception e) { error = ExceptionDispatchInfo.Capture(e); } finally { done.Set(); }
				});
				done.Wait();
			}
			error?.Throw();
			return result;
		}

		internal static void Report(System.Exception e)
		{
			while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
				e = e.InnerException;
			errors.Enqueue("error: " + e.GetType().FullName + ": " + e.Message);
			Console.Error.WriteLine(e);
		}

		// App code run by a command: its exception becomes an error line after the command's own line.
		static void Safe(Action a)
		{
			try { a(); } catch (System.Exception e) { Report(e); }
		}

		// A command runs on the UI thread, then the device idles; app exceptions become error lines.
		static string Command(Func<string> action)
		{
			string result = null;
			try {
				result = Invoke(action);
			} catch (DeviceException) {
				Idle();
				throw;
			} catch (System.Exception e) {
				Report(e);
			}
			Idle();
			var lines = new List<string>();
			if (!string.IsNullOrEmpty(result))
				lines.Add(result);
			while (errors.TryDequeue(out var line))
				lines.Add(line);
			return string.Join("\n", lines);
		}

		// ---- the system side, called by the stand-in's Android classes ----

		internal static Activity ActivityOf(Context c) => c as Activity ?? (c as ContextWrapper)?.BaseContext as Activity ?? stack.LastOrDefault();

		internal static Java.Lang.Object SystemService(string name)
		{
			lock (services) {
				if (!services.TryGetValue(name, out var s)) {
					s = name switch {
						Context.ConnectivityService => new Android.Net.ConnectivityManager(),
						Context.LocationService => new LocationManager(),
						Context.VibratorService => new Vibrator(),
						Context.NotificationService => new NotificationManager(),
						Context.InputMethodService => new Android.Views.InputMethods.InputMethodManager(),
						Context.WindowService => new WindowManager(),
						_ => null
					};
					if (s != null)
						services[name] = s;
				}
				return s;
			}
		}

		/// <summary>Checks the intent now (throwing as Android does) and creates the activity at the next turn of
		/// the UI thread; an intent that names no component leaves the app and is recorded.</summary>
		internal static void StartActivity(Intent intent)
		{
			var type = intent.Component;
			if (type == null && intent.ClassName != null) {
				// A class name in another package is never found here: it always throws
				// ActivityNotFoundException, whereas Android would start that app's activity if
				// such an app were installed.
				if (intent.ClassPackage == PackageName)
					type = App.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.FullName == intent.ClassName || t.Name == intent.ClassName));
				if (type == null)
					throw new ActivityNotFoundException("No Activity found to handle " + intent);
			}
			// An intent without a component is never matched against intent filters, the app's own
			// included; it is always recorded as leaving the app, even where Android would throw
			// ActivityNotFoundException because nothing on the phone handles it.
			if (type == null) {
				lock (external) external.Add(new Intent(intent));
				return;
			}
			if (!typeof(Activity).IsAssignableFrom(type))
				throw new ActivityNotFoundException("Unable to find explicit activity class {" + PackageName + "/" + type.FullName + "}; have you declared this activity in your AndroidManifest.xml?");
			var copy = new Intent(intent);
			Looper.Post(() => Launch(type, copy));
		}

		static void Launch(System.Type type, Intent intent)
		{
			var below = stack.LastOrDefault();
			below?.PerformPause();
			Activity a;
			try {
				a = (Activity)Activator.CreateInstance(type);
			} catch (System.Exception) {
				below?.PerformResume();
				throw;
			}
			a.Intent = intent;
			stack.Add(a);
			try {
				a.PerformCreate();
				if (!a.finishing) {
					a.PerformStart(false);
					a.PerformPostCreate();
					a.PerformResume();
				}
			} finally {
				if (below != null && stack.Contains(below)) {
					below.PerformStop();
					if (below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) {
						stack.Remove(below);
						below.finishing = true;
						below.PerformDestroy();
					}
				}
			}
		}

		internal static void FinishActivity(Activity a)
		{
			int i = stack.IndexOf(a);
			if (i < 0)
				return;
			a.PerformPause();
			stack.RemoveAt(i);
			if (i == stack.Count && stack.Count > 0) {
				var b = stack[stack.Count - 1];
				b.PerformStart(true);
				b.PerformResume();
			}
			a.PerformStop();
			a.PerformDestroy();
		}

		internal static void PostNotification(string tag, int id, Notification n)
		{
			lock (notes) {
				int i = notes.FindIndex(x => x.tag == tag && x.id == id);
				if (i >= 0) notes[i] = (tag, id, n); else notes.Add((tag, id, n));
			}
		}

		internal static void CancelNotification(string tag, int? id)
		{
			lock (notes) notes.RemoveAll(x => id == null || (x.tag == tag && x.id == id));
		}

		/// <summary>Adapter views lay out their rows (and spinners report selections) at the next layout pass.</summary>
		internal static void RequestLayout()
		{
			lock (stack) {
				if (layoutPosted)
					return;
				layoutPosted = true;
			}
			Looper.Post(LayoutPass);
		}

		static void LayoutPass()
		{
			lock (stack) layoutPosted = false;
			foreach (var a in stack.ToList())
				Layout(a.content);
		}

		static void Layout(View v)
		{
			if (v.Visibility == ViewStates.Gone)
				return;
			if (v is AdapterView av && av.dirty)
				av.LayoutRows();
			if (v is ViewGroup g)
				foreach (var c in g.children.ToList())
					Layout(c);
			if (v is Spinner s)
				s.CheckSelection();
		}

		// ---- the host's commands ----

		/// <summary>The visible views of the foreground activity, one a line, indented two spaces a level:
		/// type, #id, "text", state; a list's rows under "row N"; then any open dialog.</summary>
		public static string Screen() => Command(() => {
			LayoutPass();
			var a = stack.LastOrDefault();
			if (a == null)
				return "(no activity)";
			var sb = new StringBuilder("activity " + a.GetType().Name);
			foreach (var c in a.content.children)
				Dump(c, 0, sb);
			foreach (var d in a.dialogs.Where(x => x.IsShowing)) {
				sb.Append("\ndialog");
				if (d.title != null) sb.Append(" \"").Append(Esc(d.title)).Append('"');
				if (d.message != null) sb.Append(" \"").Append(Esc(d.message)).Append('"');
				foreach (var b in d.buttons) sb.Append(" [").Append(b.text).Append(']');
				if (d is ProgressDialog) sb.Append(" (progress)");
			}
			return sb.ToString();
		});

		static void Dump(View v, int depth, StringBuilder sb)
		{
			if (v.Visibility != ViewStates.Visible)
				return;
			sb.Append('\n').Append(' ', depth * 2).Append(Describe(v)).Append(State(v));
			if (v is ListView lv)
				for (int i = 0; i < lv.children.Count; i++) {
					sb.Append('\n').Append(' ', depth * 2 + 2).Append("row ").Append(i);
					Dump(lv.children[i], depth + 2, sb);
				}
			else if (v is ViewGroup g)
				foreach (var c in g.children)
					if (g.ShowsChild(c))
						Dump(c, depth + 1, sb);
		}

		static string Describe(View v) => v.GetType().Name + (Res.Name("Id", v.Id) is string n ? " #" + n : "");

		static string Esc(string s) => s.Replace("\n", "\\n");

		static string State(View v)
		{
			var s = "";
			if (v is TextView t && (t.Text != "" || v is EditText))
				s += " \"" + Esc(t.Text) + "\"";
			if (v is CompoundButton cb)
				s += cb.Checked ? " checked" : " unchecked";
			if (v is ImageView iv && iv.image != null)
				s += " image=" + iv.image;
			if (v is Spinner sp)
				s += " selected=" + sp.selected;
			else if (v is ListView lv)
				s += " rows=" + lv.children.Count;
			if (v is ViewPager vp)
				s += " page=" + vp.CurrentItem + "/" + vp.PageCount;
			if (v is DrawerLayout dl && dl.AnyOpen)
				s += " drawer-open";
			return s;
		}

		static IEnumerable<View> Shown(View v)
		{
			if (v.Visibility != ViewStates.Visible)
				yield break;
			yield return v;
			if (v is ViewGroup g)
				foreach (var c in g.children.ToList())
					if (g.ShowsChild(c))
						foreach (var x in Shown(c))
							yield return x;
		}

		static Activity Window() => stack.LastOrDefault() ?? throw new DeviceException("no activity is running");

		// Touch goes to the foreground activity, unless one of its dialogs covers it.
		static Activity Touchable()
		{
			var a = Window();
			var d = a.dialogs.LastOrDefault(x => x.IsShowing);
			if (d != null)
				throw new DeviceException("a dialog is open: \"" + (d.title ?? d.message) + "\"");
			return a;
		}

		static int IdOf(string idName) => Res.Value("Id", idName) ?? throw new DeviceException("no id named " + idName);

		static View Find(string idName, int n = 0)
		{
			var a = Touchable();
			int id = IdOf(idName);
			var found = Shown(a.content).Where(v => v.Id == id).ToList();
			if (n >= found.Count)
				throw new DeviceException(found.Count == 0 ? "no visible view #" + idName : "only " + found.Count + " visible views #" + idName);
			return found[n];
		}

		static T Find<T>(string idName, string what) where T : View => Find(idName) as T ?? throw new DeviceException(Describe(Find(idName)) + " is not a " + what);

		// A touch lands on the view, or on the nearest clickable view around it, or on the list row it's in.
		static string Touch(View v)
		{
			if (v is EditText)
				v.RequestFocus();
			for (var t = v; t != null; t = t.parent) {
				if (t.Clickable) {
					Safe(() => t.PerformClick());
					return "clicked " + Describe(v) + (t == v ? "" : " (handled by " + Describe(t) + ")") + (t.HasClickHandler || t is CompoundButton ? "" : " (nothing happened)");
				}
				if (t.parent is ListView lv) {
					int pos = lv.children.IndexOf(t);
					Safe(() => lv.PerformItemClick(t, pos, lv.GetItemIdAtPosition(pos)));
					return "clicked " + Describe(v) + " (row " + pos + " of " + Describe(lv) + ")";
				}
			}
			return "clicked " + Describe(v) + " (nothing happened)";
		}

		public static string Click(string id, int n = 0) => Command(() => Touch(Find(id, n)));

		public static string Type(string id, string text) => Command(() => {
			var e = Find<EditText>(id, "text field");
			e.RequestFocus();
			e.Text = text;
			return "typed into " + Describe(e);
		});

		public static string Key(string id, string key) => Command(() => {
			if (!string.Equals(key, "enter", StringComparison.OrdinalIgnoreCase))
				throw new DeviceException("unknown key " + key + " (known: enter)");
			var v = Find(id);
			v.RequestFocus();
			bool any = v.HasKeyHandler;
			v.DispatchKey(new KeyEvent(KeyEventActions.Down, Keycode.Enter));
			v.DispatchKey(new KeyEvent(KeyEventActions.Up, Keycode.Enter));
			return "enter on " + Describe(v) + (any ? "" : " (nothing happened)");
		});

		static View RowOf(AdapterView list, int position)
		{
			LayoutPass();
			if (position < 0 || position >= list.children.Count)
				throw new DeviceException(Describe(list) + " has " + list.children.Count + " rows");
			return list.children[position];
		}

		static string RowText(View row) => Shown(row).OfType<TextView>().Select(t => t.Text).FirstOrDefault(t => t != "");

		public static string Select(string id, int position) => Command(() => {
			var s = Find<Spinner>(id, "spinner");
			var row = RowOf(s, position);
			s.SetSelection(position);
			return "selected " + position + " \"" + RowText(row) + "\" in " + Describe(s);
		});

		public static string Item(string id, int position) => Command(() => {
			var l = Find<ListView>(id, "list");
			var row = RowOf(l, position);
			bool handled = true;
			Safe(() => handled = l.PerformItemClick(row, position, l.GetItemIdAtPosition(position)));
			return "item " + position + " of " + Describe(l) + (handled ? "" : " (nothing happened)");
		});

		public static string Row(string id, int position, string childId) => Command(() => {
			var row = RowOf(Find<ListView>(id, "list"), position);
			int cid = IdOf(childId);
			var v = Shown(row).FirstOrDefault(x => x.Id == cid) ?? throw new DeviceException("no visible view #" + childId + " in row " + position + " of #" + id);
			return Touch(v);
		});

		public static string DialogButton(string text) => Command(() => {
			var d = Window().dialogs.LastOrDefault(x => x.IsShowing) ?? throw new DeviceException("no dialog is open");
			var b = d.buttons.FirstOrDefault(x => string.Equals(x.text, text, StringComparison.OrdinalIgnoreCase));
			if (b.text == null)
				throw new DeviceException("the dialog has no button \"" + text + "\"");
			Safe(() => b.handler?.Invoke(d, new DialogClickEventArgs(b.which)));
			d.Dismiss();
			return "pressed \"" + b.text + "\"";
		});

		/// <summary>Back cancels an open dialog (if it may be cancelled), else goes to the activity.</summary>
		public static string Back() => Command(() => {
			var a = Window();
			var d = a.dialogs.LastOrDefault(x => x.IsShowing);
			if (d != null) {
				if (!d.cancelable)
					return "back (the dialog can't be cancelled)";
				d.Cancel();
				return "back: dialog closed";
			}
			a.OnBackPressed();
			return "back";
		});

		public static string Pull(string id) => Command(() => {
			var l = Find<ListView>(id, "list");
			l.OnPull();
			return "pulled " + Describe(l);
		});

		/// <summary>A ViewPager pages (left: next page, right: previous); a DrawerLayout opens (right) or closes (left) its drawer.</summary>
		public static string Swipe(string id, string direction) => Command(() => {
			bool left = string.Equals(direction, "left", StringComparison.OrdinalIgnoreCase);
			if (!left && !string.Equals(direction, "right", StringComparison.OrdinalIgnoreCase))
				throw new DeviceException("swipe left or right");
			var v = Find(id);
			if (v is DrawerLayout dl) {
				var drawer = dl.FirstDrawer ?? throw new DeviceException(Describe(v) + " has no drawer");
				if (left) dl.CloseDrawer(drawer); else dl.OpenDrawer(drawer);
				return "drawer " + (left ? "closed" : "opened");
			}
			if (v is ViewPager vp) {
				int to = vp.CurrentItem + (left ? 1 : -1);
				if (to < 0 || to >= vp.PageCount)
					return Describe(v) + " stays on page " + vp.CurrentItem;
				vp.SetCurrentItem(to, true);
				return "page " + to + " of " + Describe(v);
			}
			throw new DeviceException(Describe(v) + " can't be swiped");
		});

		public static string SetNetwork(bool on) => Command(() => {
			NetworkOn = on;
			return "network " + (on ? "on" : "off");
		});

		/// <summary>Delivers a fix to every registered location listener.</summary>
		public static string Location(double latitude, double longitude) => Command(() => {
			var lm = (LocationManager)SystemService(Context.LocationService);
			var targets = lm.listeners.GroupBy(l => l.listener).Select(g => g.First()).ToList();
			foreach (var (provider, listener) in targets)
				listener.OnLocationChanged(new Location(provider) { Latitude = latitude, Longitude = longitude });
			return "location " + latitude.ToString(CultureInfo.InvariantCulture) + " " + longitude.ToString(CultureInfo.InvariantCulture) + " delivered to " + targets.Count + " listener(s)";
		});

		/// <summary>Google's push service delivers the message as a RECEIVE broadcast to the app's receiver that
		/// filters for it; the receiver decides whether the app takes it.</summary>
		public static string Push(string message) => Command(() => {
			const string receive = "com.google.android.c2dm.intent.RECEIVE";
			// Only the attribute's presence and the filter's action are checked; Enabled, Exported
			// and Permission are ignored, although Android delivers nothing to a disabled
			// receiver.
			var type = App.GetTypes().FirstOrDefault(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && t.GetCustomAttribute<BroadcastReceiverAttribute>() != null
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(receive)))
				?? throw new DeviceException("the app has no receiver for " + receive);
			var intent = new Intent(receive).PutExtra("message", message);
			Safe(() => ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Application.Instance, intent));
			return "push broadcast to " + type.Name;
		});

		public static string Notifications() => Command(() => {
			lock (notes)
				return notes.Count == 0 ? "(no notifications)" : string.Join("\n", notes.Select((x, i) => i + ": \"" + Esc(x.n.title ?? x.n.TickerText ?? "") + "\" \"" + Esc(x.n.text ?? "") + "\""));
		});

		/// <summary>Taps notification N (from 0): its content intent is sent; an auto-cancel one goes away.</summary>
		public static string OpenNotification(int n) => Command(() => {
			(string tag, int id, Notification note) x;
			lock (notes) {
				if (n < 0 || n >= notes.Count)
					throw new DeviceException("no notification " + n);
				x = notes[n];
				if ((x.note.Flags & NotificationFlags.AutoCancel) != 0)
					notes.RemoveAt(n);
			}
			x.note.ContentIntent?.Send();
			return "opened notification " + n + " \"" + Esc(x.note.title ?? "") + "\"" + (x.note.ContentIntent == null ? " (it has no content intent)" : "");
		});

		public static string Intents() => Command(() => {
			lock (external)
				return external.Count == 0 ? "(no external intents)" : string.Join("\n", external.Select((x, i) => i + ": " + x.Describe()));
		});

		public static string Wait(int ms)
		{
			Thread.Sleep(Math.Max(0, ms));
			return Command(() => "waited " + ms + " ms");
		}

		/// <summary>Carries out one command line (the syntax of DESIGN.md's host part); errors come back as "error: ..." lines.</summary>
		public static string Run(string line)
		{
			var parts = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
				return "";
			string Arg(int i) => i < parts.Length ? parts[i] : throw new DeviceException("missing argument for " + parts[0]);
			int Num(int i) => int.TryParse(Arg(i), out var x) ? x : throw new DeviceException("not a number: " + Arg(i));
			double Dbl(int i) => double.TryParse(Arg(i), NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ? x : throw new DeviceException("not a number: " + Arg(i));
			string Rest(int skip) => Regex.Match(line, @"^\s*(?:\S+\s+){" + skip + @"}(.*)$").Groups[1].Value.TrimEnd();
			try {
				switch (parts[0].ToLowerInvariant()) {
					case "screen": return Screen();
					case "click": return Click(Arg(1), parts.Length > 2 ? Num(2) : 0);
					case "type": Arg(1); return Type(parts[1], parts.Length > 2 ? Rest(2) : "");
					case "key": return Key(Arg(1), Arg(2));
					case "select": return Select(Arg(1), Num(2));
					case "item": return Item(Arg(1), Num(2));
					case "row": return Row(Arg(1), Num(2), Arg(3));
					case "dialog": Arg(1); return DialogButton(Rest(1));
					case "back": return Back();
					case "pull": return Pull(Arg(1));
					case "swipe": return Swipe(Arg(1), Arg(2));
					case "network": return SetNetwork(Arg(1) == "on" ? true : Arg(1) == "off" ? false : throw new DeviceException("network on|off"));
					case "location": return Location(Dbl(1), Dbl(2));
					case "push": Arg(1); return Push(Rest(1));
					case "notifications": return Notifications();
					case "open-notification": return OpenNotification(Num(1));
					case "intents": return Intents();
					case "wait": return Wait(Num(1));
					default: throw new DeviceException("unknown command " + parts[0]);
				}
			} catch (DeviceException e) {
				return "error: " + e.Message;
			}
		}

		/// <summary>The app's resources: its Resource class (found by reflection) and its Resources folder.</summary>
		internal static class Res
		{
			static readonly object gate = new object();
			static readonly Dictionary<string, Dictionary<string, int>> values = new Dictionary<string, Dictionary<string, int>>();
			static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
			static readonly Dictionary<int, XElement> layouts = new Dictionary<int, XElement>();
			static Dictionary<string, string> strings;
			static Dictionary<string, System.Type> viewTypes;
			static int nextId = 0x7f7f0000;

			static void Load(string kind)
			{
				if (values.ContainsKey(kind))
					return;
				var v = values[kind] = new Dictionary<string, int>();
				var n = names[kind] = new Dictionary<int, string>();
				var t = App?.GetTypes().Where(x => x.Name == "Resource" && x.GetNestedType("Layout") != null).Select(x => x.GetNestedType(kind)).FirstOrDefault(x => x != null);
				foreach (var f in t?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
					if (f.FieldType == typeof(int)) {
						int value = (int)f.GetValue(null);
						v[f.Name] = value;
						n.TryAdd(value, f.Name);
					}
				foreach (var f in typeof(Resource).GetNestedType(kind)?.GetFields() ?? new FieldInfo[0]) {
					int value = (int)f.GetValue(null);
					v.TryAdd(f.Name.ToLowerInvariant(), value);
					n.TryAdd(value, f.Name.ToLowerInvariant());
				}
			}

			internal static string Name(string kind, int value)
			{
				lock (gate) {
					Load(kind);
					return names[kind].TryGetValue(value, out var s) ? s : null;
				}
			}

			internal static int? Value(string kind, string name)
			{
				lock (gate) {
					Load(kind);
					var map = values[kind];
					if (map.TryGetValue(name, out var v))
						return v;
					var k = map.Keys.FirstOrDefault(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
					return k == null ? (int?)null : map[k];
				}
			}

			/// <summary>An @+id/ the app's Resource.Id lacks gets an id of its own, as aapt would give it.</summary>
			internal static int IdFor(string attr)
			{
				var name = attr.Substring(attr.IndexOf('/') + 1);
				lock (gate) {
					var v = Value("Id", name);
					if (v != null)
						return v.Value;
					int id = nextId++;
					values["Id"][name] = id;
					names["Id"][id] = name;
					return id;
				}
			}

			internal static XElement Layout(int id)
			{
				lock (gate) {
					if (layouts.TryGetValue(id, out var el))
						return el;
					var name = Name("Layout", id) ?? throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
					var dir = Path.Combine(AppDir, "Resources", "layout");
					var path = new[] { ".axml", ".xml" }.Select(x => Path.Combine(dir, name + x)).FirstOrDefault(File.Exists)
						?? throw new Resources.NotFoundException("layout " + name + " (no Resources/layout/" + name + ".axml)");
					return layouts[id] = XDocument.Load(path, LoadOptions.SetLineInfo).Root;
				}
			}

			internal static string Text(string attr) => attr.StartsWith("@string/") ? String(attr.Substring(8)) : Unescape(attr);

			internal static string String(string name)
			{
				lock (gate) {
					if (strings == null) {
						strings = new Dictionary<string, string>();
						var dir = Path.Combine(AppDir, "Resources", "values");
						foreach (var file in Directory.Exists(dir) ? Directory.GetFiles(dir, "*.xml") : new string[0])
							foreach (var s in XDocument.Load(file).Root.Elements("string"))
								strings[(string)s.Attribute("name")] = Unescape(s.Value);
					}
					return strings.TryGetValue(name, out var v) ? v : throw new Resources.NotFoundException("String resource " + name);
				}
			}

			static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

			/// <summary>The drawable's name, when Resources/drawable*/&lt;name&gt;.* exists for the id; else throws.</summary>
			internal static string Drawable(int id)
			{
				var name = Name("Drawable", id) ?? throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
				var res = Path.Combine(AppDir, "Resources");
				bool found = Directory.Exists(res) && Directory.GetDirectories(res, "drawable*").Any(d => Directory.GetFiles(d, name + ".*").Length > 0);
				return found ? name : throw new Resources.NotFoundException("File res/drawable/" + name + ".png from drawable resource ID #0x" + id.ToString("x"));
			}

			/// <summary>A layout tag: a widget's simple name, or a class's full name (any case) in a loaded assembly.</summary>
			internal static System.Type ViewType(string tag)
			{
				if (!tag.Contains('.'))
					return typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag);
				lock (gate) {
					for (int pass = 0; pass < 2; pass++) {
						if (viewTypes == null || pass == 1) {
							viewTypes = new Dictionary<string, System.Type>();
							foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => a == typeof(View).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "Mono.Android"))) {
								System.Type[] types;
								try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
								foreach (var t in types.Where(x => typeof(View).IsAssignableFrom(x) && !x.IsAbstract))
									viewTypes.TryAdd(t.FullName.ToLowerInvariant(), t);
							}
						}
						if (viewTypes.TryGetValue(tag.ToLowerInvariant(), out var found))
							return found;
					}
					return null;
				}
			}
		}
	}
}
