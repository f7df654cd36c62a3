/*
 * Screen for requesting a password reminder: it checks connectivity, styles the title, label and
 * username field, and wires the submit button to a web-service call. On submit, the trimmed
 * username is posted as the email parameter on a worker thread. Back on the UI thread, the reply's
 * Value decides between two outcomes: a confirmation dialog followed by the login screen, or an
 * error in the error text. The back button returns through OnBackPressed.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Views;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Graphics.Drawables;
using Android.Support.V4.Widget;
using Android.OS;
using Android.Widget;
using ObviTia;
using RestSharp;
using System.Threading;

namespace ObviTia
{
    [Activity(Label = "ForgotPassword", Theme = "@android:style/Theme.Holo.Light.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ForgotPasswordActivity : FragmentActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // With no active network, or one not connected, the NoNetwork screen is started and
            // given this activity's name under ReturnActivity.
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(
                    Context.ConnectivityService);
            NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
            if (activeConnection == null || !activeConnection.IsConnected)
            {
                Intent intent = new Intent(this, typeof(NoNetwork));
                intent.PutExtra("ReturnActivity", "ForgotPasswordActivity");
                StartActivity(intent);
            }

            // The layout must be set before any FindViewById below, which would otherwise return
            // null.
            SetContentView(Resource.Layout.forgotpassword);

            var btnBack = FindViewById(Resource.Id.btnBack);
            btnBack.SetBackgroundColor(Color.Transparent);
            btnBack.Click += (sender, e) => {
               
                this.OnBackPressed();
            };
           
            var tvTitle = FindViewById<TextView>(Resource.Id.tvTitle);
            tvTitle.Typeface = Global.FontAppleBerry(this);
            tvTitle.SetTextColor(Android.Graphics.Color.Rgb(253, 203, 5));
            tvTitle.SetTextSize(Android.Util.ComplexUnitType.Dip, 28);

            var textView2 = FindViewById<TextView>(Resource.Id.textView2);
            textView2.Typeface = Global.FontMyriadProRegular(this);
            textView2.SetTextColor(Android.Graphics.Color.White);
            textView2.SetTextSize(Android.Util.ComplexUnitType.Dip, 22);

            var tvFPUsername = FindViewById<TextView>(Resource.Id.tvFPUsername);
            tvFPUsername.Typeface = Global.FontMyriadProBold(this);
            tvFPUsername.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));
            tvFPUsername.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);

            var txtFPUsername = FindViewById<EditText>(Resource.Id.txtFPUsername);
            txtFPUsername.Typeface = Global.FontMyriadProSemibold(this);
            txtFPUsername.SetTextColor(Android.Graphics.Color.Rgb(123, 123, 123));
            txtFPUsername.SetTextSize(Android.Util.ComplexUnitType.Dip, 18);

            // Shows the validation or service error; it is hidden on a valid submit and shown
            // again on failure.
            var txtFPErrors = FindViewById<TextView>(Resource.Id.txtFPErrors);

            var btnLogin = FindViewById<ImageView>(Resource.Id.imgFPSubmitLogin);
            btnLogin.Click += (sender, e) => {

                var hasErrors = false;

                // Whitespace-only input is required input too, since it would be sent as an empty
                // string after Trim.
                if (String.IsNullOrWhiteSpace(txtFPUsername.Text))
                {
                    // Only the error text and color change here; the visibility is set in the else
                    // branch below.
                    hasErrors = true;
                    txtFPErrors.Text = "required";
                    txtFPErrors.SetTextColor(Android.Graphics.Color.Red);
                }

                if (!hasErrors)
                {
                    txtFPErrors.Visibility = ViewStates.Gone;

                    //check if username exists
                    var UserRestClient = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/SendPassword");
                    // A new client and request are built for each tap, so two taps send two
                    // requests.
                    var request = new RestRequest(Method.POST);

                    request.AddParameter("email", txtFPUsername.Text.Trim());
                    request.RequestFormat = DataFormat.Xml;

                    // The call runs on a worker thread, so the screen stays responsive until the
                    // service answers; the answer is shown back on the UI thread.
                    new Thread(new ThreadStart(delegate
                    {
                    // The response body is deserialized into Exists; a null result or missing body
                    // leaves userValue false.
                    var user = UserRestClient.Execute<Exists>(request);

                    var userValue = false;
                    if (user != null && user.Data != null)
                    {
                        // Convert.ToBoolean on the string: "true" or "True" gives true, while
                        // "false" or a null Value gives false.
                        userValue = Convert.ToBoolean(user.Data.Value);
                    }

                    RunOnUiThread(() =>
                    {
                    if (userValue)
                    {
                        // The dialog is indeterminate and stays until it is dismissed below.
                        var progressDialog = ProgressDialog.Show(this, "Password Sent", "Your password has been sent via email", true);
                        // The login screen is started from a worker thread and the dialog is
                        // dismissed back on the UI thread, since dialogs may only be touched there.
                        new Thread(new ThreadStart(delegate
                        {
                            StartActivity(typeof(LoginActivity));
                            RunOnUiThread(() => progressDialog.Dismiss());
                        })).Start();
                    }
                    else
                    {
                        // Any reply other than true, including a failed request, is reported as an
                        // invalid username.
                        txtFPErrors.Text = "invalid username";
                        txtFPErrors.SetTextColor(Android.Graphics.Color.Red);
                        txtFPErrors.Visibility = ViewStates.Visible;
                    }
                    });
                    })).Start();
                }
                else
                {
                    // Shown only when validation failed; the text was set above.
                    txtFPErrors.Visibility = ViewStates.Visible;
                }

            };


        }

        /// <summary>
        /// Shape of the service reply: RestSharp fills Value from the response, which is read as a
        /// boolean flag.
        /// </summary>
        private class Exists
        {
            public string Value { get; set; }
        }

    }
}
