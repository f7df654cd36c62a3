// Stands in for Android.Widget: text, buttons, images, layouts, and adapter views whose rows are
// built through the adapter's GetView at the device's layout pass.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TextView : View
	{
		string text = "";

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public string Text { get => text; set => text = value ?? ""; }
		public Typeface Typeface { get; set; }
		public float TextSize { get; set; }
		public float TextScaleX { get; set; } = 1f;

		/// <summary>
		/// This stub drops the colour, and SetMaxLines and SetShadowLayer below drop theirs too,
		/// since all three bodies are empty. Android's TextView applies each of them to how the
		/// text is drawn.
		/// </summary>
		public void SetTextColor(Color color) { }
		/// <summary>
		/// The unit is ignored here and the size is stored as given. Android converts the size by
		/// its unit (sp, dp or px), so TextSize then reads back pixels.
		/// </summary>
		public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
		public void SetMaxLines(int maxlines) { }
		public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { Clickable = true; }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
	}

	public abstract class CompoundButton : Button
	{
		protected CompoundButton(Context context) : base(context) { }
		protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public bool Checked { get; set; }
		public void Toggle() => Checked = !Checked;

		/// <summary>The state flips before the Click handlers run, as on a phone.</summary>
		public override bool PerformClick()
		{
			Toggle();
			base.PerformClick();
			// This stub always returns true. Android's CompoundButton returns what the base
			// performClick reports, which is false when no click listener is set.
			return true;
		}
	}

	public class ToggleButton : CompoundButton
	{
		public ToggleButton(Context context) : base(context) { }
		public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ImageView : View
	{
		internal string image;

		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		/// <summary>Finds the app's drawable file for the id (throws when there is none); 0 clears the image.</summary>
		public void SetImageResource(int resId) => image = resId == 0 ? null : Android.Device.Res.Drawable(resId);
		public void SetImageBitmap(Bitmap bm) => image = bm == null ? null : "bitmap " + bm.Width + "x" + bm.Height;
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; }
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context) : base(context) { }
		public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		/// <summary>What a LinearLayout's children carry (the app casts to it).</summary>
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
		}

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }
		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public interface IAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter { }

	public interface ISpinnerAdapter : IAdapter { }

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		internal readonly List<AdapterView> views = new List<AdapterView>();

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public void NotifyDataSetChanged()
		{
			foreach (var v in views.ToArray())
				v.DataChanged();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position)
		{
			object o = this[position];
			return o == null ? null : o as Java.Lang.Object ?? new Android.Runtime.JavaObject(o);
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		internal IAdapter adapter;
		internal bool dirty;

		protected AdapterView(Context context) : base(context) { }
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		public int Count => adapter?.Count ?? 0;
		public Java.Lang.Object GetItemAtPosition(int position) => adapter == null || position < 0 ? null : adapter.GetItem(position);
		public long GetItemIdAtPosition(int position) => adapter?.GetItemId(position) ?? long.MinValue;

		internal void SetAdapter(IAdapter a)
		{
			(adapter as BaseAdapter)?.views.Remove(this);
			adapter = a;
			(a as BaseAdapter)?.views.Add(this);
			DataChanged();
		}

		internal void DataChanged()
		{
			dirty = true;
			Android.Device.RequestLayout();
		}

		/// <summary>One row for every adapter position, through GetView (no recycled views offered).</summary>
		internal void LayoutRows()
		{
			dirty = false;
			RemoveAllViews();
			for (int i = 0; adapter != null && i < adapter.Count; i++) {
				var row = adapter.GetView(i, null, this);
				if (row == null)
					throw new Java.Lang.IllegalStateException("Adapter returned a null view for position " + i);
				if (row.parent != null)
					throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
				AddChild(row);
			}
		}

		public bool PerformItemClick(View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}

		internal void FireItemSelected(View view, int position, long id) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public class ListView : AdapterView
	{
		internal readonly HashSet<int> checkedItems = new HashSet<int>();

		public ListView(Context context) : base(context) { }
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public IListAdapter Adapter { get => adapter as IListAdapter; set => SetAdapter(value); }

		public void SetItemChecked(int position, bool value)
		{
			// This stub records the position whatever the choice mode, since it has none.
			// Android's ListView ignores SetItemChecked while the choice mode is None.
			if (value) checkedItems.Add(position); else checkedItems.Remove(position);
		}

		/// <summary>The device's pull-to-refresh gesture (stand-in hook; PullToRefresharp's list overrides it).</summary>
		public virtual void OnPull() { }
	}

	public class Spinner : AdapterView
	{
		internal int selected = -1, fired = -1;

		public Spinner(Context context) : base(context) { }
		public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

		/// <summary>A new adapter selects position 0 again; ItemSelected follows at the layout pass.</summary>
		public ISpinnerAdapter Adapter
		{
			get => adapter as ISpinnerAdapter;
			set {
				SetAdapter(value);
				selected = value != null && value.Count > 0 ? 0 : -1;
				fired = -1;
			}
		}

		public void SetSelection(int position) => SetSelection(position, false);

		public void SetSelection(int position, bool animate)
		{
			if (position < 0 || position >= Count)
				return;
			selected = position;
			Android.Device.RequestLayout();
		}

		/// <summary>Posts ItemSelected when the selection differs from the one last reported.</summary>
		internal void CheckSelection()
		{
			if (selected == fired || selected < 0 || selected >= children.Count)
				return;
			int p = fired = selected;
			var row = children[p];
			long id = adapter.GetItemId(p);
			Android.OS.Looper.Post(() => FireItemSelected(row, p, id));
		}

		internal override bool ShowsChild(View child) => children.IndexOf(child) == selected;
	}
}
