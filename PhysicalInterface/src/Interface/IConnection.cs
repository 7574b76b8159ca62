/*
 * Base class for connections. It holds the shared state number that subclasses move between
 * CONNECTING, CONNECTED and DISCONNECTED, and six private events that an observer object
 * subscribes to as a group. Subclasses raise the events through the protected listener methods.
 * Each listener copies the delegate to a local before the null check and swallows any exception a
 * handler throws, so an observer failure never reaches the thread that raised the event. The
 * start, connect and disconnect notifications pass null as their EventArgs.
 */
using System;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Parameter;

namespace PhysicalInterface.Interface
{
    public abstract class IConnection
    {
        /// <summary>
        /// Values are cast to int so Interlocked can work on myState; getConnectionStatus returns
        /// these raw numbers.
        /// </summary>
        public enum State : int
        {
            CONNECTING = 0,
            CONNECTED = 1,
            DISCONNECTED = 2,
        }

        /// <summary>
        /// Last observer added; the shown code only checks it for null to tell whether any observer
        /// remains.
        /// </summary>
        private IConnectionObserver clientHandle;

        private event EventHandler<EventArgs> onStartingConnection;
        private event EventHandler<packMes> onReceivePacket;
        private event EventHandler<EventArgs> onConnect;
        private event EventHandler<EventArgs> onDisconnect;
        private event EventHandler<StringMes> onComError;
        private event EventHandler<ConnectionParameter> onPortChange;

        /// <summary>
        /// Shared between the caller's thread and the worker threads, and read without a lock by
        /// getConnectionStatus.
        /// </summary>
        protected int myState = (int)State.DISCONNECTED;

        public IConnection()
        {
        }

        public abstract void connect(ConnectionParameter connParams);

        public abstract void disconnect();

        public abstract void addLoggingFile(string loggingFilePath);

        public abstract void removeLoggingFile();

        public abstract bool sendData(packMes packet);

        /// <summary>
        /// Subscribes all six handlers of the observer. Adding the same observer twice subscribes
        /// it twice, so every event then reaches it twice. A null observer throws while the first
        /// delegate is built, which returns false with nothing subscribed.
        /// </summary>
        public bool addConnectionStateNotify(IConnectionObserver connectionStateData)
        {
            try
            {
                onStartingConnection += new EventHandler<EventArgs>(connectionStateData.startingConnectionUpdata);
                onReceivePacket += new EventHandler<packMes>(connectionStateData.receivePacketUpdata);
                onConnect += new EventHandler<EventArgs>(connectionStateData.connectUpdata);
                onDisconnect += new EventHandler<EventArgs>(connectionStateData.disconnectUpdata);
                onComError += new EventHandler<StringMes>(connectionStateData.comErrorUpdata);
                onPortChange += new EventHandler<ConnectionParameter>(connectionStateData.portChangeUpdata);
                clientHandle = connectionStateData;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true without unsubscribing anything when no observer is recorded; the record is
        /// cleared only once the last observer's handlers are removed.
        /// </summary>
        public bool deleteConnectionStateNotify(IConnectionObserver connectionStateData)
        {
            if (clientHandle == null)
            {
                return true;
            }
            try
            {
                // Removing a delegate that was never added does nothing, so deleting an unknown
                // observer still returns true.
                onStartingConnection -= new EventHandler<EventArgs>(connectionStateData.startingConnectionUpdata);
                onReceivePacket -= new EventHandler<packMes>(connectionStateData.receivePacketUpdata);
                onConnect -= new EventHandler<EventArgs>(connectionStateData.connectUpdata);
                onDisconnect -= new EventHandler<EventArgs>(connectionStateData.disconnectUpdata);
                onComError -= new EventHandler<StringMes>(connectionStateData.comErrorUpdata);
                onPortChange -= new EventHandler<ConnectionParameter>(connectionStateData.portChangeUpdata);
                if (onConnect == null)
                    clientHandle = null;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public int getConnectionStatus()
        {
            return myState;
        }

        protected void onStartingConnectionListener()
        {
            try
            {
                // The local copy keeps a handler removed on another thread between the check and
                // the call from causing a call through null.
                EventHandler<EventArgs> handler = onStartingConnection;
                if (handler != null)
                {
                    handler(this, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called on the manager thread once per parsed packet, so handlers run on that thread and
        /// hold up further reads until they return.
        /// </summary>
        protected void onReceivePacketListener(packMes msg)
        {
            try
            {
                EventHandler<packMes> handler = onReceivePacket;
                if (handler != null)
                {
                    handler(this, msg);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised both from connecttingTask and from the manager thread when it starts.
        /// </summary>
        protected void onConnectListener()
        {
            try
            {
                EventHandler<EventArgs> handler = onConnect;
                if (handler != null)
                {
                    handler(this, null);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void onDisconnectListener()
        {
            try
            {
                EventHandler<EventArgs> handler = onDisconnect;
                if (handler != null)
                {
                    handler(this, null);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void onComErrorListener(StringMes msg)
        {
            try
            {
                EventHandler<StringMes> handler = onComError;
                if (handler != null)
                {
                    handler(this, msg);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the other raisers this one is public, so code outside the class can announce a
        /// parameter change.
        /// </summary>
        public void onPortChangeListener(ConnectionParameter para)
        {
            try
            {
                EventHandler<ConnectionParameter> handler = onPortChange;
                if (handler != null)
                {
                    handler(this, para);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
