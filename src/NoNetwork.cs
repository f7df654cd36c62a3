/*
 * Shows a full-screen no-connection notice with a try-again button. When the device reports an
 * active, connected network, the button starts the screen that the caller named. The caller passes
 * that name in the string extra ReturnActivity; a missing extra becomes an empty string and leads
 * to HomeActivity. While the network is still down, a tap does nothing and the notice stays.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Net;
using Android.Util;
using ObviTia;
using Android.Content.PM;
using Android.Support.V4.App;

namespace ObviTia
{
    [Activity(Label = "DortaNo Get Deals", Theme = "@android:style/Theme.Holo.Light.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NoNetwork :  FragmentActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Read once at creation and captured by the click handler below, so every later tap
            // uses the same target.
            string ReturnActivity = (this.Intent.GetStringExtra("ReturnActivity") ?? "");
            SetContentView(Resource.Layout.NoNetwork);

            TextView txtNetwork = FindViewById<TextView>(Resource.Id.textViewNoNetwork);
            txtNetwork.Typeface = Global.FontAppleBerry(this);
            txtNetwork.SetTextColor(Color.Rgb(253,203,5));
            txtNetwork.SetTextSize(ComplexUnitType.Sp,24);

            ImageView ivTryAgain = FindViewById<ImageView>(Resource.Id.imageButtonTryAgain);
            ivTryAgain.Click += (object sender, EventArgs e) =>
            {
                // Connectivity is checked on every tap rather than once; ActiveNetworkInfo is null
                // when no network is active, and the null test covers that case.
                ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
                NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
                if (activeConnection != null && activeConnection.IsConnected)
                {
                    if (!String.IsNullOrEmpty(ReturnActivity)) 
                    {
                        // The extra holds a name, not a type; each known name maps to one
                        // activity, and the name MainActivity maps to HomeActivity. An unknown
                        // non-empty name reaches default and starts nothing, so the tap has no
                        // visible effect.
                        switch(ReturnActivity)
                        {
                            case "InitialScreen":
                                StartActivity(typeof(InitialScreen));
                                break;
                            case "MainActivity":
                                StartActivity(typeof(HomeActivity));
                                break;
                            case "LocationSelector":
                                StartActivity(typeof(LocationSelector));
                                break;
                            case "LoginActivity":
                                StartActivity(typeof(LoginActivity));
                                break;
                                case "SignupAskScreen":
                                StartActivity(typeof(SignupAskScreen));
                                break;
                                case "SignupScreenSecond":
                                StartActivity(typeof(SignupScreenSecond));
                                break;
                                case "TBSignupActivity":
                                StartActivity(typeof(TBSignupActivity));
                                break;
                                case "ForgotPasswordActivity":
                                StartActivity(typeof(ForgotPasswordActivity));
                                break;
                            default:
                                break;
                        }
                    } else {
                        // No Finish call follows either StartActivity, so this screen stays in the
                        // task below the one it starts.
                        StartActivity(typeof(HomeActivity));
                    }
                }
            };
        }
    }
}
