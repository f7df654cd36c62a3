/*
 * Lets the user pick a home store by choosing a state and then a store from two spinners, linked
 * through the static CurrentState and CurrentStore. OnCreateView seeds both from the user's
 * current store, fills the state spinner and selects the user's state and store. Choosing a state
 * rebuilds the store spinner from StoresByState. Save records the store number on
 * Global.CurrentUser and starts a worker thread that updates the local row, reloads deals and
 * posts the profile to UpdateUser. Settings then replaces this screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text.Method;
using Android.Graphics;
using Android.Util;
using SQLite;
using Android.Support.V4.App;

namespace ObviTia
{
	public class LocationSelectorFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// The spinners are kept as fields because the state handler swaps the store spinner's
		/// adapter.
		/// </summary>
		Spinner stateSpinner;
		Spinner storeSpinner;

		/// <summary>
		/// The filter compares state abbreviations case-insensitively, so "tx" and "TX" give the
		/// same stores. It builds a new list on each call and returns an empty one when no store
		/// matches.
		/// </summary>
		public static List<MobileStore> StoresByState(string stateAbbr)
		{
			return MobileStore.AllStores.Where(s => s.StateShort.ToLower() == stateAbbr.ToLower()).ToList();
		}

		private static MobileStore CurrentStore { get; set;}
		private static StoreState CurrentState {get; set;}
		/// <summary>
		/// The list is recomputed from CurrentState on every read, so any read after a state change
		/// sees the new state's stores.
		/// </summary>
		private static List<MobileStore> stores
		{
			get {
				return StoresByState (CurrentState.StateShort);
			}
		}

		private static string OriginalStoreNumber { get; set;}
		/// <summary>
		/// Reads StoreState.AllStatesWithStores anew on each access.
		/// </summary>
		private static List<StoreState> states
		{
			get {
				return StoreState.AllStatesWithStores;
			}
		}


		private void stateSpinner_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e) 
		{
			var spinner = (Spinner)sender;
			var state = spinner.GetItemAtPosition(e.Position).Cast<StoreState>();

			// CurrentState must be set before the adapter is built, because the stores property
			// reads it.
			LocationSelectorFragment.CurrentState = state;

			StoreDropdownListAdapter storeDropdownAdapter = new StoreDropdownListAdapter(Activity, stores);
			storeSpinner.Adapter = storeDropdownAdapter;
			// The new adapter starts at its first store; the store already chosen stays selected
			// where this state lists it.
			storeSpinner.SetSelection(Math.Max(0, stores.FindIndex(s => s.StoreNumber == CurrentStore.StoreNumber)));
		}

		private void storeSpinner_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e) 
		{
			var spinner = (Spinner)sender;
			var store = spinner.GetItemAtPosition(e.Position).Cast<MobileStore>();
			// Selecting a store only records it; nothing is saved until the save button runs
			// SaveProfile.
			LocationSelectorFragment.CurrentStore = store;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.ChangeLocation, container, false);
			var v = inflater.Inflate(Resource.Layout.MainLayout, container, false);

			CurrentStore = Global.CurrentUser.GetStore();
			// The state is built from the store's abbreviation alone, which is all that
			// StoresByState and the index lookup below use.
			CurrentState = new StoreState(){StateShort = CurrentStore.StateShort};
			OriginalStoreNumber = CurrentStore.StoreNumber;

			var vg = v.FindViewById(Resource.Id.MainFragmentContainer);
			vg.Visibility = ViewStates.Visible;
			((ViewGroup)vg).AddView(view, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			var imgTitle = v.FindViewById<ImageView>(Resource.Id.imgTitle);
			if (imgTitle != null)
			{
				imgTitle.Visibility= (ViewStates.Gone);
			}

			var btnBack = v.FindViewById<ImageView>(Resource.Id.btnback);

			if (btnBack != null)
			{
				btnBack.SetImageResource(Resource.Drawable.btn_back);
				btnBack.Click += (sender, e) =>
				{
					Activity.OnBackPressed();
				};
			}


			stateSpinner = view.FindViewById<Spinner>(Resource.Id.spinnerLCState);
			storeSpinner = view.FindViewById<Spinner>(Resource.Id.spinnerLCStore);

			// Handlers are attached before the adapters are set, so a state selection event
			// rebuilds the store list from the chosen state.
			stateSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs> (stateSpinner_ItemSelected);
			storeSpinner.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs> (storeSpinner_ItemSelected);

			StateListAdapter mainStateAdapter = new StateListAdapter(Activity, states);
			stateSpinner.Adapter = mainStateAdapter;


			//Hook up buttons
			var btnCancel = view.FindViewById<ImageButton>(Resource.Id.btnDiscardLocation);
			btnCancel.Click += (sender, e) => { Activity.OnBackPressed(); };

			var btnSave = view.FindViewById<ImageButton>(Resource.Id.btnSaveLocation);
			// SaveProfile returns before its worker finishes, so Settings opens while the database
			// and web updates may still be running.
			btnSave.Click += (sender, e) => 
			{
				SaveProfile();

				var settingsFragment = new SettingsFragment ();
				var fragmentTransaction = Activity.SupportFragmentManager.BeginTransaction ();
				fragmentTransaction.Replace(Resource.Id.MainFragmentContainer, settingsFragment);
				fragmentTransaction.Commit();
			};


			// Both lookups fall back to the first entry when the item is not found. For example, a
			// store that is missing from its state's list leaves position 0 selected.
			int stateIndex = states.FindIndex(s => s.StateShort.ToLower() == CurrentState.StateShort.ToLower());
			int storeIndex = stores.FindIndex(s => s.StoreNumber == CurrentStore.StoreNumber);
			
			if (stateIndex > -1)
				stateSpinner.SetSelection(stateIndex);
			else
				stateSpinner.SetSelection(0);

			if (storeIndex > -1)
				storeSpinner.SetSelection(storeIndex);
			else
				storeSpinner.SetSelection(0);



			var footer = v.FindViewById<RelativeLayout>(Resource.Id.footer);

			if (footer != null)
			{
				footer.Visibility = ViewStates.Gone;
			}

			// Clears the button backgrounds so only the buttons' images show.
			btnSave.SetBackgroundColor(Color.Transparent);
			btnCancel.SetBackgroundColor(Color.Transparent);

			var lblTextIAte = view.FindViewById<TextView>(Resource.Id.lblLocationIAteHere);
			lblTextIAte.Typeface = Global.FontAppleBerry(Activity);
			lblTextIAte.SetTextColor(Color.Rgb (253, 203, 5));
			lblTextIAte.SetTextSize (ComplexUnitType.Sp, 28);

			var lblPleaseSelectStore = view.FindViewById<TextView>(Resource.Id.lblPleaseSelectStore);
			lblPleaseSelectStore.Typeface = Global.FontMyriadProBold(Activity);
			lblPleaseSelectStore.SetTextColor(Color.Rgb (57, 57, 57));
			lblPleaseSelectStore.SetTextSize (ComplexUnitType.Sp, 18);

			var lblChooseStore = view.FindViewById<TextView>(Resource.Id.lblChooseStore);
			lblChooseStore.Typeface = Global.FontMyriadProBold(Activity);
			lblChooseStore.SetTextColor(Color.Rgb (57, 57, 57));
			lblChooseStore.SetTextSize (ComplexUnitType.Sp, 18);

			return v;
		}

		private void SaveProfile()
		{
			ProgressDialog progressDialog = ProgressDialog.Show(Activity,"Saving Changes...", "Hang on just a sec...", true);
			// Kept for the worker thread, which may end after this fragment has left its activity.
			var activity = Activity;
			// The store is set before the thread starts, so the settings screen that the save
			// button opens next shows it.
			OriginalStoreNumber = CurrentStore.StoreNumber;
			// Convert.ToInt32 parses the store number, so "0042" becomes 42. A number with
			// non-digit characters throws FormatException here, on the UI thread.
			Global.CurrentUser.LocalStoreID = Convert.ToInt32(CurrentStore.StoreNumber);
			new System.Threading.Thread(new System.Threading.ThreadStart(delegate
				{
					// SQLite-net's Update picks the row by the object's primary key, so the id set
					// here decides which row is written.
					Global.CurrentUser.id = 1;
					Global.conn.Update(Global.CurrentUser);
					// Deals are reloaded for the newly chosen store before the remote call is
					// made.
					Global.LoadDeals(Global.CurrentUser);

					// Every parameter comes from Global.CurrentUser, with storeID now carrying the
					// new store.
					var client = new RestSharp.RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx" + ("/UpdateUser"));
					var request = new RestSharp.RestRequest(RestSharp.Method.POST);
					request.RequestFormat = RestSharp.DataFormat.Json;
					request.AddParameter("UserProfileID", Global.CurrentUser.UserProfileID);
					request.AddParameter("firstName", Global.CurrentUser.FirstName);
					request.AddParameter("lastName", Global.CurrentUser.LastName);
					request.AddParameter("email", Global.CurrentUser.Email);
					request.AddParameter("password", Global.CurrentUser.Password);
					request.AddParameter("mobilePhone", Global.CurrentUser.MobileNumber);
					request.AddParameter("receiveFreebies", Global.CurrentUser.ReceiveFreebies);
					request.AddParameter("storeID", Global.CurrentUser.LocalStoreID);
					request.AddParameter("tomatoBankID", Global.CurrentUser.TomatoBankID);
					request.AddParameter("receivePushes", Global.CurrentUser.ReceivePushes);
					request.AddParameter("showedPushPrompt", Global.CurrentUser.ShowedPushPrompt);
					request.AddParameter("deviceID", Global.CurrentUser.DeviceID);
					request.AddParameter("ReceiveWelcomes", Global.CurrentUser.ReceiveWelcomes);

					var resp = client.Execute<MobileUser.Reply>(request);
					// On a false or failed reply, the local changes above are kept and nothing is
					// reported to the user.
					if(MobileUser.IsTrue(resp))
					{
						Global.prThisUser = null;
						Global.CurrentUser = Global.ThisUser;
					}

					activity.RunOnUiThread(() =>
						{
							// The dialog is dismissed through the activity reference, since this
							// fragment may already have been replaced by Settings.
							progressDialog.Dismiss();
						});
				})).Start();
		}
	}
}
