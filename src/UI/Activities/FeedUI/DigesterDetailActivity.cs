/*
 * Edits one web page digester record in a form. OnCreate reads an item id from the intent. A
 * non-zero id loads the record from the database, and BindFieldData fills the fields in edit mode.
 * A zero id or a failed load leaves the form in add mode. The user-agent spinner writes a preset
 * string into the user-agent box, and the save menu item runs SaveData, which copies the fields
 * back and inserts or updates the record before closing with an OK result.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.Utils;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Core.Dal.Model;
using LanteMex.Src.Base;
using LanteMex.Src.SystemComponent.Services;
using LanteMex.Src.Support.Database;
using LanteMex.Src.Support.Utils;
using LanteMex.Src.UI.Activities.Basic;

namespace LanteMex.Src.UI.Activities.FeedUI
{
    [Activity(Label = "@string/digesters", Theme = "@style/AppTheme.Main")]
    public class DigesterDetailActivity : BaseActivity
    {
        /// <summary>
        /// Record id taken from the intent; 0 means there is no record to load.
        /// </summary>
        private int itemId;
        private WebPageDigester digester;

        /// <summary>
        /// Set until the spinner's first position-0 selection event has been swallowed. Attaching
        /// the adapter raises an initial selection, and without this flag that event would
        /// overwrite the user agent that BindFieldData loaded with an empty string.
        /// </summary>
        private bool spinnerOnInit = true;
        private string[] userAgentCodes = {"None", "PC", "Android", "IOS"};

        /// <summary>
        /// Parallel to userAgentCodes by index: choosing the code at position n writes
        /// userAgentStrings[n] into the text box, so position 0 (None) clears it. Both arrays must
        /// keep the same length and order.
        /// </summary>
        private string[] userAgentStrings =
        {
            "",
            "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/29.0.1547.57 Safari/537.36",
            "Mozilla/5.0 (Linux; U; Android 2.2.1; en-us; MB525 Build/3.4.2-107_JDN-9) AppleWebKit/533.1 (KHTML, like Gecko) Version/4.0 Mobile Safari/533.1",
            "Mozilla/5.0 (iPad; CPU OS 5_1 like Mac OS X; en-us) AppleWebKit/534.46 (KHTML, like Gecko) Version/5.1 Mobile/9B176 Safari/7534.48.3"
        };
        private ArrayAdapter<string> userAgentAdapter;

        private string[] encodingCodes = {"(Default)", "GB2312", "BIG5"};
        /// <summary>
        /// Parallel to encodingCodes: the label at index n stores encodingValues[n]. Index 0 is the
        /// default and stores an empty string; for example, choosing BIG5 (index 2) stores big5.
        /// </summary>
        private string[] encodingValues = { "", "gb2312", "big5" };
        private ArrayAdapter<string> encodingAdapter;
        /// <summary>
        /// True when SaveData must insert rather than update. It is set when no id is given or
        /// loading fails, and BindFieldData clears it.
        /// </summary>
        private bool isNewRecord;

        [InjectView(Resource.Id.fd_edittext_name)]
        private EditText txtName;

        [InjectView(Resource.Id.fd_edittext_description)]
        private EditText txtDescription;

        [InjectView(Resource.Id.fd_edittext_user_agent)]
        private EditText txtUserAgent;

        [InjectView(Resource.Id.fd_edittext_content_pattern)]
        private EditText txtContentPattern;

        [InjectView(Resource.Id.fd_edittext_image_url_pattern)]
        private EditText txtImageUrlPattern;

        [InjectView(Resource.Id.fd_edittext_image_caption_pattern)]
        private EditText txtImageCaptionPattern;

        [InjectView(Resource.Id.fd_spinner_user_agent)]
        private Spinner userAgentSpinner;

        [InjectView(Resource.Id.fd_spinner_encoding)]
        private Spinner encodingSpinner;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_digester_detail);
            this.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            this.SupportActionBar.SetDisplayShowHomeEnabled(false);

            try
            {
                // A missing extra yields 0, which takes the add path.
                itemId = Intent.GetIntExtra(ResourceService.ExtraKeys.ItemId.ToString(), 0);

                if (itemId != 0)
                {
                    var database = DatabaseHelper.OpenConnection();

                    // A load failure is reported but not rethrown, so the screen still opens with
                    // digester left null.
                    try
                    {
                        digester = database.Get<WebPageDigester>(itemId);
                    }
                    catch (System.Exception ex)
                    {
                        AppLogger.LogError("OnCreate", ex);
                        MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
                    }
                    finally
                    {
                        // The connection is closed whether or not the lookup succeeded.
                        DatabaseHelper.CloseConnection();
                    }
                }
                else
                {
                    isNewRecord = true;
                }

                userAgentAdapter = new ArrayAdapter<string>(
                    this,
                    Android.Resource.Layout.SimpleSpinnerItem,
                    userAgentCodes);

                userAgentAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                userAgentSpinner.Adapter = userAgentAdapter;

                encodingAdapter = new ArrayAdapter<string>(
                    this,
                    Android.Resource.Layout.SimpleSpinnerItem,
                    encodingCodes);

                encodingAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                encodingSpinner.Adapter = encodingAdapter;

                // Hooked after the adapter is attached; spinnerOnInit then drops the first
                // position-0 event.
                userAgentSpinner.ItemSelected += (UserAgentSpinner_ItemSelected);

                // If loading by id failed, digester stays null and the screen shows as Add, and a
                // save adds a new record.
                if (digester == null)
                {
                    isNewRecord = true;
                    this.SetTitle(Resource.String.Add);
                }
                else
                {
                    BindFieldData();
                }
            }
            catch (System.Exception ex)
            {
                AppLogger.LogError("Load Digester", ex);
                MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
            }
        }

        /// <summary>
        /// Copies the preset user agent for the chosen position into the text box. For example,
        /// choosing Android (position 2) writes the third string. The first position-0 event after
        /// setup is ignored once.
        /// </summary>
        void UserAgentSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e.Position == 0 && spinnerOnInit)
            {
                spinnerOnInit = false;
                return;
            }

            txtUserAgent.Text = userAgentStrings[e.Position];
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.taskbar_add_edit, menu);

            // Default-type digesters get no save item, so they can be viewed here but not changed.
            if (digester != null && digester.DigesterType == WebPageDigester.DigesterTypes.Default)
            {
                menu.FindItem(Resource.Id.menuitem_save).SetVisible(false);
            }

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menuitem_save:
                    SaveData();
                    break;
            }

            return true;
        }

        protected override int ConfigTheme()
        {
            // Picks the theme from column 1 of themeArr, using the user's theme colour setting as
            // the row.
            return ThemeUtils.themeArr[GlobalContext.Instance.AppSettings.PrefThemeColor, 1];
        }

        #region 相关方法

        /// <summary>
        ///     保存数据
        /// </summary>
        private void SaveData()
        {
            // A new record starts from a fresh object; in edit mode the loaded object is changed
            // in place.
            if (isNewRecord)
            {
                digester = new WebPageDigester();
            }

            // The outer catch reports failures while copying fields or opening the connection, and
            // the inner one reports insert or update failures. On any failure the activity stays
            // open and keeps the input.
            try
            {
                digester.Name = txtName.Text;
                digester.Description = txtDescription.Text;
                digester.UserAgent = txtUserAgent.Text;
                digester.ContentPattern = txtContentPattern.Text;
                digester.ImageCaptionPattern = txtImageCaptionPattern.Text;
                digester.ImageUrlPattern = txtImageUrlPattern.Text;
                // A new record is stored as Digester; an edited one keeps its type.
                if (isNewRecord)
                {
                    digester.DigesterType = WebPageDigester.DigesterTypes.Digester;
                }

                // Choosing "(Default)" stores the default (empty) encoding.
                if (encodingSpinner.SelectedItemPosition >= 0)
                {
                    // Runs only for a valid position; with nothing selected, the encoding already
                    // on the record is kept. For example, position 1 stores gb2312.
                    digester.Encoding = encodingValues[encodingSpinner.SelectedItemPosition].IfNullTrim();
                }

                // 保存数据库
                /* =========================================== */

                var database = DatabaseHelper.OpenConnection();
                try
                {
                    // The mode fixed in OnCreate decides between insert and update.
                    if (isNewRecord)
                    {
                        database.Insert(digester);
                    }
                    else
                    {
                        database.Update(digester);
                    }

                    // Only after a successful write does it show the toast, return OK to the
                    // caller and close.
                    MessageBox.ShowToastMessage(Resource.String.saveSucceed);
                    SetResult(Result.Ok);
                    Finish();
                }
                catch (System.Exception ex)
                {
                    AppLogger.LogError("SaveData", ex);
                    MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
                }
                finally
                {
                    DatabaseHelper.CloseConnection();
                }
            }
            catch (System.Exception ex)
            {
                AppLogger.LogError("Add or Edit Digesters", ex);
                MessageBox.ShowWarningMessage(this, ex.GetErrorMessage());
            }

            /* =========================================== */
        }

        /// <summary>
        ///     输入值
        /// </summary>
        private void BindFieldData()
        {
            // In edit mode the name box is locked, so an update never changes the name.
            this.SetTitle(Resource.String.Edit);
            isNewRecord = false;
            txtName.Enabled = false;
            txtName.Text = digester.Name.IfNullTrim();
            txtDescription.Text = digester.Description.IfNullTrim();
            // The user agent is set as stored, without IfNullTrim, unlike the other fields.
            txtUserAgent.Text = digester.UserAgent;
            txtContentPattern.Text = digester.ContentPattern.IfNullTrim();
            txtImageUrlPattern.Text = digester.ImageUrlPattern.IfNullTrim();
            txtImageCaptionPattern.Text = digester.ImageCaptionPattern.IfNullTrim();

            // Finds the stored encoding in encodingValues by exact, case-sensitive match, skipping
            // index 0 (the empty default). For example, big5 selects index 2. An unlisted value
            // leaves the spinner at (Default), and a later save then stores the empty encoding.
            if (!digester.Encoding.IsNullOrEmpty())
            {
                var i = 0;

                foreach (var x in encodingValues)
                {
                    if (i > 0 && x == digester.Encoding)
                    {
                        encodingSpinner.SetSelection(i);
                        break;
                    }

                    i++;
                }
            }
        }
        #endregion
    }
}
