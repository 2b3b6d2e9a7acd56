// Stand-in for the Android platform: Android.OS (bundles, the main looper's handlers and messages, binders).
// Every handler posts to the device's single main looper (Android.App.Device), which the host pumps.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public void PutInt(string key, int value)
        {
            values[key] = value;
        }

        public void PutString(string key, string value)
        {
            values[key] = value;
        }

        public int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) && value is int i ? i : 0;
        }

        public string GetString(string key)
        {
            return values.TryGetValue(key, out var value) ? value as string : null;
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Looper main = new Looper();

        private Looper()
        {
        }

        public static Looper MainLooper
        {
            get { return main; }
        }
    }

    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        /// <summary>
        /// The looper is ignored: every handler in this stub posts to the device's main loop, while
        /// an Android handler runs on its looper's thread.
        /// </summary>
        public Handler(Looper looper)
        {
        }

        public virtual void HandleMessage(Message msg)
        {
        }

        public bool SendMessage(Message msg)
        {
            msg.Target = this;
            Device.Current.Post(() => HandleMessage(msg), 0);
            return true;
        }

        public bool Post(Action action)
        {
            Device.Current.Post(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Device.Current.Post(action, delayMillis);
            return true;
        }
    }

    public sealed class Message : Java.Lang.Object
    {
        private Bundle data;

        public Message()
        {
        }

        public static Message Obtain(Handler h, int what)
        {
            return new Message { Target = h, What = what };
        }

        public int What { get; set; }

        public int Arg1 { get; set; }

        public int Arg2 { get; set; }

        public Java.Lang.Object Obj { get; set; }

        public Bundle Data
        {
            get { return data ?? (data = new Bundle()); }
            set { data = value; }
        }

        public Messenger ReplyTo { get; set; }

        public Handler Target { get; set; }
    }

    public interface IBinder : IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    // The binder a Messenger hands out: it carries the messenger's handler to the other side.
    internal sealed class MessengerBinder : Binder
    {
        internal MessengerBinder(Handler handler)
        {
            Handler = handler;
        }

        internal Handler Handler { get; }
    }

    public sealed class Messenger : Java.Lang.Object
    {
        private readonly Handler handler;
        private MessengerBinder binder;

        public Messenger(Handler target)
        {
            handler = target;
        }

        /// <summary>
        /// Only binders made by a Messenger are accepted here; Android wraps any binder that
        /// implements its messenger interface.
        /// </summary>
        public Messenger(IBinder target)
        {
            var messengerBinder = target as MessengerBinder;
            if (messengerBinder == null)
            {
                throw new ArgumentException("The binder was not made by a Messenger");
            }
            binder = messengerBinder;
            handler = messengerBinder.Handler;
        }

        public IBinder Binder
        {
            get { return binder ?? (binder = new MessengerBinder(handler)); }
        }

        /// <summary>
        /// Never throws here; Android's send throws RemoteException when the target process has
        /// died.
        /// </summary>
        public void Send(Message message)
        {
            handler.SendMessage(message);
        }
    }

    public class RemoteException : Exception
    {
        public RemoteException(string message) : base(message)
        {
        }
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get { return new Java.IO.File(Device.Current.ExternalStoragePath); }
        }
    }
}
