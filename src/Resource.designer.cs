#pragma warning disable 1591

namespace ObviTia {
	
	
	/// <summary>Auto generated resource class. Tools Generated: do not edit</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::LegacyBar.Library.Resource.Attribute.background = global::ObviTia.Resource.Attribute.background;
			global::LegacyBar.Library.Resource.Attribute.background_item = global::ObviTia.Resource.Attribute.background_item;
			global::LegacyBar.Library.Resource.Attribute.home_logo = global::ObviTia.Resource.Attribute.home_logo;
			global::LegacyBar.Library.Resource.Attribute.is_bottom = global::ObviTia.Resource.Attribute.is_bottom;
			global::LegacyBar.Library.Resource.Attribute.light_icons = global::ObviTia.Resource.Attribute.light_icons;
			global::LegacyBar.Library.Resource.Attribute.separator = global::ObviTia.Resource.Attribute.separator;
			global::LegacyBar.Library.Resource.Attribute.theme = global::ObviTia.Resource.Attribute.theme;
			global::LegacyBar.Library.Resource.Attribute.title = global::ObviTia.Resource.Attribute.title;
			global::LegacyBar.Library.Resource.Attribute.title_color = global::ObviTia.Resource.Attribute.title_color;
			global::LegacyBar.Library.Resource.Color.Red = global::ObviTia.Resource.Color.Red;
			global::LegacyBar.Library.Resource.Color.actionbar_accentcolor_black = global::ObviTia.Resource.Color.actionbar_accentcolor_black;
			global::LegacyBar.Library.Resource.Color.actionbar_accentcolor_blue = global::ObviTia.Resource.Color.actionbar_accentcolor_blue;
			global::LegacyBar.Library.Resource.Color.actionbar_accentcolor_darkgray = global::ObviTia.Resource.Color.actionbar_accentcolor_darkgray;
			global::LegacyBar.Library.Resource.Color.actionbar_accentcolor_lightgray = global::ObviTia.Resource.Color.actionbar_accentcolor_lightgray;
			global::LegacyBar.Library.Resource.Color.actionbar_background_end = global::ObviTia.Resource.Color.actionbar_background_end;
			global::LegacyBar.Library.Resource.Color.actionbar_background_end_alt = global::ObviTia.Resource.Color.actionbar_background_end_alt;
			global::LegacyBar.Library.Resource.Color.actionbar_background_item_pressed_end = global::ObviTia.Resource.Color.actionbar_background_item_pressed_end;
			global::LegacyBar.Library.Resource.Color.actionbar_background_item_pressed_end_alt = global::ObviTia.Resource.Color.actionbar_background_item_pressed_end_alt;
			global::LegacyBar.Library.Resource.Color.actionbar_background_item_pressed_start = global::ObviTia.Resource.Color.actionbar_background_item_pressed_start;
			global::LegacyBar.Library.Resource.Color.actionbar_background_item_pressed_start_alt = global::ObviTia.Resource.Color.actionbar_background_item_pressed_start_alt;
			global::LegacyBar.Library.Resource.Color.actionbar_background_start = global::ObviTia.Resource.Color.actionbar_background_start;
			global::LegacyBar.Library.Resource.Color.actionbar_background_start_alt = global::ObviTia.Resource.Color.actionbar_background_start_alt;
			global::LegacyBar.Library.Resource.Color.actionbar_maincolor_black = global::ObviTia.Resource.Color.actionbar_maincolor_black;
			global::LegacyBar.Library.Resource.Color.actionbar_maincolor_blue = global::ObviTia.Resource.Color.actionbar_maincolor_blue;
			global::LegacyBar.Library.Resource.Color.actionbar_maincolor_darkgray = global::ObviTia.Resource.Color.actionbar_maincolor_darkgray;
			global::LegacyBar.Library.Resource.Color.actionbar_maincolor_lightgray = global::ObviTia.Resource.Color.actionbar_maincolor_lightgray;
			global::LegacyBar.Library.Resource.Color.actionbar_pressedcolor_black = global::ObviTia.Resource.Color.actionbar_pressedcolor_black;
			global::LegacyBar.Library.Resource.Color.actionbar_pressedcolor_blue = global::ObviTia.Resource.Color.actionbar_pressedcolor_blue;
			global::LegacyBar.Library.Resource.Color.actionbar_pressedcolor_darkgray = global::ObviTia.Resource.Color.actionbar_pressedcolor_darkgray;
			global::LegacyBar.Library.Resource.Color.actionbar_pressedcolor_lightgray = global::ObviTia.Resource.Color.actionbar_pressedcolor_lightgray;
			global::LegacyBar.Library.Resource.Color.actionbar_separator = global::ObviTia.Resource.Color.actionbar_separator;
			global::LegacyBar.Library.Resource.Color.actionbar_separator_alt = global::ObviTia.Resource.Color.actionbar_separator_alt;
			global::LegacyBar.Library.Resource.Color.actionbar_separator_black = global::ObviTia.Resource.Color.actionbar_separator_black;
			global::LegacyBar.Library.Resource.Color.actionbar_separator_blue = global::ObviTia.Resource.Color.actionbar_separator_blue;
			global::LegacyBar.Library.Resource.Color.actionbar_separator_darkgray = global::ObviTia.Resource.Color.actionbar_separator_darkgray;
			global::LegacyBar.Library.Resource.Color.actionbar_separator_lightgray = global::ObviTia.Resource.Color.actionbar_separator_lightgray;
			global::LegacyBar.Library.Resource.Color.actionbar_title = global::ObviTia.Resource.Color.actionbar_title;
			global::LegacyBar.Library.Resource.Color.actionbar_title_alt = global::ObviTia.Resource.Color.actionbar_title_alt;
			global::LegacyBar.Library.Resource.Color.actionbar_title_black = global::ObviTia.Resource.Color.actionbar_title_black;
			global::LegacyBar.Library.Resource.Color.actionbar_title_blue = global::ObviTia.Resource.Color.actionbar_title_blue;
			global::LegacyBar.Library.Resource.Color.actionbar_title_darkgray = global::ObviTia.Resource.Color.actionbar_title_darkgray;
			global::LegacyBar.Library.Resource.Color.actionbar_title_lightgray = global::ObviTia.Resource.Color.actionbar_title_lightgray;
			global::LegacyBar.Library.Resource.Color.black = global::ObviTia.Resource.Color.black;
			global::LegacyBar.Library.Resource.Color.blue = global::ObviTia.Resource.Color.blue;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_background_end = global::ObviTia.Resource.Color.bottomactionbar_background_end;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_background_item_pressed_end = global::ObviTia.Resource.Color.bottomactionbar_background_item_pressed_end;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_background_item_pressed_start = global::ObviTia.Resource.Color.bottomactionbar_background_item_pressed_start;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_background_start = global::ObviTia.Resource.Color.bottomactionbar_background_start;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_maincolor_black = global::ObviTia.Resource.Color.bottomactionbar_maincolor_black;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_maincolor_blue = global::ObviTia.Resource.Color.bottomactionbar_maincolor_blue;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_maincolor_darkgray = global::ObviTia.Resource.Color.bottomactionbar_maincolor_darkgray;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_maincolor_lightgray = global::ObviTia.Resource.Color.bottomactionbar_maincolor_lightgray;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_pressedcolor_black = global::ObviTia.Resource.Color.bottomactionbar_pressedcolor_black;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_pressedcolor_blue = global::ObviTia.Resource.Color.bottomactionbar_pressedcolor_blue;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_pressedcolor_darkgray = global::ObviTia.Resource.Color.bottomactionbar_pressedcolor_darkgray;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_pressedcolor_lightgray = global::ObviTia.Resource.Color.bottomactionbar_pressedcolor_lightgray;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_separator = global::ObviTia.Resource.Color.bottomactionbar_separator;
			global::LegacyBar.Library.Resource.Color.bottomactionbar_title = global::ObviTia.Resource.Color.bottomactionbar_title;
			global::LegacyBar.Library.Resource.Color.green = global::ObviTia.Resource.Color.green;
			global::LegacyBar.Library.Resource.Color.grey = global::ObviTia.Resource.Color.grey;
			global::LegacyBar.Library.Resource.Color.pager_black = global::ObviTia.Resource.Color.pager_black;
			global::LegacyBar.Library.Resource.Color.pager_blue = global::ObviTia.Resource.Color.pager_blue;
			global::LegacyBar.Library.Resource.Color.pager_darkgray = global::ObviTia.Resource.Color.pager_darkgray;
			global::LegacyBar.Library.Resource.Color.pager_lightgray = global::ObviTia.Resource.Color.pager_lightgray;
			global::LegacyBar.Library.Resource.Color.red = global::ObviTia.Resource.Color.red;
			global::LegacyBar.Library.Resource.Color.white = global::ObviTia.Resource.Color.white;
			global::LegacyBar.Library.Resource.Color.yellow = global::ObviTia.Resource.Color.yellow;
			global::LegacyBar.Library.Resource.Dimension.actionbar_accentheight = global::ObviTia.Resource.Dimension.actionbar_accentheight;
			global::LegacyBar.Library.Resource.Dimension.actionbar_height = global::ObviTia.Resource.Dimension.actionbar_height;
			global::LegacyBar.Library.Resource.Dimension.actionbar_home_item_width = global::ObviTia.Resource.Dimension.actionbar_home_item_width;
			global::LegacyBar.Library.Resource.Dimension.actionbar_item_height = global::ObviTia.Resource.Dimension.actionbar_item_height;
			global::LegacyBar.Library.Resource.Dimension.actionbar_item_height_over = global::ObviTia.Resource.Dimension.actionbar_item_height_over;
			global::LegacyBar.Library.Resource.Dimension.actionbar_item_height_overflow = global::ObviTia.Resource.Dimension.actionbar_item_height_overflow;
			global::LegacyBar.Library.Resource.Dimension.actionbar_item_width = global::ObviTia.Resource.Dimension.actionbar_item_width;
			global::LegacyBar.Library.Resource.Drawable.actionbar_back_indicator = global::ObviTia.Resource.Drawable.actionbar_back_indicator;
			global::LegacyBar.Library.Resource.Drawable.actionbar_back_indicator_dark = global::ObviTia.Resource.Drawable.actionbar_back_indicator_dark;
			global::LegacyBar.Library.Resource.Drawable.actionbar_background = global::ObviTia.Resource.Drawable.actionbar_background;
			global::LegacyBar.Library.Resource.Drawable.actionbar_background_alt = global::ObviTia.Resource.Drawable.actionbar_background_alt;
			global::LegacyBar.Library.Resource.Drawable.actionbar_background_black = global::ObviTia.Resource.Drawable.actionbar_background_black;
			global::LegacyBar.Library.Resource.Drawable.actionbar_background_blue = global::ObviTia.Resource.Drawable.actionbar_background_blue;
			global::LegacyBar.Library.Resource.Drawable.actionbar_background_darkgray = global::ObviTia.Resource.Drawable.actionbar_background_darkgray;
			global::LegacyBar.Library.Resource.Drawable.actionbar_background_lightgray = global::ObviTia.Resource.Drawable.actionbar_background_lightgray;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn = global::ObviTia.Resource.Drawable.actionbar_btn;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_alt = global::ObviTia.Resource.Drawable.actionbar_btn_alt;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_black = global::ObviTia.Resource.Drawable.actionbar_btn_black;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_blue = global::ObviTia.Resource.Drawable.actionbar_btn_blue;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_darkgray = global::ObviTia.Resource.Drawable.actionbar_btn_darkgray;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_lightgray = global::ObviTia.Resource.Drawable.actionbar_btn_lightgray;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_normal = global::ObviTia.Resource.Drawable.actionbar_btn_normal;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_normal_alt = global::ObviTia.Resource.Drawable.actionbar_btn_normal_alt;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_pressed = global::ObviTia.Resource.Drawable.actionbar_btn_pressed;
			global::LegacyBar.Library.Resource.Drawable.actionbar_btn_pressed_alt = global::ObviTia.Resource.Drawable.actionbar_btn_pressed_alt;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_background = global::ObviTia.Resource.Drawable.bottomactionbar_background;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_background_black = global::ObviTia.Resource.Drawable.bottomactionbar_background_black;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_background_blue = global::ObviTia.Resource.Drawable.bottomactionbar_background_blue;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_background_darkgray = global::ObviTia.Resource.Drawable.bottomactionbar_background_darkgray;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_background_lightgray = global::ObviTia.Resource.Drawable.bottomactionbar_background_lightgray;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn = global::ObviTia.Resource.Drawable.bottomactionbar_btn;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn_black = global::ObviTia.Resource.Drawable.bottomactionbar_btn_black;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn_blue = global::ObviTia.Resource.Drawable.bottomactionbar_btn_blue;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn_darkgray = global::ObviTia.Resource.Drawable.bottomactionbar_btn_darkgray;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn_lightgray = global::ObviTia.Resource.Drawable.bottomactionbar_btn_lightgray;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn_normal = global::ObviTia.Resource.Drawable.bottomactionbar_btn_normal;
			global::LegacyBar.Library.Resource.Drawable.bottomactionbar_btn_pressed = global::ObviTia.Resource.Drawable.bottomactionbar_btn_pressed;
			global::LegacyBar.Library.Resource.Drawable.dropdown_btn_holo_dark = global::ObviTia.Resource.Drawable.dropdown_btn_holo_dark;
			global::LegacyBar.Library.Resource.Drawable.dropdown_btn_holo_light = global::ObviTia.Resource.Drawable.dropdown_btn_holo_light;
			global::LegacyBar.Library.Resource.Drawable.dropdown_disabled_holo_dark = global::ObviTia.Resource.Drawable.dropdown_disabled_holo_dark;
			global::LegacyBar.Library.Resource.Drawable.dropdown_disabled_holo_light = global::ObviTia.Resource.Drawable.dropdown_disabled_holo_light;
			global::LegacyBar.Library.Resource.Drawable.dropdown_focused_holo_dark = global::ObviTia.Resource.Drawable.dropdown_focused_holo_dark;
			global::LegacyBar.Library.Resource.Drawable.dropdown_focused_holo_light = global::ObviTia.Resource.Drawable.dropdown_focused_holo_light;
			global::LegacyBar.Library.Resource.Drawable.dropdown_normal_holo_dark = global::ObviTia.Resource.Drawable.dropdown_normal_holo_dark;
			global::LegacyBar.Library.Resource.Drawable.dropdown_normal_holo_light = global::ObviTia.Resource.Drawable.dropdown_normal_holo_light;
			global::LegacyBar.Library.Resource.Drawable.dropdown_pressed_holo_dark = global::ObviTia.Resource.Drawable.dropdown_pressed_holo_dark;
			global::LegacyBar.Library.Resource.Drawable.dropdown_pressed_holo_light = global::ObviTia.Resource.Drawable.dropdown_pressed_holo_light;
			global::LegacyBar.Library.Resource.Drawable.ic_action_overflow = global::ObviTia.Resource.Drawable.ic_action_overflow;
			global::LegacyBar.Library.Resource.Drawable.ic_action_overflow_dark = global::ObviTia.Resource.Drawable.ic_action_overflow_dark;
			global::LegacyBar.Library.Resource.Id.actionbar_actions = global::ObviTia.Resource.Id.actionbar_actions;
			global::LegacyBar.Library.Resource.Id.actionbar_home = global::ObviTia.Resource.Id.actionbar_home;
			global::LegacyBar.Library.Resource.Id.actionbar_home_bg = global::ObviTia.Resource.Id.actionbar_home_bg;
			global::LegacyBar.Library.Resource.Id.actionbar_home_btn = global::ObviTia.Resource.Id.actionbar_home_btn;
			global::LegacyBar.Library.Resource.Id.actionbar_home_is_back = global::ObviTia.Resource.Id.actionbar_home_is_back;
			global::LegacyBar.Library.Resource.Id.actionbar_home_logo = global::ObviTia.Resource.Id.actionbar_home_logo;
			global::LegacyBar.Library.Resource.Id.actionbar_item = global::ObviTia.Resource.Id.actionbar_item;
			global::LegacyBar.Library.Resource.Id.actionbar_progress = global::ObviTia.Resource.Id.actionbar_progress;
			global::LegacyBar.Library.Resource.Id.actionbar_spinner = global::ObviTia.Resource.Id.actionbar_spinner;
			global::LegacyBar.Library.Resource.Id.actionbar_title = global::ObviTia.Resource.Id.actionbar_title;
			global::LegacyBar.Library.Resource.Id.actionbar_title_layout = global::ObviTia.Resource.Id.actionbar_title_layout;
			global::LegacyBar.Library.Resource.Id.custom = global::ObviTia.Resource.Id.custom;
			global::LegacyBar.Library.Resource.Id.holo_black = global::ObviTia.Resource.Id.holo_black;
			global::LegacyBar.Library.Resource.Id.holo_blue = global::ObviTia.Resource.Id.holo_blue;
			global::LegacyBar.Library.Resource.Id.holo_gray = global::ObviTia.Resource.Id.holo_gray;
			global::LegacyBar.Library.Resource.Id.holo_light = global::ObviTia.Resource.Id.holo_light;
			global::LegacyBar.Library.Resource.Id.overflow_spinner = global::ObviTia.Resource.Id.overflow_spinner;
			global::LegacyBar.Library.Resource.Id.screen = global::ObviTia.Resource.Id.screen;
			global::LegacyBar.Library.Resource.Layout.actionbar = global::ObviTia.Resource.Layout.actionbar;
			global::LegacyBar.Library.Resource.Layout.actionbar_item = global::ObviTia.Resource.Layout.actionbar_item;
			global::LegacyBar.Library.Resource.Layout.blankspinner = global::ObviTia.Resource.Layout.blankspinner;
			global::LegacyBar.Library.Resource.Layout.overflowactionbar_item = global::ObviTia.Resource.Layout.overflowactionbar_item;
			global::LegacyBar.Library.Resource.Layout.spinneritem = global::ObviTia.Resource.Layout.spinneritem;
			global::LegacyBar.Library.Resource.String.actionbar_activity_not_found = global::ObviTia.Resource.String.actionbar_activity_not_found;
			global::LegacyBar.Library.Resource.Style.actionbar = global::ObviTia.Resource.Style.actionbar;
			global::LegacyBar.Library.Resource.Style.actionbarhomeitem = global::ObviTia.Resource.Style.actionbarhomeitem;
			global::LegacyBar.Library.Resource.Style.actionbarhomelogo = global::ObviTia.Resource.Style.actionbarhomelogo;
			global::LegacyBar.Library.Resource.Style.actionbaritem = global::ObviTia.Resource.Style.actionbaritem;
			global::LegacyBar.Library.Resource.Style.actionbarprogressbar = global::ObviTia.Resource.Style.actionbarprogressbar;
			global::LegacyBar.Library.Resource.Style.clearbutton = global::ObviTia.Resource.Style.clearbutton;
			global::LegacyBar.Library.Resource.Styleable.actionbar = global::ObviTia.Resource.Styleable.actionbar;
			global::LegacyBar.Library.Resource.Styleable.actionbar_background = global::ObviTia.Resource.Styleable.actionbar_background;
			global::LegacyBar.Library.Resource.Styleable.actionbar_background_item = global::ObviTia.Resource.Styleable.actionbar_background_item;
			global::LegacyBar.Library.Resource.Styleable.actionbar_home_logo = global::ObviTia.Resource.Styleable.actionbar_home_logo;
			global::LegacyBar.Library.Resource.Styleable.actionbar_is_bottom = global::ObviTia.Resource.Styleable.actionbar_is_bottom;
			global::LegacyBar.Library.Resource.Styleable.actionbar_light_icons = global::ObviTia.Resource.Styleable.actionbar_light_icons;
			global::LegacyBar.Library.Resource.Styleable.actionbar_separator = global::ObviTia.Resource.Styleable.actionbar_separator;
			global::LegacyBar.Library.Resource.Styleable.actionbar_theme = global::ObviTia.Resource.Styleable.actionbar_theme;
			global::LegacyBar.Library.Resource.Styleable.actionbar_title = global::ObviTia.Resource.Styleable.actionbar_title;
			global::LegacyBar.Library.Resource.Styleable.actionbar_title_color = global::ObviTia.Resource.Styleable.actionbar_title_color;
			global::PullToRefresharp.Resource.Attribute.contentViewId = global::ObviTia.Resource.Attribute.contentViewId;
			global::PullToRefresharp.Resource.Attribute.headerIconDrawable = global::ObviTia.Resource.Attribute.headerIconDrawable;
			global::PullToRefresharp.Resource.Attribute.headerId = global::ObviTia.Resource.Attribute.headerId;
			global::PullToRefresharp.Resource.Attribute.headerTextColor = global::ObviTia.Resource.Attribute.headerTextColor;
			global::PullToRefresharp.Resource.Attribute.ptrHeaderBackground = global::ObviTia.Resource.Attribute.ptrHeaderBackground;
			global::PullToRefresharp.Resource.Attribute.pullDownProgressIndicatorId = global::ObviTia.Resource.Attribute.pullDownProgressIndicatorId;
			global::PullToRefresharp.Resource.Attribute.pullDownTension = global::ObviTia.Resource.Attribute.pullDownTension;
			global::PullToRefresharp.Resource.Attribute.pullEnabled = global::ObviTia.Resource.Attribute.pullEnabled;
			global::PullToRefresharp.Resource.Attribute.pullToRefreshText = global::ObviTia.Resource.Attribute.pullToRefreshText;
			global::PullToRefresharp.Resource.Attribute.refreshingText = global::ObviTia.Resource.Attribute.refreshingText;
			global::PullToRefresharp.Resource.Attribute.releaseToRefreshText = global::ObviTia.Resource.Attribute.releaseToRefreshText;
			global::PullToRefresharp.Resource.Attribute.snapbackDuration = global::ObviTia.Resource.Attribute.snapbackDuration;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_gradient_end = global::ObviTia.Resource.Color.ptrsharp_sb_gradient_end;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_gradient_start = global::ObviTia.Resource.Color.ptrsharp_sb_gradient_start;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_header_text = global::ObviTia.Resource.Color.ptrsharp_sb_header_text;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_header_text_shadow = global::ObviTia.Resource.Color.ptrsharp_sb_header_text_shadow;
			global::PullToRefresharp.Resource.Drawable.progress_medium_holo = global::ObviTia.Resource.Drawable.progress_medium_holo;
			global::PullToRefresharp.Resource.Drawable.ptrsharp_serious_business_gradient = global::ObviTia.Resource.Drawable.ptrsharp_serious_business_gradient;
			global::PullToRefresharp.Resource.Drawable.serious_business_arrow = global::ObviTia.Resource.Drawable.serious_business_arrow;
			global::PullToRefresharp.Resource.Drawable.serious_business_arrow2 = global::ObviTia.Resource.Drawable.serious_business_arrow2;
			global::PullToRefresharp.Resource.Drawable.spinner_20_inner_holo = global::ObviTia.Resource.Drawable.spinner_20_inner_holo;
			global::PullToRefresharp.Resource.Drawable.spinner_20_outer_holo = global::ObviTia.Resource.Drawable.spinner_20_outer_holo;
			global::PullToRefresharp.Resource.Id.header = global::ObviTia.Resource.Id.header;
			global::PullToRefresharp.Resource.Id.header_container = global::ObviTia.Resource.Id.header_container;
			global::PullToRefresharp.Resource.Id.icon = global::ObviTia.Resource.Id.icon;
			global::PullToRefresharp.Resource.Id.pullDownProgressIndicator = global::ObviTia.Resource.Id.pullDownProgressIndicator;
			global::PullToRefresharp.Resource.Id.text = global::ObviTia.Resource.Id.text;
			global::PullToRefresharp.Resource.Layout.ptrsharp_header = global::ObviTia.Resource.Layout.ptrsharp_header;
			global::PullToRefresharp.Resource.String.library_name = global::ObviTia.Resource.String.library_name;
			global::PullToRefresharp.Resource.String.ptrsharp_pull_to_refresh = global::ObviTia.Resource.String.ptrsharp_pull_to_refresh;
			global::PullToRefresharp.Resource.String.ptrsharp_refreshing = global::ObviTia.Resource.String.ptrsharp_refreshing;
			global::PullToRefresharp.Resource.String.ptrsharp_release_to_refresh = global::ObviTia.Resource.String.ptrsharp_release_to_refresh;
			global::PullToRefresharp.Resource.Style.HoloProgressMedium = global::ObviTia.Resource.Style.HoloProgressMedium;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_contentViewId = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_contentViewId;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_headerIconDrawable = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_headerIconDrawable;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_headerId = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_headerId;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_headerTextColor = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_headerTextColor;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_ptrHeaderBackground = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_ptrHeaderBackground;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullDownProgressIndicatorId = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_pullDownProgressIndicatorId;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullDownTension = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_pullDownTension;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullEnabled = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_pullEnabled;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullToRefreshText = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_pullToRefreshText;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_refreshingText = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_refreshingText;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_releaseToRefreshText = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_releaseToRefreshText;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_snapbackDuration = global::ObviTia.Resource.Styleable.PullToRefresharpWrapper_snapbackDuration;
			global::SQLite.Resource.String.ApplicationName = global::ObviTia.Resource.String.ApplicationName;
			global::SQLite.Resource.String.Hello = global::ObviTia.Resource.String.Hello;
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f01000f
			public const int background = 2130771983;
			
			// aapt resource value: 0x7f010010
			public const int background_item = 2130771984;
			
			// aapt resource value: 0x7f010001
			public const int contentViewId = 2130771969;
			
			// aapt resource value: 0x7f01000a
			public const int headerIconDrawable = 2130771978;
			
			// aapt resource value: 0x7f010000
			public const int headerId = 2130771968;
			
			// aapt resource value: 0x7f010009
			public const int headerTextColor = 2130771977;
			
			// aapt resource value: 0x7f010014
			public const int home_logo = 2130771988;
			
			// aapt resource value: 0x7f010012
			public const int is_bottom = 2130771986;
			
			// aapt resource value: 0x7f010013
			public const int light_icons = 2130771987;
			
			// aapt resource value: 0x7f010008
			public const int ptrHeaderBackground = 2130771976;
			
			// aapt resource value: 0x7f010002
			public const int pullDownProgressIndicatorId = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int pullDownTension = 2130771972;
			
			// aapt resource value: 0x7f01000b
			public const int pullEnabled = 2130771979;
			
			// aapt resource value: 0x7f010005
			public const int pullToRefreshText = 2130771973;
			
			// aapt resource value: 0x7f010007
			public const int refreshingText = 2130771975;
			
			// aapt resource value: 0x7f010006
			public const int releaseToRefreshText = 2130771974;
			
			// aapt resource value: 0x7f01000e
			public const int separator = 2130771982;
			
			// aapt resource value: 0x7f010003
			public const int snapbackDuration = 2130771971;
			
			// aapt resource value: 0x7f010011
			public const int theme = 2130771985;
			
			// aapt resource value: 0x7f01000c
			public const int title = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int title_color = 2130771981;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f05003d
			public const int Red = 2131034173;
			
			// aapt resource value: 0x7f050027
			public const int actionbar_accentcolor_black = 2131034151;
			
			// aapt resource value: 0x7f05002f
			public const int actionbar_accentcolor_blue = 2131034159;
			
			// aapt resource value: 0x7f05001f
			public const int actionbar_accentcolor_darkgray = 2131034143;
			
			// aapt resource value: 0x7f050017
			public const int actionbar_accentcolor_lightgray = 2131034135;
			
			// aapt resource value: 0x7f050007
			public const int actionbar_background_end = 2131034119;
			
			// aapt resource value: 0x7f05000d
			public const int actionbar_background_end_alt = 2131034125;
			
			// aapt resource value: 0x7f050009
			public const int actionbar_background_item_pressed_end = 2131034121;
			
			// aapt resource value: 0x7f05000f
			public const int actionbar_background_item_pressed_end_alt = 2131034127;
			
			// aapt resource value: 0x7f050008
			public const int actionbar_background_item_pressed_start = 2131034120;
			
			// aapt resource value: 0x7f05000e
			public const int actionbar_background_item_pressed_start_alt = 2131034126;
			
			// aapt resource value: 0x7f050006
			public const int actionbar_background_start = 2131034118;
			
			// aapt resource value: 0x7f05000c
			public const int actionbar_background_start_alt = 2131034124;
			
			// aapt resource value: 0x7f050026
			public const int actionbar_maincolor_black = 2131034150;
			
			// aapt resource value: 0x7f05002e
			public const int actionbar_maincolor_blue = 2131034158;
			
			// aapt resource value: 0x7f05001e
			public const int actionbar_maincolor_darkgray = 2131034142;
			
			// aapt resource value: 0x7f050016
			public const int actionbar_maincolor_lightgray = 2131034134;
			
			// aapt resource value: 0x7f050028
			public const int actionbar_pressedcolor_black = 2131034152;
			
			// aapt resource value: 0x7f050030
			public const int actionbar_pressedcolor_blue = 2131034160;
			
			// aapt resource value: 0x7f050020
			public const int actionbar_pressedcolor_darkgray = 2131034144;
			
			// aapt resource value: 0x7f050018
			public const int actionbar_pressedcolor_lightgray = 2131034136;
			
			// aapt resource value: 0x7f050004
			public const int actionbar_separator = 2131034116;
			
			// aapt resource value: 0x7f05000a
			public const int actionbar_separator_alt = 2131034122;
			
			// aapt resource value: 0x7f05002a
			public const int actionbar_separator_black = 2131034154;
			
			// aapt resource value: 0x7f050032
			public const int actionbar_separator_blue = 2131034162;
			
			// aapt resource value: 0x7f050022
			public const int actionbar_separator_darkgray = 2131034146;
			
			// aapt resource value: 0x7f05001a
			public const int actionbar_separator_lightgray = 2131034138;
			
			// aapt resource value: 0x7f050005
			public const int actionbar_title = 2131034117;
			
			// aapt resource value: 0x7f05000b
			public const int actionbar_title_alt = 2131034123;
			
			// aapt resource value: 0x7f050029
			public const int actionbar_title_black = 2131034153;
			
			// aapt resource value: 0x7f050031
			public const int actionbar_title_blue = 2131034161;
			
			// aapt resource value: 0x7f050021
			public const int actionbar_title_darkgray = 2131034145;
			
			// aapt resource value: 0x7f050019
			public const int actionbar_title_lightgray = 2131034137;
			
			// aapt resource value: 0x7f050037
			public const int black = 2131034167;
			
			// aapt resource value: 0x7f05003a
			public const int blue = 2131034170;
			
			// aapt resource value: 0x7f050013
			public const int bottomactionbar_background_end = 2131034131;
			
			// aapt resource value: 0x7f050014
			public const int bottomactionbar_background_item_pressed_end = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int bottomactionbar_background_item_pressed_start = 2131034133;
			
			// aapt resource value: 0x7f050012
			public const int bottomactionbar_background_start = 2131034130;
			
			// aapt resource value: 0x7f05002b
			public const int bottomactionbar_maincolor_black = 2131034155;
			
			// aapt resource value: 0x7f050033
			public const int bottomactionbar_maincolor_blue = 2131034163;
			
			// aapt resource value: 0x7f050023
			public const int bottomactionbar_maincolor_darkgray = 2131034147;
			
			// aapt resource value: 0x7f05001b
			public const int bottomactionbar_maincolor_lightgray = 2131034139;
			
			// aapt resource value: 0x7f05002c
			public const int bottomactionbar_pressedcolor_black = 2131034156;
			
			// aapt resource value: 0x7f050034
			public const int bottomactionbar_pressedcolor_blue = 2131034164;
			
			// aapt resource value: 0x7f050024
			public const int bottomactionbar_pressedcolor_darkgray = 2131034148;
			
			// aapt resource value: 0x7f05001c
			public const int bottomactionbar_pressedcolor_lightgray = 2131034140;
			
			// aapt resource value: 0x7f050010
			public const int bottomactionbar_separator = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int bottomactionbar_title = 2131034129;
			
			// aapt resource value: 0x7f050038
			public const int green = 2131034168;
			
			// aapt resource value: 0x7f05003b
			public const int grey = 2131034171;
			
			// aapt resource value: 0x7f05002d
			public const int pager_black = 2131034157;
			
			// aapt resource value: 0x7f050035
			public const int pager_blue = 2131034165;
			
			// aapt resource value: 0x7f050025
			public const int pager_darkgray = 2131034149;
			
			// aapt resource value: 0x7f05001d
			public const int pager_lightgray = 2131034141;
			
			// aapt resource value: 0x7f050001
			public const int ptrsharp_sb_gradient_end = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int ptrsharp_sb_gradient_start = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int ptrsharp_sb_header_text = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int ptrsharp_sb_header_text_shadow = 2131034115;
			
			// aapt resource value: 0x7f050039
			public const int red = 2131034169;
			
			// aapt resource value: 0x7f050036
			public const int white = 2131034166;
			
			// aapt resource value: 0x7f05003c
			public const int yellow = 2131034172;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f080000
			public const int actionbar_accentheight = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int actionbar_height = 2131230721;
			
			// aapt resource value: 0x7f080005
			public const int actionbar_home_item_width = 2131230725;
			
			// aapt resource value: 0x7f080002
			public const int actionbar_item_height = 2131230722;
			
			// aapt resource value: 0x7f080006
			public const int actionbar_item_height_over = 2131230726;
			
			// aapt resource value: 0x7f080003
			public const int actionbar_item_height_overflow = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int actionbar_item_width = 2131230724;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int actionBannerBG = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int actionbar_back_indicator = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int actionbar_back_indicator_dark = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int actionbar_background = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int actionbar_background_alt = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int actionbar_background_black = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int actionbar_background_blue = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int actionbar_background_darkgray = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int actionbar_background_lightgray = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int actionbar_btn = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int actionbar_btn_alt = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int actionbar_btn_black = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int actionbar_btn_blue = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int actionbar_btn_darkgray = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int actionbar_btn_lightgray = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int actionbar_btn_normal = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int actionbar_btn_normal_alt = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int actionbar_btn_pressed = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int actionbar_btn_pressed_alt = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int actionBG = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int actionmenu = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int asparagus = 2130837525;
			
			// aapt resource value: 0x7f020078
			public const int back_arrow = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int bg_home_deal_expiration_grey = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int bg_home_deal_expiration_red = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int bg_home_deal_expiration_yellow = 2130837627;
			
			// aapt resource value: 0x7f020016
			public const int blank = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int blueCheck = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int bottomactionbar_background = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int bottomactionbar_background_black = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int bottomactionbar_background_blue = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int bottomactionbar_background_darkgray = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int bottomactionbar_background_lightgray = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int bottomactionbar_btn = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int bottomactionbar_btn_black = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int bottomactionbar_btn_blue = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int bottomactionbar_btn_darkgray = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int bottomactionbar_btn_lightgray = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int bottomactionbar_btn_normal = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int bottomactionbar_btn_pressed = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int box1BG = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int btnByState = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int btnCancel = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int btnCreateAccount = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int btnMenu = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int btnNearby = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int btnNearbyOn = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int btnNext = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int btnNo = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int btnRetry = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int btnSave = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int btnShare = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int btnSignIn = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int btnSignOut = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int btnState = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int btnStateOn = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int btnStoreBack = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int btnStoreFB = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int btnStoreTW = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int btnUPCSubmit = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int btnYes = 2130837560;
			
			// aapt resource value: 0x7f02007c
			public const int btn_back = 2130837628;
			
			// aapt resource value: 0x7f020039
			public const int circleStarOff = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int circleStarOn = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int dealBannerBG = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int dealDivvy = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int Default2x = 2130837565;
			
			// aapt resource value: 0x7f02007d
			public const int deal_expiring_generic = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int deal_expiring_today = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int deal_expiring_tomorrow = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int deal_image_default = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int deal_image_saved = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int deal_image_unsaved = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int deal_placeholder = 2130837635;
			
			// aapt resource value: 0x7f02003e
			public const int dropdown_btn_holo_dark = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int dropdown_btn_holo_light = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int dropdown_disabled_holo_dark = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int dropdown_disabled_holo_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int dropdown_focused_holo_dark = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int dropdown_focused_holo_light = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int dropdown_normal_holo_dark = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int dropdown_normal_holo_light = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int dropdown_pressed_holo_dark = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int dropdown_pressed_holo_light = 2130837575;
			
			// aapt resource value: 0x7f020084
			public const int ef_small_icon = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int element_challenge = 2130837637;
			
			// aapt resource value: 0x7f020048
			public const int expGreen = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int expiredOverlay = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int expRed = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int expYellow = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int globalSaveBG = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int ic_action_overflow = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int ic_action_overflow_dark = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int Icon = 2130837583;
			
			// aapt resource value: 0x7f020086
			public const int ic_drawer = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int ic_notification = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int icon_deal_white = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int icon_gear_white = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int icon_home_white_lg = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int icon_store_white = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int icon_tb_white = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int iconv3 = 2130837645;
			
			// aapt resource value: 0x7f020050
			public const int imgTomato = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int joinTBLarge = 2130837585;
			
			// aapt resource value: 0x7f02008e
			public const int logo = 2130837646;
			
			// aapt resource value: 0x7f020052
			public const int logoTag = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int modalBG = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int myStoreCheck = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int nav_Home = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int nav_SavedDeals = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int nav_Settings = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int nav_SettingsO = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int nav_StoreDeals = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int nav_Stores = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int nav_TB = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int navBarTile = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int NavBoxBG = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int navHome = 2130837598;
			
			// aapt resource value: 0x7f02008f
			public const int oneday = 2130837647;
			
			// aapt resource value: 0x7f02005f
			public const int progress_medium_holo = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int ptrsharp_serious_business_gradient = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int roundBoxBottom = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int roundBoxTop = 2130837602;
			
			// aapt resource value: 0x7f020090
			public const int save = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int saved = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int savedporkshoulder = 2130837650;
			
			// aapt resource value: 0x7f020063
			public const int screenBG = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int serious_business_arrow = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int serious_business_arrow2 = 2130837605;
			
			// aapt resource value: 0x7f020093
			public const int sevendays = 2130837651;
			
			// aapt resource value: 0x7f020066
			public const int shadowBot = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int shadowTop = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int shareBtnFacebook = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int shareBtnMail = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int shareBtnMessage = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int shareBtnTwitter = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int signINBG = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int smallTBICon = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int spinner_20_inner_holo = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int spinner_20_outer_holo = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int splash = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int storeArrow = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int storeBG = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int switchOff = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int switchOn = 2130837620;
			
			// aapt resource value: 0x7f020094
			public const int tab_by_proximity_default = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int tab_by_proximity_selected = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int tab_by_state_default = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int tab_by_state_selected = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int tbmember = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int tbnotmember = 2130837657;
			
			// aapt resource value: 0x7f020075
			public const int titleBar = 2130837621;
			
			// aapt resource value: 0x7f02009a
			public const int twodays = 2130837658;
			
			// aapt resource value: 0x7f020076
			public const int txtGrade = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int txtUPCBox = 2130837623;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f07011d
			public const int ActionsForWeekLayout = 2131165469;
			
			// aapt resource value: 0x7f07011e
			public const int DetailsTitleHeaderText = 2131165470;
			
			// aapt resource value: 0x7f07011f
			public const int EditText01 = 2131165471;
			
			// aapt resource value: 0x7f070120
			public const int EditText02 = 2131165472;
			
			// aapt resource value: 0x7f070121
			public const int EditText03 = 2131165473;
			
			// aapt resource value: 0x7f070114
			public const int FLSUS = 2131165460;
			
			// aapt resource value: 0x7f070043
			public const int FPScreenLL = 2131165251;
			
			// aapt resource value: 0x7f070084
			public const int FlyOutContainer = 2131165316;
			
			// aapt resource value: 0x7f07007a
			public const int FlyOutContainerLogin = 2131165306;
			
			// aapt resource value: 0x7f070068
			public const int FlyOutContent = 2131165288;
			
			// aapt resource value: 0x7f070087
			public const int FlyOutMenu = 2131165319;
			
			// aapt resource value: 0x7f07006f
			public const int GlobalFave = 2131165295;
			
			// aapt resource value: 0x7f070122
			public const int HeaderBarControls = 2131165474;
			
			// aapt resource value: 0x7f070123
			public const int HomeLayout = 2131165475;
			
			// aapt resource value: 0x7f070124
			public const int HomeTitle = 2131165476;
			
			// aapt resource value: 0x7f070125
			public const int ImageButtonTBSUDone = 2131165477;
			
			// aapt resource value: 0x7f070126
			public const int ImageMenu = 2131165478;
			
			// aapt resource value: 0x7f070127
			public const int ImageSearch = 2131165479;
			
			// aapt resource value: 0x7f07011c
			public const int LSSU2BtnCreateAccount = 2131165468;
			
			// aapt resource value: 0x7f070031
			public const int LSSUBtnNext = 2131165233;
			
			// aapt resource value: 0x7f070128
			public const int LinearLayoutOverlayContentFrame = 2131165480;
			
			// aapt resource value: 0x7f070072
			public const int LocationSelectorSULL = 2131165298;
			
			// aapt resource value: 0x7f07007b
			public const int LoginScreenLL = 2131165307;
			
			// aapt resource value: 0x7f070129
			public const int MainFragmentContainer = 2131165481;
			
			// aapt resource value: 0x7f07012a
			public const int MasterPavilionWrapper = 2131165482;
			
			// aapt resource value: 0x7f07006a
			public const int MenuButton = 2131165290;
			
			// aapt resource value: 0x7f07012b
			public const int NavItemImage = 2131165483;
			
			// aapt resource value: 0x7f07012c
			public const int NavItemLinearLayout = 2131165484;
			
			// aapt resource value: 0x7f07012d
			public const int NavItemText = 2131165485;
			
			// aapt resource value: 0x7f07012e
			public const int NavPointsMenu = 2131165486;
			
			// aapt resource value: 0x7f07012f
			public const int NavSavedDealCount = 2131165487;
			
			// aapt resource value: 0x7f070130
			public const int NavStoreDealCount = 2131165488;
			
			// aapt resource value: 0x7f070131
			public const int NavTBLogin = 2131165489;
			
			// aapt resource value: 0x7f070132
			public const int PavilionWrapper = 2131165490;
			
			// aapt resource value: 0x7f070102
			public const int SSDFlyOutContent = 2131165442;
			
			// aapt resource value: 0x7f0700e1
			public const int SUAskBtnArrow1 = 2131165409;
			
			// aapt resource value: 0x7f0700e3
			public const int SUAskBtnArrow2 = 2131165411;
			
			// aapt resource value: 0x7f0700e0
			public const int SUAskBtnSignup = 2131165408;
			
			// aapt resource value: 0x7f0700e4
			public const int SUAskBtnSignupNO = 2131165412;
			
			// aapt resource value: 0x7f0700dd
			public const int SUAskLL = 2131165405;
			
			// aapt resource value: 0x7f0700b9
			public const int SavedDFlyOutContent = 2131165369;
			
			// aapt resource value: 0x7f070011
			public const int SettingsFlyOutContent = 2131165201;
			
			// aapt resource value: 0x7f0700e6
			public const int SignUpInitial = 2131165414;
			
			// aapt resource value: 0x7f070133
			public const int SignupAskPromotionalMessage = 2131165491;
			
			// aapt resource value: 0x7f070134
			public const int SurfaceFacebookSTW = 2131165492;
			
			// aapt resource value: 0x7f070135
			public const int TextButtonFollow = 2131165493;
			
			// aapt resource value: 0x7f070136
			public const int TextButtonMenu = 2131165494;
			
			// aapt resource value: 0x7f070137
			public const int TextPasswordSignUpInput = 2131165495;
			
			// aapt resource value: 0x7f070138
			public const int TextShare = 2131165496;
			
			// aapt resource value: 0x7f070139
			public const int TextSignupTBSUTBID = 2131165497;
			
			// aapt resource value: 0x7f07013a
			public const int TextTomatoMemberNumberSignUpInput = 2131165498;
			
			// aapt resource value: 0x7f07013b
			public const int TextView01 = 2131165499;
			
			// aapt resource value: 0x7f07013c
			public const int TextView02 = 2131165500;
			
			// aapt resource value: 0x7f07013d
			public const int TextView03 = 2131165501;
			
			// aapt resource value: 0x7f07013e
			public const int TextView04 = 2131165502;
			
			// aapt resource value: 0x7f07013f
			public const int TextViewErrorMessageLogin = 2131165503;
			
			// aapt resource value: 0x7f070140
			public const int TextViewForgotPasswordSIBottom = 2131165504;
			
			// aapt resource value: 0x7f070141
			public const int TextViewPasswordSignUp = 2131165505;
			
			// aapt resource value: 0x7f070142
			public const int TextViewSignupFinishedDesc = 2131165506;
			
			// aapt resource value: 0x7f070143
			public const int TextViewSignupFinishedThank = 2131165507;
			
			// aapt resource value: 0x7f070144
			public const int TextViewSignupStartedIntroEarth = 2131165508;
			
			// aapt resource value: 0x7f070145
			public const int TextViewSignupTBSUFirst = 2131165509;
			
			// aapt resource value: 0x7f070146
			public const int TextViewTBSignUpSIBottom = 2131165510;
			
			// aapt resource value: 0x7f070147
			public const int TextViewTomatoMemberNumberSignUp = 2131165511;
			
			// aapt resource value: 0x7f070148
			public const int TheContentLabel = 2131165512;
			
			// aapt resource value: 0x7f070149
			public const int ThePasswordLabel = 2131165513;
			
			// aapt resource value: 0x7f07014a
			public const int ToggleButtonTBSU = 2131165514;
			
			// aapt resource value: 0x7f07014b
			public const int action_bar_logo = 2131165515;
			
			// aapt resource value: 0x7f07014c
			public const int action_bar_title = 2131165516;
			
			// aapt resource value: 0x7f07006b
			public const int actionbar = 2131165291;
			
			// aapt resource value: 0x7f07000b
			public const int actionbar_actions = 2131165195;
			
			// aapt resource value: 0x7f070006
			public const int actionbar_home = 2131165190;
			
			// aapt resource value: 0x7f070008
			public const int actionbar_home_bg = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int actionbar_home_btn = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int actionbar_home_is_back = 2131165194;
			
			// aapt resource value: 0x7f070007
			public const int actionbar_home_logo = 2131165191;
			
			// aapt resource value: 0x7f070010
			public const int actionbar_item = 2131165200;
			
			// aapt resource value: 0x7f07000d
			public const int actionbar_progress = 2131165197;
			
			// aapt resource value: 0x7f07000f
			public const int actionbar_spinner = 2131165199;
			
			// aapt resource value: 0x7f07000e
			public const int actionbar_title = 2131165198;
			
			// aapt resource value: 0x7f07000c
			public const int actionbar_title_layout = 2131165196;
			
			// aapt resource value: 0x7f07014d
			public const int actionsForWeekBorder = 2131165517;
			
			// aapt resource value: 0x7f07014e
			public const int addressHeader = 2131165518;
			
			// aapt resource value: 0x7f07014f
			public const int backButton = 2131165519;
			
			// aapt resource value: 0x7f070150
			public const int back_button = 2131165520;
			
			// aapt resource value: 0x7f070151
			public const int bannerHolder = 2131165521;
			
			// aapt resource value: 0x7f070152
			public const int btnBack = 2131165522;
			
			// aapt resource value: 0x7f070153
			public const int btnCPCancel = 2131165523;
			
			// aapt resource value: 0x7f070154
			public const int btnCPSave = 2131165524;
			
			// aapt resource value: 0x7f0700c2
			public const int btnChangeStore = 2131165378;
			
			// aapt resource value: 0x7f070155
			public const int btnDiscardLocation = 2131165525;
			
			// aapt resource value: 0x7f0700ca
			public const int btnEditProfile = 2131165386;
			
			// aapt resource value: 0x7f07004e
			public const int btnFPNext = 2131165262;
			
			// aapt resource value: 0x7f0700da
			public const int btnFacebook = 2131165402;
			
			// aapt resource value: 0x7f0700e9
			public const int btnISNo = 2131165417;
			
			// aapt resource value: 0x7f0700e8
			public const int btnISYes = 2131165416;
			
			// aapt resource value: 0x7f070156
			public const int btnInitialScreen_No = 2131165526;
			
			// aapt resource value: 0x7f070157
			public const int btnInitialScreen_Yes = 2131165527;
			
			// aapt resource value: 0x7f070045
			public const int btnLLBack = 2131165253;
			
			// aapt resource value: 0x7f070081
			public const int btnLogin = 2131165313;
			
			// aapt resource value: 0x7f0700d9
			public const int btnMail = 2131165401;
			
			// aapt resource value: 0x7f070030
			public const int btnProfileSaveCancel = 2131165232;
			
			// aapt resource value: 0x7f0700aa
			public const int btnRetry = 2131165354;
			
			// aapt resource value: 0x7f070158
			public const int btnSITBLogin = 2131165528;
			
			// aapt resource value: 0x7f0700db
			public const int btnSMS = 2131165403;
			
			// aapt resource value: 0x7f070159
			public const int btnSaveAndContinue = 2131165529;
			
			// aapt resource value: 0x7f07005a
			public const int btnSaveHomeAction = 2131165274;
			
			// aapt resource value: 0x7f07015a
			public const int btnSaveLocation = 2131165530;
			
			// aapt resource value: 0x7f07015b
			public const int btnSelectStore = 2131165531;
			
			// aapt resource value: 0x7f0700d3
			public const int btnSettingsFAQ = 2131165395;
			
			// aapt resource value: 0x7f070036
			public const int btnShareDeal = 2131165238;
			
			// aapt resource value: 0x7f0700eb
			public const int btnStoreByState = 2131165419;
			
			// aapt resource value: 0x7f070079
			public const int btnStoreChangeSave = 2131165305;
			
			// aapt resource value: 0x7f070078
			public const int btnStoreChangeSaveCancel = 2131165304;
			
			// aapt resource value: 0x7f0700fd
			public const int btnStoreListDetails = 2131165437;
			
			// aapt resource value: 0x7f07015c
			public const int btnStoreNearBy = 2131165532;
			
			// aapt resource value: 0x7f0700ea
			public const int btnStoreNearby = 2131165418;
			
			// aapt resource value: 0x7f07015d
			public const int btnToolbar_Back = 2131165533;
			
			// aapt resource value: 0x7f0700dc
			public const int btnTwitter = 2131165404;
			
			// aapt resource value: 0x7f07015e
			public const int btnback = 2131165534;
			
			// aapt resource value: 0x7f07015f
			public const int buttonDone = 2131165535;
			
			// aapt resource value: 0x7f070160
			public const int buttonNextTBSU = 2131165536;
			
			// aapt resource value: 0x7f070161
			public const int buttonSendEmail = 2131165537;
			
			// aapt resource value: 0x7f070162
			public const int buttonSendFacebook = 2131165538;
			
			// aapt resource value: 0x7f070163
			public const int buttonSendMessage = 2131165539;
			
			// aapt resource value: 0x7f070164
			public const int buttonSendTwitter = 2131165540;
			
			// aapt resource value: 0x7f07002f
			public const int center_point = 2131165231;
			
			// aapt resource value: 0x7f070165
			public const int change_profile_arrow = 2131165541;
			
			// aapt resource value: 0x7f070166
			public const int change_store_arrow = 2131165542;
			
			// aapt resource value: 0x7f070167
			public const int column1 = 2131165543;
			
			// aapt resource value: 0x7f070168
			public const int column2 = 2131165544;
			
			// aapt resource value: 0x7f070169
			public const int column3 = 2131165545;
			
			// aapt resource value: 0x7f070085
			public const int content_frame = 2131165317;
			
			// aapt resource value: 0x7f07016a
			public const int content_toggle = 2131165546;
			
			// aapt resource value: 0x7f07016b
			public const int daListView = 2131165547;
			
			// aapt resource value: 0x7f070041
			public const int dealPager = 2131165249;
			
			// aapt resource value: 0x7f070032
			public const int dealScroller = 2131165234;
			
			// aapt resource value: 0x7f070000
			public const int custom = 2131165184;
			
			// aapt resource value: 0x7f07016c
			public const int deal_expiration_countdown_text = 2131165548;
			
			// aapt resource value: 0x7f07016d
			public const int deal_expiration_image = 2131165549;
			
			// aapt resource value: 0x7f07016e
			public const int deal_expiry_header_text = 2131165550;
			
			// aapt resource value: 0x7f07016f
			public const int deal_image = 2131165551;
			
			// aapt resource value: 0x7f070170
			public const int deal_image_save = 2131165552;
			
			// aapt resource value: 0x7f070171
			public const int deal_subtitle = 2131165553;
			
			// aapt resource value: 0x7f070172
			public const int deal_title = 2131165554;
			
			// aapt resource value: 0x7f070173
			public const int deal_type_element = 2131165555;
			
			// aapt resource value: 0x7f070174
			public const int dealmainpic = 2131165556;
			
			// aapt resource value: 0x7f070175
			public const int dealregistercode = 2131165557;
			
			// aapt resource value: 0x7f070176
			public const int defaultBodyLayout = 2131165558;
			
			// aapt resource value: 0x7f070177
			public const int drawerButton = 2131165559;
			
			// aapt resource value: 0x7f070178
			public const int drawer_layout = 2131165560;
			
			// aapt resource value: 0x7f070179
			public const int editText1 = 2131165561;
			
			// aapt resource value: 0x7f07017a
			public const int editText2 = 2131165562;
			
			// aapt resource value: 0x7f07017b
			public const int editTextTBID = 2131165563;
			
			// aapt resource value: 0x7f07017c
			public const int etCPFirstName = 2131165564;
			
			// aapt resource value: 0x7f07017d
			public const int etCPLastName = 2131165565;
			
			// aapt resource value: 0x7f07017e
			public const int etCPTBSUEmail = 2131165566;
			
			// aapt resource value: 0x7f07017f
			public const int etCPTBSUID = 2131165567;
			
			// aapt resource value: 0x7f070180
			public const int etCPTBSUPassword1 = 2131165568;
			
			// aapt resource value: 0x7f070181
			public const int etCPTBSUPassword2 = 2131165569;
			
			// aapt resource value: 0x7f07001a
			public const int etFirstName = 2131165210;
			
			// aapt resource value: 0x7f07001d
			public const int etLastName = 2131165213;
			
			// aapt resource value: 0x7f070029
			public const int etTBID = 2131165225;
			
			// aapt resource value: 0x7f070020
			public const int etTBSUEmail = 2131165216;
			
			// aapt resource value: 0x7f070023
			public const int etTBSUPassword1 = 2131165219;
			
			// aapt resource value: 0x7f070026
			public const int etTBSUPassword2 = 2131165222;
			
			// aapt resource value: 0x7f070116
			public const int etTBSUTBID = 2131165462;
			
			// aapt resource value: 0x7f070182
			public const int expirationimage = 2131165570;
			
			// aapt resource value: 0x7f070183
			public const int faq_button = 2131165571;
			
			// aapt resource value: 0x7f070184
			public const int faq_title = 2131165572;
			
			// aapt resource value: 0x7f070106
			public const int fill = 2131165446;
			
			// aapt resource value: 0x7f070108
			public const int filler = 2131165448;
			
			// aapt resource value: 0x7f070185
			public const int footer = 2131165573;
			
			// aapt resource value: 0x7f070186
			public const int formlayout = 2131165574;
			
			// aapt resource value: 0x7f070187
			public const int fpassword_holder = 2131165575;
			
			// aapt resource value: 0x7f070069
			public const int frameLayout1 = 2131165289;
			
			// aapt resource value: 0x7f070188
			public const int frame_container = 2131165576;
			
			// aapt resource value: 0x7f070189
			public const int frgbottom = 2131165577;
			
			// aapt resource value: 0x7f070089
			public const int greybar1 = 2131165321;
			
			// aapt resource value: 0x7f070090
			public const int greybar2 = 2131165328;
			
			// aapt resource value: 0x7f070097
			public const int greybar3 = 2131165335;
			
			// aapt resource value: 0x7f07009b
			public const int greybar4 = 2131165339;
			
			// aapt resource value: 0x7f07009f
			public const int greybar5 = 2131165343;
			
			// aapt resource value: 0x7f0700a3
			public const int greybar6 = 2131165347;
			
			// aapt resource value: 0x7f0700a7
			public const int greybar7 = 2131165351;
			
			// aapt resource value: 0x7f07018a
			public const int h1 = 2131165578;
			
			// aapt resource value: 0x7f07018b
			public const int h2 = 2131165579;
			
			// aapt resource value: 0x7f0700ad
			public const int header = 2131165357;
			
			// aapt resource value: 0x7f07018c
			public const int headerOne = 2131165580;
			
			// aapt resource value: 0x7f07018d
			public const int headerThree = 2131165581;
			
			// aapt resource value: 0x7f07018e
			public const int headerTwo = 2131165582;
			
			// aapt resource value: 0x7f0700ac
			public const int header_container = 2131165356;
			
			// aapt resource value: 0x7f07018f
			public const int header_text = 2131165583;
			
			// aapt resource value: 0x7f070003
			public const int holo_black = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int holo_blue = 2131165188;
			
			// aapt resource value: 0x7f070002
			public const int holo_gray = 2131165186;
			
			// aapt resource value: 0x7f070001
			public const int holo_light = 2131165185;
			
			// aapt resource value: 0x7f07004f
			public const int homeBoxesGrid = 2131165263;
			
			// aapt resource value: 0x7f070190
			public const int homePageContentFrame = 2131165584;
			
			// aapt resource value: 0x7f0700af
			public const int icon = 2131165359;
			
			// aapt resource value: 0x7f070191
			public const int image14 = 2131165585;
			
			// aapt resource value: 0x7f070192
			public const int imageButtonTryAgain = 2131165586;
			
			// aapt resource value: 0x7f070193
			public const int imgActionsForWeekTitle = 2131165587;
			
			// aapt resource value: 0x7f070034
			public const int imgButDealBG = 2131165236;
			
			// aapt resource value: 0x7f070064
			public const int imgButtonHomeBottom = 2131165284;
			
			// aapt resource value: 0x7f070035
			public const int imgDealBannerBG = 2131165237;
			
			// aapt resource value: 0x7f070037
			public const int imgDealButSave = 2131165239;
			
			// aapt resource value: 0x7f07003b
			public const int imgDealDivvy = 2131165243;
			
			// aapt resource value: 0x7f070038
			public const int imgDealExpiryBullet = 2131165240;
			
			// aapt resource value: 0x7f070194
			public const int imgFPSubmitLogin = 2131165588;
			
			// aapt resource value: 0x7f070195
			public const int imgHomeActionBorder = 2131165589;
			
			// aapt resource value: 0x7f070196
			public const int imgHomeActionImage = 2131165590;
			
			// aapt resource value: 0x7f070197
			public const int imgHomeFoodDays = 2131165591;
			
			// aapt resource value: 0x7f070065
			public const int imgHomePointBoxBG = 2131165285;
			
			// aapt resource value: 0x7f070198
			public const int imgHomeRecipesBanner = 2131165592;
			
			// aapt resource value: 0x7f070199
			public const int imgHomeTBPtsValue = 2131165593;
			
			// aapt resource value: 0x7f0700b6
			public const int imgSavedDealExpiryBullet = 2131165366;
			
			// aapt resource value: 0x7f0700b2
			public const int imgSavedDealThumb = 2131165362;
			
			// aapt resource value: 0x7f07019a
			public const int imgSearch = 2131165594;
			
			// aapt resource value: 0x7f070101
			public const int imgStoreTableArrow = 2131165441;
			
			// aapt resource value: 0x7f07019b
			public const int imgTitle = 2131165595;
			
			// aapt resource value: 0x7f07019c
			public const int imgTomatoBankMemberStatus = 2131165596;
			
			// aapt resource value: 0x7f07019d
			public const int imgTomatoBankTBImage = 2131165597;
			
			// aapt resource value: 0x7f07019e
			public const int item_back = 2131165598;
			
			// aapt resource value: 0x7f0700ce
			public const int ivBoxBottom = 2131165390;
			
			// aapt resource value: 0x7f0700d5
			public const int ivBoxBottomBottom = 2131165397;
			
			// aapt resource value: 0x7f0700be
			public const int ivBoxTop = 2131165374;
			
			// aapt resource value: 0x7f0700d0
			public const int ivBoxTopBottom = 2131165392;
			
			// aapt resource value: 0x7f070059
			public const int ivHomeActionBGHeading = 2131165273;
			
			// aapt resource value: 0x7f070058
			public const int ivHomeActionBGImage = 2131165272;
			
			// aapt resource value: 0x7f070062
			public const int ivHomeExpiryBullet = 2131165282;
			
			// aapt resource value: 0x7f07008b
			public const int ivNavHome = 2131165323;
			
			// aapt resource value: 0x7f070095
			public const int ivNavSUTomatoBankPoints = 2131165333;
			
			// aapt resource value: 0x7f07009d
			public const int ivNavSavedDeals = 2131165341;
			
			// aapt resource value: 0x7f0700a5
			public const int ivNavSettings = 2131165349;
			
			// aapt resource value: 0x7f070099
			public const int ivNavStoreDeals = 2131165337;
			
			// aapt resource value: 0x7f0700a1
			public const int ivNavStores = 2131165345;
			
			// aapt resource value: 0x7f070092
			public const int ivNavTomatoBankPoints = 2131165330;
			
			// aapt resource value: 0x7f07002d
			public const int ivSIBoxBottom = 2131165229;
			
			// aapt resource value: 0x7f07011b
			public const int ivSIBoxBottom2 = 2131165467;
			
			// aapt resource value: 0x7f070017
			public const int ivSIBoxTop = 2131165207;
			
			// aapt resource value: 0x7f070117
			public const int ivSIBoxTop2 = 2131165463;
			
			// aapt resource value: 0x7f070051
			public const int ivSavedDealsBox = 2131165265;
			
			// aapt resource value: 0x7f0700c7
			public const int ivSettingsArrow1 = 2131165383;
			
			// aapt resource value: 0x7f0700cb
			public const int ivSettingsArrow2 = 2131165387;
			
			// aapt resource value: 0x7f0700d4
			public const int ivSettingsFAQArrow1 = 2131165396;
			
			// aapt resource value: 0x7f0700c3
			public const int ivSettingsGreyLine1 = 2131165379;
			
			// aapt resource value: 0x7f0700c5
			public const int ivSettingsGreyLine2 = 2131165381;
			
			// aapt resource value: 0x7f0700c8
			public const int ivSettingsGreyLine3 = 2131165384;
			
			// aapt resource value: 0x7f0700d6
			public const int ivSettingsSignOut = 2131165398;
			
			// aapt resource value: 0x7f070050
			public const int ivStoreDealsBox = 2131165264;
			
			// aapt resource value: 0x7f070013
			public const int ivTBSUIcon = 2131165203;
			
			// aapt resource value: 0x7f07008a
			public const int layoutHome = 2131165322;
			
			// aapt resource value: 0x7f070063
			public const int layoutHomeBottomBox = 2131165283;
			
			// aapt resource value: 0x7f070057
			public const int layoutHomeWeeksAction = 2131165271;
			
			// aapt resource value: 0x7f070091
			public const int layoutPoints = 2131165329;
			
			// aapt resource value: 0x7f07009c
			public const int layoutSavedDeals = 2131165340;
			
			// aapt resource value: 0x7f0700a4
			public const int layoutSettings = 2131165348;
			
			// aapt resource value: 0x7f070094
			public const int layoutSignup = 2131165332;
			
			// aapt resource value: 0x7f070098
			public const int layoutStoreDeals = 2131165336;
			
			// aapt resource value: 0x7f0700a0
			public const int layoutStores = 2131165344;
			
			// aapt resource value: 0x7f07019f
			public const int lblCPFirstName = 2131165599;
			
			// aapt resource value: 0x7f0701a0
			public const int lblCPFreebies = 2131165600;
			
			// aapt resource value: 0x7f0701a1
			public const int lblCPLastName = 2131165601;
			
			// aapt resource value: 0x7f0701a2
			public const int lblCPTBSUEmail = 2131165602;
			
			// aapt resource value: 0x7f0701a3
			public const int lblCPTBSUID = 2131165603;
			
			// aapt resource value: 0x7f0701a4
			public const int lblCPTBSUPassword1 = 2131165604;
			
			// aapt resource value: 0x7f0701a5
			public const int lblCPTBSUPassword2 = 2131165605;
			
			// aapt resource value: 0x7f0701a6
			public const int lblChooseStore = 2131165606;
			
			// aapt resource value: 0x7f0701a7
			public const int lblLocationIAteHere = 2131165607;
			
			// aapt resource value: 0x7f0701a8
			public const int lblPleaseSelectStore = 2131165608;
			
			// aapt resource value: 0x7f0700a9
			public const int lblSignupText = 2131165353;
			
			// aapt resource value: 0x7f07003d
			public const int lblUseCode = 2131165245;
			
			// aapt resource value: 0x7f070086
			public const int left_drawer = 2131165318;
			
			// aapt resource value: 0x7f070044
			public const int linearLayout1 = 2131165252;
			
			// aapt resource value: 0x7f070016
			public const int linearLayoutSV1 = 2131165206;
			
			// aapt resource value: 0x7f0701a9
			public const int linearLayout_headerButtons = 2131165609;
			
			// aapt resource value: 0x7f0701aa
			public const int listExpiredSavedDeals = 2131165610;
			
			// aapt resource value: 0x7f0700bc
			public const int listSavedExpiredStoreDeals = 2131165372;
			
			// aapt resource value: 0x7f0700ba
			public const int listSavedStoreDeals = 2131165370;
			
			// aapt resource value: 0x7f070103
			public const int listStoreDeals = 2131165443;
			
			// aapt resource value: 0x7f0701ab
			public const int listStoreDealsDetails = 2131165611;
			
			// aapt resource value: 0x7f0700f9
			public const int listViewStores = 2131165433;
			
			// aapt resource value: 0x7f07010c
			public const int listViewTBPoints = 2131165452;
			
			// aapt resource value: 0x7f0701ac
			public const int llContainer = 2131165612;
			
			// aapt resource value: 0x7f0701ad
			public const int llMainMenu = 2131165613;
			
			// aapt resource value: 0x7f0700f2
			public const int llSDAddressBlock = 2131165426;
			
			// aapt resource value: 0x7f0700f6
			public const int llSDHoursBlock = 2131165430;
			
			// aapt resource value: 0x7f070112
			public const int llSUContent = 2131165458;
			
			// aapt resource value: 0x7f0700ec
			public const int llStoreDetails = 2131165420;
			
			// aapt resource value: 0x7f0700fa
			public const int llStoreTable = 2131165434;
			
			// aapt resource value: 0x7f0701ae
			public const int llcoords = 2131165614;
			
			// aapt resource value: 0x7f0701af
			public const int log_out_button = 2131165615;
			
			// aapt resource value: 0x7f0701b0
			public const int log_out_title = 2131165616;
			
			// aapt resource value: 0x7f07006c
			public const int logoTtitleBar = 2131165292;
			
			// aapt resource value: 0x7f0701b1
			public const int menu = 2131165617;
			
			// aapt resource value: 0x7f0701b2
			public const int menu_button = 2131165618;
			
			// aapt resource value: 0x7f0701b3
			public const int middleText = 2131165619;
			
			// aapt resource value: 0x7f0701b4
			public const int mmiconred = 2131165620;
			
			// aapt resource value: 0x7f0701b5
			public const int myRecipesText = 2131165621;
			
			// aapt resource value: 0x7f0701b6
			public const int myStoreHeader = 2131165622;
			
			// aapt resource value: 0x7f0700ab
			public const int overflow_spinner = 2131165355;
			
			// aapt resource value: 0x7f0701b7
			public const int phoneAreaTitle = 2131165623;
			
			// aapt resource value: 0x7f0701b8
			public const int phoneNumber = 2131165624;
			
			// aapt resource value: 0x7f0701b9
			public const int pointbalancetext = 2131165625;
			
			// aapt resource value: 0x7f0701ba
			public const int pointsbutton = 2131165626;
			
			// aapt resource value: 0x7f0701bb
			public const int preferred_store = 2131165627;
			
			// aapt resource value: 0x7f0701bc
			public const int preferred_store_title = 2131165628;
			
			// aapt resource value: 0x7f0700d7
			public const int preview = 2131165399;
			
			// aapt resource value: 0x7f0701bd
			public const int profile = 2131165629;
			
			// aapt resource value: 0x7f0701be
			public const int profile_button = 2131165630;
			
			// aapt resource value: 0x7f0701bf
			public const int profile_title = 2131165631;
			
			// aapt resource value: 0x7f0700ae
			public const int pullDownProgressIndicator = 2131165358;
			
			// aapt resource value: 0x7f0701c0
			public const int push_notification_title = 2131165632;
			
			// aapt resource value: 0x7f0701c1
			public const int push_notifications_button = 2131165633;
			
			// aapt resource value: 0x7f0701c2
			public const int recipesFrame = 2131165634;
			
			// aapt resource value: 0x7f0700fc
			public const int relStoreTable = 2131165436;
			
			// aapt resource value: 0x7f070018
			public const int relativeLayout1 = 2131165208;
			
			// aapt resource value: 0x7f070046
			public const int relativeLayout1a = 2131165254;
			
			// aapt resource value: 0x7f07004d
			public const int relativeLayout1c = 2131165261;
			
			// aapt resource value: 0x7f07004a
			public const int relativeLayout1d = 2131165258;
			
			// aapt resource value: 0x7f07002e
			public const int relativeLayout2 = 2131165230;
			
			// aapt resource value: 0x7f070115
			public const int relativeLayoutSS2 = 2131165461;
			
			// aapt resource value: 0x7f070118
			public const int relativeLayoutSS2B = 2131165464;
			
			// aapt resource value: 0x7f070033
			public const int rlDealCell = 2131165235;
			
			// aapt resource value: 0x7f070071
			public const int rlFragment = 2131165297;
			
			// aapt resource value: 0x7f07006e
			public const int rlGlobalIcon = 2131165294;
			
			// aapt resource value: 0x7f0700a8
			public const int rlNoNetwork = 2131165352;
			
			// aapt resource value: 0x7f0700ef
			public const int rlSDPhoneBlock = 2131165423;
			
			// aapt resource value: 0x7f0700b1
			public const int rlSavedDealCell = 2131165361;
			
			// aapt resource value: 0x7f0700bf
			public const int rlSettingsBoxForm = 2131165375;
			
			// aapt resource value: 0x7f0700d1
			public const int rlSettingsBoxFormBottom = 2131165393;
			
			// aapt resource value: 0x7f070012
			public const int rlSettingsLayout = 2131165202;
			
			// aapt resource value: 0x7f0700bd
			public const int rlSettingsTopBox = 2131165373;
			
			// aapt resource value: 0x7f0700ed
			public const int rlStoreDetails = 2131165421;
			
			// aapt resource value: 0x7f070104
			public const int rlTBPRel = 2131165444;
			
			// aapt resource value: 0x7f0701c3
			public const int save_item_button = 2131165635;
			
			// aapt resource value: 0x7f0701c4
			public const int save_item_count = 2131165636;
			
			// aapt resource value: 0x7f0701c5
			public const int savedDealCount = 2131165637;
			
			// aapt resource value: 0x7f0701c6
			public const int savedDealCountContainer = 2131165638;
			
			// aapt resource value: 0x7f0701c7
			public const int savedDealRowContainer = 2131165639;
			
			// aapt resource value: 0x7f0701c8
			public const int savedDealRowexpirationCountdownTextView = 2131165640;
			
			// aapt resource value: 0x7f0701c9
			public const int savedDealRowexpirationTextView = 2131165641;
			
			// aapt resource value: 0x7f0701ca
			public const int savedDealRowsubTitleTextView = 2131165642;
			
			// aapt resource value: 0x7f0701cb
			public const int savedDealRowtitleTextView = 2131165643;
			
			// aapt resource value: 0x7f0701cc
			public const int savedExpiredDealsHeader = 2131165644;
			
			// aapt resource value: 0x7f070005
			public const int screen = 2131165189;
			
			// aapt resource value: 0x7f0701cd
			public const int searchLayout = 2131165645;
			
			// aapt resource value: 0x7f0701ce
			public const int section_title = 2131165646;
			
			// aapt resource value: 0x7f0701cf
			public const int signupQuestion_firstLine = 2131165647;
			
			// aapt resource value: 0x7f0701d0
			public const int signupQuestion_no = 2131165648;
			
			// aapt resource value: 0x7f0701d1
			public const int signupQuestion_secondLine = 2131165649;
			
			// aapt resource value: 0x7f0701d2
			public const int signupQuestion_yes = 2131165650;
			
			// aapt resource value: 0x7f0701d3
			public const int spinnerLCState = 2131165651;
			
			// aapt resource value: 0x7f0701d4
			public const int spinnerLCStore = 2131165652;
			
			// aapt resource value: 0x7f070075
			public const int stateSpinner = 2131165301;
			
			// aapt resource value: 0x7f0701d5
			public const int stateUmbrellaSpinner = 2131165653;
			
			// aapt resource value: 0x7f0701d6
			public const int storeAddress = 2131165654;
			
			// aapt resource value: 0x7f0701d7
			public const int storeHours = 2131165655;
			
			// aapt resource value: 0x7f0701d8
			public const int storeHoursHeader = 2131165656;
			
			// aapt resource value: 0x7f0701d9
			public const int storeMapLink = 2131165657;
			
			// aapt resource value: 0x7f0701da
			public const int storeRow = 2131165658;
			
			// aapt resource value: 0x7f0701db
			public const int storeRow_address = 2131165659;
			
			// aapt resource value: 0x7f0701dc
			public const int storeRow_distance = 2131165660;
			
			// aapt resource value: 0x7f0701dd
			public const int storeRow_name = 2131165661;
			
			// aapt resource value: 0x7f0701de
			public const int storeRow_state = 2131165662;
			
			// aapt resource value: 0x7f070077
			public const int storeSpinner = 2131165303;
			
			// aapt resource value: 0x7f0701df
			public const int storeUmbrellaSpinner = 2131165663;
			
			// aapt resource value: 0x7f0701e0
			public const int store_button = 2131165664;
			
			// aapt resource value: 0x7f0701e1
			public const int store_messages_button = 2131165665;
			
			// aapt resource value: 0x7f0701e2
			public const int storename = 2131165666;
			
			// aapt resource value: 0x7f070113
			public const int svSUS2 = 2131165459;
			
			// aapt resource value: 0x7f070015
			public const int tbSUSV = 2131165205;
			
			// aapt resource value: 0x7f0701e3
			public const int tbToggleFreebies = 2131165667;
			
			// aapt resource value: 0x7f0700b0
			public const int text = 2131165360;
			
			// aapt resource value: 0x7f0701e4
			public const int textView1 = 2131165668;
			
			// aapt resource value: 0x7f0701e5
			public const int textView2 = 2131165669;
			
			// aapt resource value: 0x7f0701e6
			public const int textViewNoNetwork = 2131165670;
			
			// aapt resource value: 0x7f0701e7
			public const int titleEditProfile = 2131165671;
			
			// aapt resource value: 0x7f07011a
			public const int toggleButtonTBSU = 2131165466;
			
			// aapt resource value: 0x7f07002c
			public const int toggleFreebies = 2131165228;
			
			// aapt resource value: 0x7f0700cc
			public const int togglePush = 2131165388;
			
			// aapt resource value: 0x7f0700cd
			public const int toggleWelcome = 2131165389;
			
			// aapt resource value: 0x7f0701e8
			public const int tomatoBankPointsLayout = 2131165672;
			
			// aapt resource value: 0x7f0701e9
			public const int toolbar = 2131165673;
			
			// aapt resource value: 0x7f0701ea
			public const int toolbar_title_text = 2131165674;
			
			// aapt resource value: 0x7f0701eb
			public const int totalTBPoints = 2131165675;
			
			// aapt resource value: 0x7f0701ec
			public const int tvFPUsername = 2131165676;
			
			// aapt resource value: 0x7f0701ed
			public const int tvTitle = 2131165677;
			
			// aapt resource value: 0x7f0701ee
			public const int txtActionsForWeek = 2131165678;
			
			// aapt resource value: 0x7f0701ef
			public const int txtAppleberryHeader = 2131165679;
			
			// aapt resource value: 0x7f0700e7
			public const int txtAskText = 2131165415;
			
			// aapt resource value: 0x7f070110
			public const int txtCreateAccountHeading = 2131165456;
			
			// aapt resource value: 0x7f0701f0
			public const int txtCurrentWeek = 2131165680;
			
			// aapt resource value: 0x7f070040
			public const int txtDealContent = 2131165248;
			
			// aapt resource value: 0x7f07003c
			public const int txtDealExpiry = 2131165244;
			
			// aapt resource value: 0x7f070042
			public const int txtDealExpiryCountdown = 2131165250;
			
			// aapt resource value: 0x7f07003a
			public const int txtDealSubtitle = 2131165242;
			
			// aapt resource value: 0x7f070039
			public const int txtDealTitle = 2131165241;
			
			// aapt resource value: 0x7f070056
			public const int txtExpireSoonText = 2131165270;
			
			// aapt resource value: 0x7f0700bb
			public const int txtExpiredHeading = 2131165371;
			
			// aapt resource value: 0x7f070049
			public const int txtFPErrors = 2131165257;
			
			// aapt resource value: 0x7f070047
			public const int txtFPHeading = 2131165255;
			
			// aapt resource value: 0x7f07004c
			public const int txtFPUsername = 2131165260;
			
			// aapt resource value: 0x7f07004b
			public const int txtFPUsernameLabel = 2131165259;
			
			// aapt resource value: 0x7f070082
			public const int txtForgot = 2131165314;
			
			// aapt resource value: 0x7f070048
			public const int txtForgotBlurb = 2131165256;
			
			// aapt resource value: 0x7f07002b
			public const int txtFreebies = 2131165227;
			
			// aapt resource value: 0x7f070070
			public const int txtGlobalSavedCount = 2131165296;
			
			// aapt resource value: 0x7f0701f1
			public const int txtHomeActionPriceText = 2131165681;
			
			// aapt resource value: 0x7f0701f2
			public const int txtHomeActionPriceValue = 2131165682;
			
			// aapt resource value: 0x7f07005e
			public const int txtHomeEarnLabel = 2131165278;
			
			// aapt resource value: 0x7f07005f
			public const int txtHomeEarnText = 2131165279;
			
			// aapt resource value: 0x7f0701f3
			public const int txtHomeExpiresSoon = 2131165683;
			
			// aapt resource value: 0x7f070060
			public const int txtHomeExpiryText = 2131165280;
			
			// aapt resource value: 0x7f070061
			public const int txtHomeExpiryTextCountdown = 2131165281;
			
			// aapt resource value: 0x7f07005c
			public const int txtHomeFindLabel = 2131165276;
			
			// aapt resource value: 0x7f07005d
			public const int txtHomeFindText = 2131165277;
			
			// aapt resource value: 0x7f070066
			public const int txtHomePointsCount = 2131165286;
			
			// aapt resource value: 0x7f070067
			public const int txtHomePointsLabel = 2131165287;
			
			// aapt resource value: 0x7f0701f4
			public const int txtHomeRecipesTilesCountText = 2131165684;
			
			// aapt resource value: 0x7f070052
			public const int txtHomeSavedDealCount = 2131165266;
			
			// aapt resource value: 0x7f070054
			public const int txtHomeSavedDealLabel = 2131165268;
			
			// aapt resource value: 0x7f070053
			public const int txtHomeStoreDealCount = 2131165267;
			
			// aapt resource value: 0x7f070055
			public const int txtHomeStoreDealLabel = 2131165269;
			
			// aapt resource value: 0x7f0701f5
			public const int txtHomeStoreDealsCount = 2131165685;
			
			// aapt resource value: 0x7f0701f6
			public const int txtHomeTBPtValue = 2131165686;
			
			// aapt resource value: 0x7f0701f7
			public const int txtHomeTBPtValueText = 2131165687;
			
			// aapt resource value: 0x7f07005b
			public const int txtHomeWeekActionHeading = 2131165275;
			
			// aapt resource value: 0x7f0701f8
			public const int txtInitialScreenHeader = 2131165688;
			
			// aapt resource value: 0x7f070083
			public const int txtJoin = 2131165315;
			
			// aapt resource value: 0x7f070074
			public const int txtLSStateLabel = 2131165300;
			
			// aapt resource value: 0x7f070076
			public const int txtLSStoreLabel = 2131165302;
			
			// aapt resource value: 0x7f07007c
			public const int txtLoginErrors = 2131165308;
			
			// aapt resource value: 0x7f07008d
			public const int txtNavCurrentPoints = 2131165325;
			
			// aapt resource value: 0x7f07008c
			public const int txtNavHome = 2131165324;
			
			// aapt resource value: 0x7f070096
			public const int txtNavSUTomatoBankPoints = 2131165334;
			
			// aapt resource value: 0x7f07008f
			public const int txtNavSavedDealCount = 2131165327;
			
			// aapt resource value: 0x7f07009e
			public const int txtNavSavedDeals = 2131165342;
			
			// aapt resource value: 0x7f0700a6
			public const int txtNavSettings = 2131165350;
			
			// aapt resource value: 0x7f07008e
			public const int txtNavStoreDealCount = 2131165326;
			
			// aapt resource value: 0x7f07009a
			public const int txtNavStoreDeals = 2131165338;
			
			// aapt resource value: 0x7f0700a2
			public const int txtNavStores = 2131165346;
			
			// aapt resource value: 0x7f070093
			public const int txtNavTomatoBankPoints = 2131165331;
			
			// aapt resource value: 0x7f0701f9
			public const int txtNoSearch = 2131165689;
			
			// aapt resource value: 0x7f0700de
			public const int txtPromoText = 2131165406;
			
			// aapt resource value: 0x7f0700f4
			public const int txtSDStoreAddress = 2131165428;
			
			// aapt resource value: 0x7f0700f3
			public const int txtSDStoreAddressLabel = 2131165427;
			
			// aapt resource value: 0x7f0700f5
			public const int txtSDStoreDirectionsLink = 2131165429;
			
			// aapt resource value: 0x7f0700ee
			public const int txtSDStoreDisplayName = 2131165422;
			
			// aapt resource value: 0x7f0700f8
			public const int txtSDStoreHours = 2131165432;
			
			// aapt resource value: 0x7f0700f7
			public const int txtSDStoreHoursLabel = 2131165431;
			
			// aapt resource value: 0x7f0700f1
			public const int txtSDStorePhone = 2131165425;
			
			// aapt resource value: 0x7f0700f0
			public const int txtSDStorePhoneLabel = 2131165424;
			
			// aapt resource value: 0x7f070080
			public const int txtSIPassword = 2131165312;
			
			// aapt resource value: 0x7f07007f
			public const int txtSIPasswordLabel = 2131165311;
			
			// aapt resource value: 0x7f07007e
			public const int txtSIUsername = 2131165310;
			
			// aapt resource value: 0x7f07007d
			public const int txtSIUsernameLabel = 2131165309;
			
			// aapt resource value: 0x7f0700e5
			public const int txtSUAskMore = 2131165413;
			
			// aapt resource value: 0x7f0700e2
			public const int txtSUAskNoLabel = 2131165410;
			
			// aapt resource value: 0x7f0700df
			public const int txtSUAskSULabel = 2131165407;
			
			// aapt resource value: 0x7f0700b5
			public const int txtSavedDealCode = 2131165365;
			
			// aapt resource value: 0x7f0700b7
			public const int txtSavedDealExpiry = 2131165367;
			
			// aapt resource value: 0x7f0700b8
			public const int txtSavedDealExpiryCountdown = 2131165368;
			
			// aapt resource value: 0x7f0700b4
			public const int txtSavedDealSubtitle = 2131165364;
			
			// aapt resource value: 0x7f0700b3
			public const int txtSavedDealTitle = 2131165363;
			
			// aapt resource value: 0x7f0701fa
			public const int txtSelectStateLabel = 2131165690;
			
			// aapt resource value: 0x7f0701fb
			public const int txtSelectStoreLabel = 2131165691;
			
			// aapt resource value: 0x7f0700c6
			public const int txtSettingsDealMessageLabel = 2131165382;
			
			// aapt resource value: 0x7f0700d2
			public const int txtSettingsFAQLabel = 2131165394;
			
			// aapt resource value: 0x7f070014
			public const int txtSettingsHeading = 2131165204;
			
			// aapt resource value: 0x7f0700cf
			public const int txtSettingsHelpHeading = 2131165391;
			
			// aapt resource value: 0x7f0700c1
			public const int txtSettingsPreferredStore = 2131165377;
			
			// aapt resource value: 0x7f0700c0
			public const int txtSettingsPreferredStoreLabel = 2131165376;
			
			// aapt resource value: 0x7f0700c4
			public const int txtSettingsProfileLabel = 2131165380;
			
			// aapt resource value: 0x7f0700c9
			public const int txtSettingsWelcomeMessageLabel = 2131165385;
			
			// aapt resource value: 0x7f0700d8
			public const int txtShareText = 2131165400;
			
			// aapt resource value: 0x7f070073
			public const int txtSignInHeading = 2131165299;
			
			// aapt resource value: 0x7f0701fc
			public const int txtSignupAskDesciption = 2131165692;
			
			// aapt resource value: 0x7f0700fb
			public const int txtStateHeading = 2131165435;
			
			// aapt resource value: 0x7f0700fe
			public const int txtStoreTableAddress1 = 2131165438;
			
			// aapt resource value: 0x7f0700ff
			public const int txtStoreTableAddress2 = 2131165439;
			
			// aapt resource value: 0x7f070100
			public const int txtStoreTableDistance = 2131165440;
			
			// aapt resource value: 0x7f070109
			public const int txtTBDateLabel = 2131165449;
			
			// aapt resource value: 0x7f07010a
			public const int txtTBDescriptionLabel = 2131165450;
			
			// aapt resource value: 0x7f0701fd
			public const int txtTBFLogin_ForgotPassword = 2131165693;
			
			// aapt resource value: 0x7f070028
			public const int txtTBID = 2131165224;
			
			// aapt resource value: 0x7f07001f
			public const int txtTBSUEmailLabel = 2131165215;
			
			// aapt resource value: 0x7f070019
			public const int txtTBSUFirstNameLabel = 2131165209;
			
			// aapt resource value: 0x7f07001c
			public const int txtTBSULastNameLabel = 2131165212;
			
			// aapt resource value: 0x7f070022
			public const int txtTBSUPasswordLabel = 2131165218;
			
			// aapt resource value: 0x7f070025
			public const int txtTBSUPasswordLabel2 = 2131165221;
			
			// aapt resource value: 0x7f070111
			public const int txtTBSUSubtext = 2131165457;
			
			// aapt resource value: 0x7f070119
			public const int txtTBSUTFreebiesLabel = 2131165465;
			
			// aapt resource value: 0x7f07010d
			public const int txtTBTableDate = 2131165453;
			
			// aapt resource value: 0x7f07010e
			public const int txtTBTableDescription = 2131165454;
			
			// aapt resource value: 0x7f07010f
			public const int txtTBTableValue = 2131165455;
			
			// aapt resource value: 0x7f070107
			public const int txtTBTotalCount = 2131165447;
			
			// aapt resource value: 0x7f070105
			public const int txtTBTotalLabel = 2131165445;
			
			// aapt resource value: 0x7f07010b
			public const int txtTBValueLabel = 2131165451;
			
			// aapt resource value: 0x7f07006d
			public const int txtTitle = 2131165293;
			
			// aapt resource value: 0x7f0701fe
			public const int txtTomatoBankPointText = 2131165694;
			
			// aapt resource value: 0x7f0701ff
			public const int txtTomatoBankPointValue = 2131165695;
			
			// aapt resource value: 0x7f070200
			public const int txtTop = 2131165696;
			
			// aapt resource value: 0x7f07003e
			public const int txtUPCCode = 2131165246;
			
			// aapt resource value: 0x7f070088
			public const int txtUserName = 2131165320;
			
			// aapt resource value: 0x7f07003f
			public const int upcSubmit = 2131165247;
			
			// aapt resource value: 0x7f07001b
			public const int vGreyBarSI = 2131165211;
			
			// aapt resource value: 0x7f07001e
			public const int vTBSUGreyBar2 = 2131165214;
			
			// aapt resource value: 0x7f070021
			public const int vTBSUGreyBar3 = 2131165217;
			
			// aapt resource value: 0x7f070024
			public const int vTBSUGreyBar4 = 2131165220;
			
			// aapt resource value: 0x7f070027
			public const int vTBSUGreyBar5 = 2131165223;
			
			// aapt resource value: 0x7f07002a
			public const int vTBSUGreyBar6 = 2131165226;
			
			// aapt resource value: 0x7f070201
			public const int version_number = 2131165697;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030026
			public const int ActionbarView = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int ChangeLocation = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int Container = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int DealsList = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int DealsListContent = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int DefaultOverlayMainLayout = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int FrameTemplate = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int Home = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int InitialScreen = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int ListOfStoresRow = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int LoginAsLink = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int MainLayout = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int NavItem = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int NavPointsLink = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int NoNetwork = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int PageLayout = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int SavedDealItem = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int SavedDeals = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int SettingsView = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int Share = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int StoreSingle = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int Storelocator = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int SubToolbar = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int TBLoginWith = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int TestProfile = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int TomatoBankSignupLayout = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int TomatoBankSignupStep2Layout = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int UmbrellaSelectLocation = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int UmbrellaSignupAsk = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int UserLogin = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int ab_main = 2130903108;
			
			// aapt resource value: 0x7f030000
			public const int actionbar = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int actionbar_item = 2130903041;
			
			// aapt resource value: 0x7f030045
			public const int actionsforweek = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int activity_main2 = 2130903110;
			
			// aapt resource value: 0x7f030002
			public const int blankspinner = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ChangeProfileLayout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int DealDetailsLayout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int DealListLayout = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ForgotPasswordLayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int HomeFragmentLayout = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int HomeLayout = 2130903048;
			
			// aapt resource value: 0x7f030047
			public const int dealitemlistview = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int extra_text_subtoolbar = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int forgotpassword = 2130903113;
			
			// aapt resource value: 0x7f030009
			public const int item_menu = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int LocationChangerLayout = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int LocationSelectorScreenLayout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int LoginLayout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int LoginScreenLayout = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int Main = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int MenuLayout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int menuold = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int NoNetworkLayout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int overflowactionbar_item = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int ptrsharp_header = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int SavedDealListLayout = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int SavedDealsLayout = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int SettingsLayout = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int ShareOverlay = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int SignupAskScreenLayout = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int SignupAskScreenLayout_sw320dp = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int SignupAskScreenLayout_sw330dp = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int SignupFlow = 2130903067;
			
			// aapt resource value: 0x7f03004a
			public const int screen_content = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int screen_point_activity = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int screen_point_detail = 2130903116;
			
			// aapt resource value: 0x7f03001c
			public const int spinneritem = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int StoreButtonsLayout = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int StoreDetailsLayout = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int StoreListLayout = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int StoreListTableLayout = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int StoreSpecificDealsLayout = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int TBPointsLayout = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TBPointsTableLayout = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int TBSignup = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int TBSignup2 = 2130903077;
			
			// aapt resource value: 0x7f03004d
			public const int tblist_row = 2130903117;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040006
			public const int actionbar_activity_not_found = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int app_name = 2130968583;
			
			// aapt resource value: 0x7f04000b
			public const int drawer_close = 2130968587;
			
			// aapt resource value: 0x7f04000a
			public const int drawer_open = 2130968586;
			
			// aapt resource value: 0x7f040002
			public const int library_name = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int ptrsharp_pull_to_refresh = 2130968579;
			
			// aapt resource value: 0x7f040005
			public const int ptrsharp_refreshing = 2130968581;
			
			// aapt resource value: 0x7f040004
			public const int ptrsharp_release_to_refresh = 2130968580;
			
			// aapt resource value: 0x7f040008
			public const int state_prompt = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int store_prompt = 2130968585;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f060000
			public const int HoloProgressMedium = 2131099648;
			
			// aapt resource value: 0x7f060008
			public const int MyAppTheme = 2131099656;
			
			// aapt resource value: 0x7f060007
			public const int Theme_Splash = 2131099655;
			
			// aapt resource value: 0x7f060001
			public const int actionbar = 2131099649;
			
			// aapt resource value: 0x7f060004
			public const int actionbarhomeitem = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int actionbarhomelogo = 2131099653;
			
			// aapt resource value: 0x7f060002
			public const int actionbaritem = 2131099650;
			
			// aapt resource value: 0x7f060006
			public const int actionbarprogressbar = 2131099654;
			
			// aapt resource value: 0x7f060003
			public const int clearbutton = 2131099651;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			// aapt resource value: { 0x7f010000,0x7f010001,0x7f010002,0x7f010003,0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a,0x7f01000b }
			public static int[] PullToRefresharpWrapper = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979};
			
			// aapt resource value: 1
			public const int PullToRefresharpWrapper_contentViewId = 1;
			
			// aapt resource value: 10
			public const int PullToRefresharpWrapper_headerIconDrawable = 10;
			
			// aapt resource value: 0
			public const int PullToRefresharpWrapper_headerId = 0;
			
			// aapt resource value: 9
			public const int PullToRefresharpWrapper_headerTextColor = 9;
			
			// aapt resource value: 8
			public const int PullToRefresharpWrapper_ptrHeaderBackground = 8;
			
			// aapt resource value: 2
			public const int PullToRefresharpWrapper_pullDownProgressIndicatorId = 2;
			
			// aapt resource value: 4
			public const int PullToRefresharpWrapper_pullDownTension = 4;
			
			// aapt resource value: 11
			public const int PullToRefresharpWrapper_pullEnabled = 11;
			
			// aapt resource value: 5
			public const int PullToRefresharpWrapper_pullToRefreshText = 5;
			
			// aapt resource value: 7
			public const int PullToRefresharpWrapper_refreshingText = 7;
			
			// aapt resource value: 6
			public const int PullToRefresharpWrapper_releaseToRefreshText = 6;
			
			// aapt resource value: 3
			public const int PullToRefresharpWrapper_snapbackDuration = 3;
			
			// aapt resource value: { 0x7f01000c,0x7f01000d,0x7f01000e,0x7f01000f,0x7f010010,0x7f010011,0x7f010012,0x7f010013,0x7f010014 }
			public static int[] actionbar = new int[] {
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988};
			
			// aapt resource value: 3
			public const int actionbar_background = 3;
			
			// aapt resource value: 4
			public const int actionbar_background_item = 4;
			
			// aapt resource value: 8
			public const int actionbar_home_logo = 8;
			
			// aapt resource value: 6
			public const int actionbar_is_bottom = 6;
			
			// aapt resource value: 7
			public const int actionbar_light_icons = 7;
			
			// aapt resource value: 2
			public const int actionbar_separator = 2;
			
			// aapt resource value: 5
			public const int actionbar_theme = 5;
			
			// aapt resource value: 0
			public const int actionbar_title = 0;
			
			// aapt resource value: 1
			public const int actionbar_title_color = 1;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
