/*
 * Shows a swipeable pager of deal images and, below it, the title, text, expiry, register code,
 * saved state and countdown of the deal whose page is on screen. The index field tracks that deal:
 * ShowDeal sets it when the view is created and on every page change, and the save button, the
 * share button and the countdown read it at the moment they run. A one-second timer started in
 * OnCreateView refreshes the countdown on the UI thread until OnDestroyView stops it.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;

using UrlImageViewHelper;

namespace ObviTia
{
	/// <summary>
	/// The details pager: one page (the deal's image) per deal, opened at index; the views below
	/// the pager show the current deal, with save and share buttons.
	/// </summary>
	public class DealDetailsFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Position of the deal on screen; the click handlers and ShowCountdown read it later, so
		/// it must follow the pager.
		/// </summary>
		int index;
		List<MobileDeal> deals;
		View view;
		System.Timers.Timer timer;

		// isSaved: whether the deals paged are the saved ones; the save button reads SavedDeals itself.
		public DealDetailsFragment(int index, List<MobileDeal> deals, bool isSaved)
		{
			this.index = index;
			this.deals = deals;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.DealDetailsLayout, container, false);
			var pager = view.FindViewById<ViewPager>(Resource.Id.dealPager);
			pager.Adapter = new DealPagerAdapter(Activity, deals);
			pager.CurrentItem = index;
			pager.PageSelected += (sender, e) => ShowDeal(e.Position);

			// deals[index] is read at click time, so it names the page shown then, not the one the
			// fragment opened at.
			view.FindViewById<ImageView>(Resource.Id.imgDealButSave).Click += (sender, e) =>
				DealListAdapter.ToggleSavedDeal(Activity, deals[index], (ImageView)sender, new UserDeal());
			view.FindViewById<Button>(Resource.Id.btnShareDeal).Click += (sender, e) =>
				Global.HandleMenuClick(Activity, new ShareFragment(deals[index]));

			ShowDeal(index);
			timer = new System.Timers.Timer(1000);
			// Elapsed runs off the UI thread; Activity is null once the fragment is detached, and
			// that tick is then dropped.
			timer.Elapsed += (sender, e) => {
				var a = Activity;
				if (a != null)
					a.RunOnUiThread(ShowCountdown);
			};
			timer.Start();
			return view;
		}

		public override void OnDestroyView()
		{
			// Without this the timer would keep ticking after the view it writes to is gone.
			timer.Stop();
			base.OnDestroyView();
		}

		void ShowDeal(int position)
		{
			// A position past the list's end leaves index and the views as they were.
			if (position >= deals.Count)
				return;
			index = position;
			var d = deals[position];
			view.FindViewById<TextView>(Resource.Id.txtDealTitle).Text = d.Title;
			view.FindViewById<TextView>(Resource.Id.txtDealSubtitle).Text = d.Subtitle;
			view.FindViewById<TextView>(Resource.Id.txtDealContent).Text = d.Content;
			view.FindViewById<TextView>(Resource.Id.txtDealExpiry).Text = DealListAdapter.ExpirationHeader(d);
			// A null or empty code hides both the label and the code.
			var hasCode = !string.IsNullOrEmpty(d.RegisterCode) ? ViewStates.Visible : ViewStates.Gone;
			view.FindViewById<TextView>(Resource.Id.lblUseCode).Visibility = hasCode;
			var code = view.FindViewById<TextView>(Resource.Id.txtUPCCode);
			code.Visibility = hasCode;
			code.Text = d.RegisterCode;
			view.FindViewById<ImageView>(Resource.Id.imgDealButSave).SetImageResource(Global.SavedDeals.Exists(a => a.SitecoreID == d.SitecoreID)
				? Resource.Drawable.deal_image_saved : Resource.Drawable.deal_image_unsaved);
			ShowCountdown();
		}

		// Inside the last 24 hours the time left shows as "03:05:07", as DealListAdapter's rows show it.
		void ShowCountdown()
		{
			if (index >= deals.Count)
				return;
			var left = deals[index].Expiration - DateTime.Now;
			var countdown = view.FindViewById<TextView>(Resource.Id.txtDealExpiryCountdown);
			// Both conditions must hold for the countdown to show: ShowCountdownTimer must agree
			// and time must be left; the text is set even while it is hidden.
			countdown.Visibility = DealListAdapter.ShowCountdownTimer(deals[index]) && left.TotalSeconds > 0 ? ViewStates.Visible : ViewStates.Gone;
			// hh takes only the hours part, so 1 day 2 hours 5 minutes left formats as 02:05:00.
			countdown.Text = left.ToString(@"hh\:mm\:ss");
		}

		class DealPagerAdapter : PagerAdapter
		{
			Context context;
			List<MobileDeal> deals;

			public DealPagerAdapter(Context context, List<MobileDeal> deals)
			{
				this.context = context;
				this.deals = deals;
			}

			public override int Count
			{
				get { return deals.Count; }
			}

			public override bool IsViewFromObject(View view, Java.Lang.Object obj)
			{
				// InstantiateItem returns the ImageView itself as the page key, so a page matches
				// its key by identity.
				return view == obj;
			}

			public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
			{
				var image = new ImageView(context);
				// The default drawable shows until the image at the service root plus DealImageURL
				// arrives.
				image.SetUrlDrawable(Global.WebServiceRoot + deals[position].DealImageURL, Resource.Drawable.deal_image_default);
				container.AddView(image);
				return image;
			}

			public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
			{
				container.RemoveView((View)obj);
			}
		}
	}
}
