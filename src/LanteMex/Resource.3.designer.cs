#pragma warning disable 1591

namespace LanteMex {
	
	
    public partial class Resource {
        
        public class Drawable {
            
            public const int abc_ab_share_pack_mtrl_alpha = 2130837504;
            
            public const int abc_action_bar_item_background_material = 2130837505;
            
            public const int abc_btn_borderless_material = 2130837506;
            
            public const int abc_btn_check_material = 2130837507;
            
            public const int abc_btn_check_to_on_mtrl_000 = 2130837508;
            
            public const int abc_btn_check_to_on_mtrl_015 = 2130837509;
            
            public const int abc_btn_colored_material = 2130837510;
            
            public const int abc_btn_default_mtrl_shape = 2130837511;
            
            public const int abc_btn_radio_material = 2130837512;
            
            public const int abc_btn_radio_to_on_mtrl_000 = 2130837513;
            
            public const int abc_btn_radio_to_on_mtrl_015 = 2130837514;
            
            public const int abc_btn_switch_to_on_mtrl_00001 = 2130837515;
            
            public const int abc_btn_switch_to_on_mtrl_00012 = 2130837516;
            
            public const int abc_cab_background_internal_bg = 2130837517;
            
            public const int abc_cab_background_top_material = 2130837518;
            
            public const int abc_cab_background_top_mtrl_alpha = 2130837519;
            
            public const int abc_control_background_material = 2130837520;
            
            public const int abc_dialog_material_background = 2130837521;
            
            public const int abc_edit_text_material = 2130837522;
            
            public const int abc_ic_ab_back_material = 2130837523;
            
            public const int abc_ic_arrow_drop_right_black_24dp = 2130837524;
            
            public const int abc_ic_clear_material = 2130837525;
            
            public const int abc_ic_commit_search_api_mtrl_alpha = 2130837526;
            
            public const int abc_ic_go_search_api_material = 2130837527;
            
            public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837528;
            
            public const int abc_ic_menu_cut_mtrl_alpha = 2130837529;
            
            public const int abc_ic_menu_overflow_material = 2130837530;
            
            public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837531;
            
            public const int abc_ic_menu_selectall_mtrl_alpha = 2130837532;
            
            public const int abc_ic_menu_share_mtrl_alpha = 2130837533;
            
            public const int abc_ic_search_api_material = 2130837534;
            
            public const int abc_ic_star_black_16dp = 2130837535;
            
            public const int abc_ic_star_black_36dp = 2130837536;
            
            public const int abc_ic_star_black_48dp = 2130837537;
            
            public const int abc_ic_star_half_black_16dp = 2130837538;
            
            public const int abc_ic_star_half_black_36dp = 2130837539;
            
            public const int abc_ic_star_half_black_48dp = 2130837540;
            
            public const int abc_ic_voice_search_api_material = 2130837541;
            
            public const int abc_item_background_holo_dark = 2130837542;
            
            public const int abc_item_background_holo_light = 2130837543;
            
            public const int abc_list_divider_mtrl_alpha = 2130837544;
            
            public const int abc_list_focused_holo = 2130837545;
            
            public const int abc_list_longpressed_holo = 2130837546;
            
            public const int abc_list_pressed_holo_dark = 2130837547;
            
            public const int abc_list_pressed_holo_light = 2130837548;
            
            public const int abc_list_selector_background_transition_holo_dark = 2130837549;
            
            public const int abc_list_selector_background_transition_holo_light = 2130837550;
            
            public const int abc_list_selector_disabled_holo_dark = 2130837551;
            
            public const int abc_list_selector_disabled_holo_light = 2130837552;
            
            public const int abc_list_selector_holo_dark = 2130837553;
            
            public const int abc_list_selector_holo_light = 2130837554;
            
            public const int abc_menu_hardkey_panel_mtrl_mult = 2130837555;
            
            public const int abc_popup_background_mtrl_mult = 2130837556;
            
            public const int abc_ratingbar_indicator_material = 2130837557;
            
            public const int abc_ratingbar_material = 2130837558;
            
            public const int abc_ratingbar_small_material = 2130837559;
            
            public const int abc_scrubber_control_off_mtrl_alpha = 2130837560;
            
            public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837561;
            
            public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837562;
            
            public const int abc_scrubber_primary_mtrl_alpha = 2130837563;
            
            public const int abc_scrubber_track_mtrl_alpha = 2130837564;
            
            public const int abc_seekbar_thumb_material = 2130837565;
            
            public const int abc_seekbar_tick_mark_material = 2130837566;
            
            public const int abc_seekbar_track_material = 2130837567;
            
            public const int abc_spinner_mtrl_am_alpha = 2130837568;
            
            public const int abc_spinner_textfield_background_material = 2130837569;
            
            public const int abc_switch_thumb_material = 2130837570;
            
            public const int abc_switch_track_mtrl_alpha = 2130837571;
            
            public const int abc_tab_indicator_material = 2130837572;
            
            public const int abc_tab_indicator_mtrl_alpha = 2130837573;
            
            public const int abc_text_cursor_material = 2130837574;
            
            public const int abc_text_select_handle_left_mtrl_dark = 2130837575;
            
            public const int abc_text_select_handle_left_mtrl_light = 2130837576;
            
            public const int abc_text_select_handle_middle_mtrl_dark = 2130837577;
            
            public const int abc_text_select_handle_middle_mtrl_light = 2130837578;
            
            public const int abc_text_select_handle_right_mtrl_dark = 2130837579;
            
            public const int abc_text_select_handle_right_mtrl_light = 2130837580;
            
            public const int abc_textfield_activated_mtrl_alpha = 2130837581;
            
            public const int abc_textfield_default_mtrl_alpha = 2130837582;
            
            public const int abc_textfield_search_activated_mtrl_alpha = 2130837583;
            
            public const int abc_textfield_search_default_mtrl_alpha = 2130837584;
            
            public const int abc_textfield_search_material = 2130837585;
            
            public const int abc_vector_test = 2130837586;
            
            public const int bg_bottom_left_action_button = 2130837587;
            
            public const int bg_check_box = 2130837588;
            
            public const int bg_edit_text = 2130837589;
            
            public const int bg_list_article = 2130837590;
            
            public const int bg_menu_button = 2130837591;
            
            public const int bg_menu_button_normal = 2130837592;
            
            public const int bg_menu_button_pressed = 2130837593;
            
            public const int empty_image = 2130837594;
            
            public const int feed_category_grid_selector = 2130837595;
            
            public const int focused_application_background_static = 2130837596;
            
            public const int grabber = 2130837597;
            
            public const int ic_action_checked = 2130837598;
            
            public const int ic_action_refresh = 2130837599;
            
            public const int ic_action_refresh_white = 2130837600;
            
            public const int ic_action_save = 2130837601;
            
            public const int ic_action_settings = 2130837602;
            
            public const int ic_action_uncheck = 2130837603;
            
            public const int ic_action_view_as_grid = 2130837604;
            
            public const int ic_add_feed_category = 2130837605;
            
            public const int ic_circular_overflow_dark = 2130837606;
            
            public const int ic_download = 2130837607;
            
            public const int ic_launcher = 2130837608;
            
            public const int ic_menu_favorite = 2130837609;
            
            public const int ic_menu_moreoverflow_card_dark_normal = 2130837610;
            
            public const int ic_menu_search_article = 2130837611;
            
            public const int ic_menu_unread = 2130837612;
            
            public const int ic_nav_bar_font_decrease = 2130837613;
            
            public const int ic_nav_bar_font_increase = 2130837614;
            
            public const int ic_nav_bar_next = 2130837615;
            
            public const int ic_nav_bar_prev = 2130837616;
            
            public const int ic_ok_white_disabled_18dp = 2130837617;
            
            public const int ic_readed_flag = 2130837618;
            
            public const int ic_round_checked = 2130837619;
            
            public const int ic_round_uncheck = 2130837620;
            
            public const int ic_rss = 2130837621;
            
            public const int ic_rss_feed = 2130837622;
            
            public const int ic_search_add = 2130837623;
            
            public const int Icon = 2130837624;
            
            public const int notification_action_background = 2130837625;
            
            public const int notification_bg = 2130837626;
            
            public const int notification_bg_low = 2130837627;
            
            public const int notification_bg_low_normal = 2130837628;
            
            public const int notification_bg_low_pressed = 2130837629;
            
            public const int notification_bg_normal = 2130837630;
            
            public const int notification_bg_normal_pressed = 2130837631;
            
            public const int notification_icon_background = 2130837632;
            
            public const int notification_template_icon_bg = 2130837638;
            
            public const int notification_template_icon_low_bg = 2130837639;
            
            public const int notification_tile_bg = 2130837633;
            
            public const int notify_panel_notification_icon_bg = 2130837634;
            
            public const int pressed_application_background_static = 2130837635;
            
            public const int selector_card_menu = 2130837636;
            
            public const int selector_list_holo = 2130837637;
            
            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable()
            {
            }
        }
        
        public class Id {
            
            public const int action0 = 2131165333;
            
            public const int action_bar = 2131165260;
            
            public const int action_bar_activity_content = 2131165185;
            
            public const int action_bar_container = 2131165259;
            
            public const int action_bar_root = 2131165255;
            
            public const int action_bar_spinner = 2131165186;
            
            public const int action_bar_subtitle = 2131165226;
            
            public const int action_bar_title = 2131165225;
            
            public const int action_button = 2131165305;
            
            public const int action_container = 2131165330;
            
            public const int action_context_bar = 2131165261;
            
            public const int action_divider = 2131165337;
            
            public const int action_image = 2131165331;
            
            public const int action_menu_divider = 2131165187;
            
            public const int action_menu_presenter = 2131165188;
            
            public const int action_mode_bar = 2131165257;
            
            public const int action_mode_bar_stub = 2131165256;
            
            public const int action_mode_close_button = 2131165227;
            
            public const int action_text = 2131165332;
            
            public const int actions = 2131165346;
            
            public const int activity_chooser_view_content = 2131165228;
            
            public const int add = 2131165204;
            
            public const int add_feeds = 2131165366;
            
            public const int alertTitle = 2131165248;
            
            public const int always = 2131165214;
            
            public const int articl_thumbnail_layout = 2131165311;
            
            public const int articl_video_download = 2131165317;
            
            public const int articleActivityContainer = 2131165286;
            
            public const int articleFragment = 2131165287;
            
            public const int article_download_video = 2131165318;
            
            public const int article_publish_date = 2131165315;
            
            public const int article_readed_flag = 2131165319;
            
            public const int article_subtitle = 2131165316;
            
            public const int article_thumbnail = 2131165312;
            
            public const int article_title = 2131165314;
            
            public const int article_video_mark = 2131165313;
            
            public const int beginning = 2131165211;
            
            public const int bottom = 2131165219;
            
            public const int btn_add_feed_category = 2131165289;
            
            public const int btn_select_template = 2131165293;
            
            public const int buttonPanel = 2131165235;
            
            public const int cancel_action = 2131165334;
            
            public const int categoryList = 2131165299;
            
            public const int checkbox = 2131165251;
            
            public const int chronometer = 2131165342;
            
            public const int collapseActionView = 2131165215;
            
            public const int contentPanel = 2131165238;
            
            public const int content_frame = 2131165301;
            
            public const int content_view_image = 2131165353;
            
            public const int custom = 2131165245;
            
            public const int customPanel = 2131165244;
            
            public const int decor_content_parent = 2131165258;
            
            public const int default_activity_button = 2131165231;
            
            public const int disableHome = 2131165197;
            
            public const int divider = 2131165308;
            
            public const int download_view_progress = 2131165355;
            
            public const int download_view_text1 = 2131165354;
            
            public const int drawer_layout = 2131165323;
            
            public const int edit_query = 2131165262;
            
            public const int end = 2131165212;
            
            public const int end_padder = 2131165352;
            
            public const int expand_activities_button = 2131165229;
            
            public const int expanded_menu = 2131165250;
            
            public const int feedList = 2131165300;
            
            public const int feed_article_life_time = 2131165295;
            
            public const int feed_category = 2131165288;
            
            public const int feed_display_template = 2131165292;
            
            public const int feed_download_limit = 2131165294;
            
            public const int feed_list = 2131165307;
            
            public const int feed_list_mode = 2131165297;
            
            public const int feed_title = 2131165290;
            
            public const int feed_url = 2131165291;
            
            public const int fling = 2131165221;
            
            public const int grabber = 2131165298;
            
            public const int grid = 2131165303;
            
            public const int home = 2131165189;
            
            public const int homeAsUp = 2131165198;
            
            public const int icon = 2131165233;
            
            public const int icon_group = 2131165347;
            
            public const int ifRoom = 2131165216;
            
            public const int image = 2131165230;
            
            public const int imgButtonRefresh = 2131165329;
            
            public const int imgButtonSettings = 2131165328;
            
            public const int imgButtonThemeColor = 2131165327;
            
            public const int imgColor = 2131165320;
            
            public const int imgSelected = 2131165321;
            
            public const int info = 2131165343;
            
            public const int item_cb = 2131165310;
            
            public const int item_touch_helper_previous_elevation = 2131165184;
            
            public const int line1 = 2131165348;
            
            public const int line3 = 2131165350;
            
            public const int list = 2131165306;
            
            public const int listMode = 2131165194;
            
            public const int list_item = 2131165232;
            
            public const int main_layout = 2131165322;
            
            public const int media_actions = 2131165336;
            
            public const int menu_add = 2131165357;
            
            public const int menu_add_feed_by_url = 2131165369;
            
            public const int menu_add_feed_recommend = 2131165367;
            
            public const int menu_add_feed_search = 2131165368;
            
            public const int menu_bar_bottom = 2131165326;
            
            public const int menu_clear_all_data = 2131165371;
            
            public const int menu_decrease_content_font_size = 2131165362;
            
            public const int menu_decrease_title_font_size = 2131165360;
            
            public const int menu_digester = 2131165365;
            
            public const int menu_frame = 2131165325;
            
            public const int menu_full_screen = 2131165364;
            
            public const int menu_increase_content_font_size = 2131165361;
            
            public const int menu_increase_title_font_size = 2131165359;
            
            public const int menu_night_node = 2131165363;
            
            public const int menu_push_to_kindle = 2131165373;
            
            public const int menu_refreshFeeds = 2131165374;
            
            public const int menu_save = 2131165356;
            
            public const int menu_settings = 2131165370;
            
            public const int menu_share = 2131165358;
            
            public const int menu_theme_color = 2131165372;
            
            public const int middle = 2131165213;
            
            public const int multiply = 2131165205;
            
            public const int never = 2131165217;
            
            public const int none = 2131165199;
            
            public const int normal = 2131165195;
            
            public const int notification_background = 2131165345;
            
            public const int notification_main_column = 2131165339;
            
            public const int notification_main_column_container = 2131165338;
            
            public const int parentPanel = 2131165237;
            
            public const int progress_circular = 2131165190;
            
            public const int progress_horizontal = 2131165191;
            
            public const int radio = 2131165253;
            
            public const int right_icon = 2131165344;
            
            public const int right_side = 2131165340;
            
            public const int screen = 2131165206;
            
            public const int scrollIndicatorDown = 2131165243;
            
            public const int scrollIndicatorUp = 2131165239;
            
            public const int scrollView = 2131165240;
            
            public const int search_badge = 2131165264;
            
            public const int search_bar = 2131165263;
            
            public const int search_button = 2131165265;
            
            public const int search_close_btn = 2131165270;
            
            public const int search_edit_frame = 2131165266;
            
            public const int search_go_btn = 2131165272;
            
            public const int search_mag_icon = 2131165267;
            
            public const int search_plate = 2131165268;
            
            public const int search_src_text = 2131165269;
            
            public const int search_voice_btn = 2131165273;
            
            public const int select_dialog_listview = 2131165274;
            
            public const int shortcut = 2131165252;
            
            public const int showCustom = 2131165200;
            
            public const int showHome = 2131165201;
            
            public const int showTitle = 2131165202;
            
            public const int slide = 2131165222;
            
            public const int slideLeft = 2131165223;
            
            public const int slideRight = 2131165224;
            
            public const int smart_digest = 2131165296;
            
            public const int spacer = 2131165236;
            
            public const int split_action_bar = 2131165192;
            
            public const int spnEncoding = 2131165281;
            
            public const int spnUserAgent = 2131165279;
            
            public const int src_atop = 2131165207;
            
            public const int src_in = 2131165208;
            
            public const int src_over = 2131165209;
            
            public const int status_bar_latest_event_content = 2131165335;
            
            public const int submenuarrow = 2131165254;
            
            public const int submit_area = 2131165271;
            
            public const int tabMode = 2131165196;
            
            public const int text = 2131165351;
            
            public const int text2 = 2131165349;
            
            public const int textSpacerNoButtons = 2131165242;
            
            public const int textSpacerNoTitle = 2131165241;
            
            public const int textView3 = 2131165277;
            
            public const int textView4 = 2131165284;
            
            public const int thumbImage = 2131165309;
            
            public const int time = 2131165341;
            
            public const int title = 2131165234;
            
            public const int titleDividerNoCustom = 2131165249;
            
            public const int title_template = 2131165247;
            
            public const int toolbar = 2131165275;
            
            public const int top = 2131165220;
            
            public const int topPanel = 2131165246;
            
            public const int txtContentPattern = 2131165282;
            
            public const int txtDescription = 2131165278;
            
            public const int txtImageCaptionPattern = 2131165285;
            
            public const int txtImageUrlPattern = 2131165283;
            
            public const int txtName = 2131165276;
            
            public const int txtUserAgent = 2131165280;
            
            public const int ui_layout = 2131165324;
            
            public const int up = 2131165193;
            
            public const int useLogo = 2131165203;
            
            public const int version = 2131165302;
            
            public const int viewPager = 2131165304;
            
            public const int withText = 2131165218;
            
            public const int wrap_content = 2131165210;
            
            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id()
            {
            }
        }
        
        public class Integer {
            
            public const int abc_config_activityDefaultDur = 2131492864;
            
            public const int abc_config_activityShortDur = 2131492865;
            
            public const int cancel_button_image_alpha = 2131492866;
            
            public const int status_bar_notification_info_maxnum = 2131492867;
            
            static Integer()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer()
            {
            }
        }
        
        public class Layout {
            
            public const int abc_action_bar_title_item = 2130903040;
            
            public const int abc_action_bar_up_container = 2130903041;
            
            public const int abc_action_bar_view_list_nav_layout = 2130903042;
            
            public const int abc_action_menu_item_layout = 2130903043;
            
            public const int abc_action_menu_layout = 2130903044;
            
            public const int abc_action_mode_bar = 2130903045;
            
            public const int abc_action_mode_close_item_material = 2130903046;
            
            public const int abc_activity_chooser_view = 2130903047;
            
            public const int abc_activity_chooser_view_list_item = 2130903048;
            
            public const int abc_alert_dialog_button_bar_material = 2130903049;
            
            public const int abc_alert_dialog_material = 2130903050;
            
            public const int abc_alert_dialog_title_material = 2130903051;
            
            public const int abc_dialog_title_material = 2130903052;
            
            public const int abc_expanded_menu_layout = 2130903053;
            
            public const int abc_list_menu_item_checkbox = 2130903054;
            
            public const int abc_list_menu_item_icon = 2130903055;
            
            public const int abc_list_menu_item_layout = 2130903056;
            
            public const int abc_list_menu_item_radio = 2130903057;
            
            public const int abc_popup_menu_header_item_layout = 2130903058;
            
            public const int abc_popup_menu_item_layout = 2130903059;
            
            public const int abc_screen_content_include = 2130903060;
            
            public const int abc_screen_simple = 2130903061;
            
            public const int abc_screen_simple_overlay_action_mode = 2130903062;
            
            public const int abc_screen_toolbar = 2130903063;
            
            public const int abc_search_dropdown_item_icons_2line = 2130903064;
            
            public const int abc_search_view = 2130903065;
            
            public const int abc_select_dialog_material = 2130903066;
            
            public const int at_ui_digester_detail = 2130903067;
            
            public const int at_ui_digester_list = 2130903068;
            
            public const int at_ui_feed_content = 2130903069;
            
            public const int at_ui_feed_content_for_navbar = 2130903070;
            
            public const int at_ui_feed_detail = 2130903071;
            
            public const int at_ui_feed_digesters = 2130903072;
            
            public const int at_ui_recommend_feed = 2130903073;
            
            public const int at_ui_setings = 2130903074;
            
            public const int at_ui_splash = 2130903075;
            
            public const int dialog_mdcolors_dialog = 2130903076;
            
            public const int fm_ui_feed_content = 2130903077;
            
            public const int fm_ui_feed_content_list = 2130903078;
            
            public const int fm_ui_feed_list = 2130903079;
            
            public const int item_digester = 2130903080;
            
            public const int item_digester_checked = 2130903081;
            
            public const int item_feed = 2130903082;
            
            public const int item_feed_category = 2130903083;
            
            public const int item_feed_checkbox = 2130903084;
            
            public const int item_feed_chooser_category = 2130903085;
            
            public const int item_feed_content = 2130903086;
            
            public const int item_feed_content_thumbnail_view = 2130903087;
            
            public const int item_mdcolors = 2130903088;
            
            public const int Main = 2130903089;
            
            public const int notification_action = 2130903090;
            
            public const int notification_action_tombstone = 2130903091;
            
            public const int notification_media_action = 2130903092;
            
            public const int notification_media_cancel_action = 2130903093;
            
            public const int notification_template_big_media = 2130903094;
            
            public const int notification_template_big_media_custom = 2130903095;
            
            public const int notification_template_big_media_narrow = 2130903096;
            
            public const int notification_template_big_media_narrow_custom = 2130903097;
            
            public const int notification_template_custom_big = 2130903098;
            
            public const int notification_template_icon_group = 2130903099;
            
            public const int notification_template_lines_media = 2130903100;
            
            public const int notification_template_media = 2130903101;
            
            public const int notification_template_media_custom = 2130903102;
            
            public const int notification_template_part_chronometer = 2130903103;
            
            public const int notification_template_part_time = 2130903104;
            
            public const int select_dialog_item_material = 2130903105;
            
            public const int select_dialog_multichoice_material = 2130903106;
            
            public const int select_dialog_singlechoice_material = 2130903107;
            
            public const int support_simple_spinner_dropdown_item = 2130903108;
            
            public const int toolbar = 2130903109;
            
            public const int view_refresh_feeds = 2130903110;
            
            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout()
            {
            }
        }
        
        public class Menu {
            
            public const int menu_digester_detail = 2131623936;
            
            public const int menu_digester_list = 2131623937;
            
            public const int menu_feed_content = 2131623938;
            
            public const int menu_feed_detail = 2131623939;
            
            public const int menu_main = 2131623940;
            
            static Menu()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu()
            {
            }
        }
    }
}
#pragma warning restore 1591
