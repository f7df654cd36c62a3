/*
 * Extension methods that hide or show the on-screen keyboard for an activity, each deferring its
 * work through a new Handler on the calling thread's looper.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Widget;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;

namespace ObviTia
{
    public static class ActivityExtensions
    {
        public static void HideSoftKeyboard(this Activity activity)
        {
            // Posting defers the lookup of the focused view until queued work has run; with no
            // focused view nothing is hidden.
            new Handler().Post( new Action(() => {

                View view = activity.CurrentFocus;

                if (view != null)
                {
                    InputMethodManager mgr = (InputMethodManager)activity.GetSystemService(Activity.InputMethodService);

                    mgr.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
                }

            }));
        }

        public static void ShowSoftKeyboard(this Activity activity, View view = null, int delay = 200)
        {

            // After delay milliseconds, the given view or else the focused one is refocused;
            // clearing focus first makes RequestFocus take effect again.
            new Handler().PostDelayed(new Action(() => {

                view = view ?? activity.CurrentFocus;

                if (view != null)
                {
                    if (view.HasFocus) view.ClearFocus();

                    view.RequestFocus();

                    InputMethodManager mgr = (InputMethodManager)activity.GetSystemService(Activity.InputMethodService);

                    mgr.ShowSoftInput(view, 0);
                }

            }), delay);
        }

    }
}
