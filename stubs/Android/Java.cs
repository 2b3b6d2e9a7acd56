// Stand-in for the Android platform: the Java.* types that the app uses (no Java VM behind them).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        // A string or string[] carried as a Java object (the implicit conversions below).
        internal object Boxed;

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        public IntPtr Handle
        {
            // Always IntPtr.Zero here; in Xamarin.Android it is the JNI reference to the Java
            // instance.
            get { return IntPtr.Zero; }
        }

        /// <summary>
        /// Does nothing here; the real Dispose releases that Java reference.
        /// </summary>
        public void Dispose()
        {
        }

        public override string ToString()
        {
            if (Boxed is string[] array)
            {
                return "[" + string.Join(", ", array) + "]";
            }
            return Boxed != null ? Boxed.ToString() : base.ToString();
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object { Boxed = value };
        }

        public static implicit operator Object(string[] value)
        {
            return value == null ? null : new Object { Boxed = value };
        }

        public static explicit operator string[](Object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value.Boxed is string[] array)
            {
                return array;
            }
            throw new InvalidCastException("Java.Lang.Object is not a string[]");
        }
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
