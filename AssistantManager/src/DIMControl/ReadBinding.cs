/*
 * Looks up the binding and type lists for one APU id and version in the BindingList table of the
 * UpgradeInfo SQL Server database, on a worker thread, and reports them through ReadBindingFinish.
 * The constructor only stores the inputs and Start launches ReadProcess, which opens the
 * connection, reads the rows, disposes the command and connection, and then raises the event once,
 * whether the query worked or not.
 */
namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading;

    public class ReadBinding
    {
        private UAVUpToolNode APUNodeInstance;
        private string APUIdInstance;
        public event EventHandler<ReadBindingFinishEventArgs> ReadBindingFinish;
        private string SelectVersionInstance;
        
        /// <summary>
        /// Stores the node, APU id and version for the later query; nothing runs until Start is
        /// called.
        /// </summary>
        public ReadBinding(UAVUpToolNode APUNode, string APUId, string SelectVersion)
        {
            this.APUNodeInstance = APUNode;
            this.APUIdInstance = APUId;
            this.SelectVersionInstance = SelectVersion;
        }

        /// <summary>
        /// Runs on the thread started by Start. The arrays begin empty, so a failure before the
        /// read loop finishes reports two empty arrays with IsBindingReady false.
        /// </summary>
        private void ReadProcess()
        {
            SqlConnection connection = new SqlConnection();
            SqlCommand command = new SqlCommand();
            SqlDataReader reader;
            List<string> bindingList;
            string[] bindings = new string[0];
            List<string> typeList;
            string[] types = new string[0];
            bool isBindingReady = true;
            try
            {
                connection.ConnectionString = "Data Source = " + DIMServerInfo.ServerAddress + ";User Id = " + DIMServerInfo.ServerUserId + ";Password = " + DIMServerInfo.ServerPassword + ";Initial Catalog = UpgradeInfo;Integrated Security = False;Connection Timeout = 30;Packet Size = 8000";
                connection.Open();
                command = connection.CreateCommand();
                command.Parameters.Clear();
                // The id and version go in as SQL parameters, not joined into the query text, so
                // their content cannot change the statement.
                command.Parameters.Add(new SqlParameter("APUId", this.APUIdInstance));
                command.Parameters.Add(new SqlParameter("APUVersion", this.SelectVersionInstance));
                command.CommandText = "Select * From [BindingList] Where [APUId] = @APUId And [APUVersion] = @APUVersion";
                reader = command.ExecuteReader();
                bindingList = new List<string>();
                typeList = new List<string>();
                while (reader.Read())
                {
                    if (reader.FieldCount >= 3)
                    {
                        // Column 3 feeds the type list and column 4 the binding list, each cell
                        // checked for DBNull on its own. The two lists can therefore differ in
                        // length and do not line up row by row.
                        if (!reader.IsDBNull(3))
                        {
                            typeList.Add((string) reader[3]);
                        }
                        if (!reader.IsDBNull(4))
                        {
                            bindingList.Add((string) reader[4]);
                        }
                    }
                }
                // An empty result still counts as ready: IsBindingReady stays true and both arrays
                // are empty.
                if (bindingList.Count != 0)
                {
                    bindings = bindingList.ToArray();
                }
                else
                {
                    bindings = new string[0];
                }
                if (typeList.Count != 0)
                {
                    types = typeList.ToArray();
                }
                else
                {
                    types = new string[0];
                }
            }
            catch (Exception)
            {
                // Any exception, from opening the connection to casting a cell, ends up here.
                isBindingReady = false;
            }
            // Each Dispose sits in its own try so that a failure in one cannot skip the other
            // cleanup or the event. command starts as a new SqlCommand, so it is not null here
            // even if CreateCommand never ran.
            try
            {
                command.Dispose();
            }
            catch (Exception)
            {
            }
            try
            {
                connection.Dispose();
            }
            catch (Exception)
            {
            }
            // The handler runs on the worker thread, not the caller's thread.
            if (this.ReadBindingFinish != null)
            {
                ReadBindingFinishEventArgs args = new ReadBindingFinishEventArgs {
                    DeviceNode = this.APUNodeInstance,
                    IsBindingReady = isBindingReady,
                    BindingList = bindings,
                    TypeList = types
                };
                this.ReadBindingFinish(this, args);
            }
        }

        /// <summary>
        /// Each call starts a new foreground thread, which keeps the process alive until the query
        /// finishes or times out.
        /// </summary>
        public void Start()
        {
            new Thread(new ThreadStart(this.ReadProcess)).Start();
        }
    }
}
