/*
 * Fragment form of the password-reminder screen, hosted inside the main layout. OnCreateView
 * inflates the main layout and places the reminder layout into its holder. It hides the main menu,
 * search field, search icon and bottom bar, and makes the back button hide the keyboard and open
 * the side drawer. Submit validates the username and posts it to the service on a worker thread.
 * On the UI thread it then either shows a confirmation and swaps the login fragment into the
 * content frame, or shows an error.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using ObviTia;
using RestSharp;
using System.Threading;

namespace ObviTia
{
    public class ForgotPasswordFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Static, so it is shared by every instance and outlives any one fragment.
        /// </summary>
        public static MobileUser CurrentUser { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.activity_main2, container, false);
			// The reminder layout uses the container only for its layout params; it is attached to
			// the holder below, at index 0.
			var login_layout = inflater.Inflate(Resource.Layout.forgotpassword, container, false);

            var fHost = view.FindViewById(Resource.Id.fpassword_holder);
			fHost.Visibility = ViewStates.Visible;
            ((ViewGroup)fHost).AddView(login_layout, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            // The main menu row inside the reminder layout is hidden in this host.
            LinearLayout llMain = login_layout.FindViewById<LinearLayout>(Resource.Id.llMainMenu);
            llMain.Visibility = ViewStates.Gone;

			var txtSearch = view.FindViewById<TextView>(Resource.Id.txtTop);

			// These views are optional in the main layout, so each is checked before hiding.
			if (txtSearch != null)
			{
				txtSearch.Visibility = ViewStates.Gone;
			}

			var imgSearch = view.FindViewById<ImageView>(Resource.Id.imgSearch);
			if (imgSearch != null)
			{
				imgSearch.Visibility = ViewStates.Gone;
			}

			var btnBack = view.FindViewById<ImageView>(Resource.Id.btnBack);
			if (btnBack != null)
			{
				// The drawer and its list are looked up once from the hosting activity; if either
				// is missing, back only hides the keyboard.
				var m_Drawer = (DrawerLayout)Activity.FindViewById(Resource.Id.drawer_layout);
				var m_DrawerList = (ListView)Activity.FindViewById(Resource.Id.left_drawer);

				btnBack.Click += (sender, e) =>
				{
					this.Activity.HideSoftKeyboard();
					if (m_Drawer != null && m_DrawerList != null)
					{
						m_Drawer.OpenDrawer(m_DrawerList);
					}
				};
			}

            var tvTitle = login_layout.FindViewById<TextView>(Resource.Id.tvTitle);
            tvTitle.Typeface = Global.FontAppleBerry(Activity);
            tvTitle.SetTextColor(Android.Graphics.Color.Rgb(253, 203, 5));
            tvTitle.SetTextSize(Android.Util.ComplexUnitType.Dip, 28);

            var textView2 = login_layout.FindViewById<TextView>(Resource.Id.textView2);
            textView2.Typeface = Global.FontMyriadProRegular(Activity);
            textView2.SetTextColor(Android.Graphics.Color.White);
            textView2.SetTextSize(Android.Util.ComplexUnitType.Dip, 22);

            var tvFPUsername = login_layout.FindViewById<TextView>(Resource.Id.tvFPUsername);
            tvFPUsername.Typeface = Global.FontMyriadProBold(Activity);
            tvFPUsername.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));
            tvFPUsername.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);

            var txtFPUsername = login_layout.FindViewById<EditText>(Resource.Id.txtFPUsername);
            txtFPUsername.Typeface = Global.FontMyriadProSemibold(Activity);
            txtFPUsername.SetTextColor(Android.Graphics.Color.Rgb(123, 123, 123));
            txtFPUsername.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);

            var txtFPErrors = login_layout.FindViewById<TextView>(Resource.Id.txtFPErrors);

            var btnLogin = login_layout.FindViewById<ImageView>(Resource.Id.imgFPSubmitLogin);
            btnLogin.Click += (sender, e) => {

                // The keyboard is hidden on every tap, before validation.
                this.Activity.HideSoftKeyboard();

                var hasErrors = false;
                
                // Whitespace-only input is required input too, since it would be sent as an empty
                // string after Trim.
                if (String.IsNullOrWhiteSpace(txtFPUsername.Text))
                {
                    hasErrors = true;
                    txtFPErrors.Text = "required";
                    txtFPErrors.SetTextColor(Android.Graphics.Color.Red);
                }

                if (!hasErrors)
                {
                    txtFPErrors.Visibility = ViewStates.Gone;

                    //check if username exists
                    var UserRestClient = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/SendPassword");
                    var request = new RestRequest(Method.POST);

                    // Leading and trailing spaces are removed before the username is sent as the
                    // email field.
                    request.AddParameter("email", txtFPUsername.Text.Trim());
                    request.RequestFormat = DataFormat.Xml;

                    // The call runs on a worker thread, and its answer is shown on the UI thread
                    // unless this screen has been left by then.
                    var activity = Activity;
                    // The activity is captured before the thread starts, since Activity becomes
                    // null once the fragment is detached; the callback then re-checks Activity and
                    // drops the reply if it is null.
                    new Thread(new ThreadStart(delegate
                    {
                    // A null response or body leaves userValue false; a null Value also converts
                    // to false.
                    var user = UserRestClient.Execute<Exists>(request);

                    var userValue = false;
                    if (user != null && user.Data != null)
                    {
                        userValue = Convert.ToBoolean(user.Data.Value);
                    }

                    activity.RunOnUiThread(() =>
                    {
                    if (Activity == null)
                        return;

                    if (userValue)
                    {
						// An indeterminate dialog is shown on the hosting activity and is
						// dismissed after the transaction is committed.
						var progressDialog = ProgressDialog.Show(Activity, "Password Sent", "Your password has been sent via email", true);
						// The fragment transaction is built and committed on the worker thread;
						// only dismissing the dialog is moved to the UI thread.
						new Thread(new ThreadStart(delegate
						{
							LoginFragment fragment = new LoginFragment();
							var ft = Activity.SupportFragmentManager.BeginTransaction();
							// The login fragment goes into the activity's content frame, not
							// into this fragment's own holder.
							ft.Replace(Resource.Id.content_frame, fragment);
							// Adding to the back stack lets Back return from the login fragment to
							// this one.
							ft.AddToBackStack("AddingLoginFragment");
							ft.Commit();
							Activity.RunOnUiThread(() => progressDialog.Dismiss());
						})).Start();
                    }
                    else
                    {
                        // Any reply other than true is reported as an invalid username.
                        txtFPErrors.Text = "invalid username";
                        txtFPErrors.SetTextColor(Android.Graphics.Color.Red);
						txtFPErrors.Visibility = ViewStates.Visible;
                    }
                    });
                    })).Start();
                }
                else
                {
                    // Shown only after failed validation, with the text set above.
                    txtFPErrors.Visibility = ViewStates.Visible;
                }

            };

			// The bottom bar of the main layout is hidden while this fragment is shown.
			var frg = view.FindViewById<RelativeLayout>(Resource.Id.frgbottom);
			if (frg != null)
			{
				frg.Visibility = ViewStates.Gone;
			}

			return view;
        }  


        private readonly RestClient UserRestClient = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/LogInUser");
        private readonly RestClient GetUserRestClient = new RestClient("/MobileWebServices/TBAuth.asmx/GetUserByUserId");
        /// <summary>
        /// RestSharp fills Value from the service reply, which is read as a boolean.
        /// </summary>
        private class Exists
        {
            public string Value { get; set; }
        }
    }
}
