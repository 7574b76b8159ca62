namespace UserInterface.Modle.ForeGround.MainPageItems
{
    /// <summary>
    /// IMU install position on the main page. It holds nothing yet; the GNSS offsets are in
    /// MainGnsPos.
    /// </summary>
    public class MainImuPos
    {
    }
}
