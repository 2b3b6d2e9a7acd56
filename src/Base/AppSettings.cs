/*
 * Wraps one Android SharedPreferences store in typed properties for reading, download, sync,
 * text-to-speech, mail and app-state settings. The first instance reads the preference keys and
 * most default values from string resources into static fields. Later instances skip that step and
 * only open the store. Each getter reads its key with a default, and each setter writes one value
 * and commits at once. Flags are stored as booleans, while numbers and timestamps are stored as
 * strings and converted back when read.
 */
using System;
using Android.Content;
using LanteMex.Core.Common;

namespace LanteMex.Src.Base {
	public class AppSettings {
		/// <summary>
		/// Every property and listener call goes through this store. Android returns the same store
		/// for the same name, so a value written through one AppSettings instance is seen by
		/// another.
		/// </summary>
		private ISharedPreferences appPrefs;

		public AppSettings(Context appContext) {
			var res = appContext.Resources;
			// The static keys and defaults are loaded only while preferenceName is still null, and
			// every later instance reuses them. Because preferenceName is assigned first, an
			// exception on a later line leaves it non-null and the remaining fields unset for
			// every instance built afterwards.
			if (preferenceName == null) {
				preferenceName = res.GetString(Resource.String.app_preference_name);
				// Key names come from string resources, so renaming a key means editing the
				// resource. A value already stored under the old name is then no longer read.
				prefEnableBackgroundSync = res.GetString(Resource.String.pkey_enable_background_sync);
				prefDownloadOverWifiOnly = res.GetString(Resource.String.pkey_download_over_wifi_only);
				prefDownloadImage = res.GetString(Resource.String.pkey_enable_download_image);
				prefDownloadThreads = res.GetString(Resource.String.pkey_download_threads);
				prefSyncInterval = res.GetString(Resource.String.pkey_sync_inverval);
				prefLookUpDictionary = res.GetString(Resource.String.pkey_look_up_dictionary);
				prefShowMdictWindowBesideWord = res.GetString(Resource.String.pkey_show_mdict_window_beside_word);
				prefLandscapeMode = res.GetString(Resource.String.pkey_landscape_mode);
				prefDownloadTimeout = res.GetString(Resource.String.pkey_download_timeout);
				prefFullscreenReadingMode = res.GetString(Resource.String.pkey_fullscreen_reading_mode);
				prefArticleFont = res.GetString(Resource.String.pkey_article_font);
				prefShowAnimationWhenViewArticle = res.GetString(Resource.String.pkey_show_animation_view_article);
				prefArticleTitleFontSize = res.GetString(Resource.String.pkey_article_title_font_size);
				prefArticleFontSize = res.GetString(Resource.String.pkey_article_font_size);
				prefPlayVideoWithSystemPlayer = res.GetString(Resource.String.pkey_play_video_with_system_player);
				prefDownloadFolder = res.GetString(Resource.String.pkey_download_folder);
				prefTTSLocale = res.GetString(Resource.String.pkey_tts_locale);
				prefPreferredTTSEngine = res.GetString(Resource.String.pkey_tts_preferred_engine);
				prefTTSSpeechRate = res.GetString(Resource.String.pkey_tts_speech_rate);
				prefNightReadingMode = res.GetString(Resource.String.pkey_night_reading_mode);
				prefAddSearchedWordToWordBook = res.GetString(Resource.String.pkey_add_searched_word_to_wordbook);
				prefKindleEmail	= res.GetString(Resource.String.pkey_kindle_email);
				prefSmtpUserName = res.GetString(Resource.String.pkey_smtp_username);
				prefSmtpPassword = res.GetString(Resource.String.pkey_smtp_password);
				prefSmtpHost = res.GetString(Resource.String.pkey_smtp_host);
				prefSmtpPort = res.GetString(Resource.String.pkey_smtp_port);
				prefSmtpSecure = res.GetString(Resource.String.pkey_smtp_secure);
				prefHasVirtualNavigationBar = res.GetString(Resource.String.pkey_has_virtual_navigation_bar);
				prefThemeColor = res.GetString(Resource.String.pkey_theme_color);


				// Defaults are parsed from resource text. Convert.ToBoolean accepts only "true" or
				// "false" in any letter case and throws FormatException otherwise, so a resource
				// such as "1" makes the constructor throw.
				prefDefaultEnableBackgroundSync = Convert.ToBoolean(res.GetString(Resource.String.default_enable_background_sync));
				prefDefaultDownloadOverWifiOnly = Convert.ToBoolean(res.GetString(Resource.String.default_download_over_wifi_only));
				prefDefaultDownloadImage = Convert.ToBoolean(res.GetString(Resource.String.default_enable_download_image));
				prefDefaultSyncInterval = Convert.ToInt32(res.GetString(Resource.String.default_download_threads));
				prefDefaultSyncInterval = Convert.ToInt32(res.GetString(Resource.String.default_sync_interval));
				prefDefaultLookUpDictionary = res.GetString(Resource.String.default_look_up_dictionary);
				prefDefaultShowMdictWindowBesideWord = Convert.ToBoolean(res.GetString(Resource.String.default_show_mdict_window_beside_word));
				prefDefaultLandscapeMode = Convert.ToBoolean(res.GetString(Resource.String.default_landscape_mode));
				// These defaults go through IfNullOrEmpty with a literal fallback of the field's
				// type (0 for the timeout, false on the next lines) instead of a Convert call.
				prefDefaultDownloadTimeout = res.GetString(Resource.String.default_download_timeout).IfNullOrEmpty(0);
				// Convert.ToInt16 limits this default to -32768..32767, so a resource of "40000"
				// throws OverflowException. The short is then widened into the long field.
				prefDefaultDownloadThreads = Convert.ToInt16(res.GetString(Resource.String.default_download_threads));
				prefDefaultArticleFont = res.GetString(Resource.String.default_article_font);
				prefDefaultShowAnimationWhenViewArticle = Convert.ToBoolean(res.GetString(Resource.String.default_show_animation_view_article));
				prefDefaultFullscreenReadingMode = res.GetString(Resource.String.default_fullscreen_reading_mode).IfNullOrEmpty(false);
				prefDefaultHasVirtualNavigationBar = res.GetString(Resource.String.default_has_virtual_navigation_bar).IfNullOrEmpty(false);
				prefDefaultArticleTitleFontSize = res.GetString(Resource.String.default_article_title_font_size);
				prefDefaultArticleFontSize = res.GetString(Resource.String.default_article_font_size);
				prefDefaultPlayVideoWithSystemPlayer = res.GetString(Resource.String.default_play_video_with_system_player).IfNullOrEmpty(false);
				// This default is taken from GlobalContext, so GlobalContext.Instance must be
				// ready before the first AppSettings is built. Because the value is cached here, a
				// later change to DownloadDefaultFolder is not picked up.
				prefDefaultDownloadFolder = GlobalContext.Instance.DownloadDefaultFolder;
				prefDefaultTTSLocale =res.GetString(Resource.String.default_tts_locale);
				prefDefaultTTSSpeechRate =res.GetString(Resource.String.default_tts_speech_rate).IfNullOrEmpty(0d);
				prefDefaultNightReadingMode = Convert.ToBoolean(res.GetString(Resource.String.default_night_reading_mode));
				prefDefaultAddSearchedWordToWordBook = Convert.ToBoolean(res.GetString(Resource.String.default_add_searched_word_to_wordbook));

				// These keys hold state the app records about itself rather than user options, and
				// they are written through the properties below.
				prefLastLoadTime = res.GetString(Resource.String.pkey_last_load_time);
				prefLastReadFeedId = res.GetString(Resource.String.pkey_last_read_feed_id);
				prefLastArchiveTime = res.GetString(Resource.String.pkey_last_archive_time);
				prefIsUpgradeTaskDone = res.GetString(Resource.String.pkey_upgrade_task_done);
				prefAppVersion = res.GetString(Resource.String.pkey_app_version);
				prefFirstLaunch = res.GetString(Resource.String.pkey_first_launch);

				
				prefDefaultLastReadFeedId = res.GetString(Resource.String.default_last_read_feed_id);
				prefDefaultLastArchiveTime =Convert.ToInt16(res.GetString(Resource.String.default_last_archive_time));
				prefDefaultIsUpgradeTaskDone = Convert.ToBoolean(res.GetString(Resource.String.default_upgrade_task_done));
				// Convert.ToInt16 again limits the resource to the short range before it is
				// widened into the long field.
				prefDefaultAppVersion = Convert.ToInt16(res.GetString(Resource.String.default_app_version));
		}

			// The ApplicationContext yields the same store whichever component builds the
			// settings. Private mode limits the file to this app.
			appPrefs = appContext.ApplicationContext.GetSharedPreferences(preferenceName, FileCreationMode.Private);

		}

		/// <summary>
		/// This exposes the raw store, so writes made through it bypass the typed conversions. A
		/// number written with PutInt would make the matching property's GetString call fail on
		/// Android's type check, because those settings are read as strings.
		/// </summary>
		public ISharedPreferences getSharedPreferences() {
			return appPrefs;
		}


		public bool PrefLandscapeMode {
			get {
				return appPrefs.GetBoolean(prefLandscapeMode, prefDefaultLandscapeMode);
			}
			// Each setter opens its own editor and calls Commit, which writes synchronously on the
			// calling thread. Setting several properties therefore performs several separate
			// writes.
			set{ appPrefs.Edit().PutBoolean(prefLandscapeMode, value).Commit(); }
		}

		public bool PrefEnableBackgroundSync {
			get {
				return appPrefs.GetBoolean(prefEnableBackgroundSync, prefDefaultEnableBackgroundSync);
			}
			set { appPrefs.Edit().PutBoolean(prefEnableBackgroundSync, value).Commit(); }
		}

		public bool PrefDownloadOverWifiOnly {
			get {
				return appPrefs.GetBoolean(prefDownloadOverWifiOnly, prefDefaultDownloadOverWifiOnly);
			}
			set {appPrefs.Edit().PutBoolean(prefDownloadOverWifiOnly, value).Commit(); }
		}

		public bool PrefDownloadImage {
			get {
				return appPrefs.GetBoolean(prefDownloadImage, prefDefaultDownloadImage);
			}
			set { appPrefs.Edit().PutBoolean(prefDownloadImage, value).Commit(); }
		}

		public long PrefSyncInterval {
			get {
				// GetString returns "" when the key is absent, and IfNullOrEmpty is handed the
				// cached default for that case. That default is the value parsed from
				// default_sync_interval.
				return appPrefs.GetString(prefSyncInterval, "").IfNullOrEmpty(prefDefaultSyncInterval);
			}
			// The value is stored as text, for example "15". A caller that reads this key directly
			// must use GetString.
			set { appPrefs.Edit().PutString(prefSyncInterval, value.ToString()).Commit(); }
		}

		public bool PrefHasVirtualNavigationBar {
			get{
				return appPrefs.GetBoolean(prefHasVirtualNavigationBar, prefDefaultHasVirtualNavigationBar);
			}
			set { appPrefs.Edit().PutBoolean(prefHasVirtualNavigationBar, value).Commit(); }
		}

		public bool PrefFullscreenReadingMode {
			get{
				return appPrefs.GetBoolean(prefFullscreenReadingMode, prefDefaultFullscreenReadingMode);
			}
			set { appPrefs.Edit().PutBoolean(prefFullscreenReadingMode, value).Commit(); }
		}

		public string PrefArticleFont {
			get{
				return appPrefs.GetString(prefArticleFont, prefDefaultArticleFont);
			}
			set { appPrefs.Edit().PutString(prefArticleFont, value).Commit(); }
		}

		public bool PrefShowAnimationWhenViewArticle {
			get{
				return appPrefs.GetBoolean(prefShowAnimationWhenViewArticle, prefDefaultShowAnimationWhenViewArticle);
			}
			set { appPrefs.Edit().PutBoolean(prefShowAnimationWhenViewArticle, value).Commit(); }
		}

		public string PrefLookUpDictionary {
			get{
				return appPrefs.GetString(prefLookUpDictionary, prefDefaultLookUpDictionary);
			}
			set { appPrefs.Edit().PutString(prefLookUpDictionary, value).Commit(); }
		}

		public bool PrefShowMdictWindowBesideWord {
			get{
				return appPrefs.GetBoolean(prefShowMdictWindowBesideWord, prefDefaultShowMdictWindowBesideWord);
			}
			set { appPrefs.Edit().PutBoolean(prefShowMdictWindowBesideWord, value).Commit(); }
		}

		public bool PrefAddSearchedWordToWordBook {
			get{
				return appPrefs.GetBoolean(prefAddSearchedWordToWordBook, prefDefaultAddSearchedWordToWordBook);
			}
			set { appPrefs.Edit().PutBoolean(prefAddSearchedWordToWordBook, value).Commit(); }
		}

		public int PrefDownloadTimeout {
			get {
				// The GetString default is "" rather than the resource value, so the cached
				// default is applied by IfNullOrEmpty instead.
				return appPrefs.GetString(prefDownloadTimeout , "").IfNullOrEmpty(prefDefaultDownloadTimeout);
			}
			set { appPrefs.Edit().PutString(prefDownloadTimeout, value.ToString()).Commit(); }
		}

		public long PrefDownloadThreads {
			get {
				// The default was parsed with Convert.ToInt16, so it fits in a short even though
				// the property is a long.
				return appPrefs.GetString(prefDownloadThreads, "").IfNullOrEmpty(prefDefaultDownloadThreads);
			}
			set { appPrefs.Edit().PutString(prefDownloadThreads, value.ToString()).Commit(); }
		}

		public DateTime PrefLastLoadTime {
			get {
				// The GetString default is epoch-start text rather than "", so a missing key
				// yields that text. DateTime.Now is passed only for the empty case.
				return appPrefs.GetString(prefLastLoadTime, "1970-01-01 00:00:00").IfNullOrEmpty(DateTime.Now);
			}
			// The time is stored with a 24-hour, second-precision pattern. For example,
			// 2:05:09.750 PM is stored with the time part "14:05:09" and the milliseconds are
			// dropped, so a value read back can differ from the one written by under a second.
			set { appPrefs.Edit().PutString(prefLastLoadTime, value.ToString("yyyy-MM-dd HH:mm:ss")).Commit(); }
		}

		public int PrefLastReadFeedId {
			get{
				// -1 is returned until a feed id has been stored. FeedDb treats ids above 0 as
				// existing rows, so -1 cannot match a saved feed.
				return appPrefs.GetString(prefLastReadFeedId, "").IfNullOrEmpty<int>(-1);
			}
			set{appPrefs.Edit().PutString(prefLastReadFeedId, value.ToString()).Commit();}
		}

		public DateTime PrefLastArchiveTime {
			get {
				return appPrefs.GetString(prefLastArchiveTime, "1970-01-01 00:00:00").IfNullOrEmpty(DateTime.Now);
			}
			// This follows the same text format and fallbacks as PrefLastLoadTime.
			set { appPrefs.Edit().PutString(prefLastArchiveTime, value.ToString("yyyy-MM-dd HH:mm:ss")).Commit(); }
		}

		



		public int PrefArticleTitleFontSize {
			get {
				// Here the resource default is passed to GetString, so it is what a missing key
				// returns. 0 is handed to IfNullOrEmpty for empty text, including an empty
				// resource.
				return appPrefs.GetString(prefArticleTitleFontSize, prefDefaultArticleTitleFontSize).IfNullOrEmpty(0);
			}
			set { appPrefs.Edit().PutString(prefArticleTitleFontSize, value.ToString()).Commit(); }
		}

		public int PrefArticleFontSize {
			get {
				// This uses the same scheme as the title size, with its own resource default.
				return appPrefs.GetString(prefArticleFontSize, prefDefaultArticleFontSize).IfNullOrEmpty(0);
			}
			set { appPrefs.Edit().PutString(prefArticleFontSize, value.ToString()).Commit(); }
		}

		public bool PrefPlayVideoWithSystemPlayer {
			get{
				return appPrefs.GetBoolean(prefPlayVideoWithSystemPlayer, prefDefaultPlayVideoWithSystemPlayer);
			}
			set { appPrefs.Edit().PutBoolean(prefPlayVideoWithSystemPlayer, value).Commit(); }
		}

		public string PrefDownloadFolder {
			get{
				// The fallback is the folder cached from GlobalContext when the first instance was
				// built.
				return appPrefs.GetString(prefDownloadFolder, prefDefaultDownloadFolder);
			}
			set { appPrefs.Edit().PutString(prefDownloadFolder, value).Commit(); }
		}

		

		public string PrefTTSLocale {
			get {
				return appPrefs.GetString(prefTTSLocale, prefDefaultTTSLocale);
			}
			set { appPrefs.Edit().PutString(prefTTSLocale, value).Commit(); }
		}

		public string PrefPreferredTTSEngine {
			get {
				// There is no resource default, so this returns "" until an engine name is stored.
				return appPrefs.GetString(prefPreferredTTSEngine, "");
			}
			set { appPrefs.Edit().PutString(prefPreferredTTSEngine, value).Commit(); }
		}

		public double PrefTTSSpeechRate {
			get {
				return appPrefs.GetString(prefTTSSpeechRate, "").IfNullOrEmpty(prefDefaultTTSSpeechRate);
			}
			// double.ToString() follows the current culture. A rate of 1.5 is stored as "1,5"
			// under a culture that uses a comma as the decimal separator.
			set { appPrefs.Edit().PutString(prefTTSSpeechRate, value.ToString()).Commit(); }
		}

		public bool PrefNightReadingMode {
			get{
				return appPrefs.GetBoolean(prefNightReadingMode, prefDefaultNightReadingMode);
			}
			set { appPrefs.Edit().PutBoolean(prefNightReadingMode, value).Commit(); }
		}

		public string PrefKindleEmail {
			get{
				// The mail settings default to "" in code and pass through IfNullTrim before being
				// returned.
				return appPrefs.GetString(prefKindleEmail, "").IfNullTrim();
			}
			set{ appPrefs.Edit().PutString(prefKindleEmail, value).Commit(); }
		}

		public string PrefSmtpUserName {
			get{
				return appPrefs.GetString(prefSmtpUserName, "").IfNullTrim();
			}
			set{ appPrefs.Edit().PutString(prefSmtpUserName, value).Commit(); }
		}

		public string PrefSmtpPassword {
			get{
				return appPrefs.GetString(prefSmtpPassword, "").IfNullTrim();
			}
			set{ appPrefs.Edit().PutString(prefSmtpPassword, value).Commit(); }
		}

		public string PrefSmtpHost {
			get{
				return appPrefs.GetString(prefSmtpHost, "").IfNullTrim();
			}
			set{ appPrefs.Edit().PutString(prefSmtpHost, value).Commit(); }
		}

		public int PrefSmtpPort {
			get{
				// Both the GetString default and the IfNullOrEmpty fallback are 25, so a missing
				// key and an empty stored value both give port 25.
				return appPrefs.GetString(prefSmtpPort, "25").IfNullOrEmpty<int>(25);
			}
			set{ appPrefs.Edit().PutString(prefSmtpPort, value.ToString()).Commit(); }
		}

		public bool PrefSmtpSecure {
			get{
				// The default false is fixed in code and has no resource entry.
				return appPrefs.GetBoolean(prefSmtpSecure, false);
			}
			set{ appPrefs.Edit().PutBoolean(prefSmtpSecure, value).Commit(); }
		}

		public bool PrefIsUpgradeTaskDone {
			get {
				return appPrefs.GetBoolean(prefIsUpgradeTaskDone, prefDefaultIsUpgradeTaskDone);
			}
			set { appPrefs.Edit().PutBoolean(prefIsUpgradeTaskDone, value).Commit(); }
		}

		public long PrefAppVersion {
			get { 
				// The version is a long stored as text, and its default came from Convert.ToInt16,
				// so that resource must fit in a short.
				return appPrefs.GetString(prefAppVersion, "").IfNullOrEmpty(prefDefaultAppVersion);
			}
			set { appPrefs.Edit().PutString(prefAppVersion, value.ToString()).Commit(); }
		}

		public bool PrefFirstLaunch {
			get{
				// This reads true until something writes false, so a fresh install or cleared app
				// data reads as a first launch.
				return appPrefs.GetBoolean(prefFirstLaunch, true);
			}
			set{ appPrefs.Edit().PutBoolean(prefFirstLaunch, value).Commit(); }
		}

		public int PrefThemeColor {
			get{
				// With no value stored, this returns 0.
				return appPrefs.GetString(prefThemeColor, "").IfNullOrEmpty(0);
			}
			set{ appPrefs.Edit().PutString(prefThemeColor, value.ToString()).Commit(); }
		}

		public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) {
			// A failure is logged under this method's name and then rethrown, so callers still
			// receive the exception.
			try {
				appPrefs.RegisterOnSharedPreferenceChangeListener(listener);
			}catch(Exception ex) {
				AppLogger.LogError("RegisterOnSharedPreferenceChangeListener", ex);
				throw ex;
			}
		}

		public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) {
			// The listener passed here must be the same instance that was registered. This call
			// has no logging wrapper.
			appPrefs.UnregisterOnSharedPreferenceChangeListener(listener);
		}

		/// <summary>
		/// These static fields hold key names and parsed defaults for the whole process. They stay
		/// null, false or 0 until the first AppSettings has been constructed.
		/// </summary>
		public static string preferenceName ;
		public static string prefEnableBackgroundSync;
		public static string prefDownloadOverWifiOnly;
		public static string prefDownloadImage;
		public static string prefDownloadThreads;
		public static string prefLookUpDictionary;
		public static string prefShowMdictWindowBesideWord;
		public static string prefSyncInterval;
		public static string prefLandscapeMode;
		public static string prefDownloadTimeout;
		public static string prefFullscreenReadingMode;
		public static string prefArticleFont;
		public static string prefShowAnimationWhenViewArticle;
		public static string prefPlayVideoWithSystemPlayer;
		public static string prefDownloadFolder;
		public static string prefTTSLocale;
		public static string prefPreferredTTSEngine;
		public static string prefTTSSpeechRate;
		public static string prefNightReadingMode;
		public static string prefAddSearchedWordToWordBook;
		public static string prefHasVirtualNavigationBar;
		public static string prefKindleEmail;
		public static string prefSmtpUserName;
		public static string prefSmtpPassword;
		public static string prefSmtpHost;
		public static string prefSmtpPort;
		public static string prefSmtpSecure;
		public static string prefThemeColor;


		/// <summary>
		/// These defaults are read from resources once. Their types match the properties that use
		/// them, with short-parsed numbers widened into long.
		/// </summary>
		public static bool prefDefaultEnableBackgroundSync;
		public static bool prefDefaultDownloadOverWifiOnly;
		public static bool prefDefaultDownloadImage;
		public static long prefDefaultDownloadThreads;
		public static string prefDefaultLookUpDictionary;
		public static bool prefDefaultShowMdictWindowBesideWord;
		public static long prefDefaultSyncInterval;
		public static bool prefDefaultLandscapeMode;
		public static int prefDefaultDownloadTimeout;
		public static bool prefDefaultFullscreenReadingMode;
		public static string prefDefaultArticleFont;
		public static bool prefDefaultShowAnimationWhenViewArticle;
		public static bool prefDefaultPlayVideoWithSystemPlayer;
		public static string prefDefaultDownloadFolder;
		public static string prefDefaultTTSLocale;
		public static double prefDefaultTTSSpeechRate;
		public static bool prefDefaultNightReadingMode;
		public static bool prefDefaultAddSearchedWordToWordBook;
		public static bool prefDefaultHasVirtualNavigationBar;

		/// <summary>
		/// These are keys for app-state values and font sizes that are read as strings.
		/// </summary>
		public static string prefLastLoadTime;
		public static string prefLastArchiveTime;
		public static string prefLastReadFeedId;
		public static string prefArticleTitleFontSize;
		public static string prefArticleFontSize;
		public static string prefIsUpgradeTaskDone;
		public static string prefAppVersion;
		public static string prefFirstLaunch;

		/// <summary>
		/// These defaults come from resources. PrefLastReadFeedId falls back to -1 in code rather
		/// than to prefDefaultLastReadFeedId.
		/// </summary>
		public static long prefDefaultLastArchiveTime;
		public static string prefDefaultLastReadFeedId;
		public static string prefDefaultArticleTitleFontSize;
		public static string prefDefaultArticleFontSize;
		public static bool prefDefaultIsUpgradeTaskDone;
		public static long prefDefaultAppVersion;

	}
}
