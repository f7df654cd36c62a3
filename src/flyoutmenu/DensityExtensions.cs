/*
 * Converts density-independent pixels to physical pixels for a Context, reading the default
 * display's metrics on each call.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Gestures;

namespace flyoutmenu
{
	static class DensityExtensions
	{
    static readonly DisplayMetrics displayMetrics = new DisplayMetrics ();

    public static int ToPixels (this Context ctx, int dp)
    {
      var wm = ctx.GetSystemService (Context.WindowService)
        .JavaCast<Android.Views.IWindowManager> ();

      wm.DefaultDisplay.GetMetrics (displayMetrics);
      var scale = displayMetrics.Density;
      // Rounds half up; for example, 3 dp at density 1.5 gives 4.5 + 0.5 = 5 px.
      return (int)(dp * scale + 0.5f);
    }
	}
}
