// Stand-in for the Resource classes of the LegacyBar.Library, PullToRefresharp and SQLite library
// projects: the fields that the app's Resource.UpdateIdValues assigns, nothing else.
namespace LegacyBar.Library {
	/// <summary>
	/// Each int field in this file holds 0 until the app's Resource.UpdateIdValues assigns it,
	/// unlike the library's generated Resource class, whose fields start with resource id values of
	/// their own.
	/// </summary>
	public class Resource {
		public class Attribute { public static int background, background_item, home_logo, is_bottom, light_icons, separator, theme, title, title_color; }
		public class Color { public static int Red, actionbar_accentcolor_black, actionbar_accentcolor_blue, actionbar_accentcolor_darkgray, actionbar_accentcolor_lightgray, actionbar_background_end, actionbar_background_end_alt, actionbar_background_item_pressed_end, actionbar_background_item_pressed_end_alt, actionbar_background_item_pressed_start, actionbar_background_item_pressed_start_alt, actionbar_background_start, actionbar_background_start_alt, actionbar_maincolor_black, actionbar_maincolor_blue, actionbar_maincolor_darkgray, actionbar_maincolor_lightgray, actionbar_pressedcolor_black, actionbar_pressedcolor_blue, actionbar_pressedcolor_darkgray, actionbar_pressedcolor_lightgray, actionbar_separator, actionbar_separator_alt, actionbar_separator_black, actionbar_separator_blue, actionbar_separator_darkgray, actionbar_separator_lightgray, actionbar_title, actionbar_title_alt, actionbar_title_black, actionbar_title_blue, actionbar_title_darkgray, actionbar_title_lightgray, black, blue, bottomactionbar_background_end, bottomactionbar_background_item_pressed_end, bottomactionbar_background_item_pressed_start, bottomactionbar_background_start, bottomactionbar_maincolor_black, bottomactionbar_maincolor_blue, bottomactionbar_maincolor_darkgray, bottomactionbar_maincolor_lightgray, bottomactionbar_pressedcolor_black, bottomactionbar_pressedcolor_blue, bottomactionbar_pressedcolor_darkgray, bottomactionbar_pressedcolor_lightgray, bottomactionbar_separator, bottomactionbar_title, green, grey, pager_black, pager_blue, pager_darkgray, pager_lightgray, red, white, yellow; }
		public class Dimension { public static int actionbar_accentheight, actionbar_height, actionbar_home_item_width, actionbar_item_height, actionbar_item_height_over, actionbar_item_height_overflow, actionbar_item_width; }
		public class Drawable { public static int actionbar_back_indicator, actionbar_back_indicator_dark, actionbar_background, actionbar_background_alt, actionbar_background_black, actionbar_background_blue, actionbar_background_darkgray, actionbar_background_lightgray, actionbar_btn, actionbar_btn_alt, actionbar_btn_black, actionbar_btn_blue, actionbar_btn_darkgray, actionbar_btn_lightgray, actionbar_btn_normal, actionbar_btn_normal_alt, actionbar_btn_pressed, actionbar_btn_pressed_alt, bottomactionbar_background, bottomactionbar_background_black, bottomactionbar_background_blue, bottomactionbar_background_darkgray, bottomactionbar_background_lightgray, bottomactionbar_btn, bottomactionbar_btn_black, bottomactionbar_btn_blue, bottomactionbar_btn_darkgray, bottomactionbar_btn_lightgray, bottomactionbar_btn_normal, bottomactionbar_btn_pressed, dropdown_btn_holo_dark, dropdown_btn_holo_light, dropdown_disabled_holo_dark, dropdown_disabled_holo_light, dropdown_focused_holo_dark, dropdown_focused_holo_light, dropdown_normal_holo_dark, dropdown_normal_holo_light, dropdown_pressed_holo_dark, dropdown_pressed_holo_light, ic_action_overflow, ic_action_overflow_dark; }
		public class Id { public static int actionbar_actions, actionbar_home, actionbar_home_bg, actionbar_home_btn, actionbar_home_is_back, actionbar_home_logo, actionbar_item, actionbar_progress, actionbar_spinner, actionbar_title, actionbar_title_layout, custom, holo_black, holo_blue, holo_gray, holo_light, overflow_spinner, screen; }
		public class Layout { public static int actionbar, actionbar_item, blankspinner, overflowactionbar_item, spinneritem; }
		public class String { public static int actionbar_activity_not_found; }
		public class Style { public static int actionbar, actionbarhomeitem, actionbarhomelogo, actionbaritem, actionbarprogressbar, clearbutton; }
		/// <summary>
		/// The actionbar array is null in this stub until assigned, unlike the library, where it is
		/// created filled with attribute ids.
		/// </summary>
		public class Styleable { public static int[] actionbar; public static int actionbar_background, actionbar_background_item, actionbar_home_logo, actionbar_is_bottom, actionbar_light_icons, actionbar_separator, actionbar_theme, actionbar_title, actionbar_title_color; }
	}
}
namespace PullToRefresharp {
	public class Resource {
		public class Attribute { public static int contentViewId, headerIconDrawable, headerId, headerTextColor, ptrHeaderBackground, pullDownProgressIndicatorId, pullDownTension, pullEnabled, pullToRefreshText, refreshingText, releaseToRefreshText, snapbackDuration; }
		public class Color { public static int ptrsharp_sb_gradient_end, ptrsharp_sb_gradient_start, ptrsharp_sb_header_text, ptrsharp_sb_header_text_shadow; }
		public class Drawable { public static int progress_medium_holo, ptrsharp_serious_business_gradient, serious_business_arrow, serious_business_arrow2, spinner_20_inner_holo, spinner_20_outer_holo; }
		public class Id { public static int header, header_container, icon, pullDownProgressIndicator, text; }
		public class Layout { public static int ptrsharp_header; }
		public class String { public static int library_name, ptrsharp_pull_to_refresh, ptrsharp_refreshing, ptrsharp_release_to_refresh; }
		public class Style { public static int HoloProgressMedium; }
		public class Styleable { public static int[] PullToRefresharpWrapper; public static int PullToRefresharpWrapper_contentViewId, PullToRefresharpWrapper_headerIconDrawable, PullToRefresharpWrapper_headerId, PullToRefresharpWrapper_headerTextColor, PullToRefresharpWrapper_ptrHeaderBackground, PullToRefresharpWrapper_pullDownProgressIndicatorId, PullToRefresharpWrapper_pullDownTension, PullToRefresharpWrapper_pullEnabled, PullToRefresharpWrapper_pullToRefreshText, PullToRefresharpWrapper_refreshingText, PullToRefresharpWrapper_releaseToRefreshText, PullToRefresharpWrapper_snapbackDuration; }
	}
}
namespace SQLite {
	public class Resource {
		public class String { public static int ApplicationName, Hello; }
	}
}
