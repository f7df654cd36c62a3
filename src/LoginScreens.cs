/*
 * Runs the first-run and login screens and binds the state and store lists they show.
 * InitialScreen asks a yes/no question and sets flags on the shared Global.CurrentUser. Yes leads
 * to LoginActivity, which posts the credentials and on success opens HomeActivity. No leads to
 * SignupAskScreen, which records the choice in Global.intendsToTBSignUp. Both paths reach
 * LocationSelector, whose save button reads that flag and goes on to TBSignupActivity or
 * HomeActivity. User changes are passed to Global.conn.Update, mostly on background threads, and
 * the adapters and the Cast extension turn store and state lists into spinner and list rows.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.OS;
using RestSharp;

using Android.Graphics;
using Android.Net;
using System.ComponentModel;

namespace ObviTia
{
	[Activity (Label = "DortaNo Get Deals", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme="@android:style/Theme.Holo.Light.NoActionBar")]			
	public class InitialScreen : FragmentActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Starting NoNetwork does not end OnCreate: the layout below is still built, and this
			// activity stays under NoNetwork on the back stack. The ReturnActivity extra carries
			// this screen's name.
			var connectivityManager = (ConnectivityManager) GetSystemService (Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			if ((activeConnection == null) || (!activeConnection.IsConnected)) {
				var noNetwork = new Intent(this, typeof(NoNetwork));
				noNetwork.PutExtra ("ReturnActivity", "InitialScreen");
				this.StartActivity(noNetwork);
			}

			// Load the type faces and fonts
			Typeface FontAppleBerry 	= Global.FontAppleBerry(this);

			SetContentView (Resource.Layout.InitialScreen);
			TextView txtInitialScreenHeader 		= FindViewById<TextView>(Resource.Id.txtInitialScreenHeader);
			txtInitialScreenHeader.Typeface 		= FontAppleBerry;
			txtInitialScreenHeader.SetTextColor		(Color.Rgb(253,203,5));	
			txtInitialScreenHeader.SetTextSize		(Android.Util.ComplexUnitType.Sp, 28);

			View btnInitialScreen_Yes 	= FindViewById (Resource.Id.btnInitialScreen_Yes);
			btnInitialScreen_Yes.SetBackgroundColor	(Color.Transparent);
			View btnInitialScreen_No 	= FindViewById (Resource.Id.btnInitialScreen_No);
			btnInitialScreen_No.SetBackgroundColor	(Color.Transparent);
			btnInitialScreen_Yes.Click += HandleYesClick;
			btnInitialScreen_No.Click += HandleNoClick;
		}

		/// <summary>
		/// Marks the user as a member who has not logged in yet, then opens LoginActivity.
		/// Global.ThisUser stands in when no current user is set, so the flags below never go to a
		/// null reference.
		/// </summary>
		private void HandleYesClick(Object sender, EventArgs ea) {
			if (Global.CurrentUser == null) {
				Global.CurrentUser = Global.ThisUser;
			}
			Global.CurrentUser.IsLoggedIn 				= false;
			Global.CurrentUser.IsFirstTimeUser 			= false;
			Global.CurrentUser.IsTomatoBankMember 		= true;
			// Global.conn.Update runs on its own thread, and StartActivity does not wait for it to
			// finish.
			new Thread (delegate () {
				Global.conn.Update(Global.CurrentUser);
			}).Start ();
			StartActivity(typeof(LoginActivity));	
			Console.WriteLine("clicked yes");
		}

		/// <summary>
		/// Same steps as HandleYesClick, except that IsTomatoBankMember is set to false and the
		/// next screen is SignupAskScreen.
		/// </summary>
		private void HandleNoClick(Object sender, EventArgs ea) {
			Console.WriteLine("clicked no");
			if (Global.CurrentUser == null) {
				Global.CurrentUser = Global.ThisUser;
			}
			Global.CurrentUser.IsLoggedIn 				= false;
			Global.CurrentUser.IsFirstTimeUser 			= false;
			Global.CurrentUser.IsTomatoBankMember 		= false;
			new Thread (delegate () {
				Global.conn.Update(Global.CurrentUser);
			}).Start ();
			StartActivity(typeof(SignupAskScreen));	
		}
	}


	[Activity (Label = "DortaNo Get Deals", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme="@android:style/Theme.Holo.Light.NoActionBar")]			
	public class LoginActivity : FragmentActivity
	{
		private EditText txtSIUsername;
		private EditText txtSIPassword;
		private TextView txtLoginErrors;

		/// <summary>
		/// Each activity instance builds its own clients; the URLs are fixed from
		/// Global.WebServiceRoot when the instance is created.
		/// </summary>
		private readonly RestClient UserRestClient    = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/LogInUser");
		private readonly RestClient GetUserRestClient = new RestClient(Global.WebServiceRoot +  "/MobileWebServices/TBAuth.asmx/GetUserByUserId");
		public static MobileUser CurrentUser { get; set; } // needed for listview

		/// <summary>
		/// Does not call the base method, so the back key only logs on this screen and never leaves
		/// it.
		/// </summary>
		public override void OnBackPressed ()
		{
			Console.WriteLine("login: OnBackPressed");
		}

		/// <summary>
		/// Does the login.
		/// </summary>
		private void DoLogin() {
			bool passwordValid = true;
			bool usernameValid = true; 
			// Empty fields, or fields holding only spaces, are rejected before any network call,
			// so no field goes to the server as empty.
			if (String.IsNullOrWhiteSpace(txtSIPassword.Text)) {
				passwordValid = false;				
			}
			if (String.IsNullOrWhiteSpace(txtSIUsername.Text)) {
				usernameValid = false;	
			}
			// A single message covers both cases, so the user is not told which field was empty.
			if (passwordValid && usernameValid) {
				this.txtLoginErrors.Visibility = ViewStates.Invisible;

				Console.WriteLine(this.txtSIUsername.Text);

				var progressDialog = ProgressDialog.Show(this, "Logging In...", "Hang on just a sec...", true);            
				new Thread(new ThreadStart(delegate {
					RestRequest request = new RestRequest(Method.POST);
					// Both values are trimmed first, so " bob " is sent as "bob".
					request.AddParameter("username", 	txtSIUsername.Text.Trim());
					request.AddParameter("password", 	txtSIPassword.Text.Trim());				
					request.RequestFormat = DataFormat.Json;
					// The response body is deserialised into MobileUser. If Data is null, as when
					// the body cannot be read as a MobileUser, the else branch shows the error.
					var response = UserRestClient.Execute<MobileUser>(request);

					MobileUser ThisUser = response.Data;

					// A user object alone is not enough: the server must also report IsLoggedIn as
					// true.
					if (ThisUser != null && ThisUser.IsLoggedIn) {
						// The server's id is replaced by 1 before the user is passed to
						// Global.conn.Update.
						ThisUser.id	   					 	= 1;
						ThisUser.IsLoggedIntoApp 			= true;
						ThisUser.IsTomatoBankMember     	= true;
						LoginActivity.CurrentUser 			= ThisUser;
						Console.WriteLine("logging into the app now");

						// The update and LoadDeals both run here on the worker thread, before
						// HomeActivity starts. The progress dialog therefore stays up until deals
						// have loaded.
						Global.conn.Update(LoginActivity.CurrentUser);
						Global.LoadDeals(ThisUser);
						Global.CurrentUser = ThisUser;
						Intent homeIntent = new Intent (this, typeof (HomeActivity));
						StartActivity(homeIntent);
					} else {
						// invalid
						RunOnUiThread(() => {
							txtLoginErrors.Text = "invalid credentials";
							txtLoginErrors.Visibility = ViewStates.Visible;
						});
					}
					// Runs on both paths, so the dialog is dismissed whether or not the login
					// succeeded.
					RunOnUiThread(() => {
						progressDialog.Dismiss();
					});
				})).Start ();
			} else {
				txtLoginErrors.Text = "invalid credentials";
				txtLoginErrors.Visibility = ViewStates.Visible;
			}
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			var connectivityManager = (ConnectivityManager) GetSystemService (Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			// Same connectivity check as InitialScreen; the layout is still built when there is no
			// network.
			if ((activeConnection == null) || (!activeConnection.IsConnected)) {
				var noNetwork = new Intent(this, typeof(NoNetwork));
				noNetwork.PutExtra ("ReturnActivity", "LoginActivity");
				this.StartActivity(noNetwork);
			}

			SetContentView (Resource.Layout.TBLoginWith);
			Console.WriteLine ("in login screen");

			View btnToolbar_Back 		= FindViewById (Resource.Id.btnToolbar_Back);
			btnToolbar_Back.Visibility	= ViewStates.Gone;
			Typeface FontAppleBerry = Global.FontAppleBerry (this);

			TextView txtAppleberryHeader 							= FindViewById<TextView>(Resource.Id.txtAppleberryHeader);
			txtAppleberryHeader.Typeface 							= FontAppleBerry;
			txtAppleberryHeader.SetTextColor						(Color.Rgb(253,203,5));	
			txtAppleberryHeader.SetTextSize							(Android.Util.ComplexUnitType.Sp, 42);

			TextView TheContentLabel 								= FindViewById<TextView> (Resource.Id.TheContentLabel);
			this.txtSIUsername 										= FindViewById<EditText> (Resource.Id.txtSIUsername);
			TextView ThePasswordLabel 								= FindViewById<TextView> (Resource.Id.ThePasswordLabel);
			this.txtSIPassword 										= FindViewById<EditText> (Resource.Id.txtSIPassword);

			TheContentLabel.Typeface 								= Global.FontMyriadProBold(this);
			TheContentLabel.SetTextColor							(Color.Rgb(57,57,57));
			TheContentLabel.SetTextSize								(Android.Util.ComplexUnitType.Sp, 18);

			ThePasswordLabel.Typeface 								= Global.FontMyriadProBold(this);
			ThePasswordLabel.SetTextColor							(Color.Rgb(57,57,57));
			ThePasswordLabel.SetTextSize							(Android.Util.ComplexUnitType.Sp, 18);

			this.txtSIUsername.Typeface 							= Global.FontMyriadProSemibold(this);
			this.txtSIUsername.SetTextColor							(Color.Rgb(123,123,123));	
			this.txtSIUsername.SetTextSize							(Android.Util.ComplexUnitType.Sp, 18);

			this.txtSIPassword.Typeface 							= Global.FontMyriadProSemibold(this);
			this.txtSIPassword.SetTextColor							(Color.Rgb(123,123,123));	
			this.txtSIPassword.SetTextSize							(Android.Util.ComplexUnitType.Sp, 18);

			this.txtLoginErrors 									= FindViewById<TextView> (Resource.Id.txtLoginErrors);
			this.txtLoginErrors.Typeface 							= Global.FontMyriadProSemibold(this);
			this.txtLoginErrors.SetTextColor						(Color.Red);	
			this.txtLoginErrors.SetTextSize							(Android.Util.ComplexUnitType.Sp, 18);

			// The Enter key starts a login when it is pressed down, so one key press triggers it
			// once rather than on both down and up.
			this.txtSIPassword.KeyPress += delegate(object sender, View.KeyEventArgs e) {
				if(e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					DoLogin();
				}
				else
				{
					// Other keys are left unhandled, so the EditText still gets its normal typing
					// behaviour.
					e.Handled = false;
					return;
				}
			};

			// login button
			ImageView loginButton 			= FindViewById<ImageView>(Resource.Id.btnSITBLogin);
			// The login button, the forgot-password link and the signup link are each
			// null-checked, so a layout without one of them still loads.
			if (loginButton != null) {
				loginButton.SetBackgroundColor(Color.Transparent);
				loginButton.Click += delegate { 
					DoLogin();
				};  
			}

			// forgot your password link
			TextView txtTBFLogin_ForgotPassword 			= FindViewById<TextView> (Resource.Id.txtTBFLogin_ForgotPassword);
			if (txtTBFLogin_ForgotPassword != null) {
			txtTBFLogin_ForgotPassword.Typeface 			= Global.FontMyriadProSemibold(this);
				txtTBFLogin_ForgotPassword.SetTextColor(Color.White);	
				txtTBFLogin_ForgotPassword.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);
				txtTBFLogin_ForgotPassword.Click += delegate { 
					StartActivity (typeof (ForgotPasswordActivity));	
				};  
			}

			// create an account link
			TextView TBSignupTextView 			= FindViewById<TextView> (Resource.Id.textView1);
			if (TBSignupTextView != null) {
				TBSignupTextView.Typeface 			= Global.FontMyriadProSemibold(this);
				TBSignupTextView.SetTextColor(Color.White);	
				TBSignupTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);
				// Sets the signup intent before opening LocationSelector, whose save button reads
				// Global.intendsToTBSignUp to pick the next screen.
				TBSignupTextView.Click += delegate { 
					Global.intendsToTBSignUp = true;
					StartActivity (typeof (LocationSelector));	
				};  
			}
		}
	}

	[Activity (Label = "DortaNo Get Deals", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme="@android:style/Theme.Holo.Light.NoActionBar")]			
	public class SignupAskScreen : FragmentActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			var connectivityManager = (ConnectivityManager) GetSystemService (Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			if ((activeConnection == null) || (!activeConnection.IsConnected)) {
				var noNetwork = new Intent(this, typeof(NoNetwork));
				noNetwork.PutExtra ("ReturnActivity", "SignupAskScreen");
				this.StartActivity(noNetwork);
			}

			// The screen size is only logged, in dp through Global.ConvertPixelsToDp and in raw
			// pixels.
			var metrics = Resources.DisplayMetrics;
			var widthDP = Global.ConvertPixelsToDp (this, metrics.WidthPixels);
			var heightDP = Global.ConvertPixelsToDp (this, metrics.HeightPixels);
			Console.WriteLine ("Screen Width: " + widthDP + " dp.");
			Console.WriteLine ("Screen Height: " + heightDP + " dp.");
			Console.WriteLine ("Screen Width: " + metrics.WidthPixels + " px.");
			Console.WriteLine ("Screen Height: " + metrics.HeightPixels + " px.");

			SetContentView (Resource.Layout.UmbrellaSignupAsk);
			Console.WriteLine ("in signupask screen");

			View btnBack 			= FindViewById (Resource.Id.btnToolbar_Back);
			btnBack.SetBackgroundColor(Color.Transparent);
			btnBack.Click			+= delegate {
				OnBackPressed();
			};  

			Typeface FontAppleBerry = Global.FontAppleBerry(this);
			TextView txtAppleberryHeader 				= FindViewById<TextView>(Resource.Id.txtAppleberryHeader);
			txtAppleberryHeader.Typeface 				= FontAppleBerry;
			txtAppleberryHeader.SetTextColor			(Color.Rgb(253,203,5));	
			txtAppleberryHeader.SetTextSize				(Android.Util.ComplexUnitType.Sp, 28);
			TextView signupQuestion_firstLine 			= FindViewById<TextView> (Resource.Id.signupQuestion_firstLine);
			signupQuestion_firstLine.Typeface 			= Global.FontMyriadProBold(this);
			signupQuestion_firstLine.SetTextColor		(Color.Rgb(57,57,57));
			signupQuestion_firstLine.SetTextSize		(Android.Util.ComplexUnitType.Sp, 18);
			TextView signupQuestion_secondLine 			= FindViewById<TextView> (Resource.Id.signupQuestion_secondLine);
			signupQuestion_secondLine.Typeface 			= Global.FontMyriadProBold(this);
			signupQuestion_secondLine.SetTextColor		(Color.Rgb(57,57,57));
			signupQuestion_secondLine.SetTextSize		(Android.Util.ComplexUnitType.Sp, 18);
			TextView signupDescrip						= FindViewById<TextView> (Resource.Id.txtSignupAskDesciption);
			signupDescrip.Typeface 						= Global.FontMyriadProRegular(this);
			signupDescrip.SetTextColor					(Color.Rgb(57,57,57));
			signupDescrip.SetTextSize					(Android.Util.ComplexUnitType.Sp, 18);
			Button signupQuestion_yes 					= FindViewById<Button> (Resource.Id.signupQuestion_yes);
			Button signupQuestion_no 					= FindViewById<Button> (Resource.Id.signupQuestion_no);
			signupQuestion_yes.SetBackgroundColor		(Color.Transparent);
			signupQuestion_no.SetBackgroundColor		(Color.Transparent);
			// Both answers open LocationSelector. Only the value of Global.intendsToTBSignUp
			// differs, and LocationSelector uses it later to choose between signup and the home
			// screen.
			signupQuestion_yes.Click					+= delegate {
				Console.WriteLine ("clicked yes, sign up");
				Global.intendsToTBSignUp = true;
				StartActivity (typeof (LocationSelector));	
			};  
			signupQuestion_no.Click						+= delegate {
				Console.WriteLine ("clicked no, just app");
				Global.intendsToTBSignUp = false;
				StartActivity (typeof (LocationSelector));	
			};  
			// The promo text is shown only when ShowPromo is true and PromoDealContent is not
			// empty. Otherwise the view keeps the visibility set in the layout.
			if (Global.SitecoreSettings != null && Global.SitecoreSettings.ShowPromo == true) {
				TextView SignupAskPromotionalMessage		= FindViewById<TextView> (Resource.Id.SignupAskPromotionalMessage);
				SignupAskPromotionalMessage.Text			= Global.SitecoreSettings.PromoDealContent;
				// Caps the message at three lines.
				SignupAskPromotionalMessage.SetMaxLines		(3);
				SignupAskPromotionalMessage.SetTextColor	(Android.Graphics.Color.White);	
				SignupAskPromotionalMessage.Typeface 		= Global.FontMuseoSans900 (this);
				SignupAskPromotionalMessage.SetTextSize		(Android.Util.ComplexUnitType.Sp, 18);
				if (!string.IsNullOrEmpty (Global.SitecoreSettings.PromoDealContent)) {
					SignupAskPromotionalMessage.Visibility 	= ViewStates.Visible;
				}
			}


		}
	}

	[Activity (Label = "DortaNo Get Deals", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme="@android:style/Theme.Holo.Light.NoActionBar")]		
	public class LocationSelector : FragmentActivity 
	{
		private Spinner stateSpinner;
		private Spinner storeSpinner;

		/// <summary>
		/// The comparison ignores case, so "tx" matches a store with StateShort "TX". stateAbbr
		/// must not be null, because ToLower is called on it.
		/// </summary>
		public static List<MobileStore> StoresByState(string stateAbbr){
			return MobileStore.AllStores.Where (s => s.StateShort.ToLower () == stateAbbr.ToLower ()).ToList ();
		}

		/// <summary>
		/// These are static, so they outlive the activity. A store chosen on an earlier visit is
		/// still in CurrentStore when LocationSelector opens again.
		/// </summary>
		private static MobileStore CurrentStore { get; set; } // needed for listview
		private static StoreState CurrentState { get; set; }
		// datasource
		private static List<MobileStore> stores {
			// Filters again on every read. It needs CurrentState to be set, and it throws if
			// CurrentState is null.
			get {
				return StoresByState (CurrentState.StateShort);
			}
		}

		private static List<StoreState> states
		{
			get {
				return StoreState.AllStatesWithStores;
			}
		}

		/// <summary>
		/// Picking a state replaces the store spinner's adapter, so the store choices always follow
		/// the selected state.
		/// </summary>
		private void stateSpinner_ItemSelected (object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			Spinner thisSpinner = (Spinner)sender;
			// Spinner items come back as Java objects, and Cast unwraps them into the managed
			// StoreState.
			StoreState state = thisSpinner.GetItemAtPosition(e.Position).Cast<StoreState>();
			CurrentState = state;
			StoreDropdownListAdapter adapter = new StoreDropdownListAdapter(this, stores);
			storeSpinner.Adapter = adapter;
		}
		private void storeSpinner_ItemSelected (object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			Spinner thisSpinner = (Spinner)sender;
			MobileStore store = thisSpinner.GetItemAtPosition(e.Position).Cast<MobileStore>();
			CurrentStore = store;
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			var connectivityManager 			= (ConnectivityManager) GetSystemService (Context.ConnectivityService);
			var activeConnection 				= connectivityManager.ActiveNetworkInfo;
			if ((activeConnection == null) || (!activeConnection.IsConnected)) {
				var noNetwork = new Intent(this, typeof(NoNetwork));
				noNetwork.PutExtra ("ReturnActivity", "LocationSelector");
				this.StartActivity(noNetwork);
			}

			SetContentView (Resource.Layout.UmbrellaSelectLocation);
			stateSpinner 						= FindViewById<Spinner>(Resource.Id.stateUmbrellaSpinner);
			storeSpinner 						= FindViewById<Spinner>(Resource.Id.storeUmbrellaSpinner);
			stateSpinner.ItemSelected 			+= new EventHandler<AdapterView.ItemSelectedEventArgs>(stateSpinner_ItemSelected);
			storeSpinner.ItemSelected			+= new EventHandler<AdapterView.ItemSelectedEventArgs>(storeSpinner_ItemSelected);
			// Only states from StoreState.AllStatesWithStores are offered, so no state in the list
			// leads to an empty store list.
			StateListAdapter stateAdapter 		= new StateListAdapter(this, states);
			stateSpinner.Adapter 				= stateAdapter;

			View btnBack 			= FindViewById (Resource.Id.btnToolbar_Back);
			btnBack.SetBackgroundColor(Color.Transparent);
			btnBack.Click			+= delegate {
				OnBackPressed();
			}; 

			Typeface FontAppleBerry = Global.FontAppleBerry (this);

			TextView txtAppleberryHeader 				= FindViewById<TextView>(Resource.Id.txtAppleberryHeader);
			txtAppleberryHeader.Typeface 				= FontAppleBerry;
			txtAppleberryHeader.SetTextColor			(Color.Rgb(253,203,5));	
			txtAppleberryHeader.SetTextSize				(Android.Util.ComplexUnitType.Sp, 28);

			TextView txtSelectStateLabel				= FindViewById<TextView> (Resource.Id.txtSelectStateLabel);
			txtSelectStateLabel.Typeface 				= Global.FontMyriadProBold(this);
			txtSelectStateLabel.SetTextColor			(Color.Rgb(57,57,57));
			txtSelectStateLabel.SetTextSize				(Android.Util.ComplexUnitType.Sp, 18);
			TextView txtSelectStoreLabel				= FindViewById<TextView> (Resource.Id.txtSelectStoreLabel);
			txtSelectStoreLabel.Typeface 				= Global.FontMyriadProBold(this);
			txtSelectStoreLabel.SetTextColor			(Color.Rgb(57,57,57));
			txtSelectStoreLabel.SetTextSize				(Android.Util.ComplexUnitType.Sp, 18);

			ImageButton btnUmbrellaSelectLocationSave	= FindViewById<ImageButton> (Resource.Id.btnSaveAndContinue);
			btnUmbrellaSelectLocationSave.SetBackgroundColor(Color.Transparent);
			// Global.CurrentUser must be non-null here, because its fields are written without a
			// check.
			btnUmbrellaSelectLocationSave.Click			+= delegate {
				if (CurrentStore != null) {
					// StoreNumber must be numeric text, or Convert.ToInt32 throws. For example,
					// "0042" becomes 42.
					Global.CurrentUser.LocalStoreID         = Convert.ToInt32(CurrentStore.StoreNumber);
				}
				// This takes the value set on SignupAskScreen or by the signup link on
				// LoginActivity.
				if (Global.intendsToTBSignUp) {
					new Thread (delegate () {
						Global.conn.Update(Global.CurrentUser);
					}).Start ();
					StartActivity (typeof(TBSignupActivity));
				} else {
					// App-only user: logged in to the app but not through the member login, and
					// not a member.
					Global.CurrentUser.IsLoggedIn 				= true;
					Global.CurrentUser.IsLoggedIntoApp 			= false;
					Global.CurrentUser.IsFirstTimeUser 			= false;
					Global.CurrentUser.IsTomatoBankMember 		= false;
					new Thread (delegate () {
						Global.conn.Update(Global.CurrentUser);
					}).Start ();
					var progressDialog = ProgressDialog.Show(this, "Starting Up...", "Hang on just a sec...", true);            
					// StartActivity is called from a worker thread, and the dialog is dismissed as
					// soon as the start request has been sent, not once the home screen has
					// loaded.
					new Thread(new ThreadStart(delegate {
						StartActivity (typeof (HomeActivity));
						RunOnUiThread(() => {
							progressDialog.Dismiss();
						});
					})).Start ();	
				}
			}; 
		}
	}

	/// <summary>
	/// Shows each state's full name in a plain built-in list row. The list must not be null,
	/// because Count reads it directly.
	/// </summary>
	public class StateListAdapter : BaseAdapter<StoreState> {
		private List<StoreState> storestates;
		private Activity context;
		public StateListAdapter(Activity context, List<StoreState> Storestates) 
		{
			this.context = context;
			this.storestates = Storestates;
		}

		/// <summary>
		/// The row id is just the position, so ids change when the list changes.
		/// </summary>
		public override long GetItemId (int position)
		{
			return position;
		}
		public override StoreState this[int position]
		{
			get { return storestates[position]; }
		}
		public override int Count
		{
			get { return storestates.Count; }
		}
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			// A recycled view is reused as it is, and the text and style below are set again for
			// each position.
			if (view == null) {
				view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem1, null);
			}
			TextView txtView 						= view.FindViewById<TextView>(Android.Resource.Id.Text1);
			txtView.Typeface 						= Global.FontMyriadProBold(context);
			txtView.SetTextColor					(Color.Rgb(57,57,57));
			txtView.SetTextSize						(Android.Util.ComplexUnitType.Sp, 18);
			txtView.SetBackgroundColor				(Color.White);
			txtView.Text  							= storestates[position].StateLong;
			return view;
		}
	}




	/// <summary>
	/// Draws store rows for a list screen. It can show state headers, distance, and a highlight on
	/// the user's local store, and a tap on a row's button opens that store's details.
	/// </summary>
	public class StoreListAdapter : BaseAdapter<MobileStore> {
		private List<MobileStore> stores;
		private FragmentActivity context;
		/// <summary>
		/// When ByState is true, rows carry state headers. This depends on the list being sorted by
		/// state.
		/// </summary>
		private bool ByState;
		/// <summary>
		/// Overwritten for every row and read only within the same GetView call, so it holds no
		/// state between rows.
		/// </summary>
		private string ThisState = "";

		public StoreListAdapter(FragmentActivity context, List<MobileStore> Stores, bool byState) 
		{
			this.context = context;
			this.stores = Stores;
			this.ByState = byState;
		}
		public override MobileStore this[int position]
		{
			get { return stores[position]; }
		}
		public override long GetItemId (int position)
		{
			return position;
		}
		public override int Count
		{
			get {
				// A null store list gives an empty list view instead of an exception.
				if (stores == null) {
					return 0;
				} else {
					return stores.Count; 					
				}
			}
		}
		/// <summary>
		/// Reads Global.CurrentUser on every access, so the highlight follows the current user each
		/// time a row is drawn.
		/// </summary>
		private static MobileUser CurrentUser {
			get {
				return Global.CurrentUser;
			}
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			if (view == null) {
				view = context.LayoutInflater.Inflate(Resource.Layout.ListOfStoresRow, null);
			}

			MobileStore ThisStore = stores[position];
			// Uppercasing makes the header comparison ignore case. For example, "Texas" and
			// "TEXAS" count as the same state, and both are shown as TEXAS.
			ThisState 	= ThisStore.StateLong.ToUpper();
			TextView TheState 								= view.FindViewById<TextView> (Resource.Id.storeRow_state);
			if (TheState != null) {
				if (ByState) {
					// The state header shows only where the state differs from the previous item
					// in the list, so the list must be sorted by state for the headers to group
					// rows, in whatever order the rows are drawn.
					if (position == 0 || stores[position - 1].StateLong.ToUpper() != ThisState) {
						TheState.Visibility = ViewStates.Visible;
					} else {
						TheState.Visibility = ViewStates.Gone;
					}
					TheState.Text 									= ThisState;
					TheState.Typeface 								= Global.FontMuseoSans900(context);
					TheState.SetTextColor							(Color.White);
					TheState.SetTextSize							(Android.Util.ComplexUnitType.Sp, 22);
				} else {
					// When the list is not grouped by state, the header view is hidden on every
					// row.
					TheState.Visibility = ViewStates.Gone;
				}
			}
			TextView TheName 								= view.FindViewById<TextView> (Resource.Id.storeRow_name);
			TheName.Text 									= ThisStore.DisplayName;
			TheName.Typeface 								= Global.FontMuseoSans900(context);
			TheName.TextScaleX 								= 0.9f;
			TheName.SetTextColor							(Color.Rgb(57,57,57));
			TheName.SetTextSize								(Android.Util.ComplexUnitType.Sp, 18);
			TextView TheAddress 							= view.FindViewById<TextView> (Resource.Id.storeRow_address);
			TheAddress.Text 								= ThisStore.Address;
			if (!string.IsNullOrEmpty (ThisStore.Address2)) {
				TheAddress.Text 							= TheAddress.Text + " " + ThisStore.Address2;
				TheAddress.Typeface 						= Global.FontMuseoSans500(context);
				TheAddress.SetTextColor						(Color.Rgb(57,57,57));
				TheAddress.SetTextSize						(Android.Util.ComplexUnitType.Sp, 16);
				TheAddress.TextScaleX						= 0.9f;
			}
			TextView TheDistance 							= view.FindViewById<TextView> (Resource.Id.storeRow_distance);
			// Rounds to one decimal place. Math.Round uses round-half-to-even by default, so 3.46
			// shows "3.5 miles" and 2.25 shows "2.2 miles".
			TheDistance.Text 								= Math.Round(ThisStore.CurrentDistance, 1).ToString() + " miles";
			TheDistance.Typeface 							= Global.FontMuseoSans500(context);
			TheDistance.SetTextColor						(Color.Rgb(23,105,181));
			TheDistance.SetTextSize							(Android.Util.ComplexUnitType.Sp, 16);
			TheDistance.TextScaleX							= 0.85f;

			Button btnSelectStore							= view.FindViewById<Button> (Resource.Id.btnSelectStore);
			btnSelectStore.SetBackgroundColor				(Color.Transparent);
			// The handler is added once, when the row is made; a recycled row keeps it, and the
			// tag tells it which store the row shows now.
			btnSelectStore.Tag								= position;
			if (convertView == null)
			btnSelectStore.Click 							+= delegate {
				// Reads the tag when the button is clicked rather than when the row is made, so a
				// recycled row opens the store it shows now.
				MobileStore TappedStore						= stores[(int)btnSelectStore.Tag];
				Console.WriteLine ("go to details for this store" + TappedStore.DisplayName);
				Android.Support.V4.App.FragmentTransaction transaction 			= context.SupportFragmentManager.BeginTransaction();
				// Replaces the content frame and adds the change to the back stack, so back
				// returns to this list.
				transaction.Replace(Resource.Id.content_frame, new StoreDetailsFragment(TappedStore));
				transaction.AddToBackStack("AddingStoreDetailsFragment");
				transaction.Commit();
			};
			LinearLayout ThisRow							= view.FindViewById<LinearLayout> (Resource.Id.storeRow);
			// is this store the one the user is logged in at?
			if (CurrentUser != null && CurrentUser.LocalStoreID > 0) {
				// The match is on text. LocalStoreID 42 matches StoreNumber "42" but not "0042".
				if (CurrentUser.LocalStoreID.ToString () == ThisStore.StoreNumber) {
					TheName.SetTextColor(Color.Rgb(181, 145, 1));
					ThisRow.SetBackgroundColor				(Color.White);
				} else {
					ThisRow.SetBackgroundColor				(Color.Rgb(215, 215, 215));
					TheName.SetTextColor					(Color.Rgb(57,57,57));
				}
			} else {
				ThisRow.SetBackgroundColor				(Color.Rgb(215, 215, 215));
			}

			return view;
		}
	}

	public static class ObjectTypeHelper
	{
		/// <summary>
		/// Uses reflection to read a property named "Instance" from the Java object's runtime type.
		/// It returns null when that type has no such property or when the value is not a T.
		/// </summary>
		public static T Cast<T>(this Java.Lang.Object obj) where T : class 
		{
			var propertyInfo = obj.GetType().GetProperty("Instance"); 
			return propertyInfo == null ? null : propertyInfo.GetValue(obj, null) as T;
		}
	}
}
