/*
 * Gives fragments a shared lifecycle: each one registers itself with a hosting BaseActivity when
 * attached and unregisters when detached, using its ToString() value as the key both times.
 * OnCreateView inflates the layout resource a subclass names, injects view fields into it and then
 * calls the subclass hook layoutInit. requestData runs only on a fresh start, not when the
 * fragment is restored from saved state.
 */
using Android.OS;
using Android.Views;

using LanteMex.Core.Common.ViewInjection;
using LanteMex.Src.UI.Activities.Basic;
using Android.Support.V7.App;

namespace LanteMex.Src.UI.Fragments.Basic
{
    public abstract class BaseFragment : Android.App.Fragment
    {

        /// <summary>
        /// Null until OnCreateView inflates a layout, and it stays null when a subclass gives no
        /// layout id.
        /// </summary>
        private ViewGroup rootView;

        /// <summary>
        /// Layout resource id; a value of zero or less skips inflation and falls back to the base
        /// OnCreateView.
        /// </summary>
        protected abstract int InflateContentView { get; }
        protected ViewGroup RootView { get { return rootView; } }


        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            if (Activity is BaseActivity)
            {
                ((BaseActivity)Activity).AddFragment(this.ToString(), this);
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Activity can already be null at this point, so it is checked before the cast.
            if (Activity != null && Activity is BaseActivity)
            {
                ((BaseActivity)Activity).RemoveFragment(this.ToString());
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (InflateContentView > 0)
            {
                // Inflated with no parent, so explicit match_parent layout parameters are set next.
                rootView = (ViewGroup)inflater.Inflate(InflateContentView, null);
                rootView.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                // Injection runs before layoutInit, so subclass setup can use the injected view
                // fields.
                _layoutInit(inflater, savedInstanceState);
                layoutInit(inflater, savedInstanceState);

                return rootView;
            }

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // A null bundle means a first creation, so data is requested once rather than again
            // after a configuration change.
            if (savedInstanceState == null)
            {
                requestData();
            }
        }

        public virtual void requestData() { }

        private void _layoutInit(LayoutInflater inflater, Bundle savedInstanceState)
        {
            //Inject controls from here
            ViewInjectionUtil.Inject(this, rootView);
        }

        protected View FindViewById(int viewId)
        {
            // Returns null if called before inflation or when no layout id was given.
            if (rootView == null) return null;
            return rootView.FindViewById(viewId);
        }

        protected virtual void layoutInit(LayoutInflater inflater, Bundle savedInstanceState) { }

    }
}
