// Stand-in for PullToRefresharp's ListView: an Android ListView whose pull (the device's `pull ID`,
// through ListView.OnPull) raises RefreshActivated.
using System;
using Android.Content;
using Android.Util;

namespace PullToRefresharp.Android.Widget
{
	public class ListView : global::Android.Widget.ListView
	{
		public event EventHandler RefreshActivated;

		public ListView(Context context) : base(context) { }

		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public override void OnPull()
		{
			if (RefreshActivated != null)
				RefreshActivated(this, EventArgs.Empty);
		}

		public void OnRefreshCompleted() { }
	}
}
