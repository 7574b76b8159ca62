/*
 * Keeps a fixed list of device records with one entry per node, built in the constructor, and
 * looks records up by node or by device id.
 */
namespace AssistantManager.UpgradeControl
{
    using AssistantManager.UAVDevice;
    using System.Collections.Generic;

    public class DeviceInfoList : List<DeviceInfo>
    {
        /// <summary>
        /// Creates thirteen records in a fixed order. Every enum member has one except NODE_ID_GCS,
        /// so Find(NODE_ID_GCS) returns null unless a GCS record is added later.
        /// </summary>
        public DeviceInfoList()
        {
            DeviceInfo item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_FCS;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_IMU;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_GPS;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_MAGAL;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_LED;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_DGPS;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_DGPS_G;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_DGPS_H;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_DATALINK;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_OBAV;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_IMU_B;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_DGNS_A;
            base.Add(item);
            item = new DeviceInfo();
            item.DeviceNode = UAVUpToolNode.NODE_ID_FM_03_A;
            base.Add(item);
        }

        /// <summary>
        /// A linear scan that returns the first record with that node, or null.
        /// </summary>
        public DeviceInfo Find(UAVUpToolNode DeviceNode)
        {
            foreach (DeviceInfo info in this)
            {
                if (info.DeviceNode == DeviceNode)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// A linear scan by DeviceId. Every record starts with "", so Find("") returns the first
        /// entry, FCS, until ids are filled in.
        /// </summary>
        public DeviceInfo Find(string DeviceId)
        {
            foreach (DeviceInfo info in this)
            {
                if (info.DeviceId == DeviceId)
                {
                    return info;
                }
            }
            return null;
        }
    }
}
