// Stand-in for the Android platform: Android.Runtime (the Xamarin binding runtime, without a Java VM).
using System;
using System.Reflection;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
            {
                return null;
            }
            // Only the managed object is cast here; Xamarin's JavaCast checks the Java object's
            // class and can return a new TResult wrapper.
            var result = instance as TResult;
            if (result == null)
            {
                throw new InvalidCastException(instance.GetType().FullName + " cannot be cast to " + typeof(TResult).FullName);
            }
            return result;
        }
    }

    public static class ResourceIdManager
    {
        private static bool done;

        /// <summary>
        /// Calls the application assembly's generated Resource.UpdateIdValues once, as the Xamarin runtime does.
        /// </summary>
        public static void UpdateIdValues()
        {
            if (done)
            {
                return;
            }
            done = true;
            var app = Android.App.Device.FindAppAssembly();
            var update = app?.GetType("LanteMex.Resource")?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static);
            update?.Invoke(null, null);
        }
    }
}
