// Stands in for Android.Views (with .InputMethods) and the platform's Android.Resource: views are
// plain objects with the state the app sets; LayoutInflater builds them from the app's .axml files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Util;

namespace Android
{
	public sealed partial class Resource
	{
		public sealed class Id
		{
			public const int Content = 16908290;
			public const int Text1 = 16908308;
		}

		public sealed class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public enum WindowFeatures { NoTitle = 1 }

	public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

	public enum Keycode { Back = 4, Enter = 66 }

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
	}

	public interface IMenuItem
	{
		IMenuItem SetVisible(bool visible);
	}

	public interface IMenu
	{
		int Size();
		IMenuItem GetItem(int index);
	}

	public interface IViewParent { }

	public interface IWindowManager : Android.Runtime.IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	internal sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	public class Display : Java.Lang.Object
	{
		public void GetMetrics(DisplayMetrics outMetrics)
		{
			var m = new DisplayMetrics();
			outMetrics.WidthPixels = m.WidthPixels;
			outMetrics.HeightPixels = m.HeightPixels;
			outMetrics.Density = m.Density;
		}
	}

	public class InflateException : Java.Lang.RuntimeException
	{
		public InflateException(string message) : base(message) { }
	}

	public class View : Java.Lang.Object
	{
		public const int NoId = -1;
		internal ViewGroup parent;
		EventHandler click;
		IOnClickListener clickListener;

		public View(Context context) { Context = context; }
		public View(Context context, IAttributeSet attrs) : this(context) { }

		public Context Context { get; }
		public int Id { get; set; } = NoId;
		public ViewStates Visibility { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public IViewParent Parent => parent;
		public bool Clickable { get; set; }
		public IBinder WindowToken => Binder.Token;

		public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }
		public event EventHandler<KeyEventArgs> KeyPress;

		internal bool HasClickHandler => click != null || clickListener != null;
		internal bool HasKeyHandler => KeyPress != null;

		public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }

		public virtual bool PerformClick()
		{
			if (click == null && clickListener == null)
				return false;
			click?.Invoke(this, EventArgs.Empty);
			clickListener?.OnClick(this);
			return true;
		}

		internal bool DispatchKey(KeyEvent e)
		{
			var h = KeyPress;
			if (h == null)
				return false;
			var args = new KeyEventArgs(true, e.KeyCode, e);
			h(this, args);
			return args.Handled;
		}

		/// <summary>
		/// The color is ignored in this stub, whereas Android sets it as the view's background.
		/// </summary>
		public void SetBackgroundColor(Android.Graphics.Color color) { }

		public View FindViewById(int id) => Find(id);

		/// <summary>Null when absent; a view of another type throws, as Xamarin's JavaCast does.</summary>
		public T FindViewById<T>(int id) where T : View => (T)Find(id);

		internal virtual View Find(int id) => Id == id ? this : null;

		Android.App.Activity Window => Android.Device.ActivityOf(Context);
		public bool IsFocused => Window?.focus == this;
		/// <summary>
		/// In this stub this is true only for the focused view itself. On Android, a ViewGroup also
		/// reports true when one of its descendants holds focus.
		/// </summary>
		public bool HasFocus => IsFocused;

		public bool RequestFocus()
		{
			// Focusability isn't checked in this stub, only visibility and an activity. Android
			// refuses focus, returning false, for a view that isn't focusable.
			var w = Window;
			if (w == null || Visibility != ViewStates.Visible)
				return false;
			w.focus = this;
			return true;
		}

		public void ClearFocus()
		{
			var w = Window;
			if (w != null && w.focus == this)
				w.focus = null;
		}

		public interface IOnClickListener
		{
			void OnClick(View v);
		}

		public class KeyEventArgs : EventArgs
		{
			public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
			public bool Handled { get; set; }
			public Keycode KeyCode { get; }
			public KeyEvent Event { get; }
		}
	}

	public class SurfaceView : View
	{
		public SurfaceView(Context context) : base(context) { }
		public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ViewGroup : View, IViewParent
	{
		internal readonly List<View> children = new List<View>();

		public ViewGroup(Context context) : base(context) { }
		public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int ChildCount => children.Count;
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

		public void AddView(View child) => AddView(child, -1, null);
		public void AddView(View child, int index) => AddView(child, index, null);
		public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params ?? child.LayoutParameters ?? GenerateDefaultLayoutParams();
			AddChild(child, index);
		}

		internal void AddChild(View child, int index = -1)
		{
			child.parent = this;
			children.Insert(index < 0 || index > children.Count ? children.Count : index, child);
			Android.Device.RequestLayout();
		}

		public virtual void RemoveView(View view)
		{
			// Neither this nor RemoveAllViews requests a layout pass in this stub, unlike AddChild
			// here. Android requests layout when children are removed.
			if (children.Remove(view))
				view.parent = null;
		}

		public virtual void RemoveAllViews()
		{
			foreach (var c in children)
				c.parent = null;
			children.Clear();
		}

		protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
		internal LayoutParams DefaultParams() => GenerateDefaultLayoutParams();

		/// <summary>Whether the child is on screen when this view is (a closed drawer, another pager page aren't).</summary>
		internal virtual bool ShowsChild(View child) => true;

		internal override View Find(int id)
		{
			if (Id == id)
				return this;
			foreach (var c in children) {
				var v = c.Find(id);
				if (v != null)
					return v;
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}
	}

	/// <summary>Builds views from Resources/layout/&lt;name&gt;.axml, the name found through the app's Resource.Layout.</summary>
	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		readonly Context context;

		internal LayoutInflater(Context context) { this.context = context; }

		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			View v;
			if (resource == Android.Resource.Layout.SimpleListItem1)
				v = new Android.Widget.TextView(context) { Id = Android.Resource.Id.Text1 };
			else {
				var el = Android.Device.Res.Layout(resource);
				if (el.Name.LocalName == "merge") {
					if (root == null || !attachToRoot)
						throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
					foreach (var c in el.Elements())
						root.AddView(Build(c));
					return root;
				}
				v = Build(el);
			}
			if (root == null)
				return v;
			if (attachToRoot) {
				root.AddView(v);
				return root;
			}
			// The root's default params are used in this stub. Android builds them from the
			// inflated element's layout attributes through the root's GenerateLayoutParams.
			v.LayoutParameters = root.DefaultParams();
			return v;
		}

		View Build(XElement el)
		{
			var name = el.Name.LocalName;
			if (name == "include") {
				var layout = Attr(el, null, "layout") ?? throw new InflateException("You must specify a layout in the include tag");
				var inc = Build(Android.Device.Res.Layout(Android.Device.Res.Value("Layout", layout.Substring(layout.IndexOf('/') + 1)) ?? throw new InflateException("no layout " + layout)));
				Apply(inc, el);
				return inc;
			}
			var type = Android.Device.Res.ViewType(name) ?? throw new InflateException("Binary XML file line #" + ((System.Xml.IXmlLineInfo)el).LineNumber + ": Error inflating class " + name);
			var attrs = new Attributes(el);
			var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
			var v = (View)(ctor != null ? ctor.Invoke(new object[] { context, attrs }) : Activator.CreateInstance(type, context));
			Apply(v, el);
			if (v is ViewGroup g && !(v is Android.Widget.AdapterView))
				foreach (var c in el.Elements())
					g.AddView(Build(c));
			return v;
		}

		static void Apply(View v, XElement el)
		{
			var id = Attr(el, A, "id");
			if (id != null)
				v.Id = Android.Device.Res.IdFor(id);
			switch (Attr(el, A, "visibility")) {
				case "invisible": v.Visibility = ViewStates.Invisible; break;
				case "gone": v.Visibility = ViewStates.Gone; break;
				case "visible": v.Visibility = ViewStates.Visible; break;
			}
			if (v is Android.Widget.TextView t && Attr(el, A, "text") is string text)
				t.Text = Android.Device.Res.Text(text);
			if (v is Android.Widget.CompoundButton b && Attr(el, A, "checked") == "true")
				b.Checked = true;
		}

		static string Attr(XElement el, XNamespace ns, string name) => (string)el.Attribute(ns == null ? (XName)name : ns + name);

		sealed class Attributes : Java.Lang.Object, IAttributeSet
		{
			readonly XElement el;
			public Attributes(XElement el) { this.el = el; }
			public int AttributeCount => el.Attributes().Count();
			public string GetAttributeValue(string namespaceUri, string name) => Attr(el, namespaceUri, name);
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags { None = 0 }

	public enum ShowFlags { Implicit = 1 }

	public class InputMethodManager : Java.Lang.Object
	{
		internal bool shown;
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { shown = false; return true; }
		public bool ShowSoftInput(View view, ShowFlags flags) { shown = true; return true; }
	}
}
