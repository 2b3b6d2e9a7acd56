/*
 * Binds to ResourceService through Android Messenger IPC and relays messages to it, queuing any
 * that are sent before a connection exists. The constructor wraps the given receiver in a local
 * Messenger, which is attached as ReplyTo on code-based sends so that the service's replies reach
 * the receiver. Nothing is delivered until DoBindService is called and the connection callback
 * fires. On connect the manager registers itself as a client and then flushes the queue in order.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Util;
using LanteMex.Core.Common;
using LanteMex.Src.Base.Interfaces;
using LanteMex.Src.SystemComponent.Services.Base;

namespace LanteMex.Src.SystemComponent.Services
{
    public class ServiceManager
    {
        private Context context;
        private bool resourceServiceBound;
        private Messenger resourceMessenger;
        private Messenger messenger;

        /// <summary>
        /// Holds messages sent while no service messenger exists, in the order they were sent;
        /// emptied on connect.
        /// </summary>
        private List<Message> messageQueue;

        private ServiceConnection resourceServiceConnection;

        class IncomingHandler : Handler
        {
            /// <summary>
            /// A weak reference, so the handler does not keep the receiver alive; replies arriving
            /// after it is collected are silently dropped.
            /// </summary>
            private System.WeakReference<MessageReceiver> receiver;

            public IncomingHandler(MessageReceiver receiver)
            {
                this.receiver = new System.WeakReference<MessageReceiver>(receiver);
            }

            public override void HandleMessage(Message msg)
            {
                MessageReceiver r;

                if (receiver.TryGetTarget(out r))
                    r.HandleMessage(msg);
            }
        }

        public ServiceManager(Context context, MessageReceiver receiver)
        {
            this.context = context;

            // The parameterless Handler base constructor uses the calling thread's Looper, so
            // replies run on the thread that built this manager.
            messenger = new Messenger(new IncomingHandler(receiver));
            messageQueue = new List<Message>();

            resourceServiceConnection = new ServiceConnection();
            resourceServiceConnection.ServiceConnected += ResourceServiceConnection_ServiceConnected;
            resourceServiceConnection.ServiceDisconnected += ResourceServiceConnection_ServiceDisconnected;
        }

        private void ResourceServiceConnection_ServiceConnected(object sender, ServiceConnectedEventArgs e)
        {
            resourceServiceBound = true;
            resourceMessenger = new Messenger(e.Binder);

            // Registering first means the service knows this client before any queued message
            // arrives.
            SendMessageToService(ResourceService.MessageCodes.RegisterClient);

            foreach (Message msg in messageQueue)
            {
                SendMessageToService(msg);
            }
            // While the queue is being flushed, each send goes straight out because the messenger
            // is now set, so the list is not modified during enumeration.
            messageQueue.Clear();
        }

        private void ResourceServiceConnection_ServiceDisconnected(object sender, ServiceDisconnectedEventArgs e)
        {
            // resourceServiceBound stays true, so later sends queue until the service reconnects
            // and the queue is flushed again.
            resourceMessenger.Dispose();
            resourceMessenger = null;
        }

        public void DoBindService()
        {
            context.BindService(new Intent(context, typeof(ResourceService)), resourceServiceConnection, Bind.AutoCreate);
            // Set before the connection exists; sends still queue because resourceMessenger stays
            // null until ServiceConnected.
            resourceServiceBound = true;
        }

        public void DoUnbindService()
        {
            if (resourceServiceBound)
            {
                // Sent while still bound; after UnbindService the message could not reach the
                // service. Before the connection is up the service has not registered this client.
                if (resourceMessenger != null)
                    SendMessageToService(ResourceService.MessageCodes.UnregisterClient);
                context.UnbindService(resourceServiceConnection);
                resourceServiceBound = false;
                // The old binder is gone; sends queue until the next connect.
                resourceMessenger = null;
            }
        }

        public void SendMessageToService(Message msg)
        {
            // Both checks are needed because binding is requested synchronously but the messenger
            // arrives later through the callback.
            if (resourceServiceBound && resourceMessenger != null)
            {
                try
                {
                    resourceMessenger.Send(msg);
                }
                catch (RemoteException e)
                {
                    Log.Error("ERROR", "Unable to send message to service: " + e.Message);
                }
            }
            else
            {
                messageQueue.Add(msg);
            }
        }

        public void SendMessageToService(ResourceService.MessageCodes what, Bundle bundle)
        {
            // The message is drawn from the pool with no target handler; it is routed only by the
            // service's messenger.
            Message msg = Message.Obtain(null, (int)what);
            if (bundle != null)
                msg.Data = bundle;
            msg.ReplyTo = messenger;

            if (resourceServiceBound && resourceMessenger != null)
            {
                try
                {
                    resourceMessenger.Send(msg);
                }
                catch (System.Exception exc)
                {
                    Log.Error("ERROR", "Unable to send message to service: " + exc.Message);
                    AppLogger.LogError(nameof(SendMessageToService), exc, "");
                }
            }
            else
            {
                messageQueue.Add(msg);
            }
        }

        /// <summary>
        /// Sends a code with no payload, still carrying ReplyTo.
        /// </summary>
        public void SendMessageToService(ResourceService.MessageCodes what)
        {
            SendMessageToService(what, null);
        }
    }
}
