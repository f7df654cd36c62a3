/*
 * Launches the main screen: checks connectivity, starts location tracking that copies each fix
 * into Global, then routes the user from Global to a first-run screen, a login screen, or the
 * content frame holding either a home fragment or a deal-details fragment requested by the
 * launching intent. A side drawer menu swaps fragments in content_frame by list position.
 * TBPointsFragment builds a points screen from two inflated layouts and fills a list through
 * TBListAdapter, which draws each transaction as a three-column row. Location updates are
 * requested in OnResume and removed in OnPause, and the fragments read user, font and saved-deal
 * state from Global.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Locations;
using Android.Util;

using Exception = System.Exception;
using Android.Support.V4.View;
using Android.Net;
using UrlImageViewHelper;

namespace ObviTia
{
	/// <summary>
	/// Portrait-only with a no-action-bar theme; implementing ILocationListener lets the location
	/// manager deliver fixes straight to OnLocationChanged on this instance.
	/// </summary>
	[Activity (Label = "DortaNo", Theme="@android:style/Theme.Holo.Light.NoActionBar",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class HomeActivity : FragmentActivity, ILocationListener, Android.Views.View.IOnClickListener
	{
		/// <summary>
		/// Last fix received; set to whatever the manager passes, including null.
		/// </summary>
		Location _currentLocation;
		LocationManager _locationManager;
		/// <summary>
		/// Chosen in InitializeLocationManager: the first enabled coarse provider, or an empty
		/// string when none is enabled.
		/// </summary>
		String _locationProvider;
		/// <summary>
		/// Static, so the value outlives a single activity instance; OnCreate sets it from Global
		/// each time.
		/// </summary>
		static MobileUser ThisUser {get; set;}

		/// <summary>
		/// These drawer fields are assigned in OnCreate and stay null when the current content view
		/// has no drawer layout.
		/// </summary>
		ListView m_DrawerList;
		DrawerLayout m_Drawer;
		MyActionBarDrawerToggle m_DrawerToggle;

		private readonly TaskScheduler uiScheduler = TaskScheduler.FromCurrentSynchronizationContext();

		/// <summary>
		/// Provider callbacks required by ILocationListener; they are empty, so provider state
		/// changes never touch Global.CanGeoLocate.
		/// </summary>
		public void OnProviderDisabled(string provider)
		{
			
		}

		public void OnProviderEnabled(string provider)
		{
			
		}

		public void OnStatusChanged(string provider, Availability status, Bundle extras)
		{
			
		}

		protected override void OnResume()
		{
			base.OnResume ();
			System.Console.WriteLine ("OnResume called, app is ready to interact with the user");

			try{
				// Zero time and zero distance thresholds ask for every fix. OnCreate has already
				// created the manager; an empty or unusable provider name throws, and the catch
				// only logs it.
				_locationManager.RequestLocationUpdates(_locationProvider,0,0.0f,this);
			}catch {
				Console.WriteLine("not supported by os");
			}
		}

		protected override void OnStop()
		{
			System.Console.WriteLine ("OnStop called, App is in the background");
			base.OnStop ();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy ();
			System.Console.WriteLine ("OnDestroy called, App is Terminating");
		}

		protected override void OnPause()	
		{
			base.OnPause ();
			System.Console.WriteLine ("OnPause called, App is moving to background");	
			// Pairs with the request in OnResume; removing by listener also drops the
			// network-provider registration made in InitializeLocationManager.
			_locationManager.RemoveUpdates (this);
		}

		private void InitializeLocationManager()
		{
			_locationManager = (LocationManager)GetSystemService (LocationService);
			// Coarse accuracy keeps network-based providers eligible; passing true to GetProviders
			// returns only enabled providers.
			Criteria criteriaForLocationService = new Criteria {
				Accuracy = Accuracy.Coarse
			};
			IList<string> acceptableLocationProviders = _locationManager.GetProviders (criteriaForLocationService, true);

			if (acceptableLocationProviders.Any ()) {
				_locationProvider = acceptableLocationProviders.First ();
			}else{
				_locationProvider = String.Empty;
			}

			try{
				 // Registers the network provider directly, separate from the chosen one, so fixes
				 // can arrive from two providers into the same callback.
				 _locationManager.RequestLocationUpdates(LocationManager.NetworkProvider, 0, 0, this);
			}catch {
				// nothing to do if we can't use the network location provider
			}
		}
		/// <summary>
		/// Publishes into Global so other screens see the latest position. A null location clears
		/// CanGeoLocate but leaves the previous latitude and longitude in place.
		/// </summary>
		public void OnLocationChanged (Location location)
		{
			_currentLocation = location;
			if (_currentLocation == null) {				
				Console.WriteLine ("Unable to determine your location.");
				Global.CanGeoLocate = false;

			} else {
				Global.CurrentLatitude = _currentLocation.Latitude;
				Global.CurrentLongitude = _currentLocation.Longitude;
				Global.CanGeoLocate = true;
			}
		}

		void ToggleHomeTitleVisible(bool show)
		{
			var hometitle = FindViewById (Resource.Id.HomeTitle);

			if (show == true) {
				hometitle.Visibility = ViewStates.Visible;
			} else {
				hometitle.Visibility = ViewStates.Invisible;
			}
		}

		/// <summary>
		/// Only logs the click; no navigation happens here.
		/// </summary>
		public void OnClick (View v)
		{
			System.Console.WriteLine("something was clicked");
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			// Window features must be requested before any SetContentView call, which the routing
			// below may make.
			RequestWindowFeature(WindowFeatures.NoTitle);

			ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
			NetworkInfo ni = cm.ActiveNetworkInfo;

			// With no active network, or one that is not connected, the NoNetwork screen is
			// started with a ReturnActivity extra; OnCreate keeps running, so the rest of the
			// setup still happens beneath it.
			if (ni == null || !ni.IsConnected) {
				var networkIntent = new Intent (this, typeof(NoNetwork));
				networkIntent.PutExtra("ReturnActivity", "MainActivity");
				this.StartActivity (networkIntent);
			}

			DisplayMetrics metrics = Resources.DisplayMetrics;
			int width = Global.ConvertPixelsToDp(this, metrics.WidthPixels);
			int height = Global.ConvertPixelsToDp(this, metrics.HeightPixels);

			// Runs before routing so the manager exists by the time OnResume requests updates.
			InitializeLocationManager();

			// Prefers Global.CurrentUser and falls back to Global.ThisUser. If both are null, no
			// branch below sets a content view.
			if (Global.CurrentUser == null) {
				ThisUser = Global.ThisUser;
			} else {
				ThisUser = Global.CurrentUser;
			}
			var firstFragment = new HomeFragment();

			// Routing: first-time users go to InitialScreen; members go to login unless logged in;
			// non-members and logged-in members get the content frame.
			if(ThisUser!=null){
				if(ThisUser.IsFirstTimeUser == true){

					System.Console.WriteLine("main: first time user");

					StartActivity (typeof(InitialScreen));
				}else{
					//set home fragment
					if(ThisUser.IsTomatoBankMember == true){

						System.Console.WriteLine("main: TB user");

						if(ThisUser.IsLoggedIntoApp == true){

							System.Console.WriteLine("main: logged in");

							// A launching intent can ask for a specific deal with the loaddetails
							// flag plus a sitecoreid extra; if the id is missing or empty, no
							// content view is set.
							bool loadDeal = Intent.GetBooleanExtra("loaddetails", false);

							if (loadDeal == true) {

								var SitecoreID = Intent.GetStringExtra ("sitecoreid");

								if (!String.IsNullOrEmpty (SitecoreID)) {

									// Deals come from the user's local store with expired ones
									// removed, so the index below refers to this filtered list.
									List<MobileDeal> deals = MobileDeal.MobileDealsByStore (ThisUser.LocalStoreID.ToString ()).FindAll (dee => !dee.IsExpired);

									int index = 0;
									if (ThisUser == null) {
										index = 0;
									} else {
										// Stored ids are wrapped in braces and compared
										// lower-cased: an extra of AB12 matches a deal whose id is
										// {ab12}.
										index = deals.FindIndex (a => a.SitecoreID.ToLower () == "{"+SitecoreID.ToLower ()+"}");
									}

									// An id that matches nothing falls back to the first deal in
									// the list.
									if (index == -1) {
										index = 0;
									}


									SetContentView (Resource.Layout.screen_content);
									var dealDetailsFragment = new DealDetailsFragment (index, deals, false);
					
									var dealDetailsTransaction = SupportFragmentManager.BeginTransaction ();
									dealDetailsTransaction.Replace (Resource.Id.content_frame, dealDetailsFragment);
									// Added to the back stack, so Back pops this replace.
									dealDetailsTransaction.AddToBackStack ("AddingFragmentDealDetails");
									dealDetailsTransaction.Commit ();

								}									
							} else {

								// Default landing for logged-in members: the home fragment in
								// content_frame.
								SetContentView (Resource.Layout.screen_content);
								var fragmentTransaction = SupportFragmentManager.BeginTransaction ();
								fragmentTransaction.Replace (Resource.Id.content_frame, firstFragment);
								fragmentTransaction.AddToBackStack ("AddingHomeFragment");
								fragmentTransaction.Commit ();

							}

						}else{

							System.Console.WriteLine("main: not logged in");

							StartActivity (typeof(LoginActivity));
						}
					}else{
						System.Console.WriteLine("main: not TB");

						SetContentView (Resource.Layout.screen_content);
						var fragmentTransaction = SupportFragmentManager.BeginTransaction ();
						fragmentTransaction.Replace (Resource.Id.content_frame, firstFragment);
						fragmentTransaction.AddToBackStack ("AddingHomeFragment");
						fragmentTransaction.Commit ();

					}
				}
			 }

			// Looked up after routing; when the branch started another activity without setting a
			// layout, these lookups return null and no drawer listener is attached.
			m_Drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			m_DrawerToggle = new MyActionBarDrawerToggle (this, m_Drawer, Resource.Drawable.ic_drawer, Resource.String.ApplicationName, Resource.String.ApplicationName);
			if (m_Drawer != null) {
				m_Drawer.SetDrawerListener (m_DrawerToggle);
			}

			m_DrawerList = FindViewById<ListView> (Resource.Id.left_drawer);

			// The menu is filled only when Global.CurrentUser is set, not the Global.ThisUser
			// fallback; each click passes the row position to SelectItem.
			if (m_Drawer != null && Global.CurrentUser!=null) {
				var items = MenuItem.All (this);
				var adapter = new MenuListAdapter (this, items);
				m_DrawerList.Adapter = adapter;

				m_DrawerList.ItemClick += (object sender, Android.Widget.AdapterView.ItemClickEventArgs args) => {
					SelectItem(args.Position);
				};
				Console.WriteLine("menu loaded");

			}

		}
		public override bool OnPrepareOptionsMenu(Android.Views.IMenu menu)
		{
			// If the nav drawer is open, hide action items related to the content view
			// With no content view there is no drawer, and so no drawer open.
			bool drawerOpen = m_Drawer != null && m_Drawer.IsDrawerOpen(m_DrawerList);
			// Every action item is hidden while the drawer is open and shown again when it closes.
			for (int i = 0; i < menu.Size(); i++)
			{
				menu.GetItem(i).SetVisible(!drawerOpen);
			}
			return base.OnPrepareOptionsMenu(menu);
		}

		void SelectItem(int position)
		{
			Console.WriteLine("nav position:" + position);

			// Positions 0 to 5 map to home, points, store deals, saved deals, stores and settings.
			// These replaces are not put on the back stack, so Back does not step through menu
			// choices. Any other position changes no fragment but still checks the row and closes
			// the drawer.
			switch (position) {
			case 0:
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new HomeFragment()).Commit();
				break;
			case 1:
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new TBPointsFragment()).Commit();
				break;
			case 2:
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new StoreDealsFragment(MobileDeal.prMobileDealsByStore)).Commit();
				break;
			case 3:
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SavedDealsFragment()).Commit();
				break;
			case 4:
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new StoresFragment()).Commit();
				break;
			case 5:
				SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SettingsFragment()).Commit();
				break;
			}

			m_DrawerList.SetItemChecked(position, true);
			// SelectItem is only wired up when m_Drawer was found, so the drawer exists here.
			m_Drawer.CloseDrawer(m_DrawerList);
		}

		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			// Keeps the toggle's drawer indicator in step with the new configuration.
			m_DrawerToggle.OnConfigurationChanged(newConfig);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Pass the event to ActionBarDrawerToggle, if it returns
			// true, then it has handled the app icon touch event
			if (m_DrawerToggle.OnOptionsItemSelected(item))
			{
				return true;
			}

			// Handle your other action bar items...
			return base.OnOptionsItemSelected(item);
		}

		void DrawerListOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			switch (itemClickEventArgs.Position)
			{
			case 1:
					SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new HomeFragment()).AddToBackStack("AddingHomeFragment").Commit();
					
				break;
			case 2:
					SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new TBPointsFragment()).AddToBackStack("AddingPointsFragment").Commit();

				break;
			case 3:
					SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new StoreDealsFragment (MobileDeal.prMobileDealsByStore)).AddToBackStack ("AddingStoreDealsFragment").Commit ();

				break;
			case 4:
					SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SavedDealsFragment()).AddToBackStack("AddingSavedDealsFragment").Commit();

				break;
			case 5:
					SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new StoresFragment()).AddToBackStack("AddingStoresFragment").Commit();
				break;
			case 6:
					SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SettingsFragment()).AddToBackStack("AddingSettingsFragment").Commit();
				break;
			}
			if (m_DrawerList == null) {
			m_DrawerList = FindViewById<ListView> (Resource.Id.left_drawer);
			}
			m_Drawer.CloseDrawer(m_DrawerList);
		}
		
	}

	/// <summary>
	/// Points screen: the outer layout supplies title, saved-deal badge and menu icon, and the
	/// inner detail layout holds the balance and the transaction list.
	/// </summary>
	public class TBPointsFragment : Android.Support.V4.App.Fragment
	{
		ListView listView;
		Android.OS.Vibrator myVib;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {

			// Inflated without attaching to the container; the fragment manager adds the returned
			// view itself.
			View view = inflater.Inflate (Resource.Layout.screen_point_activity, container, false);
			var title = view.FindViewById<TextView> (Resource.Id.DetailsTitleHeaderText);

			if (title != null) {
				title.Text = "Tomato Bank Points";
				title.SetTextSize (Android.Util.ComplexUnitType.Sp, 21);
				title.Typeface = Global.FontMuseoSans700 (Activity);
				title.SetTextColor (Android.Graphics.Color.White);
			}

			// The detail layout is inserted as the first child of HomeLayout and fills it.
			View thisDetailsView = inflater.Inflate (Resource.Layout.screen_point_detail, container, false);

			var thislayout = view.FindViewById (Resource.Id.HomeLayout);
			thislayout.Visibility = ViewStates.Visible;
			((ViewGroup)thislayout).AddView (thisDetailsView, 0, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

			var hometitle = view.FindViewById (Resource.Id.HomeTitle);
			// The generic home title is hidden because this screen sets its own header text above.
			hometitle.Visibility = ViewStates.Invisible;

			listView = thisDetailsView.FindViewById<ListView> (Resource.Id.daListView);

			// Transactions are fetched synchronously while the view is built, keyed by
			// Global.ThisUser's id.
			listView.Adapter = new TBListAdapter (Activity, TBTransaction.GetTransactionsByProfileId(Global.ThisUser.UserID.ToString()));


			var pointsView = thisDetailsView.FindViewById<TextView> (Resource.Id.pointbalancetext);
			pointsView.SetTextColor (Android.Graphics.Color.White);
			pointsView.SetTextSize (Android.Util.ComplexUnitType.Sp, 28);
			pointsView.Typeface = Global.FontMyriadProBold (Activity);

			var totalpointsView = thisDetailsView.FindViewById<TextView> (Resource.Id.totalTBPoints);
			totalpointsView.SetTextColor (Android.Graphics.Color.White);
			totalpointsView.SetTextSize (Android.Util.ComplexUnitType.Sp, 24);
			totalpointsView.Typeface = Global.FontMuseoSans900 (Activity);
			// The format groups thousands with no decimals, so 12345 shows as 12,345 with the
			// current culture's separator.
			totalpointsView.Text = Global.CurrentUser.Points.ToString ("#,##0");


			var headerOne = thisDetailsView.FindViewById<TextView> (Resource.Id.headerOne);
			headerOne.SetTextColor (Android.Graphics.Color.Rgb(57,57,57));
			headerOne.SetTextSize (Android.Util.ComplexUnitType.Sp, 18);
			headerOne.Typeface = Global.FontMuseoSans900 (Activity);

			var headerTwo = thisDetailsView.FindViewById<TextView> (Resource.Id.headerTwo);
			headerTwo.SetTextColor (Android.Graphics.Color.Rgb(57,57,57));
			headerTwo.SetTextSize (Android.Util.ComplexUnitType.Sp, 18);
			headerTwo.Typeface = Global.FontMuseoSans900 (Activity);

			var headerThree = thisDetailsView.FindViewById<TextView> (Resource.Id.headerThree);
			headerThree.SetTextColor (Android.Graphics.Color.Rgb(57,57,57));
			headerThree.SetTextSize (Android.Util.ComplexUnitType.Sp, 18);
			headerThree.Typeface = Global.FontMuseoSans900 (Activity);


			RelativeLayout pointsbutton = view.FindViewById<RelativeLayout> (Resource.Id.pointsbutton);
			if (pointsbutton != null) {
				pointsbutton.Visibility = ViewStates.Visible;

				TextView savedDealCount = view.FindViewById<TextView> (Resource.Id.savedDealCount);

				if (savedDealCount != null) {
					// The badge shows the saved-deal count at the moment the view is built and is
					// not refreshed afterward.
					savedDealCount.Text = Global.SavedDeals.Count.ToString ();
					savedDealCount.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
					savedDealCount.Typeface = Global.FontMuseoSans700 (Activity);
					savedDealCount.SetTextColor (Android.Graphics.Color.White);
				}


				pointsbutton.Click += delegate {
					// A 50 ms vibration as touch feedback; myVib is set in OnCreate, which runs
					// before OnCreateView.
					myVib.Vibrate (50);
					Activity.SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new SavedDealsFragment ()).AddToBackStack ("AddingSavedDealsFragment").Commit ();
				};
			}

			ImageView mmIcon = view.FindViewById<ImageView> (Resource.Id.mmiconred);

			if (mmIcon != null) {
				// The activity's drawer views are looked up once here; the click opens the drawer
				// only if both were found.
				DrawerLayout m_Drawer = Activity.FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
				ListView m_DrawerList = Activity.FindViewById<ListView> (Resource.Id.left_drawer);

				mmIcon.Click += new EventHandler (delegate(object sender, EventArgs e) {
					if (m_Drawer != null && m_DrawerList != null) {
						m_Drawer.OpenDrawer (m_DrawerList);
					}
				});
			}
			return view;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			myVib = (Android.OS.Vibrator)Activity.GetSystemService(Context.VibratorService);
		}
	}

	/// <summary>
	/// Read-only adapter over the list passed in; rows reflect that list and nothing refreshes it
	/// here.
	/// </summary>
	public class TBListAdapter: BaseAdapter<TBTransaction> {
		List<TBTransaction> transactions;
		Activity context;

		public TBListAdapter( Activity context, List<TBTransaction> Transactions) {
			this.context = context;
			transactions = Transactions;
		}

		public override long GetItemId(int position){
			// Ids are just positions, so they are not stable across changes to the list.
			return position;
		}

		public override TBTransaction this[int position]{
			get { return transactions[position]; }
		}

		public override int Count {
			get { return transactions.Count; }
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView; // re-use an existing view, if one is available
			if (view == null) { // otherwise create a new one
				view = context.LayoutInflater.Inflate(Resource.Layout.tblist_row, null);
			}

			var listColumn1 = view.FindViewById<TextView> (Resource.Id.column1);
			// MM is month and dd is day, so a transaction on March 5 shows as 03/05.
			listColumn1.Text = String.Format("{0:MM/dd}",transactions [position].TransactionDate);
			listColumn1.Typeface = Global.FontMyriadProRegular (context);
			listColumn1.SetTextColor (Android.Graphics.Color.Rgb(57,57,57));
			listColumn1.SetTextSize (Android.Util.ComplexUnitType.Sp, 20);

			var listColumn2 = view.FindViewById<TextView> (Resource.Id.column2);
			listColumn2.Text = transactions [position].PromoOrReasonDescription;
			listColumn2.SetTextColor (Android.Graphics.Color.Rgb(57,57,57));
			listColumn2.Typeface = Global.FontMyriadProRegular (context);
			listColumn2.SetTextSize (Android.Util.ComplexUnitType.Sp, 18);

			var listColumn3 = view.FindViewById<TextView> (Resource.Id.column3);
			// EarnValue uses its default ToString with no grouping, unlike the balance above.
			listColumn3.Text = transactions [position].EarnValue.ToString ();
			listColumn3.SetTextColor (Android.Graphics.Color.Rgb(57,57,57));
			listColumn3.Typeface = Global.FontMyriadProRegular (context);
			listColumn3.SetTextSize (Android.Util.ComplexUnitType.Sp, 20);

			// Every row gets the same gray background, since a recycled view is fully restyled on
			// each call.
			view.SetBackgroundColor (Android.Graphics.Color.Rgb(218,218,218));


			return view;
		}
	}

}
