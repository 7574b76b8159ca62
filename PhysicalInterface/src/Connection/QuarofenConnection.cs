/*
 * Runs one packet link over a serial or TCP transport chosen at connect time, and hands the
 * byte-level I/O to an IConnectionImp. connect moves the shared myState from DISCONNECTED to
 * CONNECTING with a compare-exchange and builds the transport. connecttingTask then moves the
 * state to CONNECTED, opens the port and starts a manager thread. The manager thread starts a
 * writer thread that drains the queue filled by sendData, then reads blocks and feeds each byte to
 * a QuarofenParser, raising a receive event for every finished packet. Each worker loop runs only
 * while myState stays CONNECTED, so disconnect, which sets DISCONNECTED and then closes the
 * transport, is what ends them.
 */
using System;
using System.IO;
using System.Threading;
using PhysicalInterface.Interface;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Parameter;
using PhysicalInterface.Message.QuarofenPak;

namespace PhysicalInterface.Connection
{
    public class QuarofenConnection : IConnection, IDisposable
    {
        /// <summary>
        /// Size of the single read buffer that managerTask allocates once and reuses on every read.
        /// </summary>
        private static uint READ_BUFFER_SIZE = 4096;

        /// <summary>
        /// Hands encoded frames from sendData callers on any thread to the writer thread, which
        /// takes them one at a time.
        /// </summary>
        private Synchronization.SynchronizationBuffer mPacketsToSend = new Synchronization.SynchronizationBuffer(2048);
        private Synchronization.SynchronizationBuffer mPacketsToLog;
        /// <summary>
        /// Transport built in connect; it is null until then and is reset to null at the start of
        /// each connect, so the I/O wrappers below work only after a transport exists.
        /// </summary>
        private IConnectionImp myImp;

        ConnectionParameter myConnectionParameter;
        private Thread connectThread;
        private Thread managerThread;
        private Thread sendingThread;
        private Thread loggingThread;

        //S A L O N  A P P S  S I D E  F U N C T I O N S
        public QuarofenConnection()
        {
        }

        public override void connect(ConnectionParameter connParams)
        {
            // Only a caller that finds DISCONNECTED wins the switch to CONNECTING; a concurrent
            // second connect, or one made while connected, does nothing.
            if(Interlocked.CompareExchange(ref myState, (int)(State.CONNECTING), (int)(State.DISCONNECTED)) == (int)State.DISCONNECTED)
            {
                if (myState == (int)State.CONNECTING)
                {
                    myConnectionParameter = connParams;
                    myImp = null;
                    switch (myConnectionParameter.ConnectionType)
                    {
                        case ConnectionTypes.Type.COMSERIAL:
                            myImp = new QuarofenSerialConnection(myConnectionParameter, this);
                            break;
                        case ConnectionTypes.Type.TCP:
                            myImp = new QuarofenTCPClientConnection(myConnectionParameter, this);
                            break;
                    }

                    // For an unsupported connection type the method returns here with myState left
                    // at CONNECTING, so later connect calls do nothing until disconnect resets the
                    // state.
                    if (myImp == null)
                    {
                        return;
                    }
                    // Opening the port and starting the manager run synchronously on the caller's
                    // thread; the starting-connection event fires only afterwards, even when
                    // connecttingTask failed and already disconnected.
                    connecttingTask();
                    onStartingConnectionListener();
                }
            }
        }

        public override void disconnect()
        {
            // A second disconnect, for example from a failing worker after the user already
            // disconnected, returns here without raising any events.
            if (Equals(myState, (int)State.DISCONNECTED))
            {
                return;
            }
            // The state becomes DISCONNECTED before the port closes, so the reader and writer
            // loops stop and their IOException handlers skip the error event.
            Interlocked.Exchange(ref myState, (int)State.DISCONNECTED);

            // A failure while closing is reported as a com error, and the disconnect event is
            // still raised afterwards.
            try
            {
                closeConnection();
            }
            catch (Exception ee)
            {
                StringMes strMes = new StringMes(ee.Message);
                onComErrorListener(strMes);
            }
            onDisconnectListener();
        }

        public override void addLoggingFile(string loggingFilePath)
        {
        }

        public override void removeLoggingFile()
        {
        }

        public override bool sendData(packMes packet)
        {
            // Encoding runs on the caller's thread; the frame is written later by the writer
            // thread, and the returned bool comes only from adddate.
            byte[] byteMsg = packet.getPackage().encodePacket();
            return mPacketsToSend.adddate(byteMsg, byteMsg.Length);
        }

        public ConnectionParameter getConnectionPara()
        {
            return null;
        }

        //E N D  O F  S A L O N  A P P  S I D E  F U N C T I O N S

        //C O N N E C T I O N  M A N A G E R
        private void connecttingTask()
        {
            // This call sits outside the try below, so an exception from it reaches the caller of
            // connect with no error event and with the state still CONNECTING.
            loadPreferences();

            try
            {
                // The state becomes CONNECTED before openConnection, so a failed open lands in the
                // catch with a state other than DISCONNECTED, raises a com error, then
                // disconnects.
                if(Interlocked.CompareExchange(ref myState, (int)(State.CONNECTED), (int)(State.CONNECTING)) == (int)State.CONNECTING)
                {
                    if (myState == (int)State.CONNECTED)
                    {
                        openConnection();
                        managerThread = new Thread(new ThreadStart(managerTask));
                        managerThread.Start();
                        onConnectListener();
                        return;
                    }
                }
            }
            catch (Exception ee)
            {
                if(getConnectionStatus() != (int)State.DISCONNECTED)
                {
                    StringMes strMes = new StringMes(ee.Message);
                    onComErrorListener(strMes);
                }
                disconnect();
                return;
            }
        }

        /// <summary>
        /// Reader loop on the manager thread: it starts the writer and logging threads, then reads
        /// and parses until the state leaves CONNECTED.
        /// </summary>
        private void managerTask()
        {
            try
            {
                onConnectListener();
                Thread presendingThread = new Thread(new ThreadStart(writttingTask));
                presendingThread.Start();

                Thread prelogThread = new Thread(new ParameterizedThreadStart(loggingTask));
                prelogThread.Start();

                QuarofenParser parser = new QuarofenParser();
                parser.stats.ResetStats();

                byte[] readBuffer = new byte[READ_BUFFER_SIZE];

                // The state is tested only between reads, so the loop ends only after
                // readDataBlock returns or throws.
                while (this.getConnectionStatus() == (int)State.CONNECTED)
                {
                    int bufferSize = readDataBlock(readBuffer);
                    handleData(parser, bufferSize, readBuffer);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (IOException e)
            {
                // An IOException after disconnect comes from the closed port and is not reported;
                // otherwise it is reported and the link is torn down.
                if (this.getConnectionStatus() != (int)State.DISCONNECTED)
                {
                    StringMes strMes = new StringMes(e.Message);
                    onComErrorListener(strMes);
                }
                disconnect();
            }
        }

        /// <summary>
        /// Feeds the first bufferSize bytes to the parser one at a time, and a count of zero or
        /// less does nothing. The same parser instance is passed on every call, so any
        /// partial-frame state it holds carries over between reads.
        /// </summary>
        private void handleData(QuarofenParser parser, int bufferSize, byte[] buffer)
        {
            if (bufferSize < 1)
            {
                return;
            }
            for (int i = 0; i < bufferSize; i++)
            {
                var receivedPacket = parser.parse_char(buffer[i]);
                if (receivedPacket != null)
                {
                    packMes mes = new packMes(receivedPacket);
                    onReceivePacketListener(mes);
                }
            }
        }

        /// <summary>
        /// Writer loop: a failed send is reported and the loop goes on, while an exception from
        /// takedate ends the thread and disconnects.
        /// </summary>
        private void writttingTask()
        {
            try
            {
                while (this.getConnectionStatus() == (int)State.CONNECTED)
                {
                    byte[] packetBytes;
                    mPacketsToSend.takedate(out packetBytes);
                    try
                    {
                        sendBuffer(packetBytes);
                    }
                    catch (Exception ee)
                    {
                        StringMes strMes = new StringMes(ee.Message);
                        onComErrorListener(strMes);
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (IOException e)
            {
                if (this.getConnectionStatus() != (int)State.DISCONNECTED)
                {
                    StringMes strMes = new StringMes(e.Message);
                    onComErrorListener(strMes);
                }
                disconnect();
            }
            catch (Exception)
            {
                // Any other exception also ends the writer and disconnects, but without an error
                // event.
                disconnect();
            }
        }

        private void loggingTask(object that)
        {
        }
        //E N D  O F  C O N N E C T I O N  M A N A G E T   T A S K S

        //I /O  T A S K S

        private void openConnection()
        {
            // The I/O and preference wrappers below forward to myImp and depend on connect having
            // built it.
            myImp.openConnection();
        }

        private int readDataBlock(byte[] buffer)
        {
            return myImp.readDataBlock(buffer);
        }

        private void sendBuffer(byte[] buffer)
        {
            myImp.sendBuffer(buffer);
        }

        private void closeConnection()
        {
            myImp.closeConnection();
        }

        //C O M M O N  I M P L E M E N T A T I O N
        private void loadPreferences()
        {
            myImp.loadPreferences();
        }

        private int getConnectionType()
        {
            return myImp.getConnectionType();
        }
        //End of COMMON IMPLEMENTATION Functions and Task
        //E N D  O F   I / O  T A S K S

        public void Dispose()
        {
            // Worker threads are aborted before disconnect runs; their loops catch
            // ThreadAbortException and exit without raising events.
            if (managerThread != null)
            {
                managerThread.Abort();
            }
            if (sendingThread != null)
            {
                sendingThread.Abort();
            }
            if (loggingThread != null)
            {
                loggingThread.Abort();
            }
            managerThread = null;
            sendingThread = null;
            loggingThread = null;
            disconnect();
        }
    }
}
