/*
 * Launch activity shown with the splash theme in portrait that opens HomeActivity at once; with
 * NoHistory it is not kept on the back stack, so Back from home does not return to it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Util;
using Android.Net;


using ObviTia;

namespace ObviTia
{
	[Activity (Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashActivity : FragmentActivity
	{
	
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			StartActivity(typeof(HomeActivity));
		}

		


	}
	

}
