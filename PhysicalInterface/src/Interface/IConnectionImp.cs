using System.Linq;

namespace PhysicalInterface.Interface
{
    /// <summary>
    ///  Interface for connection implementations.
    /// </summary>
    public interface IConnectionImp
    {
        /// <summary>
        /// Open a new connection.
        /// </summary>
        /// <returns>Returns true if successful, otherwise false.</returns>
        bool openConnection();

        /// <summary>
        /// Read a data block from the connection.
        /// </summary>
        /// <param name="buffer">The buffer to fill.</param>
        /// <returns>Returns number of bytes read or -1 on error.</returns>
        int readDataBlock(byte[] buffer);

        /// <summary>
        /// Writes a buffer to the connection.
        /// </summary>
        /// <param name="buffer">The buffer which is to be written.</param>
        void sendBuffer(byte[] buffer);

        /// <summary>
        /// Close an active connection.
        /// </summary>
        void closeConnection();

        /// <summary>
        /// Load the preferences for the current connection.
        /// </summary>
        void loadPreferences();

        /// <summary>
        /// The type of connection.
        /// </summary>
        /// <returns>The type of connection implementations.</returns>
        int getConnectionType();
    }
}
