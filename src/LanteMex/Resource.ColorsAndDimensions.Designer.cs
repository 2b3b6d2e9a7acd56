#pragma warning disable 1591

namespace LanteMex {
	
	
	/// <summary>
	///  Auto-generated Xamarin Designer class
	/// </summary>
	public partial class Resource {
		
		public partial class Color {
			public const int Grey = 2131427399;

			public const int LightGray = 2131427400;

			public const int abc_background_cache_hint_selector_material_dark = 2131427690;

			public const int abc_background_cache_hint_selector_material_light = 2131427691;

			public const int abc_btn_colored_borderless_text_material = 2131427692;

			public const int abc_btn_colored_text_material = 2131427693;

			public const int abc_color_highlight_material = 2131427694;

			public const int abc_hint_foreground_material_dark = 2131427695;

			public const int abc_hint_foreground_material_light = 2131427696;

			public const int abc_input_method_navigation_guard = 2131427329;

			public const int abc_primary_text_disable_only_material_dark = 2131427697;

			public const int abc_primary_text_disable_only_material_light = 2131427698;

			public const int abc_primary_text_material_dark = 2131427699;

			public const int abc_primary_text_material_light = 2131427700;

			public const int abc_search_url_text = 2131427701;

			public const int abc_search_url_text_normal = 2131427330;

			public const int abc_search_url_text_pressed = 2131427331;

			public const int abc_search_url_text_selected = 2131427332;

			public const int abc_secondary_text_material_dark = 2131427702;

			public const int abc_secondary_text_material_light = 2131427703;

			public const int abc_tint_btn_checkable = 2131427704;

			public const int abc_tint_default = 2131427705;

			public const int abc_tint_edittext = 2131427706;

			public const int abc_tint_seek_thumb = 2131427707;

			public const int abc_tint_spinner = 2131427708;

			public const int abc_tint_switch_thumb = 2131427709;

			public const int abc_tint_switch_track = 2131427710;

			public const int accent_material_dark = 2131427333;

			public const int accent_material_light = 2131427334;

			public const int actionbar_bg = 2131427390;

			public const int article_read = 2131427406;

			public const int article_unread = 2131427407;

			public const int background_floating_material_dark = 2131427335;

			public const int background_floating_material_light = 2131427336;

			public const int background_material_dark = 2131427337;

			public const int background_material_light = 2131427338;

			public const int black = 2131427397;

			public const int bright_foreground_disabled_material_dark = 2131427339;

			public const int bright_foreground_disabled_material_light = 2131427340;

			public const int bright_foreground_inverse_material_dark = 2131427341;

			public const int bright_foreground_inverse_material_light = 2131427342;

			public const int bright_foreground_material_dark = 2131427343;

			public const int bright_foreground_material_light = 2131427344;

			public const int button_material_dark = 2131427345;

			public const int button_material_light = 2131427346;

			public const int color1 = 2131427393;

			public const int color2 = 2131427394;

			public const int colorAccent = 2131427389;

			public const int colorPrimary = 2131427387;

			public const int colorPrimaryDark = 2131427388;

			public const int dark_blue = 2131427405;

			public const int dark_grey = 2131427404;

			public const int dark_slate_gray = 2131427418;

			public const int dim_foreground_disabled_material_dark = 2131427347;

			public const int dim_foreground_disabled_material_light = 2131427348;

			public const int dim_foreground_material_dark = 2131427349;

			public const int dim_foreground_material_light = 2131427350;

			public const int divider = 2131427431;

			public const int feed_item_selected = 2131427391;

			public const int feed_list_background = 2131427401;

			public const int feed_list_category = 2131427402;

			public const int feed_list_item_text = 2131427403;

			public const int foreground_material_dark = 2131427351;

			public const int foreground_material_light = 2131427352;

			public const int gray_1 = 2131427420;

			public const int gray_2 = 2131427419;

			public const int highlighted_text_material_dark = 2131427353;

			public const int highlighted_text_material_light = 2131427354;

			public const int list_selected_bg = 2131427408;

			public const int material_blue_grey_800 = 2131427355;

			public const int material_blue_grey_900 = 2131427356;

			public const int material_blue_grey_950 = 2131427357;

			public const int material_deep_teal_200 = 2131427358;

			public const int material_deep_teal_500 = 2131427359;

			public const int material_grey_100 = 2131427360;

			public const int material_grey_300 = 2131427361;

			public const int material_grey_50 = 2131427362;

			public const int material_grey_600 = 2131427363;

			public const int material_grey_800 = 2131427364;

			public const int material_grey_850 = 2131427365;

			public const int material_grey_900 = 2131427366;

			public const int md_amber_100 = 2131427617;

			public const int md_amber_200 = 2131427618;

			public const int md_amber_300 = 2131427619;

			public const int md_amber_400 = 2131427620;

			public const int md_amber_50 = 2131427616;

			public const int md_amber_500 = 2131427621;

			public const int md_amber_600 = 2131427622;

			public const int md_amber_700 = 2131427623;

			public const int md_amber_800 = 2131427624;

			public const int md_amber_900 = 2131427625;

			public const int md_amber_a100 = 2131427626;

			public const int md_amber_a200 = 2131427627;

			public const int md_amber_a400 = 2131427628;

			public const int md_amber_a700 = 2131427629;

			public const int md_black = 2131427678;

			public const int md_blue_100 = 2131427504;

			public const int md_blue_200 = 2131427505;

			public const int md_blue_300 = 2131427506;

			public const int md_blue_400 = 2131427507;

			public const int md_blue_50 = 2131427503;

			public const int md_blue_500 = 2131427508;

			public const int md_blue_600 = 2131427509;

			public const int md_blue_700 = 2131427510;

			public const int md_blue_800 = 2131427511;

			public const int md_blue_900 = 2131427512;

			public const int md_blue_a100 = 2131427513;

			public const int md_blue_a200 = 2131427514;

			public const int md_blue_a400 = 2131427515;

			public const int md_blue_a700 = 2131427516;

			public const int md_blue_grey_100 = 2131427681;

			public const int md_blue_grey_200 = 2131427682;

			public const int md_blue_grey_300 = 2131427683;

			public const int md_blue_grey_400 = 2131427684;

			public const int md_blue_grey_50 = 2131427680;

			public const int md_blue_grey_500 = 2131427685;

			public const int md_blue_grey_600 = 2131427686;

			public const int md_blue_grey_700 = 2131427687;

			public const int md_blue_grey_800 = 2131427688;

			public const int md_blue_grey_900 = 2131427689;

			public const int md_brown_100 = 2131427659;

			public const int md_brown_200 = 2131427660;

			public const int md_brown_300 = 2131427661;

			public const int md_brown_400 = 2131427662;

			public const int md_brown_50 = 2131427658;

			public const int md_brown_500 = 2131427663;

			public const int md_brown_600 = 2131427664;

			public const int md_brown_700 = 2131427665;

			public const int md_brown_800 = 2131427666;

			public const int md_brown_900 = 2131427667;

			public const int md_cyan_100 = 2131427533;

			public const int md_cyan_200 = 2131427534;

			public const int md_cyan_300 = 2131427535;

			public const int md_cyan_400 = 2131427536;

			public const int md_cyan_50 = 2131427532;

			public const int md_cyan_500 = 2131427537;

			public const int md_cyan_600 = 2131427538;

			public const int md_cyan_700 = 2131427539;

			public const int md_cyan_800 = 2131427540;

			public const int md_cyan_900 = 2131427541;

			public const int md_cyan_a100 = 2131427542;

			public const int md_cyan_a200 = 2131427543;

			public const int md_cyan_a400 = 2131427544;

			public const int md_cyan_a700 = 2131427545;

			public const int md_deep_orange_100 = 2131427645;

			public const int md_deep_orange_200 = 2131427646;

			public const int md_deep_orange_300 = 2131427647;

			public const int md_deep_orange_400 = 2131427648;

			public const int md_deep_orange_50 = 2131427644;

			public const int md_deep_orange_500 = 2131427649;

			public const int md_deep_orange_600 = 2131427650;

			public const int md_deep_orange_700 = 2131427651;

			public const int md_deep_orange_800 = 2131427652;

			public const int md_deep_orange_900 = 2131427653;

			public const int md_deep_orange_a100 = 2131427654;

			public const int md_deep_orange_a200 = 2131427655;

			public const int md_deep_orange_a400 = 2131427656;

			public const int md_deep_orange_a700 = 2131427657;

			public const int md_deep_purple_100 = 2131427476;

			public const int md_deep_purple_200 = 2131427477;

			public const int md_deep_purple_300 = 2131427478;

			public const int md_deep_purple_400 = 2131427479;

			public const int md_deep_purple_50 = 2131427475;

			public const int md_deep_purple_500 = 2131427480;

			public const int md_deep_purple_600 = 2131427481;

			public const int md_deep_purple_700 = 2131427482;

			public const int md_deep_purple_800 = 2131427483;

			public const int md_deep_purple_900 = 2131427484;

			public const int md_deep_purple_a100 = 2131427485;

			public const int md_deep_purple_a200 = 2131427486;

			public const int md_deep_purple_a400 = 2131427487;

			public const int md_deep_purple_a700 = 2131427488;

			public const int md_green_100 = 2131427561;

			public const int md_green_200 = 2131427562;

			public const int md_green_300 = 2131427563;

			public const int md_green_400 = 2131427564;

			public const int md_green_50 = 2131427560;

			public const int md_green_500 = 2131427565;

			public const int md_green_600 = 2131427566;

			public const int md_green_700 = 2131427567;

			public const int md_green_800 = 2131427568;

			public const int md_green_900 = 2131427569;

			public const int md_green_a100 = 2131427570;

			public const int md_green_a200 = 2131427571;

			public const int md_green_a400 = 2131427572;

			public const int md_green_a700 = 2131427573;

			public const int md_grey_100 = 2131427669;

			public const int md_grey_200 = 2131427670;

			public const int md_grey_300 = 2131427671;

			public const int md_grey_400 = 2131427672;

			public const int md_grey_50 = 2131427668;

			public const int md_grey_500 = 2131427673;

			public const int md_grey_600 = 2131427674;

			public const int md_grey_700 = 2131427675;

			public const int md_grey_800 = 2131427676;

			public const int md_grey_900 = 2131427677;

			public const int md_indigo_100 = 2131427490;

			public const int md_indigo_200 = 2131427491;

			public const int md_indigo_300 = 2131427492;

			public const int md_indigo_400 = 2131427493;

			public const int md_indigo_50 = 2131427489;

			public const int md_indigo_500 = 2131427494;

			public const int md_indigo_600 = 2131427495;

			public const int md_indigo_700 = 2131427496;

			public const int md_indigo_800 = 2131427497;

			public const int md_indigo_900 = 2131427498;

			public const int md_indigo_a100 = 2131427499;

			public const int md_indigo_a200 = 2131427500;

			public const int md_indigo_a400 = 2131427501;

			public const int md_indigo_a700 = 2131427502;

			public const int md_light_blue_100 = 2131427519;

			public const int md_light_blue_200 = 2131427520;

			public const int md_light_blue_300 = 2131427521;

			public const int md_light_blue_400 = 2131427522;

			public const int md_light_blue_50 = 2131427518;

			public const int md_light_blue_500 = 2131427523;

			public const int md_light_blue_600 = 2131427524;

			public const int md_light_blue_700 = 2131427525;

			public const int md_light_blue_800 = 2131427526;

			public const int md_light_blue_900 = 2131427527;

			public const int md_light_blue_a100 = 2131427528;

			public const int md_light_blue_a200 = 2131427529;

			public const int md_light_blue_a400 = 2131427530;

			public const int md_light_blue_a700 = 2131427531;

			public const int md_light_green_100 = 2131427575;

			public const int md_light_green_200 = 2131427576;

			public const int md_light_green_300 = 2131427577;

			public const int md_light_green_400 = 2131427578;

			public const int md_light_green_50 = 2131427574;

			public const int md_light_green_500 = 2131427579;

			public const int md_light_green_600 = 2131427580;

			public const int md_light_green_700 = 2131427581;

			public const int md_light_green_800 = 2131427582;

			public const int md_light_green_900 = 2131427583;

			public const int md_light_green_a100 = 2131427584;

			public const int md_light_green_a200 = 2131427585;

			public const int md_light_green_a400 = 2131427586;

			public const int md_light_green_a700 = 2131427587;

			public const int md_lime_100 = 2131427589;

			public const int md_lime_200 = 2131427590;

			public const int md_lime_300 = 2131427591;

			public const int md_lime_400 = 2131427592;

			public const int md_lime_50 = 2131427588;

			public const int md_lime_500 = 2131427593;

			public const int md_lime_600 = 2131427594;

			public const int md_lime_700 = 2131427595;

			public const int md_lime_800 = 2131427596;

			public const int md_lime_900 = 2131427597;

			public const int md_lime_a100 = 2131427598;

			public const int md_lime_a200 = 2131427599;

			public const int md_lime_a400 = 2131427600;

			public const int md_lime_a700 = 2131427601;

			public const int md_orange_100 = 2131427631;

			public const int md_orange_200 = 2131427632;

			public const int md_orange_300 = 2131427633;

			public const int md_orange_400 = 2131427634;

			public const int md_orange_50 = 2131427630;

			public const int md_orange_500 = 2131427635;

			public const int md_orange_600 = 2131427636;

			public const int md_orange_700 = 2131427637;

			public const int md_orange_800 = 2131427638;

			public const int md_orange_900 = 2131427639;

			public const int md_orange_a100 = 2131427640;

			public const int md_orange_a200 = 2131427641;

			public const int md_orange_a400 = 2131427642;

			public const int md_orange_a700 = 2131427643;

			public const int md_pink_100 = 2131427448;

			public const int md_pink_200 = 2131427449;

			public const int md_pink_300 = 2131427450;

			public const int md_pink_400 = 2131427451;

			public const int md_pink_50 = 2131427447;

			public const int md_pink_500 = 2131427452;

			public const int md_pink_600 = 2131427453;

			public const int md_pink_700 = 2131427454;

			public const int md_pink_800 = 2131427455;

			public const int md_pink_900 = 2131427456;

			public const int md_pink_a100 = 2131427457;

			public const int md_pink_a200 = 2131427458;

			public const int md_pink_a400 = 2131427459;

			public const int md_pink_a700 = 2131427460;

			public const int md_purple_100 = 2131427462;

			public const int md_purple_200 = 2131427463;

			public const int md_purple_300 = 2131427464;

			public const int md_purple_400 = 2131427465;

			public const int md_purple_50 = 2131427461;

			public const int md_purple_500 = 2131427466;

			public const int md_purple_600 = 2131427467;

			public const int md_purple_700 = 2131427468;

			public const int md_purple_800 = 2131427469;

			public const int md_purple_900 = 2131427470;

			public const int md_purple_a100 = 2131427471;

			public const int md_purple_a200 = 2131427472;

			public const int md_purple_a400 = 2131427473;

			public const int md_purple_a700 = 2131427474;

			public const int md_red_100 = 2131427434;

			public const int md_red_200 = 2131427435;

			public const int md_red_300 = 2131427436;

			public const int md_red_400 = 2131427437;

			public const int md_red_50 = 2131427433;

			public const int md_red_500 = 2131427438;

			public const int md_red_600 = 2131427439;

			public const int md_red_700 = 2131427440;

			public const int md_red_800 = 2131427441;

			public const int md_red_900 = 2131427442;

			public const int md_red_a100 = 2131427443;

			public const int md_red_a200 = 2131427444;

			public const int md_red_a400 = 2131427445;

			public const int md_red_a700 = 2131427446;

			public const int md_steel_blue = 2131427517;

			public const int md_teal_100 = 2131427547;

			public const int md_teal_200 = 2131427548;

			public const int md_teal_300 = 2131427549;

			public const int md_teal_400 = 2131427550;

			public const int md_teal_50 = 2131427546;

			public const int md_teal_500 = 2131427551;

			public const int md_teal_600 = 2131427552;

			public const int md_teal_700 = 2131427553;

			public const int md_teal_800 = 2131427554;

			public const int md_teal_900 = 2131427555;

			public const int md_teal_a100 = 2131427556;

			public const int md_teal_a200 = 2131427557;

			public const int md_teal_a400 = 2131427558;

			public const int md_teal_a700 = 2131427559;

			public const int md_white = 2131427679;

			public const int md_yellow_100 = 2131427603;

			public const int md_yellow_200 = 2131427604;

			public const int md_yellow_300 = 2131427605;

			public const int md_yellow_400 = 2131427606;

			public const int md_yellow_50 = 2131427602;

			public const int md_yellow_500 = 2131427607;

			public const int md_yellow_600 = 2131427608;

			public const int md_yellow_700 = 2131427609;

			public const int md_yellow_800 = 2131427610;

			public const int md_yellow_900 = 2131427611;

			public const int md_yellow_a100 = 2131427612;

			public const int md_yellow_a200 = 2131427613;

			public const int md_yellow_a400 = 2131427614;

			public const int md_yellow_a700 = 2131427615;

			public const int notification_action_color_filter = 2131427328;

			public const int notification_icon_bg_color = 2131427367;

			public const int notification_material_background_media_default_color = 2131427368;

			public const int possible_result_points = 2131427412;

			public const int primary_dark_material_dark = 2131427369;

			public const int primary_dark_material_light = 2131427370;

			public const int primary_material_dark = 2131427371;

			public const int primary_material_light = 2131427372;

			public const int primary_text_default_material_dark = 2131427373;

			public const int primary_text_default_material_light = 2131427374;

			public const int primary_text_disabled_material_dark = 2131427375;

			public const int primary_text_disabled_material_light = 2131427376;

			public const int red = 2131427396;

			public const int result_image_border = 2131427413;

			public const int result_minor_text = 2131427414;

			public const int result_points = 2131427415;

			public const int result_text = 2131427416;

			public const int result_view = 2131427417;

			public const int ripple_material_dark = 2131427377;

			public const int ripple_material_light = 2131427378;

			public const int second_color = 2131427392;

			public const int secondary_text_default_material_dark = 2131427379;

			public const int secondary_text_default_material_light = 2131427380;

			public const int secondary_text_disabled_material_dark = 2131427381;

			public const int secondary_text_disabled_material_light = 2131427382;

			public const int switch_thumb_disabled_material_dark = 2131427383;

			public const int switch_thumb_disabled_material_light = 2131427384;

			public const int switch_thumb_material_dark = 2131427711;

			public const int switch_thumb_material_light = 2131427712;

			public const int switch_thumb_normal_material_dark = 2131427385;

			public const int switch_thumb_normal_material_light = 2131427386;

			public const int text_100 = 2131427421;

			public const int text_100_inverse = 2131427426;

			public const int text_54 = 2131427425;

			public const int text_54_inverse = 2131427430;

			public const int text_60 = 2131427424;

			public const int text_60_inverse = 2131427429;

			public const int text_80 = 2131427423;

			public const int text_80_inverse = 2131427428;

			public const int text_87 = 2131427422;

			public const int text_87_inverse = 2131427427;

			public const int transparent = 2131427432;

			public const int viewfinder_frame = 2131427409;

			public const int viewfinder_laser = 2131427410;

			public const int viewfinder_mask = 2131427411;

			public const int white = 2131427395;

			public const int whitegrey = 2131427398;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			public const int abc_action_bar_content_inset_material = 2131099663;
			
			public const int abc_action_bar_content_inset_with_nav = 2131099664;
			
			public const int abc_action_bar_default_height_material = 2131099652;
			
			public const int abc_action_bar_default_padding_end_material = 2131099665;
			
			public const int abc_action_bar_default_padding_start_material = 2131099666;
			
			public const int abc_action_bar_elevation_material = 2131099672;
			
			public const int abc_action_bar_icon_vertical_padding_material = 2131099673;
			
			public const int abc_action_bar_overflow_padding_end_material = 2131099674;
			
			public const int abc_action_bar_overflow_padding_start_material = 2131099675;
			
			public const int abc_action_bar_progress_bar_size = 2131099653;
			
			public const int abc_action_bar_stacked_max_height = 2131099676;
			
			public const int abc_action_bar_stacked_tab_max_width = 2131099677;
			
			public const int abc_action_bar_subtitle_bottom_margin_material = 2131099678;
			
			public const int abc_action_bar_subtitle_top_margin_material = 2131099679;
			
			public const int abc_action_button_min_height_material = 2131099680;
			
			public const int abc_action_button_min_width_material = 2131099681;
			
			public const int abc_action_button_min_width_overflow_material = 2131099682;
			
			public const int abc_alert_dialog_button_bar_height = 2131099651;
			
			public const int abc_button_inset_horizontal_material = 2131099683;
			
			public const int abc_button_inset_vertical_material = 2131099684;
			
			public const int abc_button_padding_horizontal_material = 2131099685;
			
			public const int abc_button_padding_vertical_material = 2131099686;
			
			public const int abc_cascading_menus_min_smallest_width = 2131099687;
			
			public const int abc_config_prefDialogWidth = 2131099656;
			
			public const int abc_control_corner_material = 2131099688;
			
			public const int abc_control_inset_material = 2131099689;
			
			public const int abc_control_padding_material = 2131099690;
			
			public const int abc_dialog_fixed_height_major = 2131099657;
			
			public const int abc_dialog_fixed_height_minor = 2131099658;
			
			public const int abc_dialog_fixed_width_major = 2131099659;
			
			public const int abc_dialog_fixed_width_minor = 2131099660;
			
			public const int abc_dialog_list_padding_bottom_no_buttons = 2131099691;
			
			public const int abc_dialog_list_padding_top_no_title = 2131099692;
			
			public const int abc_dialog_min_width_major = 2131099661;
			
			public const int abc_dialog_min_width_minor = 2131099662;
			
			public const int abc_dialog_padding_material = 2131099693;
			
			public const int abc_dialog_padding_top_material = 2131099694;
			
			public const int abc_dialog_title_divider_material = 2131099695;
			
			public const int abc_disabled_alpha_material_dark = 2131099696;
			
			public const int abc_disabled_alpha_material_light = 2131099697;
			
			public const int abc_dropdownitem_icon_width = 2131099698;
			
			public const int abc_dropdownitem_text_padding_left = 2131099699;
			
			public const int abc_dropdownitem_text_padding_right = 2131099700;
			
			public const int abc_edit_text_inset_bottom_material = 2131099701;
			
			public const int abc_edit_text_inset_horizontal_material = 2131099702;
			
			public const int abc_edit_text_inset_top_material = 2131099703;
			
			public const int abc_floating_window_z = 2131099704;
			
			public const int abc_list_item_padding_horizontal_material = 2131099705;
			
			public const int abc_panel_menu_list_width = 2131099706;
			
			public const int abc_progress_bar_height_material = 2131099707;
			
			public const int abc_search_view_preferred_height = 2131099708;
			
			public const int abc_search_view_preferred_width = 2131099709;
			
			public const int abc_seekbar_track_background_height_material = 2131099710;
			
			public const int abc_seekbar_track_progress_height_material = 2131099711;
			
			public const int abc_select_dialog_padding_start_material = 2131099712;
			
			public const int abc_switch_padding = 2131099668;
			
			public const int abc_text_size_body_1_material = 2131099713;
			
			public const int abc_text_size_body_2_material = 2131099714;
			
			public const int abc_text_size_button_material = 2131099715;
			
			public const int abc_text_size_caption_material = 2131099716;
			
			public const int abc_text_size_display_1_material = 2131099717;
			
			public const int abc_text_size_display_2_material = 2131099718;
			
			public const int abc_text_size_display_3_material = 2131099719;
			
			public const int abc_text_size_display_4_material = 2131099720;
			
			public const int abc_text_size_headline_material = 2131099721;
			
			public const int abc_text_size_large_material = 2131099722;
			
			public const int abc_text_size_medium_material = 2131099723;
			
			public const int abc_text_size_menu_header_material = 2131099724;
			
			public const int abc_text_size_menu_material = 2131099725;
			
			public const int abc_text_size_small_material = 2131099726;
			
			public const int abc_text_size_subhead_material = 2131099727;
			
			public const int abc_text_size_subtitle_material_toolbar = 2131099654;
			
			public const int abc_text_size_title_material = 2131099728;
			
			public const int abc_text_size_title_material_toolbar = 2131099655;
			
			public const int disabled_alpha_material_dark = 2131099729;
			
			public const int disabled_alpha_material_light = 2131099730;
			
			public const int highlight_alpha_material_colored = 2131099731;
			
			public const int highlight_alpha_material_dark = 2131099732;
			
			public const int highlight_alpha_material_light = 2131099733;
			
			public const int hint_alpha_material_dark = 2131099734;
			
			public const int hint_alpha_material_light = 2131099735;
			
			public const int hint_pressed_alpha_material_dark = 2131099736;
			
			public const int hint_pressed_alpha_material_light = 2131099737;
			
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131099648;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131099649;

			public const int item_touch_helper_swipe_escape_velocity = 2131099650;

			public const int notification_action_icon_size = 2131099738;

			public const int notification_action_text_size = 2131099739;

			public const int notification_big_circle_margin = 2131099740;

			public const int notification_content_margin_start = 2131099669;

			public const int notification_large_icon_height = 2131099741;

			public const int notification_large_icon_width = 2131099742;

			public const int notification_main_column_padding_top = 2131099670;

			public const int notification_media_narrow_margin = 2131099671;

			public const int notification_right_icon_size = 2131099743;

			public const int notification_right_side_padding_top = 2131099667;

			public const int notification_small_icon_background_padding = 2131099744;

			public const int notification_small_icon_size_as_large = 2131099745;

			public const int notification_subtext_size = 2131099746;

			public const int notification_top_pad = 2131099747;

			public const int notification_top_pad_large_text = 2131099748;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
	}
}
#pragma warning restore 1591
