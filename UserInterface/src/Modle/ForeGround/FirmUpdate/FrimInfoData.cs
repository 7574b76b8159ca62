/*
 * Holds the bindable state of one node: its id, names, the list of selectable versions, the chosen
 * version index, and update status and progress. Most setters raise PropertyChanged on every
 * assignment, even when the value is unchanged. Choosing a version through IM raises ImChange with
 * a select-version action that carries the node id and the chosen version's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DroneDataLibary.Proxy.ApiAction;


namespace UserInterface.Modle.ForeGround.FirmUpdate
{
    public class FrimInfoData : INotifyPropertyChanged
    {
        byte nodeId;
        string frimName;
        string curSoftName;
        BindingList<CatagoryInfo> updataCurSoftName = new BindingList<CatagoryInfo>();
        int im = -1;
        string updataState;
        int updataProgress;

        public virtual event PropertyChangedEventHandler PropertyChanged;
        public virtual void NotifyPropertyChange(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public byte NodeId
        {
            get { return nodeId; }
            // Unlike the other properties of this class, NodeId raises no change notification.
            set { nodeId = value; }
        }
        public string FrimName
        {
            get { return frimName; }
            set
            {
                frimName = value;
                NotifyPropertyChange("FrimName");
            }
        }
        public string CurSoftName
        {
            get { return curSoftName; }
            set
            {
                curSoftName = value;
                NotifyPropertyChange("CurSoftName");
            }
        }

        /// <summary>
        /// The private backing event means only this class can raise ImChange; outside code can
        /// only add and remove handlers.
        /// </summary>
        private event EventHandler<ProxyAction> imChange;
        public event EventHandler<ProxyAction> ImChange
        {
            add { this.imChange += value; }
            remove { this.imChange -= value; }
        }

        /// <summary>
        /// Replacing the whole list notifies here, while edits to its contents are reported by the
        /// BindingList itself, not through this class.
        /// </summary>
        public BindingList<CatagoryInfo> UpdataCurSoftName
        {
            get { return updataCurSoftName; }
            set
            {
                updataCurSoftName = value;
                NotifyPropertyChange("UpdataCurSoftName");
            }
        }

        /// <summary>
        /// IM is a 1-based index into UpdataCurSoftName, and -1 means no choice: IM = 2 sends the
        /// second entry's Name. When a handler is attached, any value other than -1 must lie
        /// between 1 and the list's Count, or the indexer throws.
        /// </summary>
        public int IM
        {
            get { return im; }
            set
            {
                im = value;
                NotifyPropertyChange("IM");

                if (im != -1 && imChange != null)       //查询固件类型不能下发升级命令
                {
                    // The payload order is the node id first, then the version name.
                    List<Object> list = new List<Object>();
                    list.Add(nodeId);
                    list.Add(updataCurSoftName[im - 1].Name);

                    imChange(this, new ProxyAction(ProxyActionType.Type.ACTION_UPDATA_SELECTVERSION, list));
                }
            }
        }

        public string UpdataState
        {
            get { return updataState; }
            set
            {
                updataState = value;
                NotifyPropertyChange("UpdataState");
            }
        }

        public int UpdataProgress
        {
            get { return updataProgress; }
            set
            {
                updataProgress = value;
                NotifyPropertyChange("UpdataProgress");
            }
        }
    }

    /// <summary>
    /// One selectable version entry with an id and a name. Neither property raises PropertyChanged,
    /// so changes after construction are not pushed to bindings.
    /// </summary>
    public class CatagoryInfo: INotifyPropertyChanged
    {
        private int id;
        private string name;

        public virtual event PropertyChangedEventHandler PropertyChanged;
        public virtual void NotifyPropertyChange(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public CatagoryInfo(int id, string name)
        {
            ID = id;
            Name = name;
        }
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
