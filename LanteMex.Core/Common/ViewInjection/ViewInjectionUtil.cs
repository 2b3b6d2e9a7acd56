using Android.App;
using Android.Views;
using System;
using System.Reflection;

namespace LanteMex.Core.Common.ViewInjection
{
    public static class ViewInjectionUtil
    {
        private const BindingFlags MemberFlags =
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Injects the views of the activity's content view.
        /// </summary>
        public static void Inject(Activity activity)
        {
            Inject(activity, activity.FindViewById);
        }

        /// <summary>
        /// Injects the views found under root, e.g. a fragment's inflated layout.
        /// </summary>
        public static void Inject(object target, View root)
        {
            Inject(target, id => root == null ? null : root.FindViewById(id));
        }

        /// <summary>
        /// Sets each [InjectView] field of target and its base types to the view found by its id (null
        /// when there is none), and hooks each [InjectOnClick] method to its view's Click event.
        /// </summary>
        private static void Inject(object target, Func<int, View> findViewById)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(MemberFlags))
                {
                    var injectView = field.GetCustomAttribute<InjectViewAttribute>(false);
                    if (injectView == null)
                    {
                        continue;
                    }

                    var view = findViewById(injectView.Id);
                    if (view == null)
                    {
                        field.SetValue(target, null);
                    }
                    else if (field.FieldType.IsInstanceOfType(view))
                    {
                        field.SetValue(target, view);
                    }
                }

                foreach (var method in type.GetMethods(MemberFlags))
                {
                    var injectOnClick = method.GetCustomAttribute<InjectOnClickAttribute>(false);
                    if (injectOnClick == null)
                    {
                        continue;
                    }

                    var view = findViewById(injectOnClick.Id);
                    if (view != null)
                    {
                        view.Click += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), target, method);
                    }
                }
            }
        }
    }
}
