using System;
using Android.Content;

namespace LanteMex.Src.SystemComponent.Services.Base
{
    /// <summary>
    /// Broadcast receiver that passes each received intent on through Received.
    /// </summary>
    public class ReadBroadcast : BroadcastReceiver
    {
        public event EventHandler<ReadBroadcastReceiveEventArgs> Received;

        public override void OnReceive(Context context, Intent intent)
        {
            Received?.Invoke(this, new ReadBroadcastReceiveEventArgs { Intent = intent });
        }
    }

    public class ReadBroadcastReceiveEventArgs : EventArgs
    {
        public Intent Intent { get; set; }
    }
}
