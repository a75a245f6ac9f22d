/*
 * Holds the state of a laser device as one change-notifying model whose properties each wrap a
 * backing field. Most setters go through SetProperty, which stores the value and raises
 * PropertyChanged only when it differs; the StrPwd* setters write their fields directly. Plain
 * public request flags, counters and verification-code buffers sit alongside the properties and
 * carry no notification. Password handling is the only logic. OpenParam fills the five password
 * properties from fixed literals and from config.xml, SaveParam writes the eng and su passwords
 * back through HashPwd as salted PBKDF2 strings, and CheckPwd tests an entry against a stored
 * value in either hashed or plain form. Calling SaveParam before OpenParam saves the initial field
 * values rather than those read from the file.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace selvovel
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that bindings can observe this object. Only the
    /// properties are observable; the public fields further down change silently. Because state
    /// lives in separate fields, a value read from the device and the matching value to be written,
    /// such as GateMode and GateModeW, can differ without any code here reconciling them.
    /// </summary>
    public class LaserController : System.ComponentModel.INotifyPropertyChanged
    {
        #region 构造及事件绑定
        /// <summary>
        /// Raised synchronously from SetProperty on whichever thread performs the write. The event
        /// argument carries the property name string that the setter passes. Nothing is raised for
        /// writes to public fields, nor for the StrPwd* setters.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Compares old and new values with object.Equals. Value types are compared by value after
        /// boxing, strings by content, and arrays such as FileNameToByte by reference. It returns
        /// true and notifies only on a real change, so setting Ild1 to 2.5 twice raises one event
        /// and returns false the second time. Every call in this class passes the name explicitly,
        /// so the CallerMemberName default is not used; the passed string must equal the property
        /// name exactly or bindings will not refresh.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // object.Equals copes with null on either side, so assigning null to a string field
            // that is already null counts as no change and raises nothing. For float fields,
            // Single.Equals treats NaN as equal to NaN, so writing NaN repeatedly raises the event
            // only once.
            if (object.Equals(storage, value))
                return false;
            // The field is updated before the event fires, so a handler that reads the property
            // back sees the new value rather than the old one.
            storage = value;
            // When nothing is subscribed the event is skipped, but the value is still stored and
            // the method still reports true.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            return true;
        }
        #endregion
        #region 属性
        /// <summary>
        /// Replacing the whole collection through this setter notifies bindings. Adding or removing
        /// items goes through the collection object itself, and any notification for those item
        /// changes comes from AsyncObservableCollection, not from SetProperty.
        /// </summary>
        public AsyncObservableCollection<AlarmMessage> AlmMsgLst
        {
            get
            {
                return _almMsgLst;
            }
            set
            {
                SetProperty<AsyncObservableCollection<AlarmMessage>>(ref _almMsgLst, value, "AlmMsgLst");
            }
        }
        /// <summary>
        /// The backing field is public. Assigning it directly swaps the collection without
        /// PropertyChanged, so a binding on AlmMsgLst keeps pointing at the previous instance.
        /// </summary>
        public AsyncObservableCollection<AlarmMessage> _almMsgLst = new AsyncObservableCollection<AlarmMessage>();
        /// <summary>
        /// Follows the AlmMsgLst pattern with its own collection, which is created empty when the
        /// controller is constructed.
        /// </summary>
        public AsyncObservableCollection<AlarmMessage> SettingMsg
        {
            get
            {
                return _settingmsg;
            }
            set
            {
                SetProperty<AsyncObservableCollection<AlarmMessage>>(ref _settingmsg, value, "SettingMsg");
            }
        }
        /// <summary>
        /// Also public and initialised at construction, so SettingMsg is non-null from the start
        /// unless someone assigns null, which the setter accepts and stores.
        /// </summary>
        public AsyncObservableCollection<AlarmMessage> _settingmsg = new AsyncObservableCollection<AlarmMessage>();

        /// <summary>
        /// The third message list, kept apart from AlmMsgLst and SettingMsg; items added to one
        /// list do not appear in the others.
        /// </summary>
        public AsyncObservableCollection<AlarmMessage> BurnningMsg
        {
            get
            {
                return _burnningmsg;
            }
            set
            {
                SetProperty<AsyncObservableCollection<AlarmMessage>>(ref _burnningmsg, value, "BurnningMsg");
            }
        }
        /// <summary>
        /// A public backing field with the same direct-write caveat as _almMsgLst: changing it here
        /// raises nothing.
        /// </summary>
        public AsyncObservableCollection<AlarmMessage> _burnningmsg = new AsyncObservableCollection<AlarmMessage>();
        /// <summary>
        /// The backing field _strSyncDelay starts as a fixed English label declared further down,
        /// so this property is non-null from construction, unlike most string properties here.
        /// </summary>
        public string StrSyncDelay
        {
            get { return _strSyncDelay; }
            set
            {
                SetProperty<String>(ref _strSyncDelay, value, "StrSyncDelay");
            }
        }
        /// <summary>
        /// Starts as a Chinese label string. strFreqEng holds a separate English label in its own
        /// field, and this class keeps both without switching between them.
        /// </summary>
        public string StrFreq
        {
            get { return _strFreq; }
            set
            {
                SetProperty<String>(ref _strFreq, value, "StrFreq");
            }
        }
        /// <summary>
        /// SeedRunMode and SeedRunModeW live in distinct fields that both start at 0. Writing one
        /// never updates the other, so any copying between them is up to the caller.
        /// </summary>
        public UInt16 SeedRunMode
        {
            get { return _SeedRunMode; }
            set
            {
                SetProperty<UInt16>(ref _SeedRunMode, value, "SeedRunMode");
            }
        }
        
        public UInt16 SeedRunModeW
        {
            get { return _SeedRunModeW; }
            set
            {
                SetProperty<UInt16>(ref _SeedRunModeW, value, "SeedRunModeW");
            }
        }
        /// <summary>
        /// This colour-name string starts as White and is paired with EnSeedRunMode, which starts
        /// true; the two are stored independently.
        /// </summary>
        public string ForeSeedRunMode
        {
            get { return _ForeSeedRunMode; }
            set
            {
                SetProperty<String>(ref _ForeSeedRunMode, value, "ForeSeedRunMode");
            }
        }
        /// <summary>
        /// SeedBurstAdj and SeedBurstAdjW are separate UInt16 fields, both zero initially. A value
        /// written to the W form does not show up in the plain form until a caller assigns it.
        /// </summary>
        public UInt16 SeedBurstAdj
        {
            get { return _SeedBurstAdj; }
            set
            {
                SetProperty<UInt16>(ref _SeedBurstAdj, value, "SeedBurstAdj");
            }
        }
        public UInt16 SeedBurstAdjW
        {
            get { return _SeedBurstAdjW; }
            set
            {
                SetProperty<UInt16>(ref _SeedBurstAdjW, value, "SeedBurstAdjW");
            }
        }
        /// <summary>
        /// PowerRatioType is the only property in its group with a non-null starting value. Its
        /// field is declared just below rather than among the other fields.
        /// </summary>
        public string PowerRatioType
        {
            get { return _strPowerRatioType; }
            set
            {
                SetProperty<string>(ref _strPowerRatioType, value, "PowerRatioType");
            }
        }
        /// <summary>
        /// The initial string matches the suffix of one Modulus/Parameter trio, but no code here
        /// selects a trio by this value.
        /// </summary>
        private string _strPowerRatioType = "1064";
        /// <summary>
        /// The three Modulus properties are independent floats starting at 0. None is derived from
        /// PowerRatioType or from the matching Parameter value.
        /// </summary>
        public float Modulus1064
        {
            get
            {
                return _Modulus1064;
            }
            set
            {
                SetProperty<float>(ref _Modulus1064, value, "Modulus1064");
            }
        }
        public float Modulus532
        {
            get
            {
                return _Modulus532;
            }
            set
            {
                SetProperty<float>(ref _Modulus532, value, "Modulus532");
            }
        }
        public float Modulus355
        {
            get
            {
                return _Modulus355;
            }
            set
            {
                SetProperty<float>(ref _Modulus355, value, "Modulus355");
            }
        }
        /// <summary>
        /// The type is UInt16, so a caller converting a larger number must range-check it first: an
        /// unchecked cast of 65536 stores 0, and 65537 stores 1.
        /// </summary>
        public UInt16 Parameter1064
        {
            get { return _uParameter1064; }
            set
            {
                SetProperty<UInt16>(ref _uParameter1064, value, "Parameter1064");
            }
        }
        public UInt16 Parameter532
        {
            get { return _uParameter532; }
            set
            {
                SetProperty<UInt16>(ref _uParameter532, value, "Parameter532");
            }
        }
        public UInt16 Parameter355
        {
            get { return _uParameter355; }
            set
            {
                SetProperty<UInt16>(ref _uParameter355, value, "Parameter355");
            }
        }
        /// <summary>
        /// This property has its own field, separate from SeedRunMode and SeedRunModeW, and starts
        /// at 0.
        /// </summary>
        public UInt16 OptSeedRunMode
        {
            get { return _OptSeedRunMode; }
            set
            {
                SetProperty<UInt16>(ref _OptSeedRunMode, value, "OptSeedRunMode");
            }
        }
        /// <summary>
        /// Starts false. Neither OpenParam nor CheckPwd assigns it, so it changes only when another
        /// caller sets it.
        /// </summary>
        public Boolean LoginEN
        {
            get { return _LoginEN; }
            set
            {
                SetProperty<Boolean>(ref _LoginEN, value, "LoginEN");
            }
        }
        /// <summary>
        /// Param1Color to Param3Color start null, unlike the Fore* colour strings that start as
        /// White. A binding reading them gets null until they are assigned.
        /// </summary>
        public string Param1Color
        {
            get { return _param1color; }
            set
            {
                SetProperty<String>(ref _param1color, value, "Param1Color");
            }
        }
        public string Param2Color
        {
            get { return _param2color; }
            set
            {
                SetProperty<String>(ref _param2color, value, "Param2Color");
            }
        }
        public string Param3Color
        {
            get { return _param3color; }
            set
            {
                SetProperty<String>(ref _param3color, value, "Param3Color");
            }
        }
        /// <summary>
        /// A string property starting null; the equality check compares content, so assigning an
        /// equal new string raises nothing.
        /// </summary>
        public string SPParamV
        {
            get { return _spparamv; }
            set
            {
                SetProperty<String>(ref _spparamv, value, "SPParamV");
            }
        }
        /// <summary>
        /// GrSetV, GrLD2V, GrPrV, GrSDelayV and GrETypeV are independent strings that all start
        /// null. Their Row* counterparts below are numbers held in separate fields, not derived
        /// from these strings.
        /// </summary>
        public string GrSetV
        {
            get { return _grsetv; }
            set
            {
                SetProperty<String>(ref _grsetv, value, "GrSetV");
            }
        }
        public string GrLD2V
        {
            get { return _grld2v; }
            set
            {
                SetProperty<String>(ref _grld2v, value, "GrLD2V");
            }
        }
        public string GrPrV
        {
            get { return _grprv; }
            set
            {
                SetProperty<String>(ref _grprv, value, "GrPrV");
            }
        }
        public string GrSDelayV
        {
            get { return _grsdelayv; }
            set
            {
                SetProperty<String>(ref _grsdelayv, value, "GrSDelayV");
            }
        }
        public string GrETypeV
        {
            get { return _gretypev; }
            set
            {
                SetProperty<String>(ref _gretypev, value, "GrETypeV");
            }
        }
        /// <summary>
        /// The Row* values are UInt16 and start at 0. Nothing links RowPrV to GrPrV or the other
        /// Gr* strings; each is assigned on its own.
        /// </summary>
        public UInt16 RowPrV
        {
            get { return _rowprv; }
            set
            {
                SetProperty<UInt16>(ref _rowprv, value, "RowPrV");
            }
        }
        public UInt16 RowLD2V
        {
            get { return _rowld2v; }
            set
            {
                SetProperty<UInt16>(ref _rowld2v, value, "RowLD2V");
            }
        }
        /// <summary>
        /// RowSetV and RowSyncV follow the same pattern. A negative number from a caller must be
        /// handled before it is cast to UInt16.
        /// </summary>
        public UInt16 RowSetV
        {
            get { return _rowsetv; }
            set
            {
                SetProperty<UInt16>(ref _rowsetv, value, "RowSetV");
            }
        }
        public UInt16 RowSyncV
        {
            get { return _rowsyncv; }
            set
            {
                SetProperty<UInt16>(ref _rowsyncv, value, "RowSyncV");
            }
        }

        /// <summary>
        /// BTNIdi1SetW to BTNIdi5SetW and BTNTk1W and BTNTk2W are notifying Boolean properties that
        /// start false, unlike the Set* request fields near the end of the class, which notify no
        /// one.
        /// </summary>
        public Boolean BTNIdi1SetW
        {
            get { return _btnIdi1SetW; }
            set 
            {
                SetProperty<Boolean>(ref _btnIdi1SetW, value, "BTNIdi1SetW");
            }
        }
        public Boolean BTNIdi2SetW
        {
            get { return _btnIdi2SetW; }
            set
            {
                SetProperty<Boolean>(ref _btnIdi2SetW, value, "BTNIdi2SetW");
            }
        }
        public Boolean BTNIdi3SetW
        {
            get { return _btnIdi3SetW; }
            set
            {
                SetProperty<Boolean>(ref _btnIdi3SetW, value, "BTNIdi3SetW");
            }
        }
        public Boolean BTNIdi4SetW
        {
            get { return _btnIdi4SetW; }
            set
            {
                SetProperty<Boolean>(ref _btnIdi4SetW, value, "BTNIdi4SetW");
            }
        }
        public Boolean BTNIdi5SetW
        {
            get { return _btnIdi5SetW; }
            set
            {
                SetProperty<Boolean>(ref _btnIdi5SetW, value, "BTNIdi5SetW");
            }
        }
        public Boolean BTNTk1W
        {
            get { return _btnTk1W; }
            set
            {
                SetProperty<Boolean>(ref _btnTk1W, value, "BTNTk1W");
            }
        }
        public Boolean BTNTk2W
        {
            get { return _btnTk2W; }
            set
            {
                SetProperty<Boolean>(ref _btnTk2W, value, "BTNTk2W");
            }
        }
        #region 通讯状态
        /// <summary>
        /// Backed by the public field _dtStartup, which starts as new DateTime(), equal to
        /// DateTime.MinValue. Writing that field directly skips notification.
        /// </summary>
        public DateTime DtStartup
        {
            get { return _dtStartup; }
            set
            {
                SetProperty<DateTime>(ref _dtStartup, value, "DtStartup");
            }
        }
        #endregion
        #region 激光器工作参数
        /// <summary>
        /// Timer1Err, Timer2Err and Timer3Err use single-line accessors over private fields
        /// declared among the process variables. All three start false and are set independently.
        /// </summary>
        public bool Timer1Err
        {
            get { return _bTimer1Err; }
            set { SetProperty<bool>(ref _bTimer1Err, value, "Timer1Err"); }
        }
        public bool Timer2Err
        {
            get { return _bTimer2Err; }
            set { SetProperty<bool>(ref _bTimer2Err, value, "Timer2Err"); }
        }
        public bool Timer3Err
        {
            get { return _bTimer3Err; }
            set { SetProperty<bool>(ref _bTimer3Err, value, "Timer3Err"); }
        }
        /// <summary>
        /// FlowRateLow and FlowRateHigh are separate flags, so both may be true at once; no code
        /// here makes them mutually exclusive or derives them from FlowRateV.
        /// </summary>
        public bool FlowRateLow
        {
            get { return _flowratelow; }
            set { SetProperty<bool>(ref _flowratelow, value, "FlowRateLow"); }
        }
        public bool FlowRateHigh
        {
            get { return _flowratehigh; }
            set { SetProperty<bool>(ref _flowratehigh, value, "FlowRateHigh"); }
        }
        /// <summary>
        /// The lowercase-initial name is also the string passed to SetProperty, so a binding path
        /// has to use strFreqEng with that exact casing.
        /// </summary>
        public string strFreqEng
        {
            get
            {
                return _strFreqEng;
            }
            set
            {
                SetProperty<String>(ref _strFreqEng, value, "strFreqEng");
            }
        }
        /// <summary>
        /// VEquipType is a string kept apart from the numeric EquipType. Setting one does not
        /// convert or update the other.
        /// </summary>
        public string VEquipType
        {
            get { return _VEquipType; }
            set
            {
                SetProperty<String>(ref _VEquipType, value, "VEquipType");
            }
        }
        /// <summary>
        /// This flag starts true through its field initialiser, while most Boolean properties here
        /// start false.
        /// </summary>
        public Boolean EnSeedRunMode
        {
            get { return _EnSeedRunMode; }
            set
            {
                SetProperty<Boolean>(ref _EnSeedRunMode, value, "EnSeedRunMode");
            }
        }
        /// <summary>
        /// SeedTypeW, EquipType and SeedType are UInt16 fields starting at 0, each written on its
        /// own through SetProperty.
        /// </summary>
        public UInt16 SeedTypeW
        {
            get { return _seedtypew; }
            set { SetProperty<UInt16>(ref _seedtypew, value, "SeedTypeW"); }
        }
        public UInt16 EquipType
        {
            get { return _equiptype; }
            set { SetProperty<UInt16>(ref _equiptype, value, "EquipType"); }
        }
        public UInt16 SeedType
        {
            get { return _seedtype; }
            set { SetProperty<UInt16>(ref _seedtype, value, "SeedType"); }
        }
        //登录
        public UsrLvl UserLevel
        {
            // Starts at UsrLvl.ulUser. CheckPwd only answers true or false and does not raise the
            // level itself, so the caller that checks a password must also assign UserLevel.
            get { return _userLevel; }
            set
            {
                SetProperty<UsrLvl>(ref _userLevel, value, "UserLevel");
            }
        }
        /// <summary>
        /// Shares _strPwdSu with PwdSu. This setter writes the field directly and raises no
        /// PropertyChanged, so a binding on PwdSu does not see values assigned here.
        /// </summary>
        public string StrPwdSu
        {
            get { return _strPwdSu; }
            set { _strPwdSu = value; }
        }
        /// <summary>
        /// Same field as PwdEng. Assigning through StrPwdEng bypasses notification, while assigning
        /// through PwdEng raises it for the name PwdEng only.
        /// </summary>
        public string StrPwdEng
        {
            get { return _strPwdEng; }
            set { _strPwdEng = value; }
        }
        /// <summary>
        /// Backs the same field as PwdInter, which has a different name. A binding on PwdInter is
        /// not told about writes made through StrPwdInternal.
        /// </summary>
        public string StrPwdInternal
        {
            get { return _strPwdInternal; }
            set { _strPwdInternal = value; }
        }
        /// <summary>
        /// Shares _strPwdAClinet with PwdAClinet; the name is used as it stands, and both
        /// properties read the same string.
        /// </summary>
        public string StrPwdAClinet
        {
            get { return _strPwdAClinet; }
            set { _strPwdAClinet = value; }
        }
        /// <summary>
        /// Reads and writes _strPwdUpg without notification; PwdUpg is the notifying view of the
        /// same field.
        /// </summary>
        public string StrPwdUpg
        {
            get { return _strPwdUpg; }
            set { _strPwdUpg = value; }
        }

        /// <summary>
        /// Starts null because _strErrMsg has no initialiser. Assigning the same message text again
        /// raises nothing, so a view relying on the event will not flash a repeated error.
        /// </summary>
        public string ErrorMsg
        {
            get { return _strErrMsg; }
            set
            {
                SetProperty<String>(ref _strErrMsg, value, "ErrorMsg");
  
            }
        }

        /// <summary>
        /// Starts as a fixed literal held in _strFirmwareVersion and keeps it until a caller
        /// assigns the property. No format check is made on assignment.
        /// </summary>
        public string FirmwareVersion
        {
            get { return _strFirmwareVersion; }
            set
            {
                SetProperty<String>(ref _strFirmwareVersion, value, "FirmwareVersion");

            }
        }
        public string SoftwareVersion
        {
            get { return _strSoftwareVersion; }
            set
            {
                SetProperty<String>(ref _strSoftwareVersion, value, "SoftwareVersion");

            }
        }
        /// <summary>
        /// ProductType and SerialNum likewise start from literals. Any string, including null, is
        /// accepted and stored.
        /// </summary>
        public string ProductType
        {
            get { return _strProductType; }
            set
            {
                SetProperty<String>(ref _strProductType, value, "ProductType");

            }
        }
        public string SerialNum
        {
            get { return _strSerialNum; }
            set
            {
                SetProperty<String>(ref _strSerialNum, value, "SerialNum");

            }
        }
        /// <summary>
        /// The four Seed* identity strings mirror the main ones and use their own fields, so
        /// updating FirmwareVersion leaves SeedFirmwareVersion unchanged.
        /// </summary>
        public string SeedFirmwareVersion
        {
            get { return _strSeedFirmwareVersion; }
            set
            {
                SetProperty<String>(ref _strSeedFirmwareVersion, value, "SeedFirmwareVersion");

            }
        }
        public string SeedSoftwareVersion
        {
            get { return _strSeedSoftwareVersion; }
            set
            {
                SetProperty<String>(ref _strSeedSoftwareVersion, value, "SeedSoftwareVersion");

            }
        }
        public string SeedProductType
        {
            get { return _strSeedProductType; }
            set
            {
                SetProperty<String>(ref _strSeedProductType, value, "SeedProductType");

            }
        }
        public string SeedSerialNum
        {
            get { return _strSeedSerialNum; }
            set
            {
                SetProperty<String>(ref _strSeedSerialNum, value, "SeedSerialNum");

            }
        }
        /// <summary>
        /// Starts with the same literal as the two seed version strings but in its own field, so
        /// the three diverge as soon as any one of them is assigned.
        /// </summary>
        public string SlaveVersion
        {
            get { return _strSlaveVersion; }
            set
            {
                SetProperty<String>(ref _strSlaveVersion, value, "SlaveVersion");

            }
        }
        /// <summary>
        /// Declared ushort while the setter calls SetProperty&lt;UInt16&gt;. These are the same
        /// type, so no conversion occurs. It starts at 0.
        /// </summary>
        public ushort CommStatus
        {
            get { return _uCommStatus; }
            set
            {
                SetProperty<UInt16>(ref _uCommStatus, value, "CommStatus");
            }
        }
        /// <summary>
        /// ReadErr and WriteErr are independent flags starting false. Setting one does not clear
        /// the other.
        /// </summary>
        public Boolean ReadErr
        {
            get { return _bReadErr; }
            set
            {
                SetProperty<Boolean>(ref _bReadErr, value, "ReadErr");
            }
        }
        public Boolean WriteErr
        {
            get { return _bWriteErr; }
            set
            {
                SetProperty<Boolean>(ref _bWriteErr, value, "WriteErr");
            }
        }
        /// <summary>
        /// An int starting at 250 with no range check, so zero or negative values are stored as
        /// given.
        /// </summary>
        public int CommDelay
        {
            get { return _nCommDelay; }
            set
            {
                SetProperty<int>(ref _nCommDelay, value, "CommDelay");
            }
        }
        /// <summary>
        /// A plain public field: changing it notifies nothing, so a view bound through properties
        /// cannot observe it.
        /// </summary>
        public int CommBlink = 0;
        /// <summary>
        /// Also a plain field that starts false. It is not linked to CommStatus, ReadErr or
        /// WriteErr by any code here.
        /// </summary>
        public bool CommOk = false;
        /// <summary>
        /// Starts at 0. As an int it accepts any value; the setter imposes no sequence or upper
        /// bound.
        /// </summary>
        public int StartupStep
        {
            get { return _nStartupStep; }
            set
            {
                SetProperty<int>(ref _nStartupStep, value, "StartupStep");
            }
        }
        /// <summary>
        /// Ild1 and Ild2 are floats starting at 0 and compared with Single.Equals, so only exact
        /// changes notify; 1.0 followed by 1.0000001f still counts as a change.
        /// </summary>
        public float Ild1
        {
            get { return _fIld1; }
            set
            {
                SetProperty<float>(ref _fIld1, value, "Ild1");
            }
        }
        public float Ild2
        {
            get { return _fIld2; }
            set
            {
                SetProperty<float>(ref _fIld2, value, "Ild2");
            }
        }
        /// <summary>
        /// Ild1Set and Ild1SetW sit in separate fields from Ild1, so the three values can differ at
        /// the same moment.
        /// </summary>
        public float Ild1Set
        {
            get { return _fIld1Set; }
            set
            {
                SetProperty<float>(ref _fIld1Set, value, "Ild1Set");
            }
        }
        public float Ild1SetW
        {
            get { return _fIld1SetW; }
            set
            {
                SetProperty<float>(ref _fIld1SetW, value, "Ild1SetW");
            }
        }
        public float Ild2Set
        {
            get { return _fIld2Set; }
            set
            {
                SetProperty<float>(ref _fIld2Set, value, "Ild2Set");
            }
        }
        public float Ild2SetW
        {
            get { return _fIld2SetW; }
            set
            {
                SetProperty<float>(ref _fIld2SetW, value, "Ild2SetW");
            }
        }
        /// <summary>
        /// LdAllPwr is stored, not computed. It equals Ld1Pwr plus Ld2Pwr only if a caller writes
        /// it that way; for example, setting Ld1Pwr to 3 leaves LdAllPwr unchanged.
        /// </summary>
        public float Ld1Pwr
        {
            get { return _fLd1Pwr; }
            set
            {
                SetProperty<float>(ref _fLd1Pwr, value, "Ld1Pwr");
            }
        }
        public float Ld2Pwr
        {
            get { return _fLd2Pwr; }
            set
            {
                SetProperty<float>(ref _fLd2Pwr, value, "Ld2Pwr");
            }
        }
        public float LdAllPwr
        {
            get { return _fLdAllPwr; }
            set
            {
                SetProperty<float>(ref _fLdAllPwr, value, "LdAllPwr");
            }
        }
        /// <summary>
        /// The Tld backing fields use an m_ prefix instead of the underscore style used elsewhere.
        /// The prefix has no effect on behaviour.
        /// </summary>
        public float Tld1
        {
            get { return m_fTld1; }
            set
            {
                SetProperty<float>(ref m_fTld1, value, "Tld1");
            }
        }
        /// <summary>
        /// Each TldN has Set and SetW siblings in separate fields, nine floats in total across Tld1
        /// to Tld3, all starting at 0.
        /// </summary>
        public float Tld1Set
        {
            get { return m_fTld1Set; }
            set
            {
                SetProperty<float>(ref m_fTld1Set, value, "Tld1Set");
            }
        }
        public float Tld1SetW
        {
            get { return m_fTld1SetW; }
            set
            {
                SetProperty<float>(ref m_fTld1SetW, value, "Tld1SetW");
            }
        }
        public float Tld2
        {
            get { return m_fTld2; }
            set
            {
                SetProperty<float>(ref m_fTld2, value, "Tld2");
            }
        }
        public float Tld2Set
        {
            get { return m_fTld2Set; }
            set
            {
                SetProperty<float>(ref m_fTld2Set, value, "Tld2Set");
            }
        }
        public float Tld2SetW
        {
            get { return m_fTld2SetW; }
            set
            {
                SetProperty<float>(ref m_fTld2SetW, value, "Tld2SetW");
            }
        }
        public float Tld3
        {
            get { return m_fTld3; }
            set
            {
                SetProperty<float>(ref m_fTld3, value, "Tld3");
            }
        }
        public float Tld3Set
        {
            get { return m_fTld3Set; }
            set
            {
                SetProperty<float>(ref m_fTld3Set, value, "Tld3Set");
            }
        }
        public float Tld3SetW
        {
            get { return m_fTld3SetW; }
            set
            {
                SetProperty<float>(ref m_fTld3SetW, value, "Tld3SetW");
            }
        }
        /// <summary>
        /// ServiceTime and SeedServiceTime are separate floats. No accumulation happens here; a
        /// caller assigns the complete value.
        /// </summary>
        public float ServiceTime
        {
            get { return _fServiceTime; }
            set
            {
                SetProperty<float>(ref _fServiceTime, value, "ServiceTime");
            }
        }
        public float SeedServiceTime
        {
            get { return _fSeedServiceTime; }
            set
            {
                SetProperty<float>(ref _fSeedServiceTime, value, "SeedServiceTime");
            }
        }

        /// <summary>
        /// A float, unlike most motor values here, which are UInt16.
        /// </summary>
        public float MotorRead
        {
            get { return _fMotorRead; }
            set
            {
                SetProperty<float>(ref _fMotorRead, value, "MotorRead");
            }
        }
        /// <summary>
        /// A UInt16 with its own field that starts at 0.
        /// </summary>
        public UInt16 Pul
        {
            get { return _uPul; }
            set
            {
                SetProperty<UInt16>(ref _uPul, value, "Pul");
            }
        }
        /// <summary>
        /// Starts at 1 through _uPoint, one of the few UInt16 fields here with a nonzero start
        /// value.
        /// </summary>
        public UInt16 Point
        {
            get { return _uPoint; }
            set
            {
                SetProperty<UInt16>(ref _uPoint, value, "Point");
            }
        }
        /// <summary>
        /// GateMode and GateModeW are kept apart. Writing GateModeW leaves GateMode as it was until
        /// a caller assigns it too.
        /// </summary>
        public UInt16 GateMode
        {
            get { return _uGateMode; }
            set
            {
                SetProperty<UInt16>(ref _uGateMode, value, "GateMode");
            }
        }
        public UInt16 GateModeW
        {
            get { return _uGateModeW; }
            set
            {
                SetProperty<UInt16>(ref _uGateModeW, value, "GateModeW");
            }
        }
        /// <summary>
        /// MotorTime and MotorTimeW are UInt16 pairs in separate fields that start at 0.
        /// </summary>
        public UInt16 MotorTime
        {
            get { return _uMotorTime; }
            set
            {
                SetProperty<UInt16>(ref _uMotorTime, value, "MotorTime");
            }
        }
        public UInt16 MotorTimeW
        {
            get { return _uMotorTimeW; }
            set
            {
                SetProperty<UInt16>(ref _uMotorTimeW, value, "MotorTimeW");
            }
        }
        /// <summary>
        /// MotorStaIndx and MotorStaValid are stored independently, so MotorStaValid stays as last
        /// assigned when the index changes.
        /// </summary>
        public UInt16 MotorStaIndx
        {
            get { return _uMotorStaIndx; }
            set
            {
                SetProperty<UInt16>(ref _uMotorStaIndx, value, "MotorStaIndx");
            }
        }
        public Boolean MotorStaValid
        {
            get { return _bMotorStaValid; }
            set
            {
                SetProperty<Boolean>(ref _bMotorStaValid, value, "MotorStaValid");
            }
        }
        /// <summary>
        /// The numeric MotorSta and the thirteen Boolean properties MotorSta0 to MotorSta12 have
        /// separate fields. This class does not split MotorSta into bits, so a caller that decodes
        /// it must set each flag itself.
        /// </summary>
        public UInt16 MotorSta
        {
            get { return _uMotorSta; }
            set
            {
                SetProperty<UInt16>(ref _uMotorSta, value, "MotorSta");
            }
        }
        public UInt16 MotorStaW
        {
            get { return _uMotorStaW; }
            set
            {
                SetProperty<UInt16>(ref _uMotorStaW, value, "MotorStaW");
            }
        }

        /// <summary>
        /// DeviceMode's field is explicitly initialised to false, the same as the default.
        /// DeviceModeW has its own field.
        /// </summary>
        public Boolean DeviceMode
        {
            get { return _bDeviceMode; }
            set
            {
                SetProperty<Boolean>(ref _bDeviceMode, value, "DeviceMode");
            }
        }
        public Boolean DeviceModeW
        {
            get { return _bDeviceModeW; }
            set
            {
                SetProperty<Boolean>(ref _bDeviceModeW, value, "DeviceModeW");
            }
        }
        /// <summary>
        /// PpkMode and PpkModeW are separate UInt16 fields starting at 0.
        /// </summary>
        public UInt16 PpkMode
        {
            get { return _uPpkMode; }
            set
            {
                SetProperty<UInt16>(ref _uPpkMode, value, "PpkMode");
            }
        }
        public UInt16 PpkModeW
        {
            get { return _uPpkModeW; }
            set
            {
                SetProperty<UInt16>(ref _uPpkModeW, value, "PpkModeW");
            }
        }
        /// <summary>
        /// PpkLaserFreq, PpkLaserFreqS and PpkLaserFreqW are UInt32 rather than UInt16, so a value
        /// such as 100000 fits without wrapping; the same number cast to UInt16 would become 34464.
        /// </summary>
        public UInt32 PpkLaserFreq
        {
            get { return _uPpkLaserFreq; }
            set
            {
                SetProperty<UInt32>(ref _uPpkLaserFreq, value, "PpkLaserFreq");
            }
        }
        public UInt32 PpkLaserFreqS
        {
            get { return _uPpkLaserFreqS; }
            set
            {
                SetProperty<UInt32>(ref _uPpkLaserFreqS, value, "PpkLaserFreqS");
            }
        }
        public UInt32 PpkLaserFreqW
        {
            get { return _uPpkLaserFreqW; }
            set
            {
                SetProperty<UInt32>(ref _uPpkLaserFreqW, value, "PpkLaserFreqW");
            }
        }
        /// <summary>
        /// PpkPickingRatioN and PpkPickingRatioNW are independent. PpkPickingPRF is stored on its
        /// own, not computed from the ratios.
        /// </summary>
        public UInt16 PpkPickingRatioN
        {
            get { return _uPpkPickingRatioN; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPickingRatioN, value, "PpkPickingRatioN");
            }
        }
        public UInt16 PpkPickingRatioNW
        {
            get { return _uPpkPickingRatioNW; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPickingRatioNW, value, "PpkPickingRatioNW");
            }
        }
        /// <summary>
        /// This is a UInt16 value assigned directly. No division of PpkLaserFreq by the picking
        /// ratio happens in this class.
        /// </summary>
        public UInt16 PpkPickingPRF
        {
            get { return _uPpkPickingPRF; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPickingPRF, value, "PpkPickingPRF");
            }
        }
        /// <summary>
        /// The M ratio pair mirrors the N pair, with separate fields that start at 0.
        /// </summary>
        public UInt16 PpkPickingRatioM
        {
            get { return _uPpkPickingRatioM; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPickingRatioM, value, "PpkPickingRatioM");
            }
        }
        public UInt16 PpkPickingRatioMW
        {
            get { return _uPpkPickingRatioMW; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPickingRatioMW, value, "PpkPickingRatioMW");
            }
        }
        /// <summary>
        /// PpkPulseWidth and PpkPulseDelay each have a W sibling in its own field, giving four
        /// UInt16 values in all.
        /// </summary>
        public UInt16 PpkPulseWidth
        {
            get { return _uPpkPulseWidth; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPulseWidth, value, "PpkPulseWidth");
            }
        }
        public UInt16 PpkPulseWidthW
        {
            get { return _uPpkPulseWidthW; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPulseWidthW, value, "PpkPulseWidthW");
            }
        }
        public UInt16 PpkPulseDelay
        {
            get { return _uPpkPulseDelay; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPulseDelay, value, "PpkPulseDelay");
            }
        }
        public UInt16 PpkPulseDelayW
        {
            get { return _uPpkPulseDelayW; }
            set
            {
                SetProperty<UInt16>(ref _uPpkPulseDelayW, value, "PpkPulseDelayW");
            }
        }
        /// <summary>
        /// SetProperty&lt;Single&gt; is the same call as SetProperty&lt;float&gt;; the alias
        /// changes nothing.
        /// </summary>
        public float PpkRfLevel
        {
            get { return _fPpkRfLevel; }
            set
            {
                SetProperty<Single>(ref _fPpkRfLevel, value, "PpkRfLevel");
            }
        }
        public float PpkRfLevelW
        {
            get { return _fPpkRfLevelW; }
            set
            {
                SetProperty<Single>(ref _fPpkRfLevelW, value, "PpkRfLevelW");
            }
        }
        /// <summary>
        /// PpkTemp is a float with no W sibling.
        /// </summary>
        public float PpkTemp
        {
            get { return _fPpkTemp; }
            set
            {
                SetProperty<Single>(ref _fPpkTemp, value, "PpkTemp");
            }
        }
        /// <summary>
        /// PwrW is a UInt16 with no plain Pwr counterpart in this class.
        /// </summary>
        public UInt16 PwrW
        {
            get { return _uPwrW; }
            set
            {
                SetProperty<UInt16>(ref _uPwrW, value, "PwrW");
            }
        }
        /// <summary>
        /// Seed LD flags come in H/L pairs, each a separate Boolean starting false; nothing
        /// prevents both members of a pair from being true together.
        /// </summary>
        public Boolean SeedLd1PwrH
        {
            get { return _bSeedLd1PwrH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd1PwrH, value, "SeedLd1PwrH");
            }
        }
        public Boolean SeedLd1PwrL
        {
            get { return _bSeedLd1PwrL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd1PwrL, value, "SeedLd1PwrL");
            }
        }
        public Boolean SeedLd2PwrH
        {
            get { return _bSeedLd2PwrH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd2PwrH, value, "SeedLd2PwrH");
            }
        }
        public Boolean SeedLd2PwrL
        {
            get { return _bSeedLd2PwrL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd2PwrL, value, "SeedLd2PwrL");
            }
        }
        public Boolean SeedLd3TempH
        {
            get { return _bSeedLd3TempH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd3TempH, value, "SeedLd3TempH");
            }
        }
        public Boolean SeedLd3TempL
        {
            get { return _bSeedLd3TempL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd3TempL, value, "SeedLd3TempL");
            }
        }
        public Boolean SeedLd2TempH
        {
            get { return _bSeedLd2TempH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd2TempH, value, "SeedLd2TempH");
            }
        }
        public Boolean SeedLd2TempL
        {
            get { return _bSeedLd2TempL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd2TempL, value, "SeedLd2TempL");
            }
        }
        public Boolean SeedLd1TempH
        {
            get { return _bSeedLd1TempH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd1TempH, value, "SeedLd1TempH");
            }
        }
        public Boolean SeedLd1TempL
        {
            get { return _bSeedLd1TempL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd1TempL, value, "SeedLd1TempL");
            }
        }
        /// <summary>
        /// The SeedLd IH/IL flags follow the same scheme as the temperature and power pairs above.
        /// </summary>
        public Boolean SeedLd2IH
        {
            get { return _bSeedLd2IH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd2IH, value, "SeedLd2IH");
            }
        }
        public Boolean SeedLd2IL
        {
            get { return _bSeedLd2IL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd2IL, value, "SeedLd2IL");
            }
        }
        public Boolean SeedLd1IH
        {
            get { return _bSeedLd1IH; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd1IH, value, "SeedLd1IH");
            }
        }
        public Boolean SeedLd1IL
        {
            get { return _bSeedLd1IL; }
            set
            {
                SetProperty<Boolean>(ref _bSeedLd1IL, value, "SeedLd1IL");
            }
        }
        /// <summary>
        /// Stored apart from AlmMsgLst, so adding an alarm message to the list does not change this
        /// count; a caller keeps the two in step.
        /// </summary>
        public int AlmCount
        {
            get { return _nAlmCount; }
            set
            {
                SetProperty<int>(ref _nAlmCount, value, "AlmCount");
            }
        }
        /// <summary>
        /// MotorSta0 to MotorSta12 are thirteen individually notifying flags. Changing several of
        /// them raises one PropertyChanged per flag that actually changes.
        /// </summary>
        public Boolean MotorSta0
        {
            get { return _bMotorSta0; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta0, value, "MotorSta0");
            }
        }
        public Boolean MotorSta1
        {
            get { return _bMotorSta1; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta1, value, "MotorSta1");
            }
        }
        public Boolean MotorSta2
        {
            get { return _bMotorSta2; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta2, value, "MotorSta2");
            }
        }
        public Boolean MotorSta3
        {
            get { return _bMotorSta3; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta3, value, "MotorSta3");
            }
        }
        public Boolean MotorSta4
        {
            get { return _bMotorSta4; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta4, value, "MotorSta4");
            }
        }
        public Boolean MotorSta5
        {
            get { return _bMotorSta5; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta5, value, "MotorSta5");
            }
        }
        public Boolean MotorSta6
        {
            get { return _bMotorSta6; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta6, value, "MotorSta6");
            }
        }
        public Boolean MotorSta7
        {
            get { return _bMotorSta7; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta7, value, "MotorSta7");
            }
        }
        public Boolean MotorSta8
        {
            get { return _bMotorSta8; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta8, value, "MotorSta8");
            }
        }
        public Boolean MotorSta9
        {
            get { return _bMotorSta9; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta9, value, "MotorSta9");
            }
        }
        public Boolean MotorSta10
        {
            get { return _bMotorSta10; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta10, value, "MotorSta10");
            }
        }
        public Boolean MotorSta11
        {
            get { return _bMotorSta11; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta11, value, "MotorSta11");
            }
        }
        public Boolean MotorSta12
        {
            get { return _bMotorSta12; }
            set
            {
                SetProperty<Boolean>(ref _bMotorSta12, value, "MotorSta12");
            }
        }
        /// <summary>
        /// SysSte is a UInt16 starting at 0. AmpSysSte is a separate value that starts at 3.
        /// </summary>
        public UInt16 SysSte
        {
            get { return _uSysSte; }
            set
            {
                SetProperty<UInt16>(ref _uSysSte, value, "SysSte");
            }
        }
        /// <summary>
        /// The eight Param* floats start from non-zero initialisers declared further down. ParamIdi
        /// starts at 5.0 and ParamIacc at 0.2.
        /// </summary>
        public float ParamIdi
        {
            get { return _fParamIdi; }
            set
            {
                SetProperty<Single>(ref _fParamIdi, value, "ParamIdi");
            }
        }
        public float ParamIp
        {
            get { return _fParamIp; }
            set
            {
                SetProperty<Single>(ref _fParamIp, value, "ParamIp");
            }
        }
        public float ParamIacc
        {
            get { return _fParamIacc; }
            set
            {
                SetProperty<Single>(ref _fParamIacc, value, "ParamIacc");
            }
        }
        public float ParamIdec
        {
            get { return _fParamIdec; }
            set
            {
                SetProperty<Single>(ref _fParamIdec, value, "ParamIdec");
            }
        }
        /// <summary>
        /// ParamTidi and ParamTip both start at 6.0, and ParamTacc and ParamTdec at 1.0. No code
        /// here relates them to the I* values.
        /// </summary>
        public float ParamTidi
        {
            get { return _fParamTidi; }
            set
            {
                SetProperty<Single>(ref _fParamTidi, value, "ParamTidi");
            }
        }
        public float ParamTip
        {
            get { return _fParamTip; }
            set
            {
                SetProperty<Single>(ref _fParamTip, value, "ParamTip");
            }
        }
        public float ParamTacc
        {
            get { return _fParamTacc; }
            set
            {
                SetProperty<Single>(ref _fParamTacc, value, "ParamTacc");
            }
        }
        public float ParamTdec
        {
            get { return _fParamTdec; }
            set
            {
                SetProperty<Single>(ref _fParamTdec, value, "ParamTdec");
            }
        }
        /// <summary>
        /// This is the notifying view of _strPwdEng. OpenParam writes through it, so loading raises
        /// PropertyChanged for PwdEng but not for StrPwdEng.
        /// </summary>
        public string PwdEng
        {
            get { return _strPwdEng; }
            set
            {
                SetProperty<string>(ref _strPwdEng, value, "PwdEng");
            }
        }
        /// <summary>
        /// PwdSu is notifying and backed by _strPwdSu. It can hold plain text or a pbkdf2: string,
        /// depending on where the value came from.
        /// </summary>
        public string PwdSu
        {
            get { return _strPwdSu; }
            set
            {
                SetProperty<string>(ref _strPwdSu, value, "PwdSu");
            }
        }
        /// <summary>
        /// PwdInter writes the field behind StrPwdInternal. OpenParam assigns it a literal and
        /// SaveParam never persists it.
        /// </summary>
        public string PwdInter
        {
            get { return _strPwdInternal; }
            set
            {
                SetProperty<string>(ref _strPwdInternal, value, "PwdInter");
            }
        }
        /// <summary>
        /// PwdAClinet is set from a literal in OpenParam, like PwdInter and PwdUpg, and is not
        /// written to config.xml.
        /// </summary>
        public string PwdAClinet
        {
            get { return _strPwdAClinet; }
            set
            {
                SetProperty<string>(ref _strPwdAClinet, value, "PwdAClinet");
            }
        }
        public string PwdUpg
        {
            get { return _strPwdUpg; }
            set
            {
                SetProperty<string>(ref _strPwdUpg, value, "PwdUpg");
            }
        }


        /// <summary>
        /// Builds a root element with a version child and a laser child holding eng and su, then
        /// writes it to config.xml in the current working directory, replacing any earlier file.
        /// Only the eng and su passwords are persisted. Values that are already hashed pass through
        /// HashPwd unchanged. A plain value gets a fresh salt, and the property keeps the plain
        /// text, so saving twice yields different file contents.
        /// </summary>
        public void SaveParam()
        {

            XDocument xDoc = new XDocument();
            // OpenParam reads only the laser child of whatever root it finds. It checks neither
            // this element name nor the ver child, so renaming either here still loads.
            XElement root = new XElement("miberen");
            // The version string is written on every save but is not read back by OpenParam.
            root.SetElementValue("ver", "1.0.18.803");
            XElement laser = new XElement("laser");
            // SetElementValue with a null value adds no element. So a null PwdEng leaves no eng
            // child, and a later OpenParam reads null for it.
            laser.SetElementValue("eng", HashPwd(this.PwdEng));
            // The su password goes through the same HashPwd call, so both elements use the same
            // pbkdf2: format with independent salts.
            laser.SetElementValue("su", HashPwd(this.PwdSu));
            root.Add(laser);
            // Saving the element writes it as an XML file. Exceptions from the file system, such
            // as a denied write, reach the caller because nothing here catches them.
            root.Save("./config.xml");
        }

        /// <summary>
        /// Sets the internal, client and upgrade passwords from fixed literals first, then tries to
        /// read eng and su from config.xml. A missing file, malformed XML or a root without a laser
        /// element throws inside the try, and both passwords fall back to literals. A laser element
        /// that lacks eng or su does not throw; the explicit string conversion of a missing element
        /// gives null.
        /// </summary>
        public void OpenParam()
        {
            // These go through the notifying properties before the file is touched, so listeners
            // see them even when the load fails.
            this.PwdInter = "<internal-password>";
            this.PwdAClinet = "<client-password>";
            this.PwdUpg = "<upgrade-password>";
            try
            {
                // The relative path resolves against the current working directory, the same
                // location SaveParam writes to; if the working directory changes between the two
                // calls, they use different files.
                XDocument xDoc = XDocument.Load("./config.xml");
                XElement root = xDoc.Root;
                // If the root has no laser child, laser is null, and the next line throws
                // NullReferenceException, which sends control to the catch.
                XElement laser = root.Element("laser");
                // Values are assigned exactly as stored: a pbkdf2: string written by SaveParam, or
                // plain text from an older file. Nothing is hashed here, and CheckPwd accepts both
                // forms.
                this.PwdEng = (string)laser.Element("eng");
                this.PwdSu = (string)laser.Element("su");
            }
            catch
            {
                // The catch takes every exception type, so a load failure is silent and only shows
                // as the two literal passwords being in effect.
                this.PwdEng = "<eng-password>";
                this.PwdSu = "<su-password>";
            }

        }

        //config.xml 里的口令存为加盐的 PBKDF2 散列："pbkdf2:盐:散列"
        private const string PwdHashTag = "pbkdf2:";
        /// <summary>
        /// Returns null for null, and returns an input that already starts with the tag unchanged,
        /// which keeps SaveParam from hashing a hash that OpenParam loaded. Otherwise it returns
        /// the tag, the Base64 salt, a colon and the Base64 of the 32-byte key. Sixteen bytes
        /// encode to 24 characters and 32 bytes to 44, so the result is 7 + 24 + 1 + 44 = 76
        /// characters.
        /// </summary>
        public static string HashPwd(string pwd)
        {
            if (pwd == null || pwd.StartsWith(PwdHashTag))
                return pwd;
            // A new salt on each call means the same password hashes to a different string every
            // time. Two stored hashes therefore cannot be compared with each other; only CheckPwd
            // can test a password against one.
            byte[] salt = new byte[16];
            // The RandomNumberGenerator is a cryptographic source. It is disposed by the using
            // block as soon as the salt is filled.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            // Base64 output never contains a colon, so CheckPwd can split this string on colons
            // and get exactly three parts: the tag word, the salt and the hash.
            return PwdHashTag + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(DerivePwd(pwd, salt));
        }

        //stored 为散列时按散列比较，否则（默认口令、旧的明文文件）直接比较
        public static bool CheckPwd(string stored, string pwd)
        {
            // A null or untagged stored value is compared as plain text with ==. So CheckPwd(null,
            // null) is true, and a null stored value matches no non-null entry.
            if (stored == null || !stored.StartsWith(PwdHashTag))
                return stored == pwd;
            // Splitting a HashPwd result gives the tag word without its colon, the salt and the
            // hash; parts[0] is not examined. A tagged value with fewer than three segments makes
            // parts[2] throw, and a salt that is not valid Base64 makes Convert.FromBase64String
            // throw.
            string[] parts = stored.Split(':');
            // This re-derives the key from the entry with the stored salt and compares Base64
            // strings. It works only while DerivePwd keeps the same iteration count, algorithm and
            // length; changing any of them makes every hash already in config.xml fail this
            // comparison.
            return parts[2] == Convert.ToBase64String(DerivePwd(pwd, Convert.FromBase64String(parts[1])));
        }

        /// <summary>
        /// Runs PBKDF2 through Rfc2898DeriveBytes with HMAC-SHA256 and 10000 iterations, returning
        /// 32 bytes. A null pwd makes the constructor throw. HashPwd returns before reaching here
        /// for null, but CheckPwd with a hashed stored value and a null entry does reach it.
        /// </summary>
        private static byte[] DerivePwd(string pwd, byte[] salt)
        {
            // The using block disposes the derive-bytes object right after the single GetBytes
            // call, so each derivation starts fresh from the password and salt.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pwd, salt, 10000, HashAlgorithmName.SHA256))
                return kdf.GetBytes(32);
        }
        #endregion

        /// <summary>
        /// EnLightOpen and EnLightClose start true, and their Fore* strings start as White; each of
        /// the four values is stored independently.
        /// </summary>
        public Boolean EnLightOpen
        {
            get { return _EnLightOpen; }
            set
            {
                SetProperty<Boolean>(ref _EnLightOpen, value, "EnLightOpen");
            }
        }
        public string ForeLightOpen
        {
            get { return _ForeLightOpen; }
            set
            {
                SetProperty<String>(ref _ForeLightOpen, value, "ForeLightOpen");
            }
        }
        public Boolean EnLightClose
        {
            get { return _EnLightClose; }
            set
            {
                SetProperty<Boolean>(ref _EnLightClose, value, "EnLightClose");
            }
        }
        public string ForeLightClose
        {
            get { return _ForeLightClose; }
            set
            {
                SetProperty<String>(ref _ForeLightClose, value, "ForeLightClose");
            }
        }
        /// <summary>
        /// The AmpLd1 to AmpLd7 temperature flags come in H/L pairs of separate Booleans starting
        /// false, followed by the Enml, Lh, Xl2er and Xl1er pairs with the same layout.
        /// </summary>
        public Boolean AmpLd1TempH
        {
            get { return _bAmpLd1TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd1TempH, value, "AmpLd1TempH");
            }
        }
        public Boolean AmpLd1TempL
        {
            get { return _bAmpLd1TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd1TempL, value, "AmpLd1TempL");
            }
        }
        public Boolean AmpLd2TempH
        {
            get { return _bAmpLd2TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd2TempH, value, "AmpLd2TempH");
            }
        }
        public Boolean AmpLd2TempL
        {
            get { return _bAmpLd2TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd2TempL, value, "AmpLd2TempL");
            }
        }
        public Boolean AmpLd3TempH
        {
            get { return _bAmpLd3TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd3TempH, value, "AmpLd3TempH");
            }
        }
        public Boolean AmpLd3TempL
        {
            get { return _bAmpLd3TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd3TempL, value, "AmpLd3TempL");
            }
        }
        public Boolean AmpLd4TempH
        {
            get { return _bAmpLd4TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd4TempH, value, "AmpLd4TempH");
            }
        }
        public Boolean AmpLd4TempL
        {
            get { return _bAmpLd4TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd4TempL, value, "AmpLd4TempL");
            }
        }
        public Boolean AmpLd5TempH
        {
            get { return _bAmpLd5TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd5TempH, value, "AmpLd5TempH");
            }
        }
        public Boolean AmpLd5TempL
        {
            get { return _bAmpLd5TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd5TempL, value, "AmpLd5TempL");
            }
        }
        public Boolean AmpLd6TempH
        {
            get { return _bAmpLd6TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd6TempH, value, "AmpLd6TempH");
            }
        }
        public Boolean AmpLd6TempL
        {
            get { return _bAmpLd6TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd6TempL, value, "AmpLd6TempL");
            }
        }
        public Boolean AmpLd7TempH
        {
            get { return _bAmpLd7TempH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd7TempH, value, "AmpLd7TempH");
            }
        }
        public Boolean AmpLd7TempL
        {
            get { return _bAmpLd7TempL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLd7TempL, value, "AmpLd7TempL");
            }
        }
        /// <summary>
        /// The Enml, Lh, Xl2er and Xl1er flags use the Tmp spelling instead of Temp; the spelling
        /// matters only because bindings must match these names exactly.
        /// </summary>
        public Boolean AmpEnmlTmpH
        {
            get { return _bAmpEnmlTmpH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpEnmlTmpH, value, "AmpEnmlTmpH");
            }
        }
        public Boolean AmpEnmlTmpL
        {
            get { return _bAmpEnmlTmpL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpEnmlTmpL, value, "AmpEnmlTmpL");
            }
        }
        public Boolean AmpLhTmpH
        {
            get { return _bAmpLhTmpH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLhTmpH, value, "AmpLhTmpH");
            }
        }
        public Boolean AmpLhTmpL
        {
            get { return _bAmpLhTmpL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpLhTmpL, value, "AmpLhTmpL");
            }
        }
        public Boolean AmpXl2erTmpH
        {
            get { return _bAmpXl2erTmpH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpXl2erTmpH, value, "AmpXl2erTmpH");
            }
        }
        public Boolean AmpXl2erTmpL
        {
            get { return _bAmpXl2erTmpL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpXl2erTmpL, value, "AmpXl2erTmpL");
            }
        }
        public Boolean AmpXl1erTmpH
        {
            get { return _bAmpXl1erTmpH; }
            set
            {
                SetProperty<Boolean>(ref _bAmpXl1erTmpH, value, "AmpXl1erTmpH");
            }
        }
        public Boolean AmpXl1erTmpL
        {
            get { return _bAmpXl1erTmpL; }
            set
            {
                SetProperty<Boolean>(ref _bAmpXl1erTmpL, value, "AmpXl1erTmpL");
            }
        }
        /// <summary>
        /// AmpSeedStartupAlm and AmpSeedShutdownAlm are independent flags. Neither one adds an
        /// entry to AlmMsgLst or changes AlmCount.
        /// </summary>
        public Boolean AmpSeedStartupAlm
        {
            get { return _bAmpSeedStartupAlm; }
            set
            {
                SetProperty<Boolean>(ref _bAmpSeedStartupAlm, value, "AmpSeedStartupAlm");
            }
        }
        public Boolean AmpSeedShutdownAlm
        {
            get { return _bAmpSeedShutdownAlm; }
            set
            {
                SetProperty<Boolean>(ref _bAmpSeedShutdownAlm, value, "AmpSeedShutdownAlm");
            }
        }
        /// <summary>
        /// AmpTld1 to AmpTld7 are plain floats with Max, MaxW, Min and MinW siblings. No clamping
        /// occurs: a value outside AmpTld1Min to AmpTld1Max is stored as written.
        /// </summary>
        public float AmpTld1
        {
            get { return _fAmpTld1; }
            set
            {
                SetProperty<float>(ref _fAmpTld1, value, "AmpTld1");
            }
        }
        public float AmpTld2
        {
            get { return _fAmpTld2; }
            set
            {
                SetProperty<float>(ref _fAmpTld2, value, "AmpTld2");
            }
        }
        public float AmpTld3
        {
            get { return _fAmpTld3; }
            set
            {
                SetProperty<float>(ref _fAmpTld3, value, "AmpTld3");
            }
        }
        public float AmpTld4
        {
            get { return _fAmpTld4; }
            set
            {
                SetProperty<float>(ref _fAmpTld4, value, "AmpTld4");
            }
        }
        public float AmpTld5
        {
            get { return _fAmpTld5; }
            set
            {
                SetProperty<float>(ref _fAmpTld5, value, "AmpTld5");
            }
        }
        public float AmpTld6
        {
            get { return _fAmpTld6; }
            set
            {
                SetProperty<float>(ref _fAmpTld6, value, "AmpTld6");
            }
        }
        public float AmpTld7
        {
            get { return _fAmpTld7; }
            set
            {
                SetProperty<float>(ref _fAmpTld7, value, "AmpTld7");
            }
        }
        /// <summary>
        /// The Max values sit in their own fields. Setting AmpTld1Max below AmpTld1Min is accepted;
        /// no ordering between limits is checked.
        /// </summary>
        public float AmpTld1Max
        {
            get { return _fAmpTld1Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld1Max, value, "AmpTld1Max");
            }
        }
        public float AmpTld2Max
        {
            get { return _fAmpTld2Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld2Max, value, "AmpTld2Max");
            }
        }
        public float AmpTld3Max
        {
            get { return _fAmpTld3Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld3Max, value, "AmpTld3Max");
            }
        }
        public float AmpTld4Max
        {
            get { return _fAmpTld4Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld4Max, value, "AmpTld4Max");
            }
        }
        public float AmpTld5Max
        {
            get { return _fAmpTld5Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld5Max, value, "AmpTld5Max");
            }
        }
        public float AmpTld6Max
        {
            get { return _fAmpTld6Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld6Max, value, "AmpTld6Max");
            }
        }
        public float AmpTld7Max
        {
            get { return _fAmpTld7Max; }
            set
            {
                SetProperty<float>(ref _fAmpTld7Max, value, "AmpTld7Max");
            }
        }
        /// <summary>
        /// The MaxW values are separate again from Max, so there are five distinct floats per
        /// channel for AmpTld1 to AmpTld7.
        /// </summary>
        public float AmpTld1MaxW
        {
            get { return _fAmpTld1MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld1MaxW, value, "AmpTld1MaxW");
            }
        }
        public float AmpTld2MaxW
        {
            get { return _fAmpTld2MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld2MaxW, value, "AmpTld2MaxW");
            }
        }
        public float AmpTld3MaxW
        {
            get { return _fAmpTld3MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld3MaxW, value, "AmpTld3MaxW");
            }
        }
        public float AmpTld4MaxW
        {
            get { return _fAmpTld4MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld4MaxW, value, "AmpTld4MaxW");
            }
        }
        public float AmpTld5MaxW
        {
            get { return _fAmpTld5MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld5MaxW, value, "AmpTld5MaxW");
            }
        }
        public float AmpTld6MaxW
        {
            get { return _fAmpTld6MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld6MaxW, value, "AmpTld6MaxW");
            }
        }
        public float AmpTld7MaxW
        {
            get { return _fAmpTld7MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTld7MaxW, value, "AmpTld7MaxW");
            }
        }
        /// <summary>
        /// AmpTld1Min to AmpTld7Min start at 0, like the Max values, until a caller assigns them.
        /// </summary>
        public float AmpTld1Min
        {
            get { return _fAmpTld1Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld1Min, value, "AmpTld1Min");
            }
        }
        public float AmpTld2Min
        {
            get { return _fAmpTld2Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld2Min, value, "AmpTld2Min");
            }
        }
        public float AmpTld3Min
        {
            get { return _fAmpTld3Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld3Min, value, "AmpTld3Min");
            }
        }
        public float AmpTld4Min
        {
            get { return _fAmpTld4Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld4Min, value, "AmpTld4Min");
            }
        }
        public float AmpTld5Min
        {
            get { return _fAmpTld5Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld5Min, value, "AmpTld5Min");
            }
        }
        public float AmpTld6Min
        {
            get { return _fAmpTld6Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld6Min, value, "AmpTld6Min");
            }
        }
        public float AmpTld7Min
        {
            get { return _fAmpTld7Min; }
            set
            {
                SetProperty<float>(ref _fAmpTld7Min, value, "AmpTld7Min");
            }
        }
        /// <summary>
        /// The MinW siblings complete the set. Writing AmpTld3MinW does not touch AmpTld3Min.
        /// </summary>
        public float AmpTld1MinW
        {
            get { return _fAmpTld1MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld1MinW, value, "AmpTld1MinW");
            }
        }
        public float AmpTld2MinW
        {
            get { return _fAmpTld2MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld2MinW, value, "AmpTld2MinW");
            }
        }
        public float AmpTld3MinW
        {
            get { return _fAmpTld3MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld3MinW, value, "AmpTld3MinW");
            }
        }
        public float AmpTld4MinW
        {
            get { return _fAmpTld4MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld4MinW, value, "AmpTld4MinW");
            }
        }
        public float AmpTld5MinW
        {
            get { return _fAmpTld5MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld5MinW, value, "AmpTld5MinW");
            }
        }
        public float AmpTld6MinW
        {
            get { return _fAmpTld6MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld6MinW, value, "AmpTld6MinW");
            }
        }
        public float AmpTld7MinW
        {
            get { return _fAmpTld7MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTld7MinW, value, "AmpTld7MinW");
            }
        }
        /// <summary>
        /// Utctime is a string even though its field has an f prefix. Any text is stored with no
        /// time parsing.
        /// </summary>
        public string Utctime
        {
            get { return _fUtctime; }
            set
            {
                SetProperty<String>(ref _fUtctime, value, "Utctime");
            }
        }
        /// <summary>
        /// FlowRateV is a float stored on its own. The FlowRateLow and FlowRateHigh flags are not
        /// computed from it here.
        /// </summary>
        public float FlowRateV
        {
            get { return _flowrateV; }
            set
            {
                SetProperty<float>(ref _flowrateV, value, "FlowRateV");
            }
        }
        /// <summary>
        /// AmpIdi1 to AmpIdi7 follow the same five-way layout as AmpTld: a plain value plus Set,
        /// SetW, Min, MinW, Max and MaxW forms, each in its own field.
        /// </summary>
        public float AmpIdi1
        {
            get { return _fAmpIdi1; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1, value, "AmpIdi1");
            }
        }
        public float AmpIdi2
        {
            get { return _fAmpIdi2; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2, value, "AmpIdi2");
            }
        }
        public float AmpIdi3
        {
            get { return _fAmpIdi3; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3, value, "AmpIdi3");
            }
        }
        public float AmpIdi4
        {
            get { return _fAmpIdi4; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4, value, "AmpIdi4");
            }
        }
        public float AmpIdi5
        {
            get { return _fAmpIdi5; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5, value, "AmpIdi5");
            }
        }
        public float AmpIdi6
        {
            get { return _fAmpIdi6; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6, value, "AmpIdi6");
            }
        }
        public float AmpIdi7
        {
            get { return _fAmpIdi7; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7, value, "AmpIdi7");
            }
        }
        /// <summary>
        /// AmpIdiNSet and AmpIdiN differ by field, so a value that has been set and the live value
        /// can be shown side by side.
        /// </summary>
        public float AmpIdi1Set
        {
            get { return _fAmpIdi1Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1Set, value, "AmpIdi1Set");
            }
        }
        public float AmpIdi2Set
        {
            get { return _fAmpIdi2Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2Set, value, "AmpIdi2Set");
            }
        }
        public float AmpIdi3Set
        {
            get { return _fAmpIdi3Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3Set, value, "AmpIdi3Set");
            }
        }
        public float AmpIdi4Set
        {
            get { return _fAmpIdi4Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4Set, value, "AmpIdi4Set");
            }
        }
        public float AmpIdi5Set
        {
            get { return _fAmpIdi5Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5Set, value, "AmpIdi5Set");
            }
        }
        public float AmpIdi6Set
        {
            get { return _fAmpIdi6Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6Set, value, "AmpIdi6Set");
            }
        }
        public float AmpIdi7Set
        {
            get { return _fAmpIdi7Set; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7Set, value, "AmpIdi7Set");
            }
        }
        /// <summary>
        /// The SetW floats pair with the SetAmpIdiNW request flags near the end of the class, which
        /// are plain fields and raise no notification.
        /// </summary>
        public float AmpIdi1SetW
        {
            get { return _fAmpIdi1SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1SetW, value, "AmpIdi1SetW");
            }
        }
        public float AmpIdi2SetW
        {
            get { return _fAmpIdi2SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2SetW, value, "AmpIdi2SetW");
            }
        }
        public float AmpIdi3SetW
        {
            get { return _fAmpIdi3SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3SetW, value, "AmpIdi3SetW");
            }
        }
        public float AmpIdi4SetW
        {
            get { return _fAmpIdi4SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4SetW, value, "AmpIdi4SetW");
            }
        }
        public float AmpIdi5SetW
        {
            get { return _fAmpIdi5SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5SetW, value, "AmpIdi5SetW");
            }
        }
        public float AmpIdi6SetW
        {
            get { return _fAmpIdi6SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6SetW, value, "AmpIdi6SetW");
            }
        }
        public float AmpIdi7SetW
        {
            get { return _fAmpIdi7SetW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7SetW, value, "AmpIdi7SetW");
            }
        }
        /// <summary>
        /// No clamping links AmpIdiNMin to AmpIdiN; every limit here is simply a stored float.
        /// </summary>
        public float AmpIdi1Min
        {
            get { return _fAmpIdi1Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1Min, value, "AmpIdi1Min");
            }
        }
        public float AmpIdi2Min
        {
            get { return _fAmpIdi2Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2Min, value, "AmpIdi2Min");
            }
        }
        public float AmpIdi3Min
        {
            get { return _fAmpIdi3Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3Min, value, "AmpIdi3Min");
            }
        }
        public float AmpIdi4Min
        {
            get { return _fAmpIdi4Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4Min, value, "AmpIdi4Min");
            }
        }
        public float AmpIdi5Min
        {
            get { return _fAmpIdi5Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5Min, value, "AmpIdi5Min");
            }
        }
        public float AmpIdi6Min
        {
            get { return _fAmpIdi6Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6Min, value, "AmpIdi6Min");
            }
        }
        public float AmpIdi7Min
        {
            get { return _fAmpIdi7Min; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7Min, value, "AmpIdi7Min");
            }
        }
        /// <summary>
        /// The MinW fields are independent of Min, and like the others they start at 0.
        /// </summary>
        public float AmpIdi1MinW
        {
            get { return _fAmpIdi1MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1MinW, value, "AmpIdi1MinW");
            }
        }
        public float AmpIdi2MinW
        {
            get { return _fAmpIdi2MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2MinW, value, "AmpIdi2MinW");
            }
        }
        public float AmpIdi3MinW
        {
            get { return _fAmpIdi3MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3MinW, value, "AmpIdi3MinW");
            }
        }
        public float AmpIdi4MinW
        {
            get { return _fAmpIdi4MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4MinW, value, "AmpIdi4MinW");
            }
        }
        public float AmpIdi5MinW
        {
            get { return _fAmpIdi5MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5MinW, value, "AmpIdi5MinW");
            }
        }
        public float AmpIdi6MinW
        {
            get { return _fAmpIdi6MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6MinW, value, "AmpIdi6MinW");
            }
        }
        public float AmpIdi7MinW
        {
            get { return _fAmpIdi7MinW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7MinW, value, "AmpIdi7MinW");
            }
        }
        /// <summary>
        /// Max and MaxW for the AmpIdi channels mirror the AmpTld limits, with no ordering check
        /// against Min.
        /// </summary>
        public float AmpIdi1Max
        {
            get { return _fAmpIdi1Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1Max, value, "AmpIdi1Max");
            }
        }
        public float AmpIdi2Max
        {
            get { return _fAmpIdi2Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2Max, value, "AmpIdi2Max");
            }
        }
        public float AmpIdi3Max
        {
            get { return _fAmpIdi3Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3Max, value, "AmpIdi3Max");
            }
        }
        public float AmpIdi4Max
        {
            get { return _fAmpIdi4Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4Max, value, "AmpIdi4Max");
            }
        }
        public float AmpIdi5Max
        {
            get { return _fAmpIdi5Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5Max, value, "AmpIdi5Max");
            }
        }
        public float AmpIdi6Max
        {
            get { return _fAmpIdi6Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6Max, value, "AmpIdi6Max");
            }
        }
        public float AmpIdi7Max
        {
            get { return _fAmpIdi7Max; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7Max, value, "AmpIdi7Max");
            }
        }
        public float AmpIdi1MaxW
        {
            get { return _fAmpIdi1MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi1MaxW, value, "AmpIdi1MaxW");
            }
        }
        public float AmpIdi2MaxW
        {
            get { return _fAmpIdi2MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi2MaxW, value, "AmpIdi2MaxW");
            }
        }
        public float AmpIdi3MaxW
        {
            get { return _fAmpIdi3MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi3MaxW, value, "AmpIdi3MaxW");
            }
        }
        public float AmpIdi4MaxW
        {
            get { return _fAmpIdi4MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi4MaxW, value, "AmpIdi4MaxW");
            }
        }
        public float AmpIdi5MaxW
        {
            get { return _fAmpIdi5MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi5MaxW, value, "AmpIdi5MaxW");
            }
        }
        public float AmpIdi6MaxW
        {
            get { return _fAmpIdi6MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi6MaxW, value, "AmpIdi6MaxW");
            }
        }
        public float AmpIdi7MaxW
        {
            get { return _fAmpIdi7MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpIdi7MaxW, value, "AmpIdi7MaxW");
            }
        }
        /// <summary>
        /// AmpTk1 and AmpTk2 have Set, W, Min, MinW, Max and MaxW forms; the W form is named
        /// AmpTk1W but is backed by _fAmpTk1SetW.
        /// </summary>
        public float AmpTk1
        {
            get { return _fAmpTk1; }
            set
            {
                SetProperty<float>(ref _fAmpTk1, value, "AmpTk1");
            }
        }
        public float AmpTk2
        {
            get { return _fAmpTk2; }
            set
            {
                SetProperty<float>(ref _fAmpTk2, value, "AmpTk2");
            }
        }
        public float AmpTk1Set
        {
            get { return _fAmpTk1Set; }
            set
            {
                SetProperty<float>(ref _fAmpTk1Set, value, "AmpTk1Set");
            }
        }
        public float AmpTk2Set
        {
            get { return _fAmpTk2Set; }
            set
            {
                SetProperty<float>(ref _fAmpTk2Set, value, "AmpTk2Set");
            }
        }
        /// <summary>
        /// AmpTev and AmpTla are stored floats. Their Max, and for Tla also Min, limits are
        /// separate fields that are not compared against them.
        /// </summary>
        public float AmpTev
        {
            get { return _fAmpTev; }
            set
            {
                SetProperty<float>(ref _fAmpTev, value, "AmpTev");
            }
        }
        public float AmpTla
        {
            get { return _fAmpTla; }
            set
            {
                SetProperty<float>(ref _fAmpTla, value, "AmpTla");
            }
        }
        /// <summary>
        /// AmpQs is a Boolean. The SetAmpQs request field is a separate plain bool that does not
        /// mirror it.
        /// </summary>
        public Boolean AmpQs
        {
            get { return _bAmpQs; }
            set
            {
                SetProperty<Boolean>(ref _bAmpQs, value, "AmpQs");
            }
        }
        /// <summary>
        /// The name passed to SetProperty is AmpTk1W, matching the property rather than the backing
        /// field, which is what bindings require.
        /// </summary>
        public float AmpTk1W
        {
            get { return _fAmpTk1SetW; }
            set
            {
                SetProperty<float>(ref _fAmpTk1SetW, value, "AmpTk1W");
            }
        }
        public float AmpTk2W
        {
            get { return _fAmpTk2SetW; }
            set
            {
                SetProperty<float>(ref _fAmpTk2SetW, value, "AmpTk2W");
            }
        }
        /// <summary>
        /// AmpTevMax and AmpTevMaxW are distinct, so a written maximum and a read maximum can
        /// differ.
        /// </summary>
        public float AmpTevMax
        {
            get { return _fAmpTevMax; }
            set
            {
                SetProperty<float>(ref _fAmpTevMax, value, "AmpTevMax");
            }
        }
        public float AmpTevMaxW
        {
            get { return _fAmpTevMaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTevMaxW, value, "AmpTevMaxW");
            }
        }
        /// <summary>
        /// These limit pairs for Tk1 have four fields. The code does not enforce min not exceeding
        /// max.
        /// </summary>
        public float AmpTk1Min
        {
            get { return _fAmpTk1Min; }
            set
            {
                SetProperty<float>(ref _fAmpTk1Min, value, "AmpTk1Min");
            }
        }
        public float AmpTk1MinW
        {
            get { return _fAmpTk1MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTk1MinW, value, "AmpTk1MinW");
            }
        }
        public float AmpTk1Max
        {
            get { return _fAmpTk1Max; }
            set
            {
                SetProperty<float>(ref _fAmpTk1Max, value, "AmpTk1Max");
            }
        }
        public float AmpTk1MaxW
        {
            get { return _fAmpTk1MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTk1MaxW, value, "AmpTk1MaxW");
            }
        }
        public float AmpTk2Min
        {
            get { return _fAmpTk2Min; }
            set
            {
                SetProperty<float>(ref _fAmpTk2Min, value, "AmpTk2Min");
            }
        }
        public float AmpTk2MinW
        {
            get { return _fAmpTk2MinW; }
            set
            {
                SetProperty<float>(ref _fAmpTk2MinW, value, "AmpTk2MinW");
            }
        }
        public float AmpTk2Max
        {
            get { return _fAmpTk2Max; }
            set
            {
                SetProperty<float>(ref _fAmpTk2Max, value, "AmpTk2Max");
            }
        }
        public float AmpTk2MaxW
        {
            get { return _fAmpTk2MaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTk2MaxW, value, "AmpTk2MaxW");
            }
        }
        /// <summary>
        /// AmpTlaMin and AmpTlaMax each have a W sibling, four floats in all, starting at 0.
        /// </summary>
        public float AmpTlaMin
        {
            get { return _fAmpTlaMin; }
            set
            {
                SetProperty<float>(ref _fAmpTlaMin, value, "AmpTlaMin");
            }
        }
        public float AmpTlaMinW
        {
            get { return _fAmpTlaMinW; }
            set
            {
                SetProperty<float>(ref _fAmpTlaMinW, value, "AmpTlaMinW");
            }
        }
        public float AmpTlaMax
        {
            get { return _fAmpTlaMax; }
            set
            {
                SetProperty<float>(ref _fAmpTlaMax, value, "AmpTlaMax");
            }
        }
        public float AmpTlaMaxW
        {
            get { return _fAmpTlaMaxW; }
            set
            {
                SetProperty<float>(ref _fAmpTlaMaxW, value, "AmpTlaMaxW");
            }
        }
        /// <summary>
        /// AmpMotorSta and AmpMotorStaW are UInt16. Unlike MotorSta, there are no per-bit flags for
        /// the Amp motor in this class.
        /// </summary>
        public UInt16 AmpMotorSta
        {
            get { return _uAmpMotorSta; }
            set
            {
                SetProperty<UInt16>(ref _uAmpMotorSta, value, "AmpMotorSta");
            }
        }
        public UInt16 AmpMotorStaW
        {
            get { return _uAmpMotorStaW; }
            set
            {
                SetProperty<UInt16>(ref _uAmpMotorStaW, value, "AmpMotorStaW");
            }
        }
        /// <summary>
        /// AmpDeviceMode and AmpDeviceModeW are separate Booleans starting false.
        /// </summary>
        public Boolean AmpDeviceMode
        {
            get { return _bAmpDeviceMode; }
            set
            {
                SetProperty<Boolean>(ref _bAmpDeviceMode, value, "AmpDeviceMode");
            }
        }
        public Boolean AmpDeviceModeW
        {
            get { return _bAmpDeviceModeW; }
            set
            {
                SetProperty<Boolean>(ref _bAmpDeviceModeW, value, "AmpDeviceModeW");
            }
        }
        /// <summary>
        /// AmpMotorRead is a float, like MotorRead, but in its own field.
        /// </summary>
        public float AmpMotorRead
        {
            get { return _fAmpMotorRead; }
            set
            {
                SetProperty<float>(ref _fAmpMotorRead, value, "AmpMotorRead");
            }
        }
        /// <summary>
        /// AmpPwr and AmpPwrW are Booleans, while PwrW earlier is a UInt16; the types differ, so
        /// they cannot be copied across without conversion.
        /// </summary>
        public Boolean AmpPwr
        {
            get { return _bAmpPwr; }
            set
            {
                SetProperty<Boolean>(ref _bAmpPwr, value, "AmpPwr");
            }
        }
        public Boolean AmpPwrW
        {
            get { return _bAmpPwrW; }
            set
            {
                SetProperty<Boolean>(ref _bAmpPwrW, value, "AmpPwrW");
            }
        }
        /// <summary>
        /// PowerS is a Boolean starting false, and PowerBT is a UInt16 despite its field's b
        /// prefix.
        /// </summary>
        public Boolean PowerS
        {
            get { return _bPowerS; }
            set
            {
                SetProperty<Boolean>(ref _bPowerS, value, "PowerS");
            }
        }
        public UInt16 PowerBT
        {
            get { return _bPowerBT; }
            set
            {
                SetProperty<UInt16>(ref _bPowerBT, value, "PowerBT");
            }
        }
        /// <summary>
        /// Starts at 3 through its initialiser, not at 0 like SysSte.
        /// </summary>
        public UInt16 AmpSysSte
        {
            get { return _uAmpSysSte; }
            set
            {
                SetProperty<UInt16>(ref _uAmpSysSte, value, "AmpSysSte");
            }
        }
        /// <summary>
        /// AmpCpldMode and AmpCpldModeW are numeric. AmpCpldModeStr is a separate string that does
        /// not update when the number changes.
        /// </summary>
        public UInt16 AmpCpldMode
        {
            get { return _uAmpCpldMode; }
            set
            {
                SetProperty<UInt16>(ref _uAmpCpldMode, value, "AmpCpldMode");
            }
        }
        public UInt16 AmpCpldModeW
        {
            get { return _uAmpCpldModeW; }
            set
            {
                SetProperty<UInt16>(ref _uAmpCpldModeW, value, "AmpCpldModeW");
            }
        }
        /// <summary>
        /// AmpPwrMode, AmpGateMode and their W forms are UInt16 pairs stored apart.
        /// </summary>
        public UInt16 AmpPwrMode
        {
            get { return _uAmpPwrMode; }
            set
            {
                SetProperty<UInt16>(ref _uAmpPwrMode, value, "AmpPwrMode");
            }
        }
        public UInt16 AmpPwrModeW
        {
            get { return _uAmpPwrModeW; }
            set
            {
                SetProperty<UInt16>(ref _uAmpPwrModeW, value, "AmpPwrModeW");
            }
        }
        public UInt16 AmpGateMode
        {
            get { return _uAmpGateMode; }
            set
            {
                SetProperty<UInt16>(ref _uAmpGateMode, value, "AmpGateMode");
            }
        }
        public UInt16 AmpGateModeW
        {
            get { return _uAmpGateModeW; }
            set
            {
                SetProperty<UInt16>(ref _uAmpGateModeW, value, "AmpGateModeW");
            }
        }
        /// <summary>
        /// This is a float, though its field is named _uAmpRfLevel. The SetProperty&lt;Single&gt;
        /// call matches the float type.
        /// </summary>
        public float AmpRfLevel
        {
            get { return _uAmpRfLevel; }
            set
            {
                SetProperty<Single>(ref _uAmpRfLevel, value, "AmpRfLevel");
            }
        }
        public float AmpRfLevelW
        {
            get { return _uAmpRfLevelW; }
            set
            {
                SetProperty<Single>(ref _uAmpRfLevelW, value, "AmpRfLevelW");
            }
        }
        /// <summary>
        /// EnAmpRfLevel starts true and ForeAmpRfLevel starts as White, the same starting state as
        /// the other En/Fore pairs.
        /// </summary>
        public Boolean EnAmpRfLevel
        {
            get { return _EnAmpRfLevel; }
            set
            {
                SetProperty<Boolean>(ref _EnAmpRfLevel, value, "EnAmpRfLevel");
            }
        }
        public string ForeAmpRfLevel
        {
            get { return _ForeAmpRfLevel; }
            set
            {
                SetProperty<String>(ref _ForeAmpRfLevel, value, "ForeAmpRfLevel");
            }
        }
        /// <summary>
        /// AmpFreq and AmpFreqW are floats; EnFreq and ForeFreq sit alongside them, starting as
        /// true and White.
        /// </summary>
        public float AmpFreq
        {
            get { return _fAmpFreq; }
            set
            {
                SetProperty<Single>(ref _fAmpFreq, value, "AmpFreq");
            }
        }
        public float AmpFreqW
        {
            get { return _fAmpFreqW; }
            set
            {
                SetProperty<Single>(ref _fAmpFreqW, value, "AmpFreqW");
            }
        }
        public Boolean EnFreq
        {
            get { return _EnFreq; }
            set
            {
                SetProperty<Boolean>(ref _EnFreq, value, "EnFreq");
            }
        }
        public string ForeFreq
        {
            get { return _ForeFreq; }
            set
            {
                SetProperty<String>(ref _ForeFreq, value, "ForeFreq");
            }
        }
        /// <summary>
        /// Starts null and is assigned by callers; no mapping from AmpCpldMode is done here.
        /// </summary>
        public string AmpCpldModeStr
        {
            get { return _uAmpCpldModeStr; }
            set
            {
                SetProperty<String>(ref _uAmpCpldModeStr, value, "AmpCpldModeStr");
            }
        }
        /// <summary>
        /// UpgType starts at 1 through _upgtype. UpgTypeR is a separate string starting null.
        /// </summary>
        public UInt16 UpgType
        {
            get { return _upgtype; }
            set
            {
                SetProperty<UInt16>(ref _upgtype, value, "UpgType");
            }
        }
        public string UpgTypeR
        {
            get { return _upgtypeR; }
            set
            {
                SetProperty<String>(ref _upgtypeR, value, "UpgTypeR");
            }
        }
        /// <summary>
        /// The lowercase name path is the string passed to SetProperty, so bindings must spell it
        /// exactly that way.
        /// </summary>
        public string path
        {
            get { return _path; }
            set
            {
                SetProperty<String>(ref _path, value, "path");
            }
        }
        /// <summary>
        /// Filename and path are stored separately; no combining into a full path happens here.
        /// </summary>
        public string Filename
        {
            get { return _filename; }
            set
            {
                SetProperty<String>(ref _filename, value, "Filename");
            }
        }
        /// <summary>
        /// SetProperty compares arrays by reference. Assigning a new array with identical bytes
        /// still notifies, while changing bytes inside the current array and reassigning that same
        /// array notifies nothing.
        /// </summary>
        public byte[] FileNameToByte
        {
            get { return _FileNameToByte; }
            set
            {
                SetProperty<byte[]>(ref _FileNameToByte, value, "FileNameToByte");
            }
        }
        /// <summary>
        /// BurnStep is an int starting at 0 with no bounds.
        /// </summary>
        public int BurnStep
        {
            get { return _BurnStep; }
            set
            {
                SetProperty<int>(ref _BurnStep, value, "BurnStep");
            }
        }
        /// <summary>
        /// ReadSFVer, BurnEnable and BurnState are strings that start null. BurnEnable is text, not
        /// a Boolean.
        /// </summary>
        public string ReadSFVer
        {
            get { return _ReadSFVer; }
            set
            {
                SetProperty<String>(ref _ReadSFVer, value, "ReadSFVer");
            }
        }
        public string BurnEnable
        {
            get { return _BurnEnable; }
            set
            {
                SetProperty<String>(ref _BurnEnable, value, "BurnEnable");
            }
        }
        public string BurnState
        {
            get { return _BurnState; }
            set
            {
                SetProperty<String>(ref _BurnState, value, "BurnState");
            }
        }
        #endregion

        #region 过程变量

        /// <summary>
        /// Plain public field with no notification, starting false.
        /// </summary>
        public bool SetVerifyCode = false;

        /// <summary>
        /// A four-element array allocated once at construction with all elements 0. Changing an
        /// element in place notifies nothing, and the field itself can be replaced with an array of
        /// another length.
        /// </summary>
        public UInt16[] CtVerifyCode = new UInt16[4];
        /// <summary>
        /// A plain flag that does not change when CtVerifyCode's elements change; a caller must set
        /// it.
        /// </summary>
        public bool IsCodeUpdated = false;

        /// <summary>
        /// Each ClearTimer code buffer is four UInt16 values paired with a VerifyCodeState that
        /// starts at Initial.
        /// </summary>
        public UInt16[] VerifyCodeClearTimer1 = new UInt16[4];
        public VerifyCodeState VerifyCodeStateClearTimer1 = VerifyCodeState.Initial;
        public UInt16[] VerifyCodeClearTimer2 = new UInt16[4];
        public VerifyCodeState VerifyCodeStateClearTimer2 = VerifyCodeState.Initial;
        public UInt16[] VerifyCodeClearTimer3 = new UInt16[4];
        public VerifyCodeState VerifyCodeStateClearTimer3 = VerifyCodeState.Initial;

        /// <summary>
        /// ClearTimer1 to ClearTimer3 are int fields starting at 0 with no notification.
        /// </summary>
        public int ClearTimer1;
        public int ClearTimer2;
        public int ClearTimer3;
        /// <summary>
        /// Public field starting false.
        /// </summary>
        public bool test;


        /// <summary>
        /// Backing fields for Timer1Err to Timer3Err and FlowRateLow/FlowRateHigh. Their explicit
        /// false initialisers match the default.
        /// </summary>
        private bool _bTimer1Err = false;
        private bool _bTimer2Err = false;
        private bool _bTimer3Err = false;
        private bool _flowratelow = false;
        private bool _flowratehigh = false;

        /// <summary>
        /// Another four-value code buffer, with its own state starting at Initial.
        /// </summary>
        public UInt16[] VerifyCodeClearTK = new UInt16[4];
        public VerifyCodeState VerifyCodeStateClearTK = VerifyCodeState.Initial;

        /// <summary>
        /// These are request flags as plain public fields, all false at start. Assigning one raises
        /// no PropertyChanged.
        /// </summary>
        public Boolean SetDio = false;
        public bool SetQs = false;
        public bool SetQsExt = false;
        public bool SetSht = false;
        public bool SetMode = false;
        public bool SetRst = false;
        public bool SetFps = false;
        public bool SetFpl = false;
        public bool SetPrfW = false;
        public bool SetPwmW = false;
        public bool SetIdiW = false;
        public bool SetTk1SetW = false;
        public bool SetTk2SetW = false;
        public bool SetIdiMaxW = false;
        public bool SetIdiAutoW = false;
        public bool SetTevMaxW = false;
        public bool SetTlaSetW = false;
        public bool SetTlaMaxW = false;
        public bool SetTdiW = false;
        public bool SetTldSetW = false;
        public bool SetTldMaxW = false;
        public bool SetGateMode = false;
        public bool SetModuSel = false;
        /// <summary>
        /// BMoveF, BMoveB, BMotorZero and the micro-move pair are separate flags, so forward and
        /// backward can both be true at once.
        /// </summary>
        public bool BMoveF = false;
        public bool BMoveB = false;
        public bool BMotorZero = false;
        public bool BMicroMoveF = false;
        public bool BMicroMoveB = false;
        public bool SetMotorTime = false;
        public bool SetMotorSta = false;
        public bool SetPwr = false;
        public bool SetDeviceModeW = false;
        public bool SetIld1SetW = false;
        public bool SetIld2SetW = false;
        public bool SetTld1SetW = false;
        /// <summary>
        /// _strSyncDelay and _strFreq are placed among the request flags but back StrSyncDelay and
        /// StrFreq.
        /// </summary>
        private string _strSyncDelay = "Sync Delay";
        private string _strFreq = "频率因子";
        public bool SetTld2SetW = false;
        public bool SetTld3SetW = false;

        /// <summary>
        /// The Ppk request flags are plain bools starting false, kept apart from the notifying Ppk
        /// properties above.
        /// </summary>
        public bool SetPpkMode = false;
        public bool SetPpkLaserFreq = false;
        public bool SetPpkPickingRatioN = false;
        public bool SavePpkPickingRatioN = false;
        public bool SetPpkPickingRatioM = false;
        public bool SetPpkPickingRatioMS = false;
        public bool SetPpkPulseWidth = false;
        public bool SetPpkPulseDelay = false;
        public bool SetPpkRfLevel = false;
        public bool PpkSave = false;
        
        /// <summary>
        /// Request flags for seed type, run mode and burst adjustment, matching the SeedTypeW,
        /// SeedRunModeW and SeedBurstAdjW properties by name only.
        /// </summary>
        public bool SetSeedType = false;
        public bool SetSeedRunModeW = false;
        public bool SetBurstAdjW = false;
        /// <summary>
        /// Starts true, making EnSeedRunMode enabled from construction.
        /// </summary>
        private bool _EnSeedRunMode = true;
        private string _ForeSeedRunMode = "White";
        /// <summary>
        /// The backing field for strFreqEng, starting as an English label.
        /// </summary>
        private string _strFreqEng = "Frequency(KHz)";
        private string _strPwdInternal = string.Empty;
        private string _strPwdAClinet = string.Empty;
        private string _strPwdUpg = string.Empty;
        /// <summary>
        /// Start value for AmpSysSte, differing from the zero default of SysSte.
        /// </summary>
        private UInt16 _uAmpSysSte = 3;
        /// <summary>
        /// En/Fore pairs start enabled with the colour name White.
        /// </summary>
        private Boolean _EnAmpRfLevel = true;
        private string _ForeAmpRfLevel = "White";
        private Boolean _EnFreq = true;
        private string _ForeFreq = "White";
        private Boolean _EnLightOpen = true;
        private string _ForeLightOpen = "White";
        private Boolean _EnLightClose = true;
        private string _ForeLightClose = "White";


        /// <summary>
        /// Per-channel request flags for the Amp limits and set values. There are seven per kind,
        /// matching the AmpTld and AmpIdi channel counts.
        /// </summary>
        public Boolean SetAmpTld1MaxW = false;
        public Boolean SetAmpTld2MaxW = false;
        public Boolean SetAmpTld3MaxW = false;
        public Boolean SetAmpTld4MaxW = false;
        public Boolean SetAmpTld5MaxW = false;
        public Boolean SetAmpTld6MaxW = false;
        public Boolean SetAmpTld7MaxW = false;
        public Boolean SetAmpTld1MinW = false;
        public Boolean SetAmpTld2MinW = false;
        public Boolean SetAmpTld3MinW = false;
        public Boolean SetAmpTld4MinW = false;
        public Boolean SetAmpTld5MinW = false;
        public Boolean SetAmpTld6MinW = false;
        public Boolean SetAmpTld7MinW = false;
        public Boolean SetAmpIdi1W = false;
        public Boolean SetAmpIdi2W = false;
        public Boolean SetAmpIdi3W = false;
        public Boolean SetAmpIdi4W = false;
        public Boolean SetAmpIdi5W = false;
        public Boolean SetAmpIdi6W = false;
        public Boolean SetAmpIdi7W = false;
        public Boolean SetAmpIdi1MaxW = false;
        public Boolean SetAmpIdi2MaxW = false;
        public Boolean SetAmpIdi3MaxW = false;
        public Boolean SetAmpIdi4MaxW = false;
        public Boolean SetAmpIdi5MaxW = false;
        public Boolean SetAmpIdi6MaxW = false;
        public Boolean SetAmpIdi7MaxW = false;
        public Boolean SetAmpIdi1MinW = false;
        public Boolean SetAmpIdi2MinW = false;
        public Boolean SetAmpIdi3MinW = false;
        public Boolean SetAmpIdi4MinW = false;
        public Boolean SetAmpIdi5MinW = false;
        public Boolean SetAmpIdi6MinW = false;
        public Boolean SetAmpIdi7MinW = false;
        /// <summary>
        /// Flags for Tk, Qs, Tev and Tla follow. They are independent of the notifying BTNTk1W and
        /// BTNTk2W properties.
        /// </summary>
        public Boolean SetAmpTk1MaxW = false;
        public Boolean SetAmpTk2MaxW = false;
        public Boolean SetAmpTk1W = false;
        public Boolean SetAmpTk2W = false;
        public Boolean SetAmpQs = false;
        public Boolean SetAmpTevMaxW = false;
        public Boolean SetAmpTlaMaxW = false;
        /// <summary>
        /// BAmpMoveF and the related flags mirror BMoveF and its group for the Amp motor, with
        /// separate fields.
        /// </summary>
        public Boolean BAmpMoveF = false;
        public Boolean BAmpMoveB = false;
        public Boolean BAmpMotorZero = false;
        public Boolean BAmpMicroMoveF = false;
        public Boolean BAmpMicroMoveB = false;
        public Boolean SetAmpMotorSta = false;
        public Boolean SetAmpPwr = false;
        public Boolean SetAmpDeviceModeW = false;
        /// <summary>
        /// Amp mode and level request flags are declared as bool, while those above use Boolean;
        /// the two are the same type.
        /// </summary>
        public bool SetAmpCpldMode = false;
        public bool SetAmpPwrMode = false;
        public bool SetAmpGateMode = false;
        public bool SetAmpRfLevel = false;
        public bool SetAmpFreq = false;

        /// <summary>
        /// The upgrade verification state starts at Initial. Unlike the others, it has no code
        /// buffer declared with it.
        /// </summary>
        public VerifyCodeState VerifyCodeStateUpgrade = VerifyCodeState.Initial;
        /// <summary>
        /// The backing field for UpgType, starting at 1.
        /// </summary>
        private UInt16 _upgtype = 1;
        /// <summary>
        /// Upgrade and burn request flags, plain and starting false.
        /// </summary>
        public bool SetUpgType = false;
        public bool SetBurnning = false;
        public bool SetBurnStart = false;
        #endregion

        /// <summary>
        /// The backing field for UserLevel.
        /// </summary>
        private UsrLvl _userLevel = UsrLvl.ulUser;
        /// <summary>
        /// The backing field for CommDelay.
        /// </summary>
        private int _nCommDelay = 250;
        private UInt16 _uCommStatus = 0;
        private UInt16 _uPoint = 1;
        private Boolean _bDeviceMode = false;
        /// <summary>
        /// NeedDeviceInfo and NeedSeedInfo are plain fields starting true, the opposite of most
        /// request flags here.
        /// </summary>
        public Boolean NeedDeviceInfo = true;
        public Boolean NeedSeedInfo = true;
        /// <summary>
        /// Literal starting values for the identity strings; they are replaced once callers assign
        /// the properties.
        /// </summary>
        private string _strFirmwareVersion = "19050001.1";
        private string _strSoftwareVersion = "1.1.2019.0102";
        private string _strProductType = "PICO-IR-30-A";
        private string _strSerialNum = "19010001.1";
        private string _strSeedFirmwareVersion = "SEED2.01";
        private string _strSeedSoftwareVersion = "SEED2.01";
        private string _strSeedProductType = "PLS-D-0291-A";
        private string _strSeedSerialNum = "2103-0291.2";
        private string _strSlaveVersion = "SEED2.01";
        #region 激光器工作参数
        /// <summary>
        /// Public field behind DtStartup. Direct writes skip notification.
        /// </summary>
        public DateTime _dtStartup = new DateTime();
        private int _nStartupStep = 0;

        /// <summary>
        /// Starting values for the Param* properties.
        /// </summary>
        private float _fParamIdi = 5.0f;
        private float _fParamIp = 4.0f;
        private float _fParamIacc = 0.2f;
        private float _fParamIdec = 0.5f;
        private float _fParamTidi = 6.0f;
        private float _fParamTip = 6.0f;
        private float _fParamTacc = 1.0f;
        private float _fParamTdec = 1.0f;
        /// <summary>
        /// The backing fields for PwdEng and PwdSu, which OpenParam replaces.
        /// </summary>
        private string _strPwdEng = "";
        private string _strPwdSu = "";
        #endregion

        /// <summary>
        /// Fields without initialisers start at 0, false or null by C# defaults.
        /// </summary>
        private float _fIld1;
        private float _fIld2;
        private float _fIld1Set;
        private float _fIld1SetW;
        private float _fIld2Set;
        private float _fIld2SetW;
        private float _fLd1Pwr;
        private float _fLd2Pwr;
        private float _fLdAllPwr;
        private float m_fTld1;
        private float m_fTld1Set;
        private float m_fTld1SetW;
        private float m_fTld2;
        private float m_fTld2Set;
        private float m_fTld2SetW;
        private float m_fTld3;
        private float m_fTld3Set;
        private float m_fTld3SetW;
        private UInt16 _uGateMode;
        private UInt16 _uGateModeW;
        private float _fMotorRead;
        private UInt16 _uPul;
        private UInt16 _uMotorStaIndx;
        private Boolean _bMotorStaValid;
        private UInt16 _uMotorSta;
        private UInt16 _uMotorStaW;
        private UInt16 _uMotorTime;
        private UInt16 _uMotorTimeW;
        private float _fServiceTime;
        private float _fSeedServiceTime;
        private UInt16 _uPwrW;
        private Boolean _bDeviceModeW;
        private UInt16 _uSysSte;
        private UInt16 _uPpkMode;
        private UInt16 _uPpkModeW;
        private UInt32 _uPpkLaserFreq;
        private UInt32 _uPpkLaserFreqS;
        private UInt32 _uPpkLaserFreqW;
        private UInt16 _uPpkPickingRatioN;
        private UInt16 _uPpkPickingRatioNW;
        private UInt16 _uPpkPickingRatioM;
        private UInt16 _uPpkPickingRatioMW;
        private UInt16 _uPpkPulseWidth;
        private UInt16 _uPpkPulseWidthW;
        private UInt16 _uPpkPulseDelay;
        private UInt16 _uPpkPulseDelayW;
        private float _fPpkRfLevel;
        private float _fPpkRfLevelW;
        private float _fPpkTemp;
        private UInt16 _uPpkPickingPRF;
        /// <summary>
        /// Seed flag fields, all starting false.
        /// </summary>
        private Boolean _bSeedLd1IH;
        private Boolean _bSeedLd1IL;
        private Boolean _bSeedLd2IH;
        private Boolean _bSeedLd2IL;
        private Boolean _bSeedLd1TempL;
        private Boolean _bSeedLd1TempH;
        private Boolean _bSeedLd2TempH;
        private Boolean _bSeedLd2TempL;
        private Boolean _bSeedLd3TempL;
        private Boolean _bSeedLd3TempH;
        private Boolean _bSeedLd2PwrL;
        private Boolean _bSeedLd2PwrH;
        private Boolean _bSeedLd1PwrL;
        private Boolean _bSeedLd1PwrH;
        /// <summary>
        /// The backing field for AlmCount.
        /// </summary>
        private int _nAlmCount;
        private Boolean _bMotorSta0;
        private Boolean _bMotorSta1;
        private Boolean _bMotorSta2;
        private Boolean _bMotorSta3;
        private Boolean _bMotorSta4;
        private Boolean _bMotorSta5;
        private Boolean _bMotorSta6;
        private Boolean _bMotorSta7;
        private Boolean _bMotorSta8;
        private Boolean _bMotorSta9;
        private Boolean _bMotorSta10;
        private Boolean _bMotorSta11;
        private Boolean _bMotorSta12;
        private Boolean _bReadErr;
        private Boolean _bWriteErr;
        /// <summary>
        /// Starts null, so ErrorMsg reads null until assigned.
        /// </summary>
        private string _strErrMsg;
        private Boolean _btnIdi1SetW;
        private Boolean _btnIdi2SetW;
        private Boolean _btnIdi3SetW;
        private Boolean _btnIdi4SetW;
        private Boolean _btnIdi5SetW;
        private Boolean _btnTk1W;
        private Boolean _btnTk2W;
        private string _spparamv;
        private string _grsetv;
        private string _grld2v;
        private string _grprv;
        private string _grsdelayv;
        private string _gretypev;
        private UInt16 _rowprv;
        private UInt16 _rowld2v;
        private UInt16 _rowsetv;
        private UInt16 _rowsyncv;
        private string _param1color;
        private string _param2color;
        private string _param3color;
        /// <summary>
        /// Fields for the Login, Modulus, Parameter and seed mode properties.
        /// </summary>
        private Boolean _LoginEN;
        private float _Modulus1064;
        private float _Modulus532;
        private float _Modulus355;
        private UInt16 _uParameter1064;
        private UInt16 _uParameter532;
        private UInt16 _uParameter355;
        private UInt16 _OptSeedRunMode;
        private UInt16 _SeedRunMode;
        private UInt16 _SeedRunModeW;
        private UInt16 _SeedBurstAdj;
        private UInt16 _SeedBurstAdjW;
        private string _VEquipType;
        private UInt16 _seedtypew;
        private UInt16 _seedtype;
        private UInt16 _equiptype;
        /// <summary>
        /// Amp temperature flag fields, all starting false.
        /// </summary>
        private Boolean _bAmpLd1TempH;
        private Boolean _bAmpLd1TempL;
        private Boolean _bAmpLd2TempH;
        private Boolean _bAmpLd2TempL;
        private Boolean _bAmpLd3TempH;
        private Boolean _bAmpLd3TempL;
        private Boolean _bAmpLd4TempH;
        private Boolean _bAmpLd4TempL;
        private Boolean _bAmpLd5TempH;
        private Boolean _bAmpLd5TempL;
        private Boolean _bAmpLd6TempH;
        private Boolean _bAmpLd6TempL;
        private Boolean _bAmpLd7TempH;
        private Boolean _bAmpLd7TempL;
        private Boolean _bAmpEnmlTmpH;
        private Boolean _bAmpEnmlTmpL;
        private Boolean _bAmpLhTmpH;
        private Boolean _bAmpLhTmpL;
        private Boolean _bAmpXl2erTmpH;
        private Boolean _bAmpXl2erTmpL;
        private Boolean _bAmpXl1erTmpH;
        private Boolean _bAmpXl1erTmpL;
        private Boolean _bAmpSeedStartupAlm;
        private Boolean _bAmpSeedShutdownAlm;
        private float _fAmpTld1;
        private float _fAmpTld2;
        private float _fAmpTld3;
        private float _fAmpTld4;
        private float _fAmpTld5;
        private float _fAmpTld6;
        private float _fAmpTld7;
        private float _fAmpTld1Max;
        private float _fAmpTld2Max;
        private float _fAmpTld3Max;
        private float _fAmpTld4Max;
        private float _fAmpTld5Max;
        private float _fAmpTld6Max;
        private float _fAmpTld7Max;
        private float _fAmpTld1MaxW;
        private float _fAmpTld2MaxW;
        private float _fAmpTld3MaxW;
        private float _fAmpTld4MaxW;
        private float _fAmpTld5MaxW;
        private float _fAmpTld6MaxW;
        private float _fAmpTld7MaxW;
        private float _fAmpTld1Min;
        private float _fAmpTld2Min;
        private float _fAmpTld3Min;
        private float _fAmpTld4Min;
        private float _fAmpTld5Min;
        private float _fAmpTld6Min;
        private float _fAmpTld7Min;
        private float _fAmpTld1MinW;
        private float _fAmpTld2MinW;
        private float _fAmpTld3MinW;
        private float _fAmpTld4MinW;
        private float _fAmpTld5MinW;
        private float _fAmpTld6MinW;
        private float _fAmpTld7MinW;
        /// <summary>
        /// Holds a string despite its f prefix.
        /// </summary>
        private string _fUtctime;
        private float _flowrateV;
        private float _fAmpIdi1;
        private float _fAmpIdi2;
        private float _fAmpIdi3;
        private float _fAmpIdi4;
        private float _fAmpIdi5;
        private float _fAmpIdi6;
        private float _fAmpIdi7;
        private float _fAmpIdi1Set;
        private float _fAmpIdi2Set;
        private float _fAmpIdi3Set;
        private float _fAmpIdi4Set;
        private float _fAmpIdi5Set;
        private float _fAmpIdi6Set;
        private float _fAmpIdi7Set;
        private float _fAmpIdi1SetW;
        private float _fAmpIdi2SetW;
        private float _fAmpIdi3SetW;
        private float _fAmpIdi4SetW;
        private float _fAmpIdi5SetW;
        private float _fAmpIdi6SetW;
        private float _fAmpIdi7SetW;
        private float _fAmpIdi1Max;
        private float _fAmpIdi2Max;
        private float _fAmpIdi3Max;
        private float _fAmpIdi4Max;
        private float _fAmpIdi5Max;
        private float _fAmpIdi6Max;
        private float _fAmpIdi7Max;
        private float _fAmpIdi1MaxW;
        private float _fAmpIdi2MaxW;
        private float _fAmpIdi3MaxW;
        private float _fAmpIdi4MaxW;
        private float _fAmpIdi5MaxW;
        private float _fAmpIdi6MaxW;
        private float _fAmpIdi7MaxW;
        private float _fAmpIdi1Min;
        private float _fAmpIdi2Min;
        private float _fAmpIdi3Min;
        private float _fAmpIdi4Min;
        private float _fAmpIdi5Min;
        private float _fAmpIdi6Min;
        private float _fAmpIdi7Min;
        private float _fAmpIdi1MinW;
        private float _fAmpIdi2MinW;
        private float _fAmpIdi3MinW;
        private float _fAmpIdi4MinW;
        private float _fAmpIdi5MinW;
        private float _fAmpIdi6MinW;
        private float _fAmpIdi7MinW;
        private float _fAmpTk1;
        private float _fAmpTk2;
        private float _fAmpTev;
        private float _fAmpTla;
        private Boolean _bAmpQs;
        private float _fAmpTk1Set;
        private float _fAmpTk2Set;
        private float _fAmpTk1SetW;
        private float _fAmpTk2SetW;
        private float _fAmpTevMax;
        private float _fAmpTevMaxW;
        private float _fAmpTk1Min;
        private float _fAmpTk1MinW;
        private float _fAmpTk1Max;
        private float _fAmpTk1MaxW;
        private float _fAmpTk2Min;
        private float _fAmpTk2MinW;
        private float _fAmpTk2Max;
        private float _fAmpTk2MaxW;
        private float _fAmpTlaMin;
        private float _fAmpTlaMinW;
        private float _fAmpTlaMax;
        private float _fAmpTlaMaxW;
        private UInt16 _uAmpMotorSta;
        private UInt16 _uAmpMotorStaW;
        private Boolean _bAmpPwr;
        private Boolean _bAmpPwrW;
        private Boolean _bPowerS;
        /// <summary>
        /// A UInt16 despite its b prefix.
        /// </summary>
        private UInt16 _bPowerBT;
        private Boolean _bAmpDeviceMode;
        private Boolean _bAmpDeviceModeW;
        private float _fAmpMotorRead;
        private UInt16 _uAmpCpldMode;
        private UInt16 _uAmpCpldModeW;
        private UInt16 _uAmpPwrMode;
        private UInt16 _uAmpPwrModeW;
        private UInt16 _uAmpGateModeW;
        private UInt16 _uAmpGateMode;
        /// <summary>
        /// Floats despite their u prefix.
        /// </summary>
        private float _uAmpRfLevel;
        private float _uAmpRfLevelW;
        private float _fAmpFreq;
        private float _fAmpFreqW;
        private string _uAmpCpldModeStr;
        private string _upgtypeR;
        private string _path;
        private string _filename;
        /// <summary>
        /// Starts null, so FileNameToByte reads null until an array is assigned.
        /// </summary>
        private byte[] _FileNameToByte;
        private int _BurnStep;
        private string _ReadSFVer;
        private string _BurnEnable;
        /// <summary>
        /// Backing field for BurnState, starting null.
        /// </summary>
        private string _BurnState;

    }
}
