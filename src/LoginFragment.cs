/*
 * Builds the sign-in screen by inflating a login form into a shared container layout, styling its
 * labels, and wiring the password field's Enter key to DoLogin. DoLogin checks that both fields
 * hold non-blank text, posts them through RestSharp on a worker thread, and handles the
 * deserialized MobileUser back on the UI thread. On a logged-in answer it stores the user in the
 * static CurrentUser and in Global, writes it to the local database on another thread, reloads
 * deals, rebuilds the drawer menu and shows HomeFragment; otherwise it shows the error label.
 * OnCreateView must run before DoLogin, since it assigns the three view fields DoLogin reads.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.Util;
using System.Collections.Generic;
using RestSharp;
using SQLite;
using System.Threading;

namespace ObviTia
{
	/// <summary>
	/// Sign-in screen hosted in the activity's content_frame; it also links to the forgot-password
	/// and signup fragments.
	/// </summary>
	public class LoginFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// The three view fields are assigned in OnCreateView and stay null until then.
		/// </summary>
		EditText txtSIUsername;
		EditText txtSIPassword;
		TextView txtLoginErrors;
		/// <summary>
		/// Posts to the login web method under Global.WebServiceRoot; it is executed only from the
		/// worker thread started in DoLogin.
		/// </summary>
		readonly RestClient UserRestClient = new RestClient (Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/LogInUser");
		readonly RestClient GetUserRestClient = new RestClient ("/MobileWebServices/TBAuth.asmx/GetUserByUserId");
		/// <summary>
		/// Static, so the last logged-in user outlives this fragment instance and is shared by
		/// every LoginFragment; it is set only on a successful login.
		/// </summary>
		public static MobileUser CurrentUser { get; set; } 
		public LoginFragment()
		{
		}

		/// <summary>
		/// Both fields must contain non-whitespace text; if either is blank, HandleLoginErrors runs
		/// and no request is sent. Values are trimmed before sending, so " bob " is posted as
		/// "bob".
		/// </summary>
		void DoLogin()
		{
			Console.WriteLine ("in login fragment");
			bool passfilled = true;
			bool userfilled = true;

			if (String.IsNullOrWhiteSpace (txtSIPassword.Text))
				passfilled = false;
			if (String.IsNullOrWhiteSpace (txtSIUsername.Text))
				userfilled = false;

			if (passfilled && userfilled) {


				// Hides any message left from an earlier failed attempt before the new request
				// starts.
				txtLoginErrors.Visibility = ViewStates.Invisible;


				// Posted as form fields, so the password stays out of the address.
				RestRequest request = new RestRequest (Method.POST);

				request.AddParameter ("username", txtSIUsername.Text.Trim());
				request.AddParameter ("password", txtSIPassword.Text.Trim());
				request.RequestFormat = DataFormat.Json;
				// The call runs on a worker thread; its answer is handled back on the UI thread,
				// unless this screen has been left by then.
				var activity = Activity;
				new Thread (() => {
				// Execute blocks this worker thread until the call completes; a failed call or an
				// unreadable body leaves response.Data null, which falls to the error branch
				// below.
				var response = UserRestClient.Execute<MobileUser> (request);
				activity.RunOnUiThread (() => {
				if (Activity == null)
					return;

				MobileUser loggedInUser = response.Data;

				// Success needs both a deserialized user and the server's IsLoggedIn flag; if
				// either is missing, the result is reported the same way as wrong credentials.
				if (loggedInUser != null && loggedInUser.IsLoggedIn) {
					// The id is set to 1 before the database Update below, so each successful
					// login writes to the stored record with id 1.
					loggedInUser.id = 1;
					loggedInUser.IsLoggedIntoApp = true;
					loggedInUser.IsTomatoBankMember = true;
					CurrentUser = loggedInUser;
					Console.WriteLine ("logging into the app now");

					// The database write runs on its own thread and is not awaited; the in-memory
					// user assigned below is used immediately.
					var t = new Thread (() => Global.conn.Update(CurrentUser));
					t.Start();




					// Clears Global.prThisUser, then publishes the new user to Global before
					// LoadDeals, which receives the same instance.
					Global.prThisUser=null;
					Global.CurrentUser = CurrentUser;
					Global.LoadDeals(CurrentUser);

					// replace drawer

					Android.Support.V4.Widget.DrawerLayout m_Drawer =
						Activity.FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);
					Android.Widget.ListView m_DrawerList =
						Activity.FindViewById<Android.Widget.ListView>(Resource.Id.left_drawer);

					// Drawer and list are looked up on the host activity; if either is missing,
					// the menu keeps its old items, but the switch to the home screen still
					// happens.
					if (m_Drawer != null && m_DrawerList != null) {

						// A new adapter built from MenuItem.All replaces the drawer list's current
						// adapter.
						List<MenuItem> MenuItems = MenuItem.All(Activity);
						MenuListAdapter adapter = new MenuListAdapter(Activity, MenuItems);
						m_DrawerList.Adapter = adapter;
						Console.WriteLine("drawer repopped");
					}
						// The content frame is replaced without adding to the back stack, so Back
						// does not return to this login screen.
						Activity.SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new HomeFragment ()).Commit ();
				} else {
					HandleLoginErrors ();
				}
				});
				}).Start ();
			} else {
				HandleLoginErrors ();
			}
		}

		/// <summary>
		/// Shows one fixed message for blank fields and for rejected or failed logins alike.
		/// </summary>
		void HandleLoginErrors()
		{

			txtLoginErrors.Text = "invalid credentials";
			txtLoginErrors.Visibility = ViewStates.Visible;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}


		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The outer Container layout supplies the header and the bottom links; the login form
			// is inflated separately and inserted at index 0 of llContainer, filling its width and
			// height.
			View view = inflater.Inflate (Resource.Layout.Container, container, false);
			View viewLogin = inflater.Inflate (Resource.Layout.UserLogin, container, false);

			var llCont = view.FindViewById(Resource.Id.llContainer);
			llCont.Visibility = ViewStates.Visible;
			((ViewGroup)llCont).AddView(viewLogin, 0,new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.MatchParent));

            // The llcoords block of the form is always hidden; the phone title and follow button
            // are optional in the container and are hidden only when present.
            LinearLayout loginarea = viewLogin.FindViewById<LinearLayout>(Resource.Id.llcoords);
            loginarea.Visibility = ViewStates.Gone;

            TextView phoneAreaTitle = view.FindViewById<TextView>(Resource.Id.phoneAreaTitle);
            if (phoneAreaTitle != null)
                phoneAreaTitle.Visibility = ViewStates.Gone;

            ImageView ivFollow = view.FindViewById<ImageView>(Resource.Id.TextButtonFollow);
            if (ivFollow != null)
                ivFollow.Visibility = ViewStates.Gone;

			ImageView ivMenu = view.FindViewById<ImageView>(Resource.Id.TextButtonMenu);

			// The drawer and list are looked up once here; the click handler checks them for null
			// each time, so the menu button does nothing when the host activity has no drawer.
			if(ivMenu!=null)
			{
				Android.Support.V4.Widget.DrawerLayout m_Drawer =
					Activity.FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);

				Android.Widget.ListView m_DrawerList =
					Activity.FindViewById<Android.Widget.ListView>(Resource.Id.left_drawer);

					ivMenu.Click += (object sender, EventArgs e) => {
						if (m_Drawer != null && m_DrawerList != null)
							m_Drawer.OpenDrawer (m_DrawerList);
					};
			}



			TextView txtWelcome = viewLogin.FindViewById<TextView> (Resource.Id.TextViewSignupStartedIntroEarth);
			txtWelcome.Typeface = Global.FontAppleBerry(Activity);
			txtWelcome.SetTextColor(Color.Rgb(253,203,5));
			txtWelcome.SetTextSize(ComplexUnitType.Sp,42);

			TextView txtPhoneNumberInput = viewLogin.FindViewById<TextView> (Resource.Id.TextViewTomatoMemberNumberSignUp);
			txtSIUsername = viewLogin.FindViewById<EditText> (Resource.Id.TextTomatoMemberNumberSignUpInput);
			TextView txtPasswordInput = viewLogin.FindViewById<TextView> (Resource.Id.TextViewPasswordSignUp);
			txtSIPassword = viewLogin.FindViewById<EditText> (Resource.Id.TextPasswordSignUpInput);

			txtPhoneNumberInput.Typeface = Global.FontMyriadProBold(Activity);
			txtPhoneNumberInput.SetTextColor(Color.Rgb(57,57,57));
			txtPhoneNumberInput.SetTextSize(ComplexUnitType.Sp,18);
			txtPasswordInput.Typeface = Global.FontMyriadProBold(Activity);
			txtPasswordInput.SetTextColor(Color.Rgb(57, 57, 57));
			txtPasswordInput.SetTextSize(ComplexUnitType.Sp,18);

			txtSIUsername.Typeface = Global.FontMyriadProSemibold(Activity);
			txtSIUsername.SetTextColor(Color.Rgb(123,123,123));
			txtSIUsername.SetTextSize(ComplexUnitType.Sp,18);
			txtSIPassword.Typeface = Global.FontMyriadProSemibold(Activity);
			txtSIPassword.SetTextColor(Color.Rgb(123,123,123));
			txtSIPassword.SetTextSize(ComplexUnitType.Sp,18);

			txtLoginErrors = viewLogin.FindViewById<TextView> (Resource.Id.TextViewErrorMessageLogin);
			txtLoginErrors.Typeface = Global.FontMyriadProSemibold(Activity);
			txtLoginErrors.SetTextColor(Color.Red);
			txtLoginErrors.SetTextSize(ComplexUnitType.Sp,18);


			// Only the key-down of Enter starts a login, so the matching key-up does not send a
			// second request; every other key is marked unhandled, so the EditText still receives
			// typed characters.
			txtSIPassword.KeyPress += (object sender, View.KeyEventArgs e) => {
				if(e.Event.Action == Android.Views.KeyEventActions.Down && e.KeyCode == Android.Views.Keycode.Enter)
				{
					DoLogin();
					return;
				}

				e.Handled = false;
			};

            // Header bar controls are hidden on this screen when the container has them.
            RelativeLayout rl = view.FindViewById<RelativeLayout> (Resource.Id.HeaderBarControls);
			if (rl != null) {
				rl.Visibility = ViewStates.Gone;
			}


			TextView txtSIForgotPassword = view.FindViewById<TextView> (Resource.Id.TextViewForgotPasswordSIBottom);
			if(txtSIForgotPassword!=null) {
				txtSIForgotPassword.Typeface = Global.FontMyriadProSemibold(Activity);
				txtSIForgotPassword.SetTextColor(Color.White);
				txtSIForgotPassword.SetTextSize(ComplexUnitType.Sp,18);
				// Both bottom links add their fragment to the back stack, unlike a successful
				// login, so Back returns to this screen.
				txtSIForgotPassword.Click += (object sender, EventArgs e) => {
					
					ForgotPasswordFragment forgotPasswordFragment = new ForgotPasswordFragment();
					var transaction = Activity.SupportFragmentManager.BeginTransaction();
					transaction.Replace(Resource.Id.content_frame, forgotPasswordFragment);
					transaction.AddToBackStack("AddingFragmentForgot");
					transaction.Commit();
				};
			}

			TextView txtSITBSignUpBottom = view.FindViewById<TextView> (Resource.Id.TextViewTBSignUpSIBottom);
			if (txtSITBSignUpBottom != null) {
				txtSITBSignUpBottom.Typeface = Global.FontMyriadProSemibold(Activity);
				txtSITBSignUpBottom.SetTextColor(Color.White);
				txtSITBSignUpBottom.SetTextSize(ComplexUnitType.Sp,18);

				txtSITBSignUpBottom.Click += (object sender, EventArgs e) => {

					TBSignupFragment tbSignupFragment = new TBSignupFragment();
					var transaction = Activity.SupportFragmentManager.BeginTransaction();
					transaction.Replace(Resource.Id.content_frame, tbSignupFragment);
					transaction.AddToBackStack("AddingFragmentSignup");
					transaction.Commit();
				};
			}
			return view;
		}
	}
}
