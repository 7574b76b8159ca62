using System;
using System.Collections.Generic;
using System.Linq;
using PhysicalInterface.Interface;
using System.IO.Ports;
using PhysicalInterface.Parameter;
using System.Threading.Tasks;
using System.Threading;

namespace PhysicalInterface.Connection
{
    /// <summary>
    /// Serial-port link that opens, reads, writes and closes a port. It can also poll for ports
    /// being plugged in or removed.
    /// </summary>
    public class QuarofenSerialConnection:SerialPort,IConnectionImp
    {

        private SerialPort mySerial ;

        private IConnection myConnection;

        private String[] PortNamesOld;

        /// <summary>
        /// Starts from COM1 at 115200 baud. The name and baud rate are overridden from
        /// "extra_com_name" and "extra_com_baud_rate" when present. A baud string that is not a
        /// number makes Convert.ToInt32 throw.
        /// </summary>
        public QuarofenSerialConnection(ConnectionParameter para, PhysicalInterface.Interface.IConnection myConnection)
        {
            if (mySerial == null)
            {
                mySerial = new SerialPort(ConnectionTypes.DEFAULT_COM_NAME, ConnectionTypes.DEFAULT_COM_BAUD_RATE);
            }
            // With a null connection the constructor returns early. In that case PortNamesOld and
            // myConnection are never set.
            if (myConnection == null)
            {
                return;
            }
            this.myConnection = myConnection;
            String strPortName = null;
            String strBaudRate = null;
            para.ParamsBundle.TryGetValue("extra_com_name", out strPortName);
            para.ParamsBundle.TryGetValue("extra_com_baud_rate", out strBaudRate);
            if (strPortName != null)
            {
                mySerial.PortName = strPortName; 
            }
            if (strBaudRate != null)
            {
                mySerial.BaudRate = Convert.ToInt32(strBaudRate);
            }

            // Snapshot of the port list used as the baseline for detecting plug and unplug
            // changes.
            PortNamesOld = SerialPort.GetPortNames();
        }


        /// <summary>
        /// Loops forever, polling the port list every 200 ms. It never returns, so it must run on
        /// its own thread.
        /// </summary>
        private void AutoFlushProcess()
        {
            while (true)
            {
                String[] PortNames = SerialPort.GetPortNames();
                String sNewPortName = null;
                // A shrinking but non-empty list means a port was removed. The first remaining
                // port is chosen and the listener is notified; an open port keeps its name. A drop
                // to zero ports notifies nobody but empties the baseline, so a port plugged back in
                // is seen as added.
                if (PortNames.Length < PortNamesOld.Length&&PortNames.Length!=0)
                {
                    PortNamesOld = PortNames;
                    if (!mySerial.IsOpen)
                        mySerial.PortName = PortNames[0];
                    Dictionary<String, String> dic = new Dictionary<String, String>();
                    dic.Add("extra_com_name", PortNames[0]);
                    ConnectionParameter para = new ConnectionParameter(ConnectionTypes.Type.COMSERIAL, dic);
                    myConnection.onPortChangeListener(para);
                }
                else if(PortNames.Length > PortNamesOld.Length)
                {

                    // A growing list means a port was added. The code looks for a name that was
                    // absent from the old snapshot.
                    Parallel.For(0, PortNames.Length, i =>
                        {
                            // bKnown is set to true when the name is already in the old snapshot, so
                            // !bKnown marks the new port.
                            bool bKnown=false;
                            for (int j = 0; j < PortNamesOld.Length; j++)
                            {
                                if (PortNames[i] == PortNamesOld[j])
                                {
                                    bKnown = true;
                                    break;
                                }


                            } 
                            if (!bKnown)
                            {
                                sNewPortName = PortNames[i];
                            }
                        }
                        );

                    // The baseline is replaced only when a new name was actually found.
                    if (sNewPortName != null)
                    {
                        PortNamesOld = PortNames;
                        if (!mySerial.IsOpen)
                            mySerial.PortName = sNewPortName;
                        Dictionary<String, String> dic = new Dictionary<String, String>();
                        dic.Add("extra_com_name", sNewPortName);
                        ConnectionParameter para = new ConnectionParameter(ConnectionTypes.Type.COMSERIAL, dic);
                        myConnection.onPortChangeListener(para);
                    }
                }
                else if (PortNames.Length == 0)
                {
                    PortNamesOld = PortNames;
                }

                Thread.Sleep(200);
            }
           
        }

        /**
         * Opens the connection
         * <p/>
         * If the port is already open, then nothing otherwise an attempt to open the port is made.
         *
         * @throws IOException
         */
        public bool openConnection()
        {
            
            try{
                // Opening an already-open port is a no-op, so this method can be called
                // repeatedly.
                if (!mySerial.IsOpen)
                {
                    mySerial.Open();
                }
            }catch(Exception e)
            {
                throw e;
            }
            return true;
        }

        /**
         * Drains the data from the serial port.
         *
         * @return The number of bytes read into the buffer
         * @throws IOException
         */
        public int readDataBlock(Byte[] buffer)
        {
            try
            {
                // Reads at most 100 bytes, so buffer must hold at least 100. Returns the count
                // actually read, and blocks until data arrives or the read timeout expires.
                return mySerial.Read(buffer, 0, 100);
            }
            catch (System.IO.IOException)
            {
                // The original IOException is replaced, so its details are not passed to the
                // caller.
                throw new System.IO.IOException("接受异常");
            }
        }

        /**
         * Sends the buffer via the serial port
         *
         * @param buffer The bytes to send
         * @throws IOException
         */
        public void sendBuffer(Byte[] buffer)
        {
            try
            {
                mySerial.Write(buffer,0,buffer.Length);
            }
            catch (System.IO.IOException)
            {
                throw new System.IO.IOException("发送异常");
            }
        }

        /**
         * Closes the serial port
         *
         * @throws IOException
         */
        public void closeConnection()
        {
            
            
                try
                {
                    // Closing an already-closed port is a no-op.
                    if (mySerial.IsOpen)
                    {
                        mySerial.Close();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            
        }

        public void loadPreferences()
        {
        }

        /**
         * Gets the connection type
         */
        public int getConnectionType()
        {
            return (int)ConnectionTypes.Type.COMSERIAL;
        }
    }
}
