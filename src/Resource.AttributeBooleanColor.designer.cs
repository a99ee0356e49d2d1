#pragma warning disable 1591

namespace ObleTra.Droid {
	
	
	public partial class Resource {
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			// aapt resource value: 0x7F040000
			public const int abc_action_bar_embed_tabs = 2130968576;
			
			// aapt resource value: 0x7F040001
			public const int abc_config_actionMenuItemAllCaps = 2130968577;
			
			// aapt resource value: 0x7F040002
			public const int config_materialPreferenceIconSpaceReserved = 2130968578;
			
			// aapt resource value: 0x7F040003
			public const int mtrl_btn_textappearance_all_caps = 2130968579;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7F050000
			public const int abc_background_cache_hint_selector_material_dark = 2131034112;
			
			// aapt resource value: 0x7F050001
			public const int abc_background_cache_hint_selector_material_light = 2131034113;
			
			// aapt resource value: 0x7F050002
			public const int abc_btn_colored_borderless_text_material = 2131034114;
			
			// aapt resource value: 0x7F050003
			public const int abc_btn_colored_text_material = 2131034115;
			
			// aapt resource value: 0x7F050004
			public const int abc_color_highlight_material = 2131034116;
			
			// aapt resource value: 0x7F050005
			public const int abc_decor_view_status_guard = 2131034117;
			
			// aapt resource value: 0x7F050006
			public const int abc_decor_view_status_guard_light = 2131034118;
			
			// aapt resource value: 0x7F050007
			public const int abc_hint_foreground_material_dark = 2131034119;
			
			// aapt resource value: 0x7F050008
			public const int abc_hint_foreground_material_light = 2131034120;
			
			// aapt resource value: 0x7F050009
			public const int abc_primary_text_disable_only_material_dark = 2131034121;
			
			// aapt resource value: 0x7F05000A
			public const int abc_primary_text_disable_only_material_light = 2131034122;
			
			// aapt resource value: 0x7F05000B
			public const int abc_primary_text_material_dark = 2131034123;
			
			// aapt resource value: 0x7F05000C
			public const int abc_primary_text_material_light = 2131034124;
			
			// aapt resource value: 0x7F05000D
			public const int abc_search_url_text = 2131034125;
			
			// aapt resource value: 0x7F05000E
			public const int abc_search_url_text_normal = 2131034126;
			
			// aapt resource value: 0x7F05000F
			public const int abc_search_url_text_pressed = 2131034127;
			
			// aapt resource value: 0x7F050010
			public const int abc_search_url_text_selected = 2131034128;
			
			// aapt resource value: 0x7F050011
			public const int abc_secondary_text_material_dark = 2131034129;
			
			// aapt resource value: 0x7F050012
			public const int abc_secondary_text_material_light = 2131034130;
			
			// aapt resource value: 0x7F050013
			public const int abc_tint_btn_checkable = 2131034131;
			
			// aapt resource value: 0x7F050014
			public const int abc_tint_default = 2131034132;
			
			// aapt resource value: 0x7F050015
			public const int abc_tint_edittext = 2131034133;
			
			// aapt resource value: 0x7F050016
			public const int abc_tint_seek_thumb = 2131034134;
			
			// aapt resource value: 0x7F050017
			public const int abc_tint_spinner = 2131034135;
			
			// aapt resource value: 0x7F050018
			public const int abc_tint_switch_track = 2131034136;
			
			// aapt resource value: 0x7F050019
			public const int accent_material_dark = 2131034137;
			
			// aapt resource value: 0x7F05001A
			public const int accent_material_light = 2131034138;
			
			// aapt resource value: 0x7F05001B
			public const int androidx_core_ripple_material_light = 2131034139;
			
			// aapt resource value: 0x7F05001C
			public const int androidx_core_secondary_text_default_material_light = 2131034140;
			
			// aapt resource value: 0x7F05001D
			public const int background_floating_material_dark = 2131034141;
			
			// aapt resource value: 0x7F05001E
			public const int background_floating_material_light = 2131034142;
			
			// aapt resource value: 0x7F05001F
			public const int background_material_dark = 2131034143;
			
			// aapt resource value: 0x7F050020
			public const int background_material_light = 2131034144;
			
			// aapt resource value: 0x7F050021
			public const int bright_foreground_disabled_material_dark = 2131034145;
			
			// aapt resource value: 0x7F050022
			public const int bright_foreground_disabled_material_light = 2131034146;
			
			// aapt resource value: 0x7F050023
			public const int bright_foreground_inverse_material_dark = 2131034147;
			
			// aapt resource value: 0x7F050024
			public const int bright_foreground_inverse_material_light = 2131034148;
			
			// aapt resource value: 0x7F050025
			public const int bright_foreground_material_dark = 2131034149;
			
			// aapt resource value: 0x7F050026
			public const int bright_foreground_material_light = 2131034150;
			
			// aapt resource value: 0x7F050027
			public const int browser_actions_bg_grey = 2131034151;
			
			// aapt resource value: 0x7F050028
			public const int browser_actions_divider_color = 2131034152;
			
			// aapt resource value: 0x7F050029
			public const int browser_actions_text_color = 2131034153;
			
			// aapt resource value: 0x7F05002A
			public const int browser_actions_title_color = 2131034154;
			
			// aapt resource value: 0x7F05002B
			public const int button_material_dark = 2131034155;
			
			// aapt resource value: 0x7F05002C
			public const int button_material_light = 2131034156;
			
			// aapt resource value: 0x7F05002D
			public const int cardview_dark_background = 2131034157;
			
			// aapt resource value: 0x7F05002E
			public const int cardview_light_background = 2131034158;
			
			// aapt resource value: 0x7F05002F
			public const int cardview_shadow_end_color = 2131034159;
			
			// aapt resource value: 0x7F050030
			public const int cardview_shadow_start_color = 2131034160;
			
			// aapt resource value: 0x7F050031
			public const int checkbox_themeable_attribute_color = 2131034161;
			
			// aapt resource value: 0x7F050032
			public const int design_bottom_navigation_shadow_color = 2131034162;
			
			// aapt resource value: 0x7F050033
			public const int design_box_stroke_color = 2131034163;
			
			// aapt resource value: 0x7F050034
			public const int design_dark_default_color_background = 2131034164;
			
			// aapt resource value: 0x7F050035
			public const int design_dark_default_color_error = 2131034165;
			
			// aapt resource value: 0x7F050036
			public const int design_dark_default_color_on_background = 2131034166;
			
			// aapt resource value: 0x7F050037
			public const int design_dark_default_color_on_error = 2131034167;
			
			// aapt resource value: 0x7F050038
			public const int design_dark_default_color_on_primary = 2131034168;
			
			// aapt resource value: 0x7F050039
			public const int design_dark_default_color_on_secondary = 2131034169;
			
			// aapt resource value: 0x7F05003A
			public const int design_dark_default_color_on_surface = 2131034170;
			
			// aapt resource value: 0x7F05003B
			public const int design_dark_default_color_primary = 2131034171;
			
			// aapt resource value: 0x7F05003C
			public const int design_dark_default_color_primary_dark = 2131034172;
			
			// aapt resource value: 0x7F05003D
			public const int design_dark_default_color_primary_variant = 2131034173;
			
			// aapt resource value: 0x7F05003E
			public const int design_dark_default_color_secondary = 2131034174;
			
			// aapt resource value: 0x7F05003F
			public const int design_dark_default_color_secondary_variant = 2131034175;
			
			// aapt resource value: 0x7F050040
			public const int design_dark_default_color_surface = 2131034176;
			
			// aapt resource value: 0x7F050041
			public const int design_default_color_background = 2131034177;
			
			// aapt resource value: 0x7F050042
			public const int design_default_color_error = 2131034178;
			
			// aapt resource value: 0x7F050043
			public const int design_default_color_on_background = 2131034179;
			
			// aapt resource value: 0x7F050044
			public const int design_default_color_on_error = 2131034180;
			
			// aapt resource value: 0x7F050045
			public const int design_default_color_on_primary = 2131034181;
			
			// aapt resource value: 0x7F050046
			public const int design_default_color_on_secondary = 2131034182;
			
			// aapt resource value: 0x7F050047
			public const int design_default_color_on_surface = 2131034183;
			
			// aapt resource value: 0x7F050048
			public const int design_default_color_primary = 2131034184;
			
			// aapt resource value: 0x7F050049
			public const int design_default_color_primary_dark = 2131034185;
			
			// aapt resource value: 0x7F05004A
			public const int design_default_color_primary_variant = 2131034186;
			
			// aapt resource value: 0x7F05004B
			public const int design_default_color_secondary = 2131034187;
			
			// aapt resource value: 0x7F05004C
			public const int design_default_color_secondary_variant = 2131034188;
			
			// aapt resource value: 0x7F05004D
			public const int design_default_color_surface = 2131034189;
			
			// aapt resource value: 0x7F05004E
			public const int design_error = 2131034190;
			
			// aapt resource value: 0x7F05004F
			public const int design_fab_shadow_end_color = 2131034191;
			
			// aapt resource value: 0x7F050050
			public const int design_fab_shadow_mid_color = 2131034192;
			
			// aapt resource value: 0x7F050051
			public const int design_fab_shadow_start_color = 2131034193;
			
			// aapt resource value: 0x7F050052
			public const int design_fab_stroke_end_inner_color = 2131034194;
			
			// aapt resource value: 0x7F050053
			public const int design_fab_stroke_end_outer_color = 2131034195;
			
			// aapt resource value: 0x7F050054
			public const int design_fab_stroke_top_inner_color = 2131034196;
			
			// aapt resource value: 0x7F050055
			public const int design_fab_stroke_top_outer_color = 2131034197;
			
			// aapt resource value: 0x7F050056
			public const int design_icon_tint = 2131034198;
			
			// aapt resource value: 0x7F050057
			public const int design_snackbar_background_color = 2131034199;
			
			// aapt resource value: 0x7F050058
			public const int dim_foreground_disabled_material_dark = 2131034200;
			
			// aapt resource value: 0x7F050059
			public const int dim_foreground_disabled_material_light = 2131034201;
			
			// aapt resource value: 0x7F05005A
			public const int dim_foreground_material_dark = 2131034202;
			
			// aapt resource value: 0x7F05005B
			public const int dim_foreground_material_light = 2131034203;
			
			// aapt resource value: 0x7F05005C
			public const int error_color_material_dark = 2131034204;
			
			// aapt resource value: 0x7F05005D
			public const int error_color_material_light = 2131034205;
			
			// aapt resource value: 0x7F05005E
			public const int foreground_material_dark = 2131034206;
			
			// aapt resource value: 0x7F05005F
			public const int foreground_material_light = 2131034207;
			
			// aapt resource value: 0x7F050060
			public const int highlighted_text_material_dark = 2131034208;
			
			// aapt resource value: 0x7F050061
			public const int highlighted_text_material_light = 2131034209;
			
			// aapt resource value: 0x7F050062
			public const int ic_launcher_background = 2131034210;
			
			// aapt resource value: 0x7F050063
			public const int material_blue_grey_800 = 2131034211;
			
			// aapt resource value: 0x7F050064
			public const int material_blue_grey_900 = 2131034212;
			
			// aapt resource value: 0x7F050065
			public const int material_blue_grey_950 = 2131034213;
			
			// aapt resource value: 0x7F050066
			public const int material_cursor_color = 2131034214;
			
			// aapt resource value: 0x7F050067
			public const int material_deep_teal_200 = 2131034215;
			
			// aapt resource value: 0x7F050068
			public const int material_deep_teal_500 = 2131034216;
			
			// aapt resource value: 0x7F050069
			public const int material_grey_100 = 2131034217;
			
			// aapt resource value: 0x7F05006A
			public const int material_grey_300 = 2131034218;
			
			// aapt resource value: 0x7F05006B
			public const int material_grey_50 = 2131034219;
			
			// aapt resource value: 0x7F05006C
			public const int material_grey_600 = 2131034220;
			
			// aapt resource value: 0x7F05006D
			public const int material_grey_800 = 2131034221;
			
			// aapt resource value: 0x7F05006E
			public const int material_grey_850 = 2131034222;
			
			// aapt resource value: 0x7F05006F
			public const int material_grey_900 = 2131034223;
			
			// aapt resource value: 0x7F050070
			public const int material_on_background_disabled = 2131034224;
			
			// aapt resource value: 0x7F050071
			public const int material_on_background_emphasis_high_type = 2131034225;
			
			// aapt resource value: 0x7F050072
			public const int material_on_background_emphasis_medium = 2131034226;
			
			// aapt resource value: 0x7F050073
			public const int material_on_primary_disabled = 2131034227;
			
			// aapt resource value: 0x7F050074
			public const int material_on_primary_emphasis_high_type = 2131034228;
			
			// aapt resource value: 0x7F050075
			public const int material_on_primary_emphasis_medium = 2131034229;
			
			// aapt resource value: 0x7F050076
			public const int material_on_surface_disabled = 2131034230;
			
			// aapt resource value: 0x7F050077
			public const int material_on_surface_emphasis_high_type = 2131034231;
			
			// aapt resource value: 0x7F050078
			public const int material_on_surface_emphasis_medium = 2131034232;
			
			// aapt resource value: 0x7F050079
			public const int material_on_surface_stroke = 2131034233;
			
			// aapt resource value: 0x7F05007A
			public const int material_slider_active_tick_marks_color = 2131034234;
			
			// aapt resource value: 0x7F05007B
			public const int material_slider_active_track_color = 2131034235;
			
			// aapt resource value: 0x7F05007C
			public const int material_slider_halo_color = 2131034236;
			
			// aapt resource value: 0x7F05007D
			public const int material_slider_inactive_tick_marks_color = 2131034237;
			
			// aapt resource value: 0x7F05007E
			public const int material_slider_inactive_track_color = 2131034238;
			
			// aapt resource value: 0x7F05007F
			public const int material_slider_thumb_color = 2131034239;
			
			// aapt resource value: 0x7F050080
			public const int material_timepicker_button_background = 2131034240;
			
			// aapt resource value: 0x7F050081
			public const int material_timepicker_button_stroke = 2131034241;
			
			// aapt resource value: 0x7F050082
			public const int material_timepicker_clock_text_color = 2131034242;
			
			// aapt resource value: 0x7F050083
			public const int material_timepicker_clockface = 2131034243;
			
			// aapt resource value: 0x7F050084
			public const int material_timepicker_modebutton_tint = 2131034244;
			
			// aapt resource value: 0x7F050085
			public const int mtrl_btn_bg_color_selector = 2131034245;
			
			// aapt resource value: 0x7F050086
			public const int mtrl_btn_ripple_color = 2131034246;
			
			// aapt resource value: 0x7F050087
			public const int mtrl_btn_stroke_color_selector = 2131034247;
			
			// aapt resource value: 0x7F050088
			public const int mtrl_btn_text_btn_bg_color_selector = 2131034248;
			
			// aapt resource value: 0x7F050089
			public const int mtrl_btn_text_btn_ripple_color = 2131034249;
			
			// aapt resource value: 0x7F05008A
			public const int mtrl_btn_text_color_disabled = 2131034250;
			
			// aapt resource value: 0x7F05008B
			public const int mtrl_btn_text_color_selector = 2131034251;
			
			// aapt resource value: 0x7F05008C
			public const int mtrl_btn_transparent_bg_color = 2131034252;
			
			// aapt resource value: 0x7F05008D
			public const int mtrl_calendar_item_stroke_color = 2131034253;
			
			// aapt resource value: 0x7F05008E
			public const int mtrl_calendar_selected_range = 2131034254;
			
			// aapt resource value: 0x7F05008F
			public const int mtrl_card_view_foreground = 2131034255;
			
			// aapt resource value: 0x7F050090
			public const int mtrl_card_view_ripple = 2131034256;
			
			// aapt resource value: 0x7F050091
			public const int mtrl_chip_background_color = 2131034257;
			
			// aapt resource value: 0x7F050092
			public const int mtrl_chip_close_icon_tint = 2131034258;
			
			// aapt resource value: 0x7F050093
			public const int mtrl_chip_surface_color = 2131034259;
			
			// aapt resource value: 0x7F050094
			public const int mtrl_chip_text_color = 2131034260;
			
			// aapt resource value: 0x7F050095
			public const int mtrl_choice_chip_background_color = 2131034261;
			
			// aapt resource value: 0x7F050096
			public const int mtrl_choice_chip_ripple_color = 2131034262;
			
			// aapt resource value: 0x7F050097
			public const int mtrl_choice_chip_text_color = 2131034263;
			
			// aapt resource value: 0x7F050098
			public const int mtrl_error = 2131034264;
			
			// aapt resource value: 0x7F050099
			public const int mtrl_fab_bg_color_selector = 2131034265;
			
			// aapt resource value: 0x7F05009A
			public const int mtrl_fab_icon_text_color_selector = 2131034266;
			
			// aapt resource value: 0x7F05009B
			public const int mtrl_fab_ripple_color = 2131034267;
			
			// aapt resource value: 0x7F05009C
			public const int mtrl_filled_background_color = 2131034268;
			
			// aapt resource value: 0x7F05009D
			public const int mtrl_filled_icon_tint = 2131034269;
			
			// aapt resource value: 0x7F05009E
			public const int mtrl_filled_stroke_color = 2131034270;
			
			// aapt resource value: 0x7F05009F
			public const int mtrl_indicator_text_color = 2131034271;
			
			// aapt resource value: 0x7F0500A0
			public const int mtrl_navigation_bar_colored_item_tint = 2131034272;
			
			// aapt resource value: 0x7F0500A1
			public const int mtrl_navigation_bar_colored_ripple_color = 2131034273;
			
			// aapt resource value: 0x7F0500A2
			public const int mtrl_navigation_bar_item_tint = 2131034274;
			
			// aapt resource value: 0x7F0500A3
			public const int mtrl_navigation_bar_ripple_color = 2131034275;
			
			// aapt resource value: 0x7F0500A4
			public const int mtrl_navigation_item_background_color = 2131034276;
			
			// aapt resource value: 0x7F0500A5
			public const int mtrl_navigation_item_icon_tint = 2131034277;
			
			// aapt resource value: 0x7F0500A6
			public const int mtrl_navigation_item_text_color = 2131034278;
			
			// aapt resource value: 0x7F0500A7
			public const int mtrl_on_primary_text_btn_text_color_selector = 2131034279;
			
			// aapt resource value: 0x7F0500A8
			public const int mtrl_on_surface_ripple_color = 2131034280;
			
			// aapt resource value: 0x7F0500A9
			public const int mtrl_outlined_icon_tint = 2131034281;
			
			// aapt resource value: 0x7F0500AA
			public const int mtrl_outlined_stroke_color = 2131034282;
			
			// aapt resource value: 0x7F0500AB
			public const int mtrl_popupmenu_overlay_color = 2131034283;
			
			// aapt resource value: 0x7F0500AC
			public const int mtrl_scrim_color = 2131034284;
			
			// aapt resource value: 0x7F0500AD
			public const int mtrl_tabs_colored_ripple_color = 2131034285;
			
			// aapt resource value: 0x7F0500AE
			public const int mtrl_tabs_icon_color_selector = 2131034286;
			
			// aapt resource value: 0x7F0500AF
			public const int mtrl_tabs_icon_color_selector_colored = 2131034287;
			
			// aapt resource value: 0x7F0500B0
			public const int mtrl_tabs_legacy_text_color_selector = 2131034288;
			
			// aapt resource value: 0x7F0500B1
			public const int mtrl_tabs_ripple_color = 2131034289;
			
			// aapt resource value: 0x7F0500B2
			public const int mtrl_text_btn_text_color_selector = 2131034290;
			
			// aapt resource value: 0x7F0500B3
			public const int mtrl_textinput_default_box_stroke_color = 2131034291;
			
			// aapt resource value: 0x7F0500B4
			public const int mtrl_textinput_disabled_color = 2131034292;
			
			// aapt resource value: 0x7F0500B5
			public const int mtrl_textinput_filled_box_default_background_color = 2131034293;
			
			// aapt resource value: 0x7F0500B6
			public const int mtrl_textinput_focused_box_stroke_color = 2131034294;
			
			// aapt resource value: 0x7F0500B7
			public const int mtrl_textinput_hovered_box_stroke_color = 2131034295;
			
			// aapt resource value: 0x7F0500B8
			public const int notification_action_color_filter = 2131034296;
			
			// aapt resource value: 0x7F0500B9
			public const int notification_icon_bg_color = 2131034297;
			
			// aapt resource value: 0x7F0500BA
			public const int notification_material_background_media_default_color = 2131034298;
			
			// aapt resource value: 0x7F0500BB
			public const int preference_fallback_accent_color = 2131034299;
			
			// aapt resource value: 0x7F0500BC
			public const int primary_dark_material_dark = 2131034300;
			
			// aapt resource value: 0x7F0500BD
			public const int primary_dark_material_light = 2131034301;
			
			// aapt resource value: 0x7F0500BE
			public const int primary_material_dark = 2131034302;
			
			// aapt resource value: 0x7F0500BF
			public const int primary_material_light = 2131034303;
			
			// aapt resource value: 0x7F0500C0
			public const int primary_text_default_material_dark = 2131034304;
			
			// aapt resource value: 0x7F0500C1
			public const int primary_text_default_material_light = 2131034305;
			
			// aapt resource value: 0x7F0500C2
			public const int primary_text_disabled_material_dark = 2131034306;
			
			// aapt resource value: 0x7F0500C3
			public const int primary_text_disabled_material_light = 2131034307;
			
			// aapt resource value: 0x7F0500C4
			public const int radiobutton_themeable_attribute_color = 2131034308;
			
			// aapt resource value: 0x7F0500C5
			public const int ripple_material_dark = 2131034309;
			
			// aapt resource value: 0x7F0500C6
			public const int ripple_material_light = 2131034310;
			
			// aapt resource value: 0x7F0500C7
			public const int secondary_text_default_material_dark = 2131034311;
			
			// aapt resource value: 0x7F0500C8
			public const int secondary_text_default_material_light = 2131034312;
			
			// aapt resource value: 0x7F0500C9
			public const int secondary_text_disabled_material_dark = 2131034313;
			
			// aapt resource value: 0x7F0500CA
			public const int secondary_text_disabled_material_light = 2131034314;
			
			// aapt resource value: 0x7F0500CB
			public const int switch_thumb_disabled_material_dark = 2131034315;
			
			// aapt resource value: 0x7F0500CC
			public const int switch_thumb_disabled_material_light = 2131034316;
			
			// aapt resource value: 0x7F0500CD
			public const int switch_thumb_material_dark = 2131034317;
			
			// aapt resource value: 0x7F0500CE
			public const int switch_thumb_material_light = 2131034318;
			
			// aapt resource value: 0x7F0500CF
			public const int switch_thumb_normal_material_dark = 2131034319;
			
			// aapt resource value: 0x7F0500D0
			public const int switch_thumb_normal_material_light = 2131034320;
			
			// aapt resource value: 0x7F0500D1
			public const int test_mtrl_calendar_day = 2131034321;
			
			// aapt resource value: 0x7F0500D2
			public const int test_mtrl_calendar_day_selected = 2131034322;
			
			// aapt resource value: 0x7F0500D3
			public const int tooltip_background_dark = 2131034323;
			
			// aapt resource value: 0x7F0500D4
			public const int tooltip_background_light = 2131034324;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
	}
}
#pragma warning restore 1591
