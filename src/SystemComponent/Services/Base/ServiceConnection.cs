/*
 * Forwards Android's binder connection callbacks to C# events: a subscriber gets the service's
 * IBinder on connect and an empty notice on disconnect, while the component name is dropped.
 */
using System;
using Android.Content;
using Android.OS;

namespace LanteMex.Src.SystemComponent.Services.Base
{
    /// <summary>
    /// Service connection that passes the binder callbacks on as events.
    /// </summary>
    public class ServiceConnection : Java.Lang.Object, IServiceConnection
    {
        public event EventHandler<ServiceConnectedEventArgs> ServiceConnected;
        public event EventHandler<ServiceDisconnectedEventArgs> ServiceDisconnected;

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // With no subscriber the callback does nothing and the binder is lost, so handlers
            // must be attached before binding.
            ServiceConnected?.Invoke(this, new ServiceConnectedEventArgs { Binder = service });
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            ServiceDisconnected?.Invoke(this, new ServiceDisconnectedEventArgs());
        }
    }

    public class ServiceConnectedEventArgs : EventArgs
    {
        public IBinder Binder { get; set; }
    }

    public class ServiceDisconnectedEventArgs : EventArgs
    {
    }
}
