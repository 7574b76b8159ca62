/*
 * Groups eight item objects that share one ForeGroundData and point back to this container,
 * together with a public flag, mask, that starts false.
 */
namespace UserInterface.Modle.ForeGround.BasePageItem
{
    public class BaseCustomDroneTypeData
    {
        ForeGroundData BaseData;
        public bool mask = false;
        public BaseCustomDroneTypeItem M1;

        public BaseCustomDroneTypeItem M2;

        public BaseCustomDroneTypeItem M3;

        public BaseCustomDroneTypeItem M4;

        public BaseCustomDroneTypeItem M5;

        public BaseCustomDroneTypeItem M6;

        public BaseCustomDroneTypeItem M7;

        public BaseCustomDroneTypeItem M8;

        /// <summary>
        /// Each item receives the shared data and this parent, so all eight can reach both; the
        /// items are created here once and never replaced in this class.
        /// </summary>
        public BaseCustomDroneTypeData(ForeGroundData b)
        {
            this.BaseData = b;
            M1 = new BaseCustomDroneTypeItem(b,this);
            M2 = new BaseCustomDroneTypeItem(b,this);
            M3 = new BaseCustomDroneTypeItem(b,this);
            M4 = new BaseCustomDroneTypeItem(b,this);
            M5 = new BaseCustomDroneTypeItem(b,this);
            M6 = new BaseCustomDroneTypeItem(b,this);
            M7 = new BaseCustomDroneTypeItem(b,this);
            M8 = new BaseCustomDroneTypeItem(b,this);
        }

    }
}
