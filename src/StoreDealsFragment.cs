/*
 * Builds the store deals screen from the shared page layout. It puts a pull-to-refresh deal list
 * into the banner holder and shows a "<city> Deals" header when the user's store has a city. It
 * also wires a drawer toggle and a saved-items button that opens SavedDealsFragment. The
 * constructor's list is filtered through ListedDeals for the first load. Each pull-to-refresh
 * fetches the current store's deals again, rebinds a new DealListAdapter and rebuilds the drawer
 * menu. OnCreate must run before the saved-items click, which vibrates through the service it
 * fetches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Android.Net;
using Android.OS;
using Android.Content;
using Android.App;
using Android.Util;
using Android.Support;
using Android.Support.V4;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace ObviTia
{
	public class StoreDealsFragment : Android.Support.V4.App.Fragment
	{
		private PullToRefresharp.Android.Widget.ListView listStoreDeals;
		private Vibrator myVib;
		private List<MobileDeal> deals;
		/// <summary>
		/// The list given here is shown only on the first load; a refresh replaces it with freshly
		/// fetched deals.
		/// </summary>
		public StoreDealsFragment(List<MobileDeal> Deals)
		{
			deals = Deals;
		}
		/// <summary>
		/// The deals the list shows, on the first load and on each refresh: neither expired nor promo deals.
		/// </summary>
		static List<MobileDeal> ListedDeals(List<MobileDeal> deals)
		{
			return deals.Where(s => !s.IsExpired && !s.IsPromoDeal).ToList();
		}
		public override void OnCreate(Bundle savedInstanceState)
		{	
			base.OnCreate(savedInstanceState);
			// Held for the saved-items button's 50 ms vibration.
			myVib = (Vibrator)this.Activity.GetSystemService(Context.VibratorService);
		}
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.PageLayout, container, false);
			View actionBar = inflater.Inflate(Resource.Layout.ActionbarView, container, false);
			View listHolder = inflater.Inflate(Resource.Layout.DealsList, container, false);
				
			var bannerHolder = rootView.FindViewById (Resource.Id.bannerHolder);
			// The deal list is inserted as the first child of the banner holder and fills it.
			bannerHolder.Visibility = ViewStates.Visible;
			((ViewGroup)bannerHolder).AddView(listHolder, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			System.Console.WriteLine("StoreDealsFragment: OnCreateView called");
			listHolder.SetBackgroundColor(Android.Graphics.Color.Transparent);
			var itemBack = rootView.FindViewById (Resource.Id.item_back);
			itemBack.Visibility = ViewStates.Gone;
			var headerText = rootView.FindViewById<TextView>(Resource.Id.header_text);
			// Every link in the chain is checked, so with no user, store or city the header keeps
			// the layout's own text.
			if (headerText != null && Global.CurrentUser != null && Global.CurrentUser.GetStore() != null && !String.IsNullOrEmpty(Global.CurrentUser.GetStore().City))
		    	{
					headerText.Text = Global.CurrentUser.GetStore().City + " Deals";
					headerText.SetTextSize (Android.Util.ComplexUnitType.Dip, 21);
		        	headerText.Typeface = Global.FontMuseoSans700 (Activity);
		        	headerText.SetTextColor (Android.Graphics.Color.White);
				}
			listStoreDeals = listHolder.FindViewById<PullToRefresharp.Android.Widget.ListView>(Resource.Id.listStoreDeals);
			// Each load gets a new adapter, so each row timer lives with the adapter that started
			// it.
			listStoreDeals.Adapter = new DealListAdapter(Activity, ListedDeals(deals));
			listStoreDeals.RefreshActivated += (object sender, EventArgs e) =>
			{
				// Reset to null before the store's deals are fetched again below.
				MobileDeal.prMobileDealsByStore = null;
				// A refresh applies the first load's filter, so expired and promo deals stay out.
				listStoreDeals.Adapter = new DealListAdapter(Activity, ListedDeals(MobileDeal.MobileDealsByStore(Global.CurrentUser.GetStore().StoreNumber)));
				// Ends the refresh spinner only after the new adapter is set.
				listStoreDeals.OnRefreshCompleted();
				var m_Drawer = this.Activity.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
				var m_DrawerList = this.Activity.FindViewById<ListView>(Resource.Id.left_drawer);
				if ((m_Drawer != null) && (m_DrawerList != null))
				{
					var drawerItems = ObviTia.MenuItem.All(Activity);
					var itemsAdapter = new MenuListAdapter(Activity, drawerItems);
					m_DrawerList.Adapter = itemsAdapter;
					System.Console.WriteLine ("drawer repopped");
				}
			};
			var contentToggle = rootView.FindViewById<ImageView>(Resource.Id.content_toggle);
			if (contentToggle != null)
			{
			    // Looked up once when the view is built. The click only checks that both exist
			    // before opening the drawer.
			    var m_Drawer = this.Activity.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			    var m_DrawerList = this.Activity.FindViewById<ListView>(Resource.Id.left_drawer);

			    contentToggle.Click += (sender, e) =>
				{
					if ((m_Drawer != null) && (m_DrawerList != null))
			            m_Drawer.OpenDrawer(m_DrawerList);
			    };
			}
			// The count shown here is read once at build time; ToggleSavedDeal updates it later
			// when saves change.
			var saveItemButton = rootView.FindViewById<RelativeLayout>(Resource.Id.save_item_button);
			if (saveItemButton != null)
			{
					saveItemButton.Visibility = ViewStates.Visible;
					var savedItemsCount = rootView.FindViewById<TextView> (Resource.Id.save_item_count);
					if (savedItemsCount != null) {
						savedItemsCount.Text = Global.SavedDeals.Count.ToString();
						savedItemsCount.SetTextSize (Android.Util.ComplexUnitType.Dip, 16);
			  			savedItemsCount.Typeface = Global.FontMuseoSans700 (Activity);
			  			savedItemsCount.SetTextColor (Android.Graphics.Color.White);
			  		}
					// Opens the saved deals screen on the back stack, so Back returns to this
					// list.
					saveItemButton.Click += delegate {
						myVib.Vibrate(50);
						Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SavedDealsFragment()).AddToBackStack("AddingSavedDealsFragment").Commit();
					};

			}
			return rootView;
		}
	}
}
