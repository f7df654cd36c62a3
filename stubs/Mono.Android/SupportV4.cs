// Stands in for the Android support library v4: FragmentActivity with its fragment manager and back
// stack, fragments and dialog fragments, NotificationCompat, TaskStackBuilder, the drawer and the pager.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager manager;

		public FragmentManager SupportFragmentManager => manager ?? (manager = new FragmentManager(this));

		/// <summary>Back undoes the last back-stack transaction, else finishes the activity.</summary>
		public override void OnBackPressed()
		{
			if (!SupportFragmentManager.PopBackStackImmediate())
				base.OnBackPressed();
		}
	}

	public class Fragment : Java.Lang.Object
	{
		internal FragmentActivity activity;
		internal FragmentManager manager;
		internal int containerId;
		internal string tag;
		internal View view;
		internal bool created;

		public FragmentActivity Activity => activity;
		public FragmentManager FragmentManager => manager;
		public int Id => containerId;
		public View View => view;

		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnActivityCreated(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }

		public void StartActivity(Intent intent) => Attached().StartActivity(intent);
		/// <summary>
		/// The request code is dropped and the activity is started plainly in this stub, so no
		/// result ever reaches the fragment. The support library instead routes the result back to
		/// the fragment's OnActivityResult.
		/// </summary>
		public void StartActivityForResult(Intent intent, int requestCode) => Attached().StartActivity(intent);

		FragmentActivity Attached() => activity ?? throw new Java.Lang.IllegalStateException("Fragment " + GetType().Name + " not attached to Activity");
	}

	public class DialogFragment : Fragment
	{
		public Dialog Dialog { get; internal set; }

		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

		public int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();
		public void Dismiss() => Dialog?.Dismiss();
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		internal readonly List<Fragment> added = new List<Fragment>();
		readonly List<List<(bool add, Fragment f)>> backStack = new List<List<(bool, Fragment)>>();

		internal FragmentManager(FragmentActivity activity) { this.activity = activity; }

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		public bool PopBackStackImmediate()
		{
			if (backStack.Count == 0)
				return false;
			var record = backStack[backStack.Count - 1];
			backStack.RemoveAt(backStack.Count - 1);
			for (int i = record.Count - 1; i >= 0; i--) {
				if (record[i].add)
					Detach(record[i].f, true);
				else
					Attach(record[i].f, record[i].f.containerId, record[i].f.tag);
			}
			return true;
		}

		/// <summary>Runs a committed transaction on the UI thread; the container must be in the activity's tree.</summary>
		internal void Execute(List<(char op, int container, Fragment f, string tag)> ops, bool addToBackStack)
		{
			var record = new List<(bool, Fragment)>();
			foreach (var (op, container, f, tag) in ops) {
				if (op == 'r')
					foreach (var old in added.Where(x => x.containerId == container && x != f).ToList()) {
						Detach(old, !addToBackStack);
						record.Add((false, old));
					}
				if (op == 'd') {
					Detach(f, !addToBackStack);
					record.Add((false, f));
				} else {
					Attach(f, container, tag);
					record.Add((true, f));
				}
			}
			if (addToBackStack)
				backStack.Add(record);
		}

		void Attach(Fragment f, int containerId, string tag)
		{
			ViewGroup container = null;
			if (containerId != 0) {
				container = activity.FindViewById(containerId) as ViewGroup;
				if (container == null)
					throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + containerId.ToString("x") + " (" + Android.Device.Res.Name("Id", containerId) + ") for fragment " + f.GetType().Name);
			}
			f.activity = activity;
			f.manager = this;
			f.containerId = containerId;
			f.tag = tag ?? f.tag;
			added.Add(f);
			if (!f.created) {
				f.created = true;
				f.OnCreate(null);
			}
			if (f is DialogFragment d && container == null) {
				d.Dialog = d.OnCreateDialog(null);
				if (d.Dialog != null) {
					d.Dialog.dismissed = () => { if (added.Contains(d)) Detach(d, true); };
					d.Dialog.Show();
				}
				return;
			}
			f.view = f.OnCreateView(activity.LayoutInflater, container, null);
			if (f.view != null)
				container?.AddView(f.view);
			f.OnActivityCreated(null);
			f.OnStart();
			f.OnResume();
		}

		void Detach(Fragment f, bool destroy)
		{
			if (!added.Remove(f))
				return;
			f.OnPause();
			f.OnStop();
			if (f is DialogFragment d && d.Dialog != null) {
				d.Dialog.dismissed = null;
				d.Dialog.Dismiss();
			}
			if (f.view != null) {
				f.OnDestroyView();
				(f.view.Parent as ViewGroup)?.RemoveView(f.view);
				f.view = null;
			}
			if (destroy) {
				f.OnDestroy();
				f.created = false;
				f.activity = null;
			}
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<(char, int, Fragment, string)> ops = new List<(char, int, Fragment, string)>();
		bool addToBackStack, committed;

		internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op('r', containerViewId, fragment, null);
		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op('r', containerViewId, fragment, tag);
		public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op('a', containerViewId, fragment, null);
		public FragmentTransaction Add(Fragment fragment, string tag) => Op('a', 0, fragment, tag);
		public FragmentTransaction Remove(Fragment fragment) => Op('d', fragment.containerId, fragment, null);
		public FragmentTransaction AddToBackStack(string name) { addToBackStack = true; return this; }

		FragmentTransaction Op(char op, int container, Fragment f, string tag)
		{
			ops.Add((op, container, f, tag));
			return this;
		}

		/// <summary>Scheduled on the UI thread, as Android does; from any thread.</summary>
		public int Commit()
		{
			if (committed)
				throw new Java.Lang.IllegalStateException("commit already called");
			committed = true;
			Looper.Post(() => manager.Execute(ops, addToBackStack));
			// Every back-stack commit gives 0 in this stub. The support library returns the new
			// back-stack entry's identifier, or a negative value when AddToBackStack wasn't
			// called.
			return addToBackStack ? 0 : -1;
		}
	}

	public class NotificationCompat
	{
		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification();

			public Builder(Context context) { }

			public Builder SetContentTitle(string title) { n.title = title; return this; }
			public Builder SetContentText(string text) { n.text = text; return this; }
			public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
			public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }

			public Builder SetAutoCancel(bool autoCancel)
			{
				n.Flags = autoCancel ? n.Flags | NotificationFlags.AutoCancel : n.Flags & ~NotificationFlags.AutoCancel;
				return this;
			}

			public Notification Build() => new Notification(n.Icon, n.TickerText) { title = n.title, text = n.text, Flags = n.Flags, ContentIntent = n.ContentIntent };
		}
	}

	/// <summary>Tapping its pending intent starts the last intent added (the parent stack isn't rebuilt).</summary>
	public class TaskStackBuilder : Java.Lang.Object
	{
		readonly Context context;
		readonly List<Intent> intents = new List<Intent>();

		TaskStackBuilder(Context context) { this.context = context; }

		public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);
		public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass) => this;
		public TaskStackBuilder AddNextIntent(Intent nextIntent) { intents.Add(nextIntent); return this; }

		public PendingIntent GetPendingIntent(int requestCode, int flags)
		{
			if (intents.Count == 0)
				throw new Java.Lang.IllegalStateException("No intents added to TaskStackBuilder; cannot getPendingIntent");
			return PendingIntent.GetActivity(context, requestCode, intents[intents.Count - 1], (PendingIntentFlags)flags);
		}
	}

	public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
	{
		public ActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes) { }

		public virtual void OnDrawerClosed(View drawerView) { }
		public virtual void OnDrawerOpened(View drawerView) { }
		public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
		public virtual void OnDrawerStateChanged(int newState) { }
		public void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
		/// <summary>
		/// In this stub this always gives false and never touches the drawer. The support library
		/// opens or closes the drawer and returns true when the selected item is the home button.
		/// </summary>
		public bool OnOptionsItemSelected(IMenuItem item) => false;
	}
}

namespace Android.Support.V4.Widget
{
	using View = Android.Views.View;

	/// <summary>The first child is the content; later children are drawers, shown only while open.</summary>
	public class DrawerLayout : ViewGroup
	{
		public const int StateIdle = 0, StateDragging = 1, StateSettling = 2;
		IDrawerListener listener;
		readonly HashSet<View> open = new HashSet<View>();

		public DrawerLayout(Context context) : base(context) { }
		public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void SetDrawerListener(IDrawerListener listener) => this.listener = listener;

		internal bool IsDrawer(View child) => children.IndexOf(child) > 0;
		internal View FirstDrawer => children.Skip(1).FirstOrDefault();
		internal bool AnyOpen => open.Count > 0;

		public bool IsDrawerOpen(View drawer) => open.Contains(drawer);

		public void OpenDrawer(View drawerView)
		{
			Check(drawerView);
			if (!open.Add(drawerView))
				return;
			// Here and in CloseDrawer, all four callbacks run at once, before the call returns, in
			// this stub. The support library animates the drawer and reports slide offsets and the
			// final state as the animation proceeds.
			listener?.OnDrawerStateChanged(StateSettling);
			listener?.OnDrawerSlide(drawerView, 1f);
			listener?.OnDrawerOpened(drawerView);
			listener?.OnDrawerStateChanged(StateIdle);
		}

		public void CloseDrawer(View drawerView)
		{
			Check(drawerView);
			if (!open.Remove(drawerView))
				return;
			listener?.OnDrawerStateChanged(StateSettling);
			listener?.OnDrawerSlide(drawerView, 0f);
			listener?.OnDrawerClosed(drawerView);
			listener?.OnDrawerStateChanged(StateIdle);
		}

		void Check(View drawerView)
		{
			if (drawerView == null || !IsDrawer(drawerView))
				throw new Java.Lang.IllegalArgumentException("View " + drawerView + " is not a sliding drawer");
		}

		internal override bool ShowsChild(View child) => !IsDrawer(child) || open.Contains(child);

		public interface IDrawerListener
		{
			void OnDrawerClosed(View drawerView);
			void OnDrawerOpened(View drawerView);
			void OnDrawerSlide(View drawerView, float slideOffset);
			void OnDrawerStateChanged(int newState);
		}
	}
}

namespace Android.Support.V4.View
{
	public abstract class PagerAdapter : Java.Lang.Object
	{
		internal ViewPager pager;

		public abstract int Count { get; }
		public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) =>
			throw new Java.Lang.UnsupportedOperationException("Required method instantiateItem was not overridden");

		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) =>
			throw new Java.Lang.UnsupportedOperationException("Required method destroyItem was not overridden");

		/// <summary>
		/// In this stub this destroys and re-instantiates every live page through Reset. The
		/// support library asks the adapter's GetItemPosition for each page and, by default, keeps
		/// the existing ones.
		/// </summary>
		public void NotifyDataSetChanged() => pager?.Reset();
	}

	/// <summary>Keeps the current page and its neighbours instantiated; only the current one is on screen.</summary>
	public class ViewPager : ViewGroup
	{
		PagerAdapter adapter;
		int current;
		readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();

		public ViewPager(Context context) : base(context) { }
		public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<PageSelectedEventArgs> PageSelected;

		public PagerAdapter Adapter
		{
			get => adapter;
			set {
				DestroyAll();
				if (adapter != null) adapter.pager = null;
				adapter = value;
				current = 0;
				if (adapter != null) adapter.pager = this;
				Populate();
			}
		}

		public int CurrentItem { get => current; set => SetCurrentItem(value, true); }

		public void SetCurrentItem(int item, bool smoothScroll)
		{
			if (adapter == null || adapter.Count == 0)
				return;
			item = Math.Max(0, Math.Min(item, adapter.Count - 1));
			bool changed = item != current;
			current = item;
			Populate();
			if (changed)
				PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
		}

		internal void Reset()
		{
			DestroyAll();
			current = adapter.Count == 0 ? 0 : Math.Min(current, adapter.Count - 1);
			Populate();
		}

		void DestroyAll()
		{
			foreach (var kv in items.ToList())
				adapter.DestroyItem(this, kv.Key, kv.Value);
			items.Clear();
		}

		void Populate()
		{
			if (adapter == null)
				return;
			foreach (var kv in items.Where(kv => Math.Abs(kv.Key - current) > 1).ToList()) {
				adapter.DestroyItem(this, kv.Key, kv.Value);
				items.Remove(kv.Key);
			}
			// The adapter never gets StartUpdate, SetPrimaryItem or FinishUpdate calls in this
			// stub. The support library's populate pass wraps page changes in them.
			for (int p = Math.Max(0, current - 1); p <= Math.Min(adapter.Count - 1, current + 1); p++)
				if (!items.ContainsKey(p))
					items[p] = adapter.InstantiateItem(this, p);
		}

		internal override bool ShowsChild(Android.Views.View child) => items.TryGetValue(current, out var o) && adapter.IsViewFromObject(child, o);

		internal int PageCount => adapter?.Count ?? 0;

		public class PageSelectedEventArgs : EventArgs
		{
			public PageSelectedEventArgs(int position) { Position = position; }
			public int Position { get; }
		}
	}
}
