#pragma warning disable 1591

namespace LanteMex {
	
	
    public partial class Resource {
        
        public class Array {
            
            public const int listmode_items_array = 2131558400;
            
            static Array()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Array()
            {
            }
        }
        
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
            
            public const int ArticleFragment = 2131165375;
            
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
            
            public const int action_feed_digester = 2131165376;
            
            public const int action_image = 2131165331;
            
            public const int action_menu_divider = 2131165187;
            
            public const int action_menu_presenter = 2131165188;
            
            public const int action_mode_bar = 2131165257;
            
            public const int action_mode_bar_stub = 2131165256;
            
            public const int action_mode_close_button = 2131165227;
            
            public const int action_save_feed_detail = 2131165377;
            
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
            
            public const int articleLifeTimeSpinner = 2131165378;
            
            public const int article_download_video = 2131165318;
            
            public const int article_publish_date = 2131165315;
            
            public const int article_readed_flag = 2131165319;
            
            public const int article_subtitle = 2131165316;
            
            public const int article_thumbnail = 2131165312;
            
            public const int article_title = 2131165314;
            
            public const int article_video_mark = 2131165313;
            
            public const int beginning = 2131165211;
            
            public const int bottom = 2131165219;
            
            public const int btnAddCategory = 2131165379;
            
            public const int btn_add_feed_category = 2131165289;
            
            public const int btn_select_template = 2131165293;
            
            public const int buttonPanel = 2131165235;
            
            public const int cancel_action = 2131165334;
            
            public const int categoryList = 2131165299;
            
            public const int categorySpinner = 2131165380;
            
            public const int checkbox = 2131165251;
            
            public const int checkbox_recommended_feed = 2131165381;
            
            public const int chkSmartDigest = 2131165382;
            
            public const int chronometer = 2131165342;
            
            public const int collapseActionView = 2131165215;
            
            public const int container = 2131165383;
            
            public const int contentPanel = 2131165238;
            
            public const int content_frame = 2131165301;
            
            public const int content_view_image = 2131165353;
            
            public const int custom = 2131165245;
            
            public const int customPanel = 2131165244;
            
            public const int decor_content_parent = 2131165258;
            
            public const int default_activity_button = 2131165231;
            
            public const int disableHome = 2131165197;
            
            public const int displayTemplateEditText = 2131165384;
            
            public const int divider = 2131165308;
            
            public const int downloadLimitSpinner = 2131165385;
            
            public const int download_view_progress = 2131165355;
            
            public const int download_view_text1 = 2131165354;
            
            public const int drawer_layout = 2131165323;
            
            public const int edit_query = 2131165262;
            
            public const int end = 2131165212;
            
            public const int end_padder = 2131165352;
            
            public const int expand_activities_button = 2131165229;
            
            public const int expanded_menu = 2131165250;
            
            public const int fd_edittext_content_pattern = 2131165386;
            
            public const int fd_edittext_description = 2131165387;
            
            public const int fd_edittext_image_caption_pattern = 2131165388;
            
            public const int fd_edittext_image_url_pattern = 2131165389;
            
            public const int fd_edittext_name = 2131165390;
            
            public const int fd_edittext_user_agent = 2131165391;
            
            public const int fd_spinner_encoding = 2131165392;
            
            public const int fd_spinner_user_agent = 2131165393;
            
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
            
            public const int listModeSpinner = 2131165394;
            
            public const int list_item = 2131165232;
            
            public const int list_view_image_feed_thumb = 2131165395;
            
            public const int list_view_recommended_feed_categories = 2131165396;
            
            public const int list_view_recommended_feeds = 2131165397;
            
            public const int mVersionText = 2131165398;
            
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
            
            public const int menu_newfeed = 2131165399;
            
            public const int menu_night_node = 2131165363;
            
            public const int menu_push_to_kindle = 2131165373;
            
            public const int menu_refreshFeeds = 2131165374;
            
            public const int menu_save = 2131165356;
            
            public const int menu_settings = 2131165370;
            
            public const int menu_share = 2131165358;
            
            public const int menu_theme_color = 2131165372;
            
            public const int menuitem_save = 2131165400;
            
            public const int middle = 2131165213;
            
            public const int multiply = 2131165205;
            
            public const int nameEditText = 2131165401;
            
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
            
            public const int selectTemplateButton = 2131165402;
            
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
            
            public const int text_view_recommended_feed_title = 2131165403;
            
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
            
            public const int urlEditText = 2131165404;
            
            public const int useLogo = 2131165203;
            
            public const int version = 2131165302;
            
            public const int viewPager = 2131165304;
            
            public const int webView = 2131165405;
            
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
            
            public const int acitivty_recommended_feed = 2130903111;
            
            public const int acitivty_settings = 2130903112;
            
            public const int activity_digester_detail = 2130903113;
            
            public const int ActSplashScreen = 2130903114;
            
            public const int AddOrEditFeed = 2130903115;
            
            public const int ArticleContent = 2130903116;
            
            public const int ArticleContentNo = 2130903117;
            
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
            
            public const int DigestersLayout = 2130903118;
            
            public const int DigestersRowLayout = 2130903119;
            
            public const int FeedAndDigestersLayout = 2130903120;
            
            public const int FeedAndDigestersRowLayout = 2130903121;
            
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
            
            public const int view_recommended_feed_categories_cell = 2130903122;
            
            public const int view_recommended_feed_cell = 2130903123;
            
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
            
            public const int ListOptions = 2131623941;
            
            public const int menu_digester_detail = 2131623936;
            
            public const int menu_digester_list = 2131623937;
            
            public const int menu_feed_content = 2131623938;
            
            public const int menu_feed_detail = 2131623939;
            
            public const int menu_main = 2131623940;
            
            public const int saveFeedDetail = 2131623942;
            
            public const int taskbar_add_edit = 2131623943;
            
            static Menu()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu()
            {
            }
        }
        
        public class Styleable {
            
            public static int[] ActionBar = new int[] {
                    2130771973, 2130771975, 2130771976, 2130771977, 2130771978, 2130771979, 2130771980, 2130771981,
                    2130771982, 2130771983, 2130771984, 2130771985, 2130771986, 2130771987, 2130771988, 2130771989,
                    2130771990, 2130771991, 2130771992, 2130771993, 2130771994, 2130771995, 2130771996, 2130771997,
                    2130771998, 2130771999, 2130772000, 2130772001, 2130772063};
            
            public static int[] ActionBarLayout = new int[] {
                    16842752};
            
            public static int[] ActionMenuItemView = new int[] {
                    16842753};
            
            public static int[] ActionMenuView = new int[0];
            
            public static int[] ActionMode = new int[] {
                    2130771973, 2130771979, 2130771980, 2130771984, 2130771986, 2130772002};
            
            public static int[] ActivityChooserView = new int[] {
                    2130772003, 2130772004};
            
            public static int[] AlertDialog = new int[] {
                    16842794, 2130772005, 2130772006, 2130772007, 2130772008, 2130772009, 2130772010};
            
            public static int[] AppCompatImageView = new int[] {
                    16842754, 2130772011};
            
            public static int[] AppCompatSeekBar = new int[] {
                    16842786, 2130772012, 2130772013, 2130772014};
            
            public static int[] AppCompatTextHelper = new int[] {
                    16842755, 16842768, 16842780, 16842790, 16842798, 16842805, 16842809};
            
            public static int[] AppCompatTextView = new int[] {
                    16842755, 2130772015};
            
            public static int[] AppCompatTheme = new int[] {
                    16842756, 16842769, 2130772016, 2130772017, 2130772018, 2130772019, 2130772020, 2130772021,
                    2130772022, 2130772023, 2130772024, 2130772025, 2130772026, 2130772027, 2130772028, 2130772029,
                    2130772030, 2130772031, 2130772032, 2130772033, 2130772034, 2130772035, 2130772036, 2130772037,
                    2130772038, 2130772039, 2130772040, 2130772041, 2130772042, 2130772043, 2130772044, 2130772045,
                    2130772046, 2130772047, 2130772048, 2130772049, 2130772050, 2130772051, 2130772052, 2130772053,
                    2130772054, 2130772055, 2130772056, 2130772057, 2130772058, 2130772059, 2130772060, 2130772061,
                    2130772062, 2130772063, 2130772064, 2130772065, 2130772066, 2130772067, 2130772068, 2130772069,
                    2130772070, 2130772071, 2130772072, 2130772073, 2130772074, 2130772075, 2130772076, 2130772077,
                    2130772078, 2130772079, 2130772080, 2130772081, 2130772082, 2130772083, 2130772084, 2130772085,
                    2130772086, 2130772087, 2130772088, 2130772089, 2130772090, 2130772091, 2130772092, 2130772093,
                    2130772094, 2130772095, 2130772096, 2130772097, 2130772098, 2130772099, 2130772100, 2130772101,
                    2130772102, 2130772103, 2130772104, 2130772105, 2130772106, 2130772107, 2130772108, 2130772109,
                    2130772110, 2130772111, 2130772112, 2130772113, 2130772114, 2130772115, 2130772116, 2130772117,
                    2130772118, 2130772119, 2130772120, 2130772121, 2130772122, 2130772123, 2130772124, 2130772125,
                    2130772126, 2130772127, 2130772128};
            
            public static int[] ButtonBarLayout = new int[] {
                    2130772129};
            
            public static int[] ColorStateListItem = new int[] {
                    16842757, 16842770, 2130772130};
            
            public static int[] CompoundButton = new int[] {
                    16842758, 2130772131, 2130772132};
            
            public static int[] DrawerArrowToggle = new int[] {
                    2130772133, 2130772134, 2130772135, 2130772136, 2130772137, 2130772138, 2130772139, 2130772140};
            
            public static int[] LinearLayoutCompat = new int[] {
                    16842759, 16842771, 16842782, 16842792, 16842800, 2130771983, 2130772141, 2130772142,
                    2130772143};
            
            public static int[] LinearLayoutCompat_Layout = new int[] {
                    16842752, 16842767, 16842779, 16842789};
            
            public static int[] ListPopupWindow = new int[] {
                    16842760, 16842773};
            
            public static int[] MenuGroup = new int[] {
                    16842774, 16842783, 16842801, 16842807, 16842811, 16842814};
            
            public static int[] MenuItem = new int[] {
                    16842761, 16842774, 16842783, 16842793, 16842801, 16842807, 16842811, 16842815,
                    16842817, 16842819, 16842820, 16842821, 16842822, 2130772144, 2130772145, 2130772146,
                    2130772147};
            
            public static int[] MenuView = new int[] {
                    16842769, 16842781, 16842791, 16842799, 16842806, 16842810, 16842813, 2130772148,
                    2130772149};
            
            public static int[] PopupWindow = new int[] {
                    16842775, 16842784, 2130772150};
            
            public static int[] PopupWindowBackgroundState = new int[] {
                    2130772151};
            
            public static int[] RecycleListView = new int[] {
                    2130772152, 2130772153};
            
            public static int[] SearchView = new int[] {
                    16842778, 16842788, 16842797, 16842804, 2130772154, 2130772155, 2130772156, 2130772157,
                    2130772158, 2130772159, 2130772160, 2130772161, 2130772162, 2130772163, 2130772164, 2130772165,
                    2130772166};
            
            public static int[] Spinner = new int[] {
                    16842762, 16842775, 16842785, 16842795, 2130772001};
            
            public static int[] SwitchCompat = new int[] {
                    16842763, 16842776, 16842786, 2130772167, 2130772168, 2130772169, 2130772170, 2130772171,
                    2130772172, 2130772173, 2130772174, 2130772175, 2130772176, 2130772177};
            
            public static int[] TextAppearance = new int[] {
                    16842764, 16842777, 16842787, 16842796, 16842803, 16842808, 16842812, 16842816,
                    16842818, 2130772015};
            
            public static int[] Toolbar = new int[] {
                    16842759, 16842772, 2130771975, 2130771978, 2130771982, 2130771994, 2130771995, 2130771996,
                    2130771997, 2130771998, 2130771999, 2130772001, 2130772178, 2130772179, 2130772180, 2130772181,
                    2130772182, 2130772183, 2130772184, 2130772185, 2130772186, 2130772187, 2130772188, 2130772189,
                    2130772190, 2130772191, 2130772192, 2130772193, 2130772194};
            
            public static int[] View = new int[] {
                    16842765, 16842778, 2130772195, 2130772196, 2130772197};
            
            public static int[] ViewBackgroundHelper = new int[] {
                    16842766, 2130772198, 2130772199};
            
            public static int[] ViewStubCompat = new int[] {
                    16842783, 16842794, 16842802};
            
            static Styleable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable()
            {
            }
        }
        
        public class Xml {
            
            public const int preferences = 2131034112;
            
            static Xml()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Xml()
            {
            }
        }
    }
}
#pragma warning restore 1591
