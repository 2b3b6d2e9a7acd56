#pragma warning disable 1591

namespace LanteMex {
	
	
	public partial class Resource {

		public class String {
			// aapt resource value: 0x7f08014a
			public const int Add = 2131231050;
			
			// aapt resource value: 0x7f08014b
			public const int AddCategory = 2131231051;
			
			// aapt resource value: 0x7f08014c
			public const int AddFeedTitle = 2131231052;
			
			// aapt resource value: 0x7f090022
			public const int ApplicationName = 2131230754;
			
			// aapt resource value: 0x7f08014d
			public const int DialogTitle_SelectTemplate = 2131231053;
			
			// aapt resource value: 0x7f08014e
			public const int Edit = 2131231054;
			
			// aapt resource value: 0x7f08014f
			public const int EditFeedTitle = 2131231055;
			
			// aapt resource value: 0x7f080150
			public const int FeedCategoryNull = 2131231056;
			
			// aapt resource value: 0x7f080151
			public const int FeedNameNull = 2131231057;
			
			// aapt resource value: 0x7f080152
			public const int FeedSaveSuccessfully = 2131231058;
			
			// aapt resource value: 0x7f080153
			public const int FeedUrlNull = 2131231059;
			
			// aapt resource value: 0x7f090021
			public const int Hello = 2131230753;
			
			// aapt resource value: 0x7f080154
			public const int PrefKindleEmailSummary = 2131231060;
			
			// aapt resource value: 0x7f080155
			public const int PrefSmtpHostSummary = 2131231061;
			
			// aapt resource value: 0x7f080156
			public const int PrefSmtpPasswordSummary = 2131231062;
			
			// aapt resource value: 0x7f080157
			public const int PrefSmtpPortSummary = 2131231063;
			
			// aapt resource value: 0x7f080158
			public const int PrefSmtpUserNameSummary = 2131231064;
			
			// aapt resource value: 0x7f090000
			public const int abc_action_bar_home_description = 2131230720;
			
			// aapt resource value: 0x7f090001
			public const int abc_action_bar_home_description_format = 2131230721;
			
			// aapt resource value: 0x7f090002
			public const int abc_action_bar_home_subtitle_description_format = 2131230722;
			
			// aapt resource value: 0x7f090003
			public const int abc_action_bar_up_description = 2131230723;
			
			// aapt resource value: 0x7f090004
			public const int abc_action_menu_overflow_description = 2131230724;
			
			// aapt resource value: 0x7f090005
			public const int abc_action_mode_done = 2131230725;
			
			// aapt resource value: 0x7f090006
			public const int abc_activity_chooser_view_see_all = 2131230726;
			
			// aapt resource value: 0x7f090007
			public const int abc_activitychooserview_choose_application = 2131230727;
			
			// aapt resource value: 0x7f090008
			public const int abc_capital_off = 2131230728;
			
			// aapt resource value: 0x7f090009
			public const int abc_capital_on = 2131230729;
			
			// aapt resource value: 0x7f090015
			public const int abc_font_family_body_1_material = 2131230741;
			
			// aapt resource value: 0x7f090016
			public const int abc_font_family_body_2_material = 2131230742;
			
			// aapt resource value: 0x7f090017
			public const int abc_font_family_button_material = 2131230743;
			
			// aapt resource value: 0x7f090018
			public const int abc_font_family_caption_material = 2131230744;
			
			// aapt resource value: 0x7f090019
			public const int abc_font_family_display_1_material = 2131230745;
			
			// aapt resource value: 0x7f09001a
			public const int abc_font_family_display_2_material = 2131230746;
			
			// aapt resource value: 0x7f09001b
			public const int abc_font_family_display_3_material = 2131230747;
			
			// aapt resource value: 0x7f09001c
			public const int abc_font_family_display_4_material = 2131230748;
			
			// aapt resource value: 0x7f09001d
			public const int abc_font_family_headline_material = 2131230749;
			
			// aapt resource value: 0x7f09001e
			public const int abc_font_family_menu_material = 2131230750;
			
			// aapt resource value: 0x7f09001f
			public const int abc_font_family_subhead_material = 2131230751;
			
			// aapt resource value: 0x7f090020
			public const int abc_font_family_title_material = 2131230752;
			
			// aapt resource value: 0x7f09000a
			public const int abc_search_hint = 2131230730;
			
			// aapt resource value: 0x7f09000b
			public const int abc_searchview_description_clear = 2131230731;
			
			// aapt resource value: 0x7f09000c
			public const int abc_searchview_description_query = 2131230732;
			
			// aapt resource value: 0x7f09000d
			public const int abc_searchview_description_search = 2131230733;
			
			// aapt resource value: 0x7f09000e
			public const int abc_searchview_description_submit = 2131230734;
			
			// aapt resource value: 0x7f09000f
			public const int abc_searchview_description_voice = 2131230735;
			
			// aapt resource value: 0x7f090010
			public const int abc_shareactionprovider_share_with = 2131230736;
			
			// aapt resource value: 0x7f090011
			public const int abc_shareactionprovider_share_with_application = 2131230737;
			
			// aapt resource value: 0x7f090012
			public const int abc_toolbar_collapse_description = 2131230738;
			
			// aapt resource value: 0x7f090090
			public const int action_bar_share_with = 2131230864;
			
			// aapt resource value: 0x7f09008f
			public const int add_feed_by_url = 2131230863;
			
			// aapt resource value: 0x7f09008d
			public const int add_feed_recommend = 2131230861;
			
			// aapt resource value: 0x7f09008e
			public const int add_feed_search = 2131230862;
			
			// aapt resource value: 0x7f080159
			public const int apiaccessneeded = 2131231065;
			
			// aapt resource value: 0x7f090066
			public const int app_name_splash = 2131230822;
			
			// aapt resource value: 0x7f08015a
			public const int app_preference_name = 2131231066;
			
			// aapt resource value: 0x7f09008c
			public const int article_life_time = 2131230860;
			
			// aapt resource value: 0x7f090070
			public const int article_thumbnail = 2131230832;
			
			// aapt resource value: 0x7f090085
			public const int backup = 2131230853;
			
			// aapt resource value: 0x7f0900e4
			public const int button_choose = 2131230948;
			
			// aapt resource value: 0x7f090082
			public const int button_clear_all_data = 2131230850;
			
			// aapt resource value: 0x7f090081
			public const int button_clear_news_only = 2131230849;
			
			// aapt resource value: 0x7f09006a
			public const int cancel = 2131230826;
			
			// aapt resource value: 0x7f090117
			public const int cant_read_folder = 2131230999;
			
			// aapt resource value: 0x7f09008a
			public const int clear_all_data = 2131230858;
			
			// aapt resource value: 0x7f090074
			public const int contextmenu_delete = 2131230836;
			
			// aapt resource value: 0x7f090073
			public const int contextmenu_edit = 2131230835;
			
			// aapt resource value: 0x7f090132
			public const int contextmenu_share = 2131231026;
			
			// aapt resource value: 0x7f090114
			public const int create = 2131230996;
			
			// aapt resource value: 0x7f090142
			public const int decrease_content_font_size = 2131231042;
			
			// aapt resource value: 0x7f090140
			public const int decrease_title_font_size = 2131231040;
			
			// aapt resource value: 0x7f08015b
			public const int default_add_searched_word_to_wordbook = 2131231067;
			
			// aapt resource value: 0x7f08015c
			public const int default_app_version = 2131231068;
			
			// aapt resource value: 0x7f08015d
			public const int default_article_font = 2131231069;
			
			// aapt resource value: 0x7f08015e
			public const int default_article_font_size = 2131231070;
			
			// aapt resource value: 0x7f08015f
			public const int default_article_title_font_size = 2131231071;
			
			// aapt resource value: 0x7f080160
			public const int default_download_over_wifi_only = 2131231072;
			
			// aapt resource value: 0x7f080161
			public const int default_download_threads = 2131231073;
			
			// aapt resource value: 0x7f080162
			public const int default_download_timeout = 2131231074;
			
			// aapt resource value: 0x7f080163
			public const int default_enable_background_sync = 2131231075;
			
			// aapt resource value: 0x7f080164
			public const int default_enable_download_image = 2131231076;
			
			// aapt resource value: 0x7f080165
			public const int default_fullscreen_reading_mode = 2131231077;
			
			// aapt resource value: 0x7f080166
			public const int default_has_virtual_navigation_bar = 2131231078;
			
			// aapt resource value: 0x7f080167
			public const int default_landscape_mode = 2131231079;
			
			// aapt resource value: 0x7f080168
			public const int default_last_archive_time = 2131231080;
			
			// aapt resource value: 0x7f080169
			public const int default_last_read_feed_id = 2131231081;
			
			// aapt resource value: 0x7f08016a
			public const int default_look_up_dictionary = 2131231082;
			
			// aapt resource value: 0x7f08016b
			public const int default_night_reading_mode = 2131231083;
			
			// aapt resource value: 0x7f08016c
			public const int default_play_video_with_system_player = 2131231084;
			
			// aapt resource value: 0x7f08016d
			public const int default_show_animation_view_article = 2131231085;
			
			// aapt resource value: 0x7f08016e
			public const int default_show_mdict_window_beside_word = 2131231086;
			
			// aapt resource value: 0x7f08016f
			public const int default_sync_interval = 2131231087;
			
			// aapt resource value: 0x7f080170
			public const int default_tts_locale = 2131231088;
			
			// aapt resource value: 0x7f080171
			public const int default_tts_speech_rate = 2131231089;
			
			// aapt resource value: 0x7f080172
			public const int default_upgrade_task_done = 2131231090;
			
			// aapt resource value: 0x7f080173
			public const int delete = 2131231091;
			
			// aapt resource value: 0x7f090120
			public const int description = 2131231008;
			
			// aapt resource value: 0x7f090125
			public const int digester_capture_thumbnail_from_webpage = 2131231013;
			
			// aapt resource value: 0x7f090122
			public const int digester_content_pattern = 2131231010;
			
			// aapt resource value: 0x7f090124
			public const int digester_image_caption_pattern = 2131231012;
			
			// aapt resource value: 0x7f090123
			public const int digester_image_url_pattern = 2131231011;
			
			// aapt resource value: 0x7f09012c
			public const int digesters = 2131231020;
			
			// aapt resource value: 0x7f09012d
			public const int display_template = 2131231021;
			
			// aapt resource value: 0x7f090075
			public const int download_anyway = 2131230837;
			
			// aapt resource value: 0x7f090068
			public const int draw_close = 2131230824;
			
			// aapt resource value: 0x7f090067
			public const int draw_open = 2131230823;
			
			// aapt resource value: 0x7f090092
			public const int empty = 2131230866;
			
			// aapt resource value: 0x7f090129
			public const int encoding = 2131231017;
			
			// aapt resource value: 0x7f090135
			public const int feed = 2131231029;
			
			// aapt resource value: 0x7f09006f
			public const int feed_category = 2131230831;
			
			// aapt resource value: 0x7f080174
			public const int feed_delete_bymapping = 2131231092;
			
			// aapt resource value: 0x7f09006c
			public const int feed_icon = 2131230828;
			
			// aapt resource value: 0x7f09006d
			public const int feed_title = 2131230829;
			
			// aapt resource value: 0x7f09006e
			public const int feed_url = 2131230830;
			
			// aapt resource value: 0x7f090113
			public const int file_name = 2131230995;
			
			// aapt resource value: 0x7f090118
			public const int folder_name = 2131231000;
			
			// aapt resource value: 0x7f090143
			public const int full_screen = 2131231043;
			
			// aapt resource value: 0x7f090141
			public const int increase_content_font_size = 2131231041;
			
			// aapt resource value: 0x7f09013f
			public const int increase_title_font_size = 2131231039;
			
			// aapt resource value: 0x7f090105
			public const int lable_favorite = 2131230981;
			
			// aapt resource value: 0x7f090108
			public const int lable_night_read_mode = 2131230984;
			
			// aapt resource value: 0x7f090106
			public const int lable_open_link = 2131230982;
			
			// aapt resource value: 0x7f090104
			public const int lable_share = 2131230980;
			
			// aapt resource value: 0x7f090107
			public const int lable_speak = 2131230983;
			
			// aapt resource value: 0x7f090091
			public const int list_mode = 2131230865;
			
			// aapt resource value: 0x7f090116
			public const int location = 2131230998;
			
			// aapt resource value: 0x7f09008b
			public const int maximum_article_to_load = 2131230859;
			
			// aapt resource value: 0x7f0900fe
			public const int menu_about = 2131230974;
			
			// aapt resource value: 0x7f090127
			public const int menu_digester = 2131231015;
			
			// aapt resource value: 0x7f0900ff
			public const int menu_help = 2131230975;
			
			// aapt resource value: 0x7f090084
			public const int menu_maintenance = 2131230852;
			
			// aapt resource value: 0x7f09010f
			public const int menu_quit = 2131230991;
			
			// aapt resource value: 0x7f090131
			public const int menu_scan_qrcode = 2131231025;
			
			// aapt resource value: 0x7f09006b
			public const int menu_settings = 2131230827;
			
			// aapt resource value: 0x7f090110
			public const int menu_wrod_book = 2131230992;
			
			// aapt resource value: 0x7f0900fa
			public const int mnu_favorite = 2131230970;
			
			// aapt resource value: 0x7f0900fc
			public const int mnu_favorite_url = 2131230972;
			
			// aapt resource value: 0x7f09010b
			public const int mnu_search_article = 2131230987;
			
			// aapt resource value: 0x7f09010c
			public const int mnu_search_article_url = 2131230988;
			
			// aapt resource value: 0x7f0900f9
			public const int mnu_system_category = 2131230969;
			
			// aapt resource value: 0x7f0900fb
			public const int mnu_unread = 2131230971;
			
			// aapt resource value: 0x7f0900fd
			public const int mnu_unread_url = 2131230973;
			
			// aapt resource value: 0x7f09011c
			public const int msg_ask_to_install_app = 2131231004;
			
			// aapt resource value: 0x7f09011e
			public const int msg_ask_to_install_new_word_book = 2131231006;
			
			// aapt resource value: 0x7f09011d
			public const int msg_ask_to_install_new_work_book = 2131231005;
			
			// aapt resource value: 0x7f090130
			public const int msg_cannot_edit_sys_digester = 2131231024;
			
			// aapt resource value: 0x7f09012f
			public const int msg_cannot_remove_sys_digester = 2131231023;
			
			// aapt resource value: 0x7f0900e3
			public const int msg_choose_feeds = 2131230947;
			
			// aapt resource value: 0x7f090128
			public const int msg_confirm_to_delete_digester = 2131231016;
			
			// aapt resource value: 0x7f0900f1
			public const int msg_confirm_to_delete_feed = 2131230961;
			
			// aapt resource value: 0x7f0900f2
			public const int msg_confirm_to_delete_feeds_under_catgory = 2131230962;
			
			// aapt resource value: 0x7f09012b
			public const int msg_confirm_to_select_unempty_download_folder = 2131231019;
			
			// aapt resource value: 0x7f090095
			public const int msg_download_completed = 2131230869;
			
			// aapt resource value: 0x7f0900e2
			public const int msg_download_process_status = 2131230946;
			
			// aapt resource value: 0x7f09013d
			public const int msg_downloading_feed_content = 2131231037;
			
			// aapt resource value: 0x7f09013e
			public const int msg_downloading_feed_media = 2131231038;
			
			// aapt resource value: 0x7f09007b
			public const int msg_export = 2131230843;
			
			// aapt resource value: 0x7f09007d
			public const int msg_export_failed = 2131230845;
			
			// aapt resource value: 0x7f09007c
			public const int msg_export_successful = 2131230844;
			
			// aapt resource value: 0x7f090080
			public const int msg_failure = 2131230848;
			
			// aapt resource value: 0x7f0900f5
			public const int msg_feed_category_cannot_blank = 2131230965;
			
			// aapt resource value: 0x7f0900f6
			public const int msg_feed_saved_successfully = 2131230966;
			
			// aapt resource value: 0x7f0900f3
			public const int msg_feed_title_cannot_blank = 2131230963;
			
			// aapt resource value: 0x7f0900f4
			public const int msg_feed_url_cannot_blank = 2131230964;
			
			// aapt resource value: 0x7f090111
			public const int msg_file_dialog_new = 2131230993;
			
			// aapt resource value: 0x7f090112
			public const int msg_file_dialog_select = 2131230994;
			
			// aapt resource value: 0x7f090078
			public const int msg_import = 2131230840;
			
			// aapt resource value: 0x7f09007a
			public const int msg_import_failed = 2131230842;
			
			// aapt resource value: 0x7f090079
			public const int msg_import_successful = 2131230841;
			
			// aapt resource value: 0x7f0900ef
			public const int msg_loading_feeds = 2131230959;
			
			// aapt resource value: 0x7f0900ee
			public const int msg_loading_item = 2131230958;
			
			// aapt resource value: 0x7f0900e5
			public const int msg_never_updated = 2131230949;
			
			// aapt resource value: 0x7f090119
			public const int msg_new_download_folder_cannot_be_sub = 2131231001;
			
			// aapt resource value: 0x7f09011b
			public const int msg_new_download_must_be_empty = 2131231003;
			
			// aapt resource value: 0x7f09011a
			public const int msg_new_download_must_not_empty = 2131231002;
			
			// aapt resource value: 0x7f0900ea
			public const int msg_no_update_recently = 2131230954;
			
			// aapt resource value: 0x7f090134
			public const int msg_not_valid_jallelor_qrcode = 2131231028;
			
			// aapt resource value: 0x7f0900eb
			public const int msg_optimizing_data = 2131230955;
			
			// aapt resource value: 0x7f0900ec
			public const int msg_please_select = 2131230956;
			
			// aapt resource value: 0x7f09007e
			public const int msg_processing = 2131230846;
			
			// aapt resource value: 0x7f09013b
			public const int msg_refresh_complete = 2131231035;
			
			// aapt resource value: 0x7f09013c
			public const int msg_refreshing_feeds = 2131231036;
			
			// aapt resource value: 0x7f090133
			public const int msg_share_digester = 2131231027;
			
			// aapt resource value: 0x7f09007f
			public const int msg_success = 2131230847;
			
			// aapt resource value: 0x7f0900e8
			public const int msg_updated_hours_ago = 2131230952;
			
			// aapt resource value: 0x7f0900e6
			public const int msg_updated_just_new = 2131230950;
			
			// aapt resource value: 0x7f0900e7
			public const int msg_updated_mins_ago = 2131230951;
			
			// aapt resource value: 0x7f0900e9
			public const int msg_updated_yesterday = 2131230953;
			
			// aapt resource value: 0x7f0900f8
			public const int msg_warning_delete_all_data = 2131230968;
			
			// aapt resource value: 0x7f090109
			public const int msg_warning_export_data = 2131230985;
			
			// aapt resource value: 0x7f0900f7
			public const int msg_warning_restore_data = 2131230967;
			
			// aapt resource value: 0x7f090093
			public const int msg_wifi_not_available = 2131230867;
			
			// aapt resource value: 0x7f09011f
			public const int name = 2131231007;
			
			// aapt resource value: 0x7f090149
			public const int need_permission_to_access_sdcard = 2131231049;
			
			// aapt resource value: 0x7f080175
			public const int network_error = 2131231093;
			
			// aapt resource value: 0x7f090115
			public const int no_data = 2131230997;
			
			// aapt resource value: 0x7f090146
			public const int no_internet = 2131231046;
			
			// aapt resource value: 0x7f090069
			public const int ok = 2131230825;
			
			// aapt resource value: 0x7f080176
			public const int pkey_add_searched_word_to_wordbook = 2131231094;
			
			// aapt resource value: 0x7f080177
			public const int pkey_app_version = 2131231095;
			
			// aapt resource value: 0x7f080178
			public const int pkey_article_font = 2131231096;
			
			// aapt resource value: 0x7f080179
			public const int pkey_article_font_size = 2131231097;
			
			// aapt resource value: 0x7f08017a
			public const int pkey_article_title_font_size = 2131231098;
			
			// aapt resource value: 0x7f08017b
			public const int pkey_download_folder = 2131231099;
			
			// aapt resource value: 0x7f08017c
			public const int pkey_download_over_wifi_only = 2131231100;
			
			// aapt resource value: 0x7f08017d
			public const int pkey_download_threads = 2131231101;
			
			// aapt resource value: 0x7f08017e
			public const int pkey_download_timeout = 2131231102;
			
			// aapt resource value: 0x7f08017f
			public const int pkey_enable_background_sync = 2131231103;
			
			// aapt resource value: 0x7f080180
			public const int pkey_enable_download_image = 2131231104;
			
			// aapt resource value: 0x7f080181
			public const int pkey_first_launch = 2131231105;
			
			// aapt resource value: 0x7f080182
			public const int pkey_fullscreen_reading_mode = 2131231106;
			
			// aapt resource value: 0x7f080183
			public const int pkey_has_virtual_navigation_bar = 2131231107;
			
			// aapt resource value: 0x7f080184
			public const int pkey_kindle_email = 2131231108;
			
			// aapt resource value: 0x7f080185
			public const int pkey_landscape_mode = 2131231109;
			
			// aapt resource value: 0x7f080186
			public const int pkey_last_archive_time = 2131231110;
			
			// aapt resource value: 0x7f080187
			public const int pkey_last_load_time = 2131231111;
			
			// aapt resource value: 0x7f080188
			public const int pkey_last_read_feed_id = 2131231112;
			
			// aapt resource value: 0x7f080189
			public const int pkey_look_up_dictionary = 2131231113;
			
			// aapt resource value: 0x7f08018a
			public const int pkey_night_reading_mode = 2131231114;
			
			// aapt resource value: 0x7f08018b
			public const int pkey_play_video_with_system_player = 2131231115;
			
			// aapt resource value: 0x7f08018c
			public const int pkey_show_animation_view_article = 2131231116;
			
			// aapt resource value: 0x7f08018d
			public const int pkey_show_mdict_window_beside_word = 2131231117;
			
			// aapt resource value: 0x7f08018e
			public const int pkey_smtp_host = 2131231118;
			
			// aapt resource value: 0x7f08018f
			public const int pkey_smtp_password = 2131231119;
			
			// aapt resource value: 0x7f080190
			public const int pkey_smtp_port = 2131231120;
			
			// aapt resource value: 0x7f080191
			public const int pkey_smtp_secure = 2131231121;
			
			// aapt resource value: 0x7f080192
			public const int pkey_smtp_username = 2131231122;
			
			// aapt resource value: 0x7f080193
			public const int pkey_sync_inverval = 2131231123;
			
			// aapt resource value: 0x7f080194
			public const int pkey_theme_color = 2131231124;
			
			// aapt resource value: 0x7f080195
			public const int pkey_tts_locale = 2131231125;
			
			// aapt resource value: 0x7f080196
			public const int pkey_tts_preferred_engine = 2131231126;
			
			// aapt resource value: 0x7f080197
			public const int pkey_tts_speech_rate = 2131231127;
			
			// aapt resource value: 0x7f080198
			public const int pkey_upgrade_task_done = 2131231128;
			
			// aapt resource value: 0x7f090148
			public const int please_define_kindle_push_email = 2131231048;
			
			// aapt resource value: 0x7f090038
			public const int pref_add_searched_word_to_wordbook = 2131230776;
			
			// aapt resource value: 0x7f090059
			public const int pref_app_version = 2131230809;
			
			// aapt resource value: 0x7f09002e
			public const int pref_article_font = 2131230766;
			
			// aapt resource value: 0x7f090030
			public const int pref_article_font_size = 2131230768;
			
			// aapt resource value: 0x7f09002f
			public const int pref_article_title_font_size = 2131230767;
			
			// aapt resource value: 0x7f090096
			public const int pref_cate_title_basic_setting = 2131230870;
			
			// aapt resource value: 0x7f090097
			public const int pref_cate_title_dictionary_setting = 2131230871;
			
			// aapt resource value: 0x7f090098
			public const int pref_cate_title_display = 2131230872;
			
			// aapt resource value: 0x7f09009b
			public const int pref_cate_title_kindle = 2131230875;
			
			// aapt resource value: 0x7f09009a
			public const int pref_cate_title_smtp = 2131230874;
			
			// aapt resource value: 0x7f090099
			public const int pref_cate_title_tts = 2131230873;
			
			// aapt resource value: 0x7f090060
			public const int pref_category_basic = 2131230816;
			
			// aapt resource value: 0x7f090061
			public const int pref_category_dictionary = 2131230817;
			
			// aapt resource value: 0x7f090062
			public const int pref_category_display = 2131230818;
			
			// aapt resource value: 0x7f090064
			public const int pref_category_kindle = 2131230820;
			
			// aapt resource value: 0x7f090065
			public const int pref_category_smtp = 2131230821;
			
			// aapt resource value: 0x7f090063
			public const int pref_category_tts = 2131230819;
			
			// aapt resource value: 0x7f090053
			public const int pref_default_add_searched_word_to_wordbook = 2131230803;
			
			// aapt resource value: 0x7f09005f
			public const int pref_default_app_version = 2131230815;
			
			// aapt resource value: 0x7f09004b
			public const int pref_default_article_font = 2131230795;
			
			// aapt resource value: 0x7f09004e
			public const int pref_default_article_font_size = 2131230798;
			
			// aapt resource value: 0x7f09004d
			public const int pref_default_article_title_font_size = 2131230797;
			
			// aapt resource value: 0x7f090043
			public const int pref_default_download_image = 2131230787;
			
			// aapt resource value: 0x7f090042
			public const int pref_default_download_over_wifi_only = 2131230786;
			
			// aapt resource value: 0x7f090044
			public const int pref_default_download_threads = 2131230788;
			
			// aapt resource value: 0x7f090049
			public const int pref_default_download_timeout = 2131230793;
			
			// aapt resource value: 0x7f090041
			public const int pref_default_enable_background_sync = 2131230785;
			
			// aapt resource value: 0x7f09004a
			public const int pref_default_full_screen_reading_mode = 2131230794;
			
			// aapt resource value: 0x7f090054
			public const int pref_default_has_virtual_navigation_bar = 2131230804;
			
			// aapt resource value: 0x7f09005e
			public const int pref_default_is_upgrade_task_done = 2131230814;
			
			// aapt resource value: 0x7f090048
			public const int pref_default_landscape_mode = 2131230792;
			
			// aapt resource value: 0x7f09005d
			public const int pref_default_last_archive_time = 2131230813;
			
			// aapt resource value: 0x7f09005b
			public const int pref_default_last_load_time = 2131230811;
			
			// aapt resource value: 0x7f09005c
			public const int pref_default_last_read_feed_id = 2131230812;
			
			// aapt resource value: 0x7f090046
			public const int pref_default_lookup_dictionary = 2131230790;
			
			// aapt resource value: 0x7f090052
			public const int pref_default_night_reading_mode = 2131230802;
			
			// aapt resource value: 0x7f09004f
			public const int pref_default_play_video_with_system_player = 2131230799;
			
			// aapt resource value: 0x7f09004c
			public const int pref_default_show_animation_when_view_article = 2131230796;
			
			// aapt resource value: 0x7f090047
			public const int pref_default_show_mdict_window_beside_word = 2131230791;
			
			// aapt resource value: 0x7f090045
			public const int pref_default_sync_interval = 2131230789;
			
			// aapt resource value: 0x7f090050
			public const int pref_default_tts_locale = 2131230800;
			
			// aapt resource value: 0x7f090051
			public const int pref_default_tts_speech_rate = 2131230801;
			
			// aapt resource value: 0x7f090103
			public const int pref_dialog_night_reading_mode = 2131230979;
			
			// aapt resource value: 0x7f0900bc
			public const int pref_dialog_title_article_font = 2131230908;
			
			// aapt resource value: 0x7f0900c2
			public const int pref_dialog_title_article_font_size = 2131230914;
			
			// aapt resource value: 0x7f0900c5
			public const int pref_dialog_title_article_title_font_size = 2131230917;
			
			// aapt resource value: 0x7f0900cb
			public const int pref_dialog_title_download_folder = 2131230923;
			
			// aapt resource value: 0x7f0900a7
			public const int pref_dialog_title_download_image = 2131230887;
			
			// aapt resource value: 0x7f0900a4
			public const int pref_dialog_title_download_over_wifi_only = 2131230884;
			
			// aapt resource value: 0x7f0900aa
			public const int pref_dialog_title_download_threads = 2131230890;
			
			// aapt resource value: 0x7f0900b6
			public const int pref_dialog_title_download_timeout = 2131230902;
			
			// aapt resource value: 0x7f09009e
			public const int pref_dialog_title_enable_background_sync = 2131230878;
			
			// aapt resource value: 0x7f0900b9
			public const int pref_dialog_title_full_screen_reading_mode = 2131230905;
			
			// aapt resource value: 0x7f0900b3
			public const int pref_dialog_title_landscape_mode = 2131230899;
			
			// aapt resource value: 0x7f0900ad
			public const int pref_dialog_title_lookup_dictionary = 2131230893;
			
			// aapt resource value: 0x7f0900c8
			public const int pref_dialog_title_play_video_with_system_player = 2131230920;
			
			// aapt resource value: 0x7f0900bf
			public const int pref_dialog_title_show_animation_when_view_article = 2131230911;
			
			// aapt resource value: 0x7f0900b0
			public const int pref_dialog_title_show_mdict_window_beside_word = 2131230896;
			
			// aapt resource value: 0x7f0900a1
			public const int pref_dialog_title_sync_interval = 2131230881;
			
			// aapt resource value: 0x7f0900d1
			public const int pref_dialog_title_tts_engine = 2131230929;
			
			// aapt resource value: 0x7f0900ce
			public const int pref_dialog_title_tts_locale = 2131230926;
			
			// aapt resource value: 0x7f0900d4
			public const int pref_dialog_title_tts_speech_rate = 2131230932;
			
			// aapt resource value: 0x7f090033
			public const int pref_download_folder = 2131230771;
			
			// aapt resource value: 0x7f090026
			public const int pref_download_image = 2131230758;
			
			// aapt resource value: 0x7f090025
			public const int pref_download_over_wifi_only = 2131230757;
			
			// aapt resource value: 0x7f090027
			public const int pref_download_threads = 2131230759;
			
			// aapt resource value: 0x7f09002c
			public const int pref_download_timeout = 2131230764;
			
			// aapt resource value: 0x7f090024
			public const int pref_enable_background_sync = 2131230756;
			
			// aapt resource value: 0x7f09005a
			public const int pref_first_launch = 2131230810;
			
			// aapt resource value: 0x7f09002d
			public const int pref_full_screen_reading_mode = 2131230765;
			
			// aapt resource value: 0x7f09003a
			public const int pref_has_virtual_navigation_bar = 2131230778;
			
			// aapt resource value: 0x7f090058
			public const int pref_is_upgrade_task_done = 2131230808;
			
			// aapt resource value: 0x7f09003b
			public const int pref_kindle_email = 2131230779;
			
			// aapt resource value: 0x7f09002b
			public const int pref_landscape_mode = 2131230763;
			
			// aapt resource value: 0x7f090057
			public const int pref_last_archive_time = 2131230807;
			
			// aapt resource value: 0x7f090055
			public const int pref_last_load_time = 2131230805;
			
			// aapt resource value: 0x7f090056
			public const int pref_last_readed_feed_id = 2131230806;
			
			// aapt resource value: 0x7f090029
			public const int pref_lookup_dictionary = 2131230761;
			
			// aapt resource value: 0x7f090037
			public const int pref_night_reading_mode = 2131230775;
			
			// aapt resource value: 0x7f090032
			public const int pref_play_video_with_system_player = 2131230770;
			
			// aapt resource value: 0x7f090035
			public const int pref_preferred_tts_engine = 2131230773;
			
			// aapt resource value: 0x7f090031
			public const int pref_show_animation_when_view_article = 2131230769;
			
			// aapt resource value: 0x7f09002a
			public const int pref_show_mdict_window_beside_word = 2131230762;
			
			// aapt resource value: 0x7f09003e
			public const int pref_smtp_host = 2131230782;
			
			// aapt resource value: 0x7f09003d
			public const int pref_smtp_password = 2131230781;
			
			// aapt resource value: 0x7f09003f
			public const int pref_smtp_port = 2131230783;
			
			// aapt resource value: 0x7f090040
			public const int pref_smtp_secure = 2131230784;
			
			// aapt resource value: 0x7f09003c
			public const int pref_smtp_user_name = 2131230780;
			
			// aapt resource value: 0x7f0900bb
			public const int pref_summary_article_font = 2131230907;
			
			// aapt resource value: 0x7f0900c1
			public const int pref_summary_article_font_size = 2131230913;
			
			// aapt resource value: 0x7f0900c4
			public const int pref_summary_article_title_font_size = 2131230916;
			
			// aapt resource value: 0x7f0900ca
			public const int pref_summary_download_folder = 2131230922;
			
			// aapt resource value: 0x7f0900a6
			public const int pref_summary_download_image = 2131230886;
			
			// aapt resource value: 0x7f0900a3
			public const int pref_summary_download_over_wifi_only = 2131230883;
			
			// aapt resource value: 0x7f0900a9
			public const int pref_summary_download_threads = 2131230889;
			
			// aapt resource value: 0x7f0900b5
			public const int pref_summary_download_timeout = 2131230901;
			
			// aapt resource value: 0x7f09009d
			public const int pref_summary_enable_background_sync = 2131230877;
			
			// aapt resource value: 0x7f0900b8
			public const int pref_summary_full_screen_reading_mode = 2131230904;
			
			// aapt resource value: 0x7f0900e1
			public const int pref_summary_kindle_email = 2131230945;
			
			// aapt resource value: 0x7f0900b2
			public const int pref_summary_landscape_mode = 2131230898;
			
			// aapt resource value: 0x7f0900ac
			public const int pref_summary_lookup_dictionary = 2131230892;
			
			// aapt resource value: 0x7f090102
			public const int pref_summary_night_reading_mode = 2131230978;
			
			// aapt resource value: 0x7f0900c7
			public const int pref_summary_play_video_with_system_player = 2131230919;
			
			// aapt resource value: 0x7f0900be
			public const int pref_summary_show_animation_when_view_article = 2131230910;
			
			// aapt resource value: 0x7f0900af
			public const int pref_summary_show_mdict_window_beside_word = 2131230895;
			
			// aapt resource value: 0x7f0900db
			public const int pref_summary_smtp_host = 2131230939;
			
			// aapt resource value: 0x7f0900d9
			public const int pref_summary_smtp_password = 2131230937;
			
			// aapt resource value: 0x7f0900dd
			public const int pref_summary_smtp_port = 2131230941;
			
			// aapt resource value: 0x7f0900df
			public const int pref_summary_smtp_secure = 2131230943;
			
			// aapt resource value: 0x7f0900d7
			public const int pref_summary_smtp_user_name = 2131230935;
			
			// aapt resource value: 0x7f0900a0
			public const int pref_summary_sync_interval = 2131230880;
			
			// aapt resource value: 0x7f0900d0
			public const int pref_summary_tts_engine = 2131230928;
			
			// aapt resource value: 0x7f0900cd
			public const int pref_summary_tts_locale = 2131230925;
			
			// aapt resource value: 0x7f0900d3
			public const int pref_summary_tts_speech_rate = 2131230931;
			
			// aapt resource value: 0x7f090028
			public const int pref_sync_interval = 2131230760;
			
			// aapt resource value: 0x7f090039
			public const int pref_theme_color = 2131230777;
			
			// aapt resource value: 0x7f09010e
			public const int pref_title_add_searched_word_to_wordbook = 2131230990;
			
			// aapt resource value: 0x7f0900ba
			public const int pref_title_article_font = 2131230906;
			
			// aapt resource value: 0x7f0900c0
			public const int pref_title_article_font_size = 2131230912;
			
			// aapt resource value: 0x7f0900c3
			public const int pref_title_article_title_font_size = 2131230915;
			
			// aapt resource value: 0x7f0900c9
			public const int pref_title_download_folder = 2131230921;
			
			// aapt resource value: 0x7f0900a5
			public const int pref_title_download_image = 2131230885;
			
			// aapt resource value: 0x7f0900a2
			public const int pref_title_download_over_wifi_only = 2131230882;
			
			// aapt resource value: 0x7f0900a8
			public const int pref_title_download_threads = 2131230888;
			
			// aapt resource value: 0x7f0900b4
			public const int pref_title_download_timeout = 2131230900;
			
			// aapt resource value: 0x7f09009c
			public const int pref_title_enable_background_sync = 2131230876;
			
			// aapt resource value: 0x7f0900b7
			public const int pref_title_full_screen_reading_mode = 2131230903;
			
			// aapt resource value: 0x7f0900d5
			public const int pref_title_has_virtual_navigation_bare = 2131230933;
			
			// aapt resource value: 0x7f0900e0
			public const int pref_title_kindle_email = 2131230944;
			
			// aapt resource value: 0x7f0900b1
			public const int pref_title_landscape_mode = 2131230897;
			
			// aapt resource value: 0x7f0900ab
			public const int pref_title_lookup_dictionary = 2131230891;
			
			// aapt resource value: 0x7f090101
			public const int pref_title_night_reading_mode = 2131230977;
			
			// aapt resource value: 0x7f0900c6
			public const int pref_title_play_video_with_system_player = 2131230918;
			
			// aapt resource value: 0x7f0900bd
			public const int pref_title_show_animation_when_view_article = 2131230909;
			
			// aapt resource value: 0x7f0900ae
			public const int pref_title_show_mdict_window_beside_word = 2131230894;
			
			// aapt resource value: 0x7f0900da
			public const int pref_title_smtp_host = 2131230938;
			
			// aapt resource value: 0x7f0900d8
			public const int pref_title_smtp_password = 2131230936;
			
			// aapt resource value: 0x7f0900dc
			public const int pref_title_smtp_port = 2131230940;
			
			// aapt resource value: 0x7f0900de
			public const int pref_title_smtp_secure = 2131230942;
			
			// aapt resource value: 0x7f0900d6
			public const int pref_title_smtp_user_name = 2131230934;
			
			// aapt resource value: 0x7f09009f
			public const int pref_title_sync_interval = 2131230879;
			
			// aapt resource value: 0x7f0900cf
			public const int pref_title_tts_engine = 2131230927;
			
			// aapt resource value: 0x7f0900cc
			public const int pref_title_tts_locale = 2131230924;
			
			// aapt resource value: 0x7f0900d2
			public const int pref_title_tts_speech_rate = 2131230930;
			
			// aapt resource value: 0x7f090034
			public const int pref_tts_locale = 2131230772;
			
			// aapt resource value: 0x7f090036
			public const int pref_tts_speech_rate = 2131230774;
			
			// aapt resource value: 0x7f090023
			public const int preference_name = 2131230755;
			
			// aapt resource value: 0x7f090137
			public const int pull_to_refresh_pull_label = 2131231031;
			
			// aapt resource value: 0x7f090139
			public const int pull_to_refresh_refreshing_label = 2131231033;
			
			// aapt resource value: 0x7f090138
			public const int pull_to_refresh_release_label = 2131231032;
			
			// aapt resource value: 0x7f09013a
			public const int pull_to_refresh_tap_label = 2131231034;
			
			// aapt resource value: 0x7f090147
			public const int push_to_kindle = 2131231047;
			
			// aapt resource value: 0x7f090136
			public const int qrcode_type = 2131231030;
			
			// aapt resource value: 0x7f090087
			public const int refresh = 2131230855;
			
			// aapt resource value: 0x7f090077
			public const int refresh_all_feeds = 2131230839;
			
			// aapt resource value: 0x7f090076
			public const int refresh_current_feed = 2131230838;
			
			// aapt resource value: 0x7f090088
			public const int refresh_feeds = 2131230856;
			
			// aapt resource value: 0x7f090086
			public const int restore = 2131230854;
			
			// aapt resource value: 0x7f080199
			public const int saveSucceed = 2131231129;
			
			// aapt resource value: 0x7f090013
			public const int search_menu_title = 2131230739;
			
			// aapt resource value: 0x7f09012e
			public const int select_template = 2131231022;
			
			// aapt resource value: 0x7f090145
			public const int smart_digest = 2131231045;
			
			// aapt resource value: 0x7f08019a
			public const int sorry_please_install_a_word_book_follow = 2131231130;
			
			// aapt resource value: 0x7f08019b
			public const int sorry_please_install_dict_follow_app = 2131231131;
			
			// aapt resource value: 0x7f090014
			public const int status_bar_notification_info_overflow = 2131230740;
			
			// aapt resource value: 0x7f090089
			public const int stop_refresh = 2131230857;
			
			// aapt resource value: 0x7f090100
			public const int string_version = 2131230976;
			
			// aapt resource value: 0x7f08019c
			public const int system_feeds_cannot_modified = 2131231132;
			
			// aapt resource value: 0x7f090144
			public const int theme_color = 2131231044;
			
			// aapt resource value: 0x7f090072
			public const int title_add_feed = 2131230834;
			
			// aapt resource value: 0x7f09012a
			public const int title_add_feed_category = 2131231018;
			
			// aapt resource value: 0x7f0900ed
			public const int title_clear_data = 2131230957;
			
			// aapt resource value: 0x7f090094
			public const int title_download_via_wifi = 2131230868;
			
			// aapt resource value: 0x7f09010d
			public const int title_earch_news = 2131230989;
			
			// aapt resource value: 0x7f090071
			public const int title_edit_feed = 2131230833;
			
			// aapt resource value: 0x7f09010a
			public const int title_feed_recommend = 2131230986;
			
			// aapt resource value: 0x7f0900f0
			public const int title_warning = 2131230960;
			
			// aapt resource value: 0x7f090126
			public const int url_to_test = 2131231014;
			
			// aapt resource value: 0x7f090121
			public const int user_agent = 2131231009;
			
			// aapt resource value: 0x7f090083
			public const int video_download_queue = 2131230851;
			/// <summary>
			/// Calls the Xamarin.Android runtime's ResourceIdManager.UpdateIdValues when the class
			/// is first initialised, so that resource ids held as fields in the app and in
			/// referenced library assemblies are set to the values of the final application
			/// package. A static constructor runs at most once per AppDomain, before the first
			/// access to a non-const static member or the first instance. Reading one of the const
			/// fields above does not count, because the compiler puts the literal value straight
			/// into the caller, so reading a constant on its own never causes this call. If this
			/// call is removed, library code that reads its own resource fields could be left with
			/// ids that do not match the final package.
			/// </summary>
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// A private constructor means no code outside this class can create an instance, so
			/// the class acts only as a container for the constants. It also stops the compiler
			/// from adding a public default constructor, which would otherwise exist because no
			/// other constructor is declared.
			/// </summary>
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
