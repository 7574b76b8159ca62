/*
 * Moves traffic for one drone between the link and three helper objects, and holds the most
 * recently decoded IMU, APU1 and APU2 state. An incoming frame enters onMessageReceived, which
 * reads the frame-control byte and a two-byte function code to choose a branch. A state frame is
 * copied field by field into a long-lived snapshot, a named event is raised on the manager, and
 * only then is the frame passed to the configuration helper. Upgrade frames skip the snapshots and
 * go to the update helper. Outgoing actions enter executeAsyncAction and are either handed to a
 * helper or packed and sent through the client, while getAttribute serializes a snapshot on
 * request.
 */
using System;

using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message;
using PhysicalInterface.Message.QuarofenMessage.IMUState;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.General;
using PhysicalInterface.Message.QuarofenMessage;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone
{
    /// <summary>
    /// Keeps the latest IMU, APU1 and APU2 state for one drone. Incoming messages update it and are
    /// forwarded to the helpers. Parameter uploads go out only while the configuration helper
    /// reports idle.
    /// </summary>
    class QuarofenDrones : GeneralDrone
    {

        //这些数据在这里已经处理之完成,不能被修改了,否则会影响发送出去其他其他的数据

        /// <summary>
        /// 访问客户端
        /// </summary>
        IDroneOutput Client;
        /// <summary>
        /// 管理
        /// </summary>
        IDrone droneManage;

        /// <summary>
        /// These helpers are built from the same output and manager references as this drone, and
        /// they exist only when the two-argument constructor was used.
        /// </summary>
        QuarofenDroneAssistantHeartbeat heartbeat;
        QuarofenDroneAssistantUpdata updata;
        QuarofenDroneAssistantConfig config;


        /// <summary>
        /// Each snapshot is created once per instance and is never reassigned; the process methods
        /// overwrite its members on every frame, so any member they do not write keeps its earlier
        /// value.
        /// </summary>
        QuarofenAssistant.QuarofenAssistantImu Imu = new QuarofenAssistant.QuarofenAssistantImu();

        QuarofenAssistant.QuarofenAssistantApu1 Apu1 = new QuarofenAssistant.QuarofenAssistantApu1();

        QuarofenAssistant.QuarofenAssistantApu2 Apu2 = new QuarofenAssistant.QuarofenAssistantApu2();

        /// <summary>
        /// All three helpers receive the same output and manager references that this drone stores.
        /// </summary>
        public QuarofenDrones(IDroneOutput output, IDrone manage)
        {
            Client = output;
            droneManage = manage;
            heartbeat = new QuarofenDroneAssistantHeartbeat(output, manage);
            updata = new QuarofenDroneAssistantUpdata(output, manage);
            config= new QuarofenDroneAssistantConfig(output, manage);
        }

        /// <summary>
        /// This form leaves Client, droneManage and the three helpers null; only the snapshot
        /// fields, which have their own initializers, exist.
        /// </summary>
        public QuarofenDrones() 
        { }


        /// <summary>
        /// Reports connected unconditionally, without looking at any link state.
        /// </summary>
        public override bool isConnected()
        {
            return true;
        }

        public override byte[] getAttribute(ProxyDataType attributeType)
        {
            // Remains null for every attribute type except the three assistant types, so the
            // default branch returns null.
            byte[] snapshot = null;

            switch (attributeType.type)
            {
                case ProxyDataType.Type.DATA_ASSISTANT_IMU:

                    // Serializes the live snapshot at the moment of the call; because
                    // processImudata mutates this same object, the bytes reflect the last IMU
                    // frame processed.
                    snapshot = GeneralSerial.Serialize(this.Imu);

                    break;

                case ProxyDataType.Type.DATA_ASSISTANT_APU1:
                    // The result also contains the RC channel Current values, because
                    // processApuchannel writes them into this same APU1 object.
                    snapshot = GeneralSerial.Serialize(this.Apu1);

                    break;

                case ProxyDataType.Type.DATA_ASSISTANT_APU2:
                    snapshot = GeneralSerial.Serialize(this.Apu2);
                    break;


                default:
                    break;

            }


            return snapshot;
        }

        /// <summary>
        /// Only the event type string is examined. Every branch currently does nothing.
        /// </summary>
        public override void onDroneEventListener(Object client, DroneEventsType e)
        {
            switch (e.Type)
            {
                case "connecting":

                    
                    break;
                case "connected":

                    
                    break;
                case "disconnected":


                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 异步处理action
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public override bool executeAsyncAction(ProxyAction action)
        {
            // Routing is by action type. Helper actions are passed on whole, the three upload
            // types are packed and sent here, and unknown types reach default and are ignored.
            switch (action.getType())
            {
                // APU and IMU heartbeats go to the same helper, which receives the action
                // unchanged.
                case ProxyActionType.Type.ACTION_APU_HEARTBEAT:
                case ProxyActionType.Type.ACTION_IMU_HEARTBEAT:
                    this.heartbeat.executeAsyncAction(action);
                    break;
                // All six upgrade-related actions are passed to the update helper without being
                // inspected.
                case ProxyActionType.Type.ACTION_UPDATA_ALLCONTROL:
                case ProxyActionType.Type.ACTION_UPDATA_UPGRADE_PROCESSCONTROL:
                case ProxyActionType.Type.ACTION_UPDATA_DEVNUM:
                case ProxyActionType.Type.ACTION_UPDATA_SELECTVERSION:
                case ProxyActionType.Type.ACTION_UPDATA_DISPOSE:
                case ProxyActionType.Type.ACTION_UPDATA_FILE_UPDATE:
                    this.updata.executeAsyncAction(action);
                    break;
                case ProxyActionType.Type.ACTION_CONFIG_WRITE:
                case ProxyActionType.Type.ACTION_CONFIG_READ:
                case ProxyActionType.Type.ACTION_CONFIG_DEFAULT:
                    this.config.executeAsyncAction(action);
                    break;
                case ProxyActionType.Type.ACTION_APU_UP1:
                    // An upload is sent only while configuration is in the idle state. Otherwise
                    // the action is dropped silently, with no retry and no signal to the caller.
                    if (this.config.MyState == State.idle)
                    {
                        
                        // Only element 0 of the action data is used. Its pack() bytes are wrapped
                        // in a packMes and handed to the client.
                        GCSToAPU1 msg = action.getData()[0] as GCSToAPU1;
                        
                        packMes mes = new packMes(msg.pack());

                        this.Client.sendMessage(mes);
                    }
                    break;
                case ProxyActionType.Type.ACTION_APU_UP2:
                    // Same idle check and send path as APU1, applied to the second parameter
                    // block.
                    if (this.config.MyState == State.idle)
                    {
                        
                        GCSToAPU2 msg = action.getData()[0] as GCSToAPU2;
                        
                        packMes mes = new packMes(msg.pack());

                        this.Client.sendMessage(mes);
                    }
                    break;
                case ProxyActionType.Type.ACTION_IMU_UP:
                    // Same idle check and send path, applied to the IMU parameter block.
                    if (this.config.MyState == State.idle)
                    {
                        
                        GCSToIMU msg = action.getData()[0] as GCSToIMU;
                        
                        packMes mes = new packMes(msg.pack());

                        this.Client.sendMessage(mes);
                    }
                    break;
                default:
                    break;
            }
            // Returns false on every path, including actions that were handled, so the value
            // carries no success information.
            return false;
        }

        public override void onMessageReceived(Messages message)
        {
            
            // A message that is not a QuarofenMessages gives null here, and the next line then
            // throws.
            QuarofenMessages quarofenMessage = message as QuarofenMessages;
            // Masking keeps only the low 8 bits, and the switch below then casts the result to
            // byte to choose the frame class.
            int nMessageType = (quarofenMessage.frmctrl & 0xFF);//转换为了整型
            // The function code puts the MSB in the high byte and adds the LSB; for example, MSB
            // 0x12 and LSB 0x34 give 0x1234. The masks drop any bits above eight in either part,
            // so the result stays within 0..65535.
            int nAFN = (((quarofenMessage.uAFN_MSB << 8) & 0xFF00) + (quarofenMessage.uAFN_LSB & 0xFF));

            // Only the data and cmd frame classes are handled; any other value leaves the switch
            // without action.
            switch ((QuarofenMessageUtil.QuarofenMessageType)((byte)nMessageType))
            {
                case QuarofenMessageUtil.QuarofenMessageType.data://请求

                    // Casting through ushort maps the 16-bit code onto the action enum, and codes
                    // with no case reach default and are dropped. The chosen case alone decides
                    // which concrete message type the frame is cast to.
                    switch ((QuarofenMessageUtil.QuarofenDataAction)(ushort)nAFN)
                    {
                        //IMU请求状态
                        case QuarofenMessageUtil.QuarofenDataAction.IMU_GCS_DATA_STATE:

                            //转换类型
                            GCSToIMU imu = (GCSToIMU)message;
                            //处理IMU数据
                            processImudata(imu);
                            // Order matters here: the snapshot is updated and the imu event raised
                            // first, and only then does the configuration helper receive the same
                            // frame.
                            this.config.onMessageReceived(imu);
                            break;

                        //APU1请求状态
                        case QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE1:

                            //转换类型
                            GCSToAPU1 Apu1msg = (GCSToAPU1)message;
                            //处理APU数据
                            processApu1data(Apu1msg);
                            // Same order as the IMU case: the APU1 snapshot and event come first,
                            // then the configuration helper.
                            this.config.onMessageReceived(Apu1msg);
                            break;
                        //APU2请求状态
                        case QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_STATE2:

                            //转换类型
                            GCSToAPU2 Apu2msg = (GCSToAPU2)message;
                            //处理APU数据
                            processApu2data(Apu2msg);
                            // Same order again, for the APU2 snapshot.
                            this.config.onMessageReceived(Apu2msg);
                            break;

                        //APU通道状态
                        case QuarofenMessageUtil.QuarofenDataAction.APU_GCS_DATA_CHANNEL:

                            //转换类型
                            APUChannel Channelmsg = (APUChannel)message;
                            //处理APU数据
                            processApuchannel(Channelmsg);
                            // Channel frames also reach the configuration helper, after the
                            // currents have been written into the APU1 snapshot.
                            this.config.onMessageReceived(Channelmsg);
                            break;

                        case QuarofenMessageUtil.QuarofenDataAction.RESP_POOL_DEVICE_INFO:
                        case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_0:
                        case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_1:
                        case QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS:
                        case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_2:
                        case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_3:
                        case QuarofenMessageUtil.QuarofenDataAction.SEND_YMODEM_5PCS_4:
                            // Device-info and YMODEM frames bypass the snapshots and go to the
                            // update helper as the base Messages object.
                            this.updata.onMessageReceived(message);
                            break;

                        default:
                            break;
                    }




                    break;

                case QuarofenMessageUtil.QuarofenMessageType.cmd://实时

                    // Under the cmd class only SEND_RESP_YMODEM_1PCS is accepted, so that code
                    // reaches the update helper whether it arrives as data or as cmd.
                    switch ((QuarofenMessageUtil.QuarofenDataAction)(ushort)nAFN)
                    {

                        case QuarofenMessageUtil.QuarofenDataAction.SEND_RESP_YMODEM_1PCS:


                            this.updata.onMessageReceived(message);
                            break;
                        default:
                            break;

                    }

                    break;


            }


        }

        /// <summary>
        /// Always true; no heartbeat timing is checked here.
        /// </summary>
        public override bool isConnectionAlive()
        {
            return true;
        }


        #region Destroying

        /// <summary>
        /// Listener registration and notification are empty, so events reach the manager only
        /// through droneManage.onDroneEvent in the process methods.
        /// </summary>
        public override void addDroneListener(DroneManagerImp listener)
        {

        }

        public override void removeDroneListener(DroneManagerImp listener)
        {

        }

        public override void notifyDroneEvent(DroneEventsType e)
        {

        }

        public override IDroneOutput getQuarofenClient()
        {
            // Returns the output given to the two-argument constructor, or null for an instance
            // built with the parameterless one.
            return Client;
        }




        #endregion
        //==========================================================================
        #region 处理IMU数据
        /// <summary>
        /// 处理IMU数据
        /// </summary>
        /// <param name="msg"></param>
        private void processImudata(GCSToIMU msg)
        {
            // The GUID is overwritten on every IMU frame, so the snapshot carries the identifier
            // of the latest frame.
            this.Imu.Guid = msg.GUID;
            

            //加速度状态
            this.Imu.Acc.AccState = msg.AccState;
            //加速度的是直接发给界面的，没有经过参数处理
            this.Imu.Acc.AccX = msg.acc_x;
            this.Imu.Acc.AccY = msg.acc_y;
            this.Imu.Acc.AccZ = msg.acc_z;
            // The magnitude is sqrt(x²+y²+z²), which Convert.ToInt16 rounds to the nearest integer
            // with ties to even. For example, (3,4,0) gives 5, and (1,1,1) gives 1.732, stored as
            // 2. If the result exceeds 32767, Convert.ToInt16 throws OverflowException.
            this.Imu.Acc.AccMode = Convert.ToInt16(Math.Sqrt(Convert.ToDouble(msg.acc_x * msg.acc_x + msg.acc_y * msg.acc_y + msg.acc_z * msg.acc_z)));
            
            //陀螺状态
            this.Imu.Gyr.GyrState = msg.GyroState;

            this.Imu.Gyr.GyrX = msg.gyr_x;
            this.Imu.Gyr.GyrY = msg.gyr_y;
            this.Imu.Gyr.GyrZ = msg.gyr_z;
            // The gyro uses the same magnitude rule; for example, (2,3,6) gives sqrt(49) = 7.
            this.Imu.Gyr.GyrMode = Convert.ToInt16(Math.Sqrt(Convert.ToDouble(msg.gyr_x * msg.gyr_x + msg.gyr_y * msg.gyr_y + msg.gyr_z * msg.gyr_z)));
            this.Imu.Gyr.GyrXTemp = msg.gyr_x_Temp;
            this.Imu.Gyr.GyrYTemp = msg.gyr_y_Temp;
            this.Imu.Gyr.GyrZTemp = msg.gyr_z_Temp;

            this.Imu.Baro.Height = msg.baro;
            //imu卫星定位数据
            this.Imu.Pos.ImuPosition.XPoint = msg.xImu;
            this.Imu.Pos.ImuPosition.YPoint = msg.yImu;
            this.Imu.Pos.ImuPosition.ZPoint = msg.zImu;

            this.Imu.Pos.GpsPosition.XPoint = msg.xGPS;
            this.Imu.Pos.GpsPosition.YPoint = msg.yGPS;
            this.Imu.Pos.GpsPosition.ZPoint = msg.zGPS;
            this.Imu.Pos.GpsPosition.APoint = msg.aGPS;
            this.Imu.Magnetic.MagneticType = msg.magnic_calitype;
            this.Imu.Magnetic.MagneticState = msg.magnic_state;
            this.Imu.Magnetic.MagneticBegin = msg.magnic_begincalit;
            this.Imu.Acc.Accable = msg.accNeedCaliFlag;

            this.Imu.Gyr.Gyrable = msg.gyrNeedCaliFlag;
            this.Imu.Pos.GpsPosition.DGNSAntennaUsing_Flag = msg.doubleAntennaUsingFlag;

            this.Imu.Pos.GpsPosition.GNSUsing_Flag = msg.GNSUsingFlag;
            this.Imu.Pos.GpsPosition.DGNSUsing_Flag = msg.DGNSUsingFlag;
            this.Imu.Pos.GpsPosition.DXPoint = msg.xGPS_DGNS;
            this.Imu.Pos.GpsPosition.DYPoint = msg.yGPS_DGNS;
            this.Imu.Pos.GpsPosition.DZPoint = msg.zGPS_DGNS;

            this.Imu.Lider.LiderState = msg.LidarEnableFlag;//激光雷达使能
            this.Imu.Lider.LiderControl = msg.LidarStateControl;//激光雷达状态
            this.Imu.Lider.Liderheight = msg.alt_lsr;//激光雷达高度

            this.Imu.Baro.Height_new = msg.baro_new;//气压高

            // Raised only after every IMU field has been written, and it passes this drone as the
            // source.
            this.droneManage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_imu"), this);

        }

        #endregion



        #region 处理APU1数据
        /// <summary>
        /// 处理apu1数据
        /// </summary>
        /// <param name="msg"></param>
        private void processApu1data(GCSToAPU1 msg)
        {

            // Every APU1 field is overwritten from this frame except the RC Current values, which
            // only channel frames set.
            this.Apu1.Guid = msg.GUID;

            this.Apu1.Type.subDroneType = msg.m_Copter_Type;
            this.Apu1.Type.UserDefinedData.m1.Pitch = msg.m_M1_Pitch;
            this.Apu1.Type.UserDefinedData.m1.Roll = msg.m_M1_Roll;
            this.Apu1.Type.UserDefinedData.m1.Thr = msg.m_M1_Thr;
            this.Apu1.Type.UserDefinedData.m1.Yaw = msg.m_M1_Yaw;
            
            this.Apu1.Type.UserDefinedData.m2.Pitch = msg.m_M2_Pitch;
            this.Apu1.Type.UserDefinedData.m2.Roll = msg.m_M2_Roll;
            this.Apu1.Type.UserDefinedData.m2.Thr = msg.m_M2_Thr;
            this.Apu1.Type.UserDefinedData.m2.Yaw = msg.m_M2_Yaw;

            this.Apu1.Type.UserDefinedData.m3.Pitch = msg.m_M3_Pitch;
            this.Apu1.Type.UserDefinedData.m3.Roll = msg.m_M3_Roll;
            this.Apu1.Type.UserDefinedData.m3.Thr = msg.m_M3_Thr;
            this.Apu1.Type.UserDefinedData.m3.Yaw = msg.m_M3_Yaw;

            this.Apu1.Type.UserDefinedData.m4.Pitch = msg.m_M4_Pitch;
            this.Apu1.Type.UserDefinedData.m4.Roll = msg.m_M4_Roll;
            this.Apu1.Type.UserDefinedData.m4.Thr = msg.m_M4_Thr;
            this.Apu1.Type.UserDefinedData.m4.Yaw = msg.m_M4_Yaw;

            this.Apu1.Type.UserDefinedData.m5.Pitch = msg.m_M5_Pitch;
            this.Apu1.Type.UserDefinedData.m5.Roll = msg.m_M5_Roll;
            this.Apu1.Type.UserDefinedData.m5.Thr = msg.m_M5_Thr;
            this.Apu1.Type.UserDefinedData.m5.Yaw = msg.m_M5_Yaw;

            this.Apu1.Type.UserDefinedData.m6.Pitch = msg.m_M6_Pitch;
            this.Apu1.Type.UserDefinedData.m6.Roll = msg.m_M6_Roll;
            this.Apu1.Type.UserDefinedData.m6.Thr = msg.m_M6_Thr;
            this.Apu1.Type.UserDefinedData.m6.Yaw = msg.m_M6_Yaw;

            this.Apu1.Type.UserDefinedData.m7.Pitch = msg.m_M7_Pitch;
            this.Apu1.Type.UserDefinedData.m7.Roll = msg.m_M7_Roll;
            this.Apu1.Type.UserDefinedData.m7.Thr = msg.m_M7_Thr;
            this.Apu1.Type.UserDefinedData.m7.Yaw = msg.m_M7_Yaw;

            this.Apu1.Type.UserDefinedData.m8.Pitch = msg.m_M8_Pitch;
            this.Apu1.Type.UserDefinedData.m8.Roll = msg.m_M8_Roll;
            this.Apu1.Type.UserDefinedData.m8.Thr = msg.m_M8_Thr;
            this.Apu1.Type.UserDefinedData.m8.Yaw = msg.m_M8_Yaw;

            this.Apu1.Type.EngineTestState = msg.m_EngineTestState;

            this.Apu1.Gain.foundationGainData.Base.Pitch = msg.m_base_gain_pitch;
            this.Apu1.Gain.foundationGainData.Base.Roll = msg.m_base_gain_roll;
            this.Apu1.Gain.foundationGainData.Base.Yaw = msg.m_base_gain_yaw;
            this.Apu1.Gain.foundationGainData.Base.Vert = msg.m_base_gain_vert;

            this.Apu1.Gain.foundationGainData.Att.Pitch = msg.m_att_gain_pitch;
            this.Apu1.Gain.foundationGainData.Att.Roll = msg.m_att_gain_roll;
            this.Apu1.Gain.foundationGainData.Att.Yaw = msg.m_att_gain_yaw;

            this.Apu1.Gain.foundationGainData.Stab.Pitch = msg.m_stab_gain_pitch;
            this.Apu1.Gain.foundationGainData.Stab.Roll = msg.m_stab_gain_roll;
            this.Apu1.Gain.foundationGainData.Stab.Yaw = msg.m_stab_gain_yaw;
            this.Apu1.Gain.foundationGainData.Stab.Vert = msg.m_stab_gain_vert;

            this.Apu1.Gain.advancesGainData.Stick.Pitch = msg.m_stick_gain_pitch;
            this.Apu1.Gain.advancesGainData.Stick.Roll = msg.m_stick_gain_roll;

            this.Apu1.Gain.advancesGainData.Rotate.Pitch = msg.m_speed_gain_pitch;
            this.Apu1.Gain.advancesGainData.Rotate.Roll = msg.m_speed_gain_roll;
            this.Apu1.Gain.advancesGainData.Rotate.Yaw = msg.m_speed_gain_yaw;

            // The lateral and longitudinal velocity gains are stored in the Pitch and Roll slots
            // of Vel, and the vertical gain in Vert.
            this.Apu1.Gain.advancesGainData.Vel.Pitch = msg.m_vel_gain_lat;
            this.Apu1.Gain.advancesGainData.Vel.Roll = msg.m_vel_gain_lon;
            this.Apu1.Gain.advancesGainData.Vel.Vert = msg.m_vel_gain_vert;


            this.Apu1.Gain.advancesGainData.Lp.Pitch = msg.m_lp_pitch;
            this.Apu1.Gain.advancesGainData.Lp.Roll = msg.m_lp_roll;
            this.Apu1.Gain.advancesGainData.Lp.Yaw = msg.m_lp_yaw;
            this.Apu1.Gain.advancesGainData.Lp.Vert = msg.m_lp_vert;


            this.Apu1.Gain.speedLimit.MaxLatVert = msg.m_vel_lat_max;
            this.Apu1.Gain.speedLimit.MaxLonVert = msg.m_vel_lon_max;
            this.Apu1.Gain.speedLimit.MaxVerVert = msg.m_vel_vert_max;
            this.Apu1.Gain.attrLimit.PitchLimit = msg.m_pitch_max;
            this.Apu1.Gain.attrLimit.RollLimit = msg.m_roll_max;


            //Rc

            this.Apu1.Rc.CH1.Max = msg.CH1_MAX;
            // This frame supplies Max, Min and Mid for each channel; Current on the same channel
            // objects is left to processApuchannel.
            this.Apu1.Rc.CH1.Min = msg.CH1_MIN;
            this.Apu1.Rc.CH1.Mid = msg.CH1_Mid;
            this.Apu1.Rc.CH2.Max = msg.CH2_MAX;
            this.Apu1.Rc.CH2.Min = msg.CH2_MIN;
            this.Apu1.Rc.CH2.Mid = msg.CH2_Mid;
            this.Apu1.Rc.CH3.Max = msg.CH3_MAX;
            this.Apu1.Rc.CH3.Min = msg.CH3_MIN;
            this.Apu1.Rc.CH3.Mid = msg.CH3_Mid;
            this.Apu1.Rc.CH4.Max = msg.CH4_MAX;
            this.Apu1.Rc.CH4.Min = msg.CH4_MIN;
            this.Apu1.Rc.CH4.Mid = msg.CH4_Mid;
            this.Apu1.Rc.CH5.Max = msg.CH5_MAX;
            this.Apu1.Rc.CH5.Min = msg.CH5_MIN;
            this.Apu1.Rc.CH5.Mid = msg.CH5_Mid;
            this.Apu1.Rc.CH6.Max = msg.CH6_MAX;
            this.Apu1.Rc.CH6.Min = msg.CH6_MIN;
            this.Apu1.Rc.CH6.Mid = msg.CH6_Mid;
            this.Apu1.Rc.CH7.Max = msg.CH7_MAX;
            this.Apu1.Rc.CH7.Min = msg.CH7_MIN;
            this.Apu1.Rc.CH7.Mid = msg.CH7_Mid;
            this.Apu1.Rc.CH8.Max = msg.CH8_MAX;
            this.Apu1.Rc.CH8.Min = msg.CH8_MIN;
            this.Apu1.Rc.CH8.Mid = msg.CH8_Mid;


            // Raised once, after the full APU1 frame has been copied.
            this.droneManage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_apu1"), this);


        }
        #endregion

        #region 处理APU2数据
        /// <summary>
        /// 处理apu2数据
        /// </summary>
        /// <param name="msg"></param>
        private void processApu2data(GCSToAPU2 msg)
        {

            // The GUID is replaced on each APU2 frame, as it is for the other snapshots.
            this.Apu2.Guid = msg.GUID;

            //喷洒
            this.Apu2.Splash.SplashSpeed = msg.m_splash_speed;
            this.Apu2.Splash.LandWidth = msg.m_land_width;
            this.Apu2.Splash.VelMaxRow = msg.m_vel_max_row;
            this.Apu2.Splash.VelMaxColum = msg.m_vel_max_colum;
            this.Apu2.Splash.Flowmeter = msg.m_flowmeter;
            this.Apu2.Splash.PumpEleState = msg.m_pumpEleState;
            this.Apu2.Splash.FlowmeterType = msg.m_flowmeterType;

            //保护
            this.Apu2.Protect.ProtectHeightState = msg.Protect_height_state;
            this.Apu2.Protect.ProtectHeight = msg.Protect_height;
            this.Apu2.Protect.ProtectTimeState = msg.Protect_time_state;
            this.Apu2.Protect.ProtectTime = msg.Protect_time;

            //限高
            this.Apu2.Limit.LimitHeightState = msg.Limit_height_state;
            this.Apu2.Limit.LimitHeight = msg.Limit_height;
            this.Apu2.Limit.LimitLengthState = msg.Limit_length_state;
            this.Apu2.Limit.LimitLength = msg.Limit_length;

            //电压
            this.Apu2.Volate.VolateState = msg.Volate_state;
            this.Apu2.Volate.Volate = msg.Volate;

            this.Apu2.Volate.WarningVolate1 = msg.m_WarningVolate1;
            this.Apu2.Volate.WarningVolate2 = msg.m_WarningVolate2;
            this.Apu2.Volate.CaiVolate = msg.m_CaiVolate;//标定值
            this.Apu2.Volate.LEDWarning=msg.m_LEDWarning;//io报警信息

            //发动机

            this.Apu2.Lance.LanceState = msg.lance_state;
            this.Apu2.Lance.Lance = msg.lance_gain;

            this.Apu2.Engin.EngainValue = msg.Engain_value;

            //电滤
            this.Apu2.Ele.EleValue = msg.Ele_state;
            this.Apu2.Ele.EleCaiState = msg.m_ELECailState;

            // Engine gain and rpm are copied into the Eng part of the APU2 snapshot.
            this.Apu2.Eng.EngGain = msg.m_gain_eng;
            this.Apu2.Eng.Rpm = msg.m_rpm_eng;


            //遥控器遥感标定
            this.Apu2.SerCali.Ch1.Mid = msg.Ser_O1_Mid;
            this.Apu2.SerCali.Ch1.Max = msg.Ser_O1_Max;
            this.Apu2.SerCali.Ch1.Min = msg.Ser_O1_Min;
            this.Apu2.SerCali.Ch1.Rev = msg.Ser_O1_Rev;
            this.Apu2.SerCali.Ch1.Type = msg.Ser_O1_Type;

            this.Apu2.SerCali.Ch2.Mid = msg.Ser_O2_Mid;
            this.Apu2.SerCali.Ch2.Max = msg.Ser_O2_Max;
            this.Apu2.SerCali.Ch2.Min = msg.Ser_O2_Min;
            this.Apu2.SerCali.Ch2.Rev = msg.Ser_O2_Rev;
            this.Apu2.SerCali.Ch2.Type = msg.Ser_O2_Type;

            this.Apu2.SerCali.Ch3.Mid = msg.Ser_O3_Mid;
            this.Apu2.SerCali.Ch3.Max = msg.Ser_O3_Max;
            this.Apu2.SerCali.Ch3.Min = msg.Ser_O3_Min;
            this.Apu2.SerCali.Ch3.Rev = msg.Ser_O3_Rev;
            this.Apu2.SerCali.Ch3.Type = msg.Ser_O3_Type;

            this.Apu2.SerCali.Ch4.Mid = msg.Ser_O4_Mid;
            this.Apu2.SerCali.Ch4.Max = msg.Ser_O4_Max;
            this.Apu2.SerCali.Ch4.Min = msg.Ser_O4_Min;
            this.Apu2.SerCali.Ch4.Rev = msg.Ser_O4_Rev;
            this.Apu2.SerCali.Ch4.Type = msg.Ser_O4_Type;

            this.Apu2.SerCali.Ch5.Mid = msg.Ser_O5_Mid;
            this.Apu2.SerCali.Ch5.Max = msg.Ser_O5_Max;
            this.Apu2.SerCali.Ch5.Min = msg.Ser_O5_Min;
            this.Apu2.SerCali.Ch5.Rev = msg.Ser_O5_Rev;
            this.Apu2.SerCali.Ch5.Type = msg.Ser_O5_Type;

            this.Apu2.SerCali.Ch6.Mid = msg.Ser_O6_Mid;
            this.Apu2.SerCali.Ch6.Max = msg.Ser_O6_Max;
            this.Apu2.SerCali.Ch6.Min = msg.Ser_O6_Min;
            this.Apu2.SerCali.Ch6.Rev = msg.Ser_O6_Rev;
            this.Apu2.SerCali.Ch6.Type = msg.Ser_O6_Type;

            this.Apu2.SerCali.Ch7.Mid = msg.Ser_O7_Mid;
            this.Apu2.SerCali.Ch7.Max = msg.Ser_O7_Max;
            this.Apu2.SerCali.Ch7.Min = msg.Ser_O7_Min;
            this.Apu2.SerCali.Ch7.Rev = msg.Ser_O7_Rev;
            this.Apu2.SerCali.Ch7.Type = msg.Ser_O7_Type;

            this.Apu2.SerCali.Ch8.Mid = msg.Ser_O8_Mid;
            this.Apu2.SerCali.Ch8.Max = msg.Ser_O8_Max;
            this.Apu2.SerCali.Ch8.Min = msg.Ser_O8_Min;
            this.Apu2.SerCali.Ch8.Rev = msg.Ser_O8_Rev;
            this.Apu2.SerCali.Ch8.Type = msg.Ser_O8_Type;

            // After the eight per-output calibration groups, two range values and a frequency type
            // complete the calibration block.
            this.Apu2.SerCali.SerLatRang = msg.Ser_Lat_Rang;
            this.Apu2.SerCali.SerLonRang = msg.Ser_Lon_Rang;

            this.Apu2.SerCali.FreType = msg.Ser_Fre_Type;


            // Raised once, after every APU2 field has been copied.
            this.droneManage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_apu2"), this);


        }


        #endregion
        //==========================================================================
        #region 处理APU数据
        /// <summary>
        /// 处理apu数据
        /// </summary>
        /// <param name="msg"></param>
        private void processApuchannel(APUChannel msg)
        {

            //Rc
           
            this.Apu1.Rc.CH1.Current = msg.CH1_Cur;
            // These Current writes go onto the APU1 RC channel objects rather than into a separate
            // snapshot, so both the apu_channel event and a later DATA_ASSISTANT_APU1 read expose
            // them.
            this.Apu1.Rc.CH2.Current = msg.CH2_Cur;
            this.Apu1.Rc.CH3.Current = msg.CH3_Cur;
            this.Apu1.Rc.CH4.Current = msg.CH4_Cur;
            this.Apu1.Rc.CH5.Current = msg.CH5_Cur;
            this.Apu1.Rc.CH6.Current = msg.CH6_Cur;
            this.Apu1.Rc.CH7.Current = msg.CH7_Cur;
            this.Apu1.Rc.CH8.Current = msg.CH8_Cur;


            //变更广播
            this.droneManage.onDroneEvent(new QuarofenDroneEventsType("quarofen_assistant_apu_channel"), this);

        }
        #endregion



    }

    /// <summary>
    /// Adds nothing to QuarofenDrones. Its constructor implicitly calls the parameterless base
    /// constructor, so Client, droneManage and the helpers stay null while the snapshots still
    /// exist.
    /// </summary>
    class QuarofenDroneSwash : QuarofenDrones
    {

        public QuarofenDroneSwash()
        {
            

        }
        
    }
}
