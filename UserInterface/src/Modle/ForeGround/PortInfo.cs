namespace UserInterface.Modle.ForeGround
{
    /// <summary>
    /// One serial port in the main window's port list.
    /// </summary>
    public class PortInfo
    {
        public PortInfo(int id, string name)
        {
            ID = id;
            Name = name;
        }
        public int ID { get; private set; }
        public string Name { get; private set; }
    }
}
