// Stand-in for the Android platform: Android.Net (URIs and the connectivity the device reports).
using Android.App;

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object
    {
        public static Uri Parse(string uriString)
        {
            return new StringUri(uriString);
        }
    }

    internal sealed class StringUri : Uri
    {
        private readonly string text;

        internal StringUri(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        // A connected Wi-Fi network, or a disconnected one while the device is offline.
        public NetworkInfo ActiveNetworkInfo
        {
            get { return new NetworkInfo(!Device.Current.Offline); }
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(bool connected)
        {
            IsConnected = connected;
        }

        public bool IsConnected { get; }

        public ConnectivityType Type
        {
            get { return ConnectivityType.Wifi; }
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }
}
