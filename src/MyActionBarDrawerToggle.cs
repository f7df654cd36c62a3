/*
 * Wraps the support ActionBarDrawerToggle so its drawer callbacks are also raised as C# events.
 * Each override first raises its event, if anything is subscribed, with an
 * ActionBarDrawerEventArgs holding only the values that callback has. It then calls the base
 * method, so the toggle's own indicator and state handling still run after subscribers.
 */
using System;
using Android.Support.V4.App;
using Android.Views;
using Android.App;
using Android.Support.V4.Widget;

namespace ObviTia
{
    /// <summary>
    /// Fields a given callback does not set keep their defaults: a null view, 0 offset and state 0.
    /// </summary>
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }
    }

    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        // drawer events
        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerSlide;
        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

        public override void OnDrawerClosed(View drawerView)
        {
            if (DrawerClosed != null) DrawerClosed(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView });
            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            if (DrawerOpened != null) DrawerOpened(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView });
            base.OnDrawerOpened(drawerView);
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            // The offset is passed on as received, from 0 when closed to 1 when fully open.
            if (DrawerSlide != null) DrawerSlide(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView, SlideOffset = slideOffset });
            base.OnDrawerSlide(drawerView, slideOffset);
        }

        public override void OnDrawerStateChanged(int newState)
        {
            // NewState is the raw DrawerLayout state integer, and DrawerView stays null for this
            // event.
            if (DrawerStateChanged != null) DrawerStateChanged(this, new ActionBarDrawerEventArgs() { NewState = newState });
            base.OnDrawerStateChanged(newState);
        }
    }
}
