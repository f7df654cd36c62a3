/*
 * Delegate types for drawer-change and screen-change event handlers.
 */
using System;

namespace ObviTia
{
	public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
	public delegate void ScreenChangedEventHandler(object sender, EventArgs e);
}
