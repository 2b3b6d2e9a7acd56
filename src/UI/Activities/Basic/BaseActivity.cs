/*
 * Sets up the activity's theme, toolbar and view injection, and rebuilds the screen when the theme
 * setting changes. OnCreate picks a theme resource before the base activity is created, and the
 * theme is kept across saved state. OnResume compares that theme with the current setting and
 * calls Reload when they differ. Layouts go through SetContentView, which records the root view,
 * runs ViewInjectionUtil.Inject and installs the toolbar as the support action bar. Lifecycle
 * calls are passed on to a BaseActivityHelper. Fragments are tracked by tag through weak
 * references.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using LanteMex.Core.Common;
using LanteMex.Core.Common.ViewInjection;
using LanteMex.Src.UI.Fragments.Basic;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace LanteMex.Src.UI.Activities.Basic
{
	public class BaseActivity : AppCompatActivity
	{
        private BaseActivityHelper mHelper;
        /// <summary>
        /// Theme resource id applied in OnCreate and saved under "theme"; a value of 0 or below
        /// means no theme was set, so the manifest theme stays.
        /// </summary>
        private int theme;
        private View rootView;
        private Toolbar mToolbar;
        /// <summary>
        /// Weak references, so this map does not keep the registered fragments alive; it is created
        /// in OnCreate, so AddFragment only works after that.
        /// </summary>
        private Dictionary<string, WeakReference<BaseFragment>> fragmentRefs;

        public Toolbar ActivityToolBar {
            get {
                return mToolbar;
            }
        }

        private static string TAG = "Activity-Base";

        protected override void OnCreate(Bundle savedInstanceState)
        {

            if (mHelper == null)
            {
                mHelper = new BaseActivityHelper();
            }

            if (mHelper != null)
            {
                mHelper.OnCreate(savedInstanceState);
            }

            fragmentRefs = new Dictionary<string, WeakReference<BaseFragment>>();

            // A fresh start asks ConfigTheme; a recreated instance reuses the saved id, so it
            // comes back with the theme it was built with.
            if (savedInstanceState == null)
            {
                theme = ConfigTheme();
            }
            else
            {
                theme = savedInstanceState.GetInt("theme");
            }
            if (theme > 0)
            {
                // Set before base.OnCreate so the theme is in effect when the window and views are
                // created.
                this.SetTheme(theme);
            }
            base.OnCreate(savedInstanceState);
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            if (mHelper != null)
            {
                mHelper.OnPostCreate(savedInstanceState);
            }
        }


        protected override void OnStart()
        {
            base.OnStart();
            if (mHelper != null)
            {
                mHelper.OnStart();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            if (mHelper != null)
            {
                mHelper.OnRestart();
            }
        }

        private View getRootView()
        {
            return rootView;
        }


        public override void SetContentView(int layoutResID)
        {            
            // Inflates without a parent and hands the view to the single-argument overload, so
            // layouts set by id also get the toolbar.
            SetContentView(View.Inflate(this, layoutResID, null));
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams layoutParams)
        {
			// This overload records the root view and injects views, but it does not look up or
			// install the toolbar.
			base.SetContentView(view, layoutParams);
            rootView = view;
            ViewInjectionUtil.Inject(this);

        }

        public override void SetContentView(View view)
        {
			base.SetContentView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,  ViewGroup.LayoutParams.MatchParent));
			rootView = view;            
            ViewInjectionUtil.Inject(this);

            // A layout without Resource.Id.toolbar leaves mToolbar null, and then no support
            // action bar is set.
            mToolbar = (Toolbar) FindViewById(Resource.Id.toolbar);

            if (mToolbar != null)
            {
                SetSupportActionBar(mToolbar);
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutInt("theme", theme);
        }

        protected override void OnResume()
        {
            base.OnResume();
            RunningActivity = this;
            // For example, if the theme colour setting was changed on another screen, the saved id
            // no longer matches ConfigTheme and the activity is rebuilt.
            if (theme != ConfigTheme())
            {

                Reload();
            }
        }

        protected virtual int ConfigTheme()
        {
            if (mHelper != null)
            {
                var value = mHelper.ConfigTheme();
                if (value > 0)
                {
                    return value;
                }
            }

            // -1 tells OnCreate to skip SetTheme.
            return -1;
        }

        public void AddFragment(string tag, BaseFragment fragment)
        {
            // Dictionary.Add throws if the tag is already registered. RemoveFragment with an
            // unknown tag does nothing.
            fragmentRefs.Add(tag, new WeakReference<BaseFragment>(fragment));
        }

        public void RemoveFragment(string tag)
        {
            fragmentRefs.Remove(tag);
        }


        /// <summary>
        /// Holds the most recently resumed instance; OnResume sets it each time.
        /// </summary>
        public static BaseActivity RunningActivity { get; set; }

        public void Reload()
        {
            // Restarts with this activity's own Intent, so extras such as an item id carry into
            // the new instance; the zero transitions and NoAnimation make the swap without
            // animation.
            Intent intent = this.Intent;
            this.OverridePendingTransition(0, 0);
            intent.AddFlags(ActivityFlags.NoAnimation);
            Finish();
            this.OverridePendingTransition(0, 0);
            StartActivity(intent);
        }
	}
}
