/*
 * Contract for objects that accept an Android OS Message through HandleMessage.
 */
using Android.OS;

namespace LanteMex.Src.Base.Interfaces
{
    public interface MessageReceiver
    {
        void HandleMessage(Message msg);
    }
}
