/*
 * Runs one polling cycle against the laser over Modbus RTU, with a shared LaserController as the
 * exchange point between the UI and the device. Pass first sends any pending factory codes through
 * a small per-code state machine. It then writes every SetTable row whose flag field is set, and
 * handles the burn preparation and start requests. After that it reads the status and alarm
 * registers, plus the information blocks when they are requested. Flags are cleared only after
 * their write has returned, so a write that throws leaves that flag, and every later one in the
 * same pass, set for the next Pass. Pack, PackBytes and ToAscii convert between .NET values and
 * 16-bit registers in both directions.
 */
using System;
using System.IO;
using System.Reflection;
using SELVOVEL.Serial.Utils;

namespace selvovel
{
    /// <summary>
    /// 通讯轮询：把页面置起的标志写入激光器，再读回激光器的状态
    /// </summary>
    public class LaserPoll
    {
        #region 寄存器表
        public const byte SlaveId = 1;
        /// <summary>
        /// ReadStatus reads 14 registers from here in one request. The three alarm words at
        /// RegAlarm (offsets 11 to 13) therefore arrive in the same reply. The 43 alarm bits need
        /// ceil(43/16) = 3 words, so 11 + 3 = 14.
        /// </summary>
        public const ushort RegStatus = 0x0000;     //AmpPwr ... SeedType, OptSeedRunMode, ServiceTime, 报警字
        public const ushort RegAlarm = 0x000B;      //报警字 3 个
        public const ushort RegAmpTk1W = 0x0064;
        public const ushort RegAmpTk2W = 0x0066;
        public const ushort RegInfo = 0x0100;       //放大器：固件版本、软件版本、产品型号、序列号，各 10 个寄存器
        public const ushort RegSeedInfo = 0x0128;   //种子源：同上
        /// <summary>
        /// StepCodes writes four codes here, each four registers long: Timer1 at RegCode, Timer2 at
        /// +4, Timer3 at +8 and TK at +12.
        /// </summary>
        public const ushort RegCode = 0x0150;       //厂家码：Timer1、Timer2、Timer3、TK，各 4 个寄存器
        public const ushort RegBurnType = 0x0160;   //烧录类型，后接文件名 16 个寄存器
        public const ushort RegBurnSize = 0x0171;   //文件长度
        public const ushort RegBurnResult = 0x0173; //设备收到的长度、CRC
        public const ushort RegBurnVer = 0x0176;    //设备报告的版本，16 个寄存器
        /// <summary>
        /// Each data frame is one byte-count register followed by up to BurnBlock/2 = 64 data
        /// registers, so at most 65 registers per write.
        /// </summary>
        public const ushort RegBurnData = 0x0186;   //字节数 + 数据块
        public const int BurnBlock = 128;

        /// <summary>
        /// One SetLine row ties a LaserController flag, the value to send and the target register
        /// together for WriteSettings.
        /// </summary>
        public class SetLine
        {
            /// <summary>
            /// This is the name of a bool field on LaserController. WriteSettings looks it up with
            /// GetField, so a property of that name would not be found.
            /// </summary>
            public string Flag;
            /// <summary>
            /// This is the name of a LaserController property. Its runtime type decides how many
            /// registers Pack sends. For example, a float fills Reg and Reg+1, which is why such
            /// rows step by 2 addresses.
            /// </summary>
            public string Value;
            public ushort Reg;
            public SetLine(string flag, string value, ushort reg)
            {
                Flag = flag;
                Value = value;
                Reg = reg;
            }
        }

        /// <summary>
        /// 设置表：标志、数值（null 为命令，写 1）、寄存器
        /// </summary>
        public static readonly SetLine[] SetTable = new SetLine[]
        {
            #region 放大器
            new SetLine("SetAmpPwr",        "AmpPwrW",          0x0000),
            new SetLine("SetAmpCpldMode",   "AmpCpldModeW",     0x0001),
            new SetLine("SetAmpPwrMode",    "AmpPwrModeW",      0x0002),
            new SetLine("SetAmpGateMode",   "AmpGateModeW",     0x0003),
            new SetLine("SetAmpMotorSta",   "AmpMotorStaW",     0x0004),
            new SetLine("SetAmpRfLevel",    "AmpRfLevelW",      0x0010),
            new SetLine("SetAmpFreq",       "AmpFreqW",         0x0012),
            new SetLine("SetAmpIdi1W",      "AmpIdi1SetW",      0x0014),
            new SetLine("SetAmpIdi2W",      "AmpIdi2SetW",      0x0016),
            new SetLine("SetAmpIdi3W",      "AmpIdi3SetW",      0x0018),
            new SetLine("SetAmpIdi4W",      "AmpIdi4SetW",      0x001A),
            new SetLine("SetAmpIdi5W",      "AmpIdi5SetW",      0x001C),
            new SetLine("SetAmpIdi6W",      "AmpIdi6SetW",      0x001E),
            new SetLine("SetAmpIdi7W",      "AmpIdi7SetW",      0x0020),
            new SetLine("SetAmpIdi1MinW",   "AmpIdi1MinW",      0x0022),
            new SetLine("SetAmpIdi2MinW",   "AmpIdi2MinW",      0x0024),
            new SetLine("SetAmpIdi3MinW",   "AmpIdi3MinW",      0x0026),
            new SetLine("SetAmpIdi4MinW",   "AmpIdi4MinW",      0x0028),
            new SetLine("SetAmpIdi5MinW",   "AmpIdi5MinW",      0x002A),
            new SetLine("SetAmpIdi6MinW",   "AmpIdi6MinW",      0x002C),
            new SetLine("SetAmpIdi7MinW",   "AmpIdi7MinW",      0x002E),
            new SetLine("SetAmpIdi1MaxW",   "AmpIdi1MaxW",      0x0030),
            new SetLine("SetAmpIdi2MaxW",   "AmpIdi2MaxW",      0x0032),
            new SetLine("SetAmpIdi3MaxW",   "AmpIdi3MaxW",      0x0034),
            new SetLine("SetAmpIdi4MaxW",   "AmpIdi4MaxW",      0x0036),
            new SetLine("SetAmpIdi5MaxW",   "AmpIdi5MaxW",      0x0038),
            new SetLine("SetAmpIdi6MaxW",   "AmpIdi6MaxW",      0x003A),
            new SetLine("SetAmpIdi7MaxW",   "AmpIdi7MaxW",      0x003C),
            new SetLine("SetAmpTld1MinW",   "AmpTld1MinW",      0x0040),
            new SetLine("SetAmpTld2MinW",   "AmpTld2MinW",      0x0042),
            new SetLine("SetAmpTld3MinW",   "AmpTld3MinW",      0x0044),
            new SetLine("SetAmpTld4MinW",   "AmpTld4MinW",      0x0046),
            new SetLine("SetAmpTld5MinW",   "AmpTld5MinW",      0x0048),
            new SetLine("SetAmpTld6MinW",   "AmpTld6MinW",      0x004A),
            new SetLine("SetAmpTld7MinW",   "AmpTld7MinW",      0x004C),
            new SetLine("SetAmpTld1MaxW",   "AmpTld1MaxW",      0x0050),
            new SetLine("SetAmpTld2MaxW",   "AmpTld2MaxW",      0x0052),
            new SetLine("SetAmpTld3MaxW",   "AmpTld3MaxW",      0x0054),
            new SetLine("SetAmpTld4MaxW",   "AmpTld4MaxW",      0x0056),
            new SetLine("SetAmpTld5MaxW",   "AmpTld5MaxW",      0x0058),
            new SetLine("SetAmpTld6MaxW",   "AmpTld6MaxW",      0x005A),
            new SetLine("SetAmpTld7MaxW",   "AmpTld7MaxW",      0x005C),
            new SetLine("SetAmpTk1MaxW",    "AmpTk1MaxW",       0x0060),
            new SetLine("SetAmpTk2MaxW",    "AmpTk2MaxW",       0x0062),
            new SetLine("SetAmpTk1W",       "AmpTk1W",          RegAmpTk1W),
            new SetLine("SetAmpTk2W",       "AmpTk2W",          RegAmpTk2W),
            new SetLine("SetAmpTevMaxW",    "AmpTevMaxW",       0x0068),
            new SetLine("SetAmpTlaMaxW",    "AmpTlaMaxW",       0x006A),
            new SetLine("BAmpMoveF",        "Point",            0x0070),
            new SetLine("BAmpMoveB",        "Point",            0x0071),
            new SetLine("BAmpMicroMoveF",   "Pul",              0x0072),
            new SetLine("BAmpMicroMoveB",   "Pul",              0x0073),
            new SetLine("BAmpMotorZero",    null,               0x0074),
            #endregion
            #region 种子源
            new SetLine("SetDeviceModeW",       "DeviceModeW",          0x0005),
            new SetLine("SetSeedRunModeW",      "SeedRunModeW",         0x0006),
            new SetLine("SetSeedType",          "SeedTypeW",            0x0007),
            new SetLine("SetPwr",               "PwrW",                 0x0080),
            new SetLine("SetIld1SetW",          "Ild1SetW",             0x0081),
            new SetLine("SetIld2SetW",          "Ild2SetW",             0x0083),
            new SetLine("SetTld1SetW",          "Tld1SetW",             0x0085),
            new SetLine("SetTld2SetW",          "Tld2SetW",             0x0087),
            new SetLine("SetTld3SetW",          "Tld3SetW",             0x0089),
            new SetLine("SetPpkMode",           "PpkModeW",             0x008B),
            new SetLine("SetPpkLaserFreq",      "PpkLaserFreqW",        0x008C),
            new SetLine("SetPpkPickingRatioN",  "PpkPickingRatioNW",    0x008E),
            new SetLine("SetPpkPickingRatioMS", "PpkPickingRatioMW",    0x008F),
            new SetLine("SetPpkPulseWidth",     "PpkPulseWidthW",       0x0090),
            new SetLine("SetPpkPulseDelay",     "PpkPulseDelayW",       0x0091),
            new SetLine("SetPpkRfLevel",        "PpkRfLevelW",          0x0092),
            new SetLine("SetBurstAdjW",         "SeedBurstAdjW",        0x0094),
            new SetLine("PpkSave",              null,                   0x0095),
            #endregion
        };

        /// <summary>
        /// 报警位，依次排在 RegAlarm 起的报警字里（每字 16 位，低位在前）
        /// </summary>
        public static readonly string[] AlarmNames = new string[]
        {
            "SeedLd1PwrH", "SeedLd1PwrL", "SeedLd2PwrH", "SeedLd2PwrL", "SeedLd3TempH", "SeedLd3TempL", "SeedLd2TempH",
            "SeedLd2TempL", "SeedLd1TempH", "SeedLd1TempL", "SeedLd2IH", "SeedLd2IL", "SeedLd1IH", "SeedLd1IL",
            "AmpLd1TempH", "AmpLd1TempL", "AmpLd2TempH", "AmpLd2TempL", "AmpLd3TempH", "AmpLd3TempL", "AmpLd4TempH",
            "AmpLd4TempL", "AmpLd5TempH", "AmpLd5TempL", "AmpLd6TempH", "AmpLd6TempL", "AmpLd7TempH", "AmpLd7TempL",
            "AmpEnmlTmpH", "AmpEnmlTmpL", "AmpLhTmpH", "AmpLhTmpL", "AmpXl2erTmpH", "AmpXl2erTmpL", "AmpXl1erTmpH",
            "AmpXl1erTmpL", "AmpSeedStartupAlm", "AmpSeedShutdownAlm",
            "Timer1Err", "Timer2Err", "Timer3Err", "FlowRateLow", "FlowRateHigh"
        };
        #endregion

        /// <summary>
        /// The controller is shared with the UI. This class reads request flags from it and stores
        /// results, messages and error state back into it.
        /// </summary>
        private readonly LaserController m_ls;
        private readonly ModbusRtu m_modbus;
        /// <summary>
        /// Set once the burn type and file name have been written. A start request sends an image
        /// only while this is true, and SendImage clears it afterwards, so each image needs its own
        /// Burn step first.
        /// </summary>
        private bool m_bBurnReady = false;

        public LaserPoll(LaserController ls, Stream stream)
        {
            m_ls = ls;
            m_modbus = new ModbusRtu(stream);
        }

        /// <summary>
        /// 一次轮询：厂家码、设置、烧录，然后读回状态
        /// </summary>
        public void Pass()
        {
            // Turns false only after every write step has returned, so the catch can tell whether
            // a failure happened in the write phase or the read phase.
            bool bWriting = true;
            try
            {
                // An exception in any step skips all later steps of this pass. Flags and code
                // states not yet handled stay as they are and are retried on the next pass.
                StepCodes();
                WriteSettings();
                StepBurn();
                bWriting = false;
                ReadStatus();
                ReadInfo();
                // Error indicators are cleared only after a pass has completed fully.
                m_ls.WriteErr = false;
                m_ls.ReadErr = false;
                m_ls.ErrorMsg = string.Empty;
                m_ls.CommOk = true;
            }
            catch (Exception ex)
            {
                if (bWriting)
                    m_ls.WriteErr = true;
                else
                    m_ls.ReadErr = true;
                // Only the exception message is kept. The next fully successful pass clears it and
                // sets CommOk again.
                m_ls.ErrorMsg = ex.Message;
                m_ls.CommOk = false;
            }
        }

        #region 写
        private void StepCodes()
        {
            // Each result is assigned back into the controller, so a code's state carries over
            // from one pass to the next.
            m_ls.VerifyCodeStateClearTimer1 = StepCode(m_ls.VerifyCodeStateClearTimer1, m_ls.VerifyCodeClearTimer1, RegCode);
            m_ls.VerifyCodeStateClearTimer2 = StepCode(m_ls.VerifyCodeStateClearTimer2, m_ls.VerifyCodeClearTimer2, RegCode + 4);
            m_ls.VerifyCodeStateClearTimer3 = StepCode(m_ls.VerifyCodeStateClearTimer3, m_ls.VerifyCodeClearTimer3, RegCode + 8);
            m_ls.VerifyCodeStateClearTK = StepCode(m_ls.VerifyCodeStateClearTK, m_ls.VerifyCodeClearTK, RegCode + 12);
        }

        /// <summary>
        /// Advances one code by one step per pass. WaitforWriteDone writes the code and moves to
        /// Delay. Delay does nothing for one pass. ClearCode writes four zero registers and returns
        /// to Initial. Any other state, Initial included, is returned unchanged with no bus
        /// traffic. So a code written on pass n is zeroed on pass n+2.
        /// </summary>
        private VerifyCodeState StepCode(VerifyCodeState state, UInt16[] code, int reg)
        {
            switch (state)
            {
                case VerifyCodeState.WaitforWriteDone:
                    m_modbus.WriteMultipleRegisters(SlaveId, (ushort)reg, code);
                    return VerifyCodeState.Delay;
                case VerifyCodeState.Delay:
                    return VerifyCodeState.ClearCode;
                case VerifyCodeState.ClearCode:
                    // A fresh UInt16[4] is all zeros; this overwrites the code just sent.
                    m_modbus.WriteMultipleRegisters(SlaveId, (ushort)reg, new UInt16[4]);
                    return VerifyCodeState.Initial;
                default:
                    return state;
            }
        }

        /// <summary>
        /// Walks the whole table in table order on every pass. Only rows whose flag is true cost a
        /// bus write.
        /// </summary>
        private void WriteSettings()
        {
            foreach (SetLine line in SetTable)
            {
                FieldInfo flag = typeof(LaserController).GetField(line.Flag);
                // The cast requires the flag field to be a bool.
                if (!(bool)flag.GetValue(m_ls))
                    continue;

                // A command row sends a boxed UInt16, so Pack emits exactly one register with
                // value 1.
                object value = (UInt16)1;
                if (line.Value != null)
                    value = typeof(LaserController).GetProperty(line.Value).GetValue(m_ls, null);
                // Each row is written as its own frame starting at line.Reg.
                m_modbus.WriteMultipleRegisters(SlaveId, line.Reg, Pack(value));
                // Cleared only after the write returned without throwing.
                flag.SetValue(m_ls, false);
                // A row with a value logs, for example, "AmpFreqW = 20", while a command row logs
                // its flag name, for example "PpkSave = 1".
                m_ls.SettingMsg.Add(new AlarmMessage() { Message = (line.Value ?? line.Flag) + " = " + value, Appeared = DateTime.Now });
            }
        }

        /// <summary>
        /// Handles two separate requests in order: preparing a burn (type plus file name), then
        /// starting it. Both can be handled in the same pass.
        /// </summary>
        private void StepBurn()
        {
            if (m_ls.SetBurnning)
            {
                byte[] name = m_ls.FileNameToByte ?? new byte[0];
                // This is one type register plus 16 name registers (32 bytes). A name longer than
                // 32 bytes is cut off. A 10-byte name fills 5 registers and leaves 11 at zero.
                ushort[] regs = new ushort[17];
                regs[0] = m_ls.UpgType;
                PackBytes(name, 0, Math.Min(name.Length, 32), regs, 1);
                m_modbus.WriteMultipleRegisters(SlaveId, RegBurnType, regs);
                m_ls.SetBurnning = false;
                m_bBurnReady = true;
                // Progress resets to 0 when a burn is prepared; SendImage then raises it toward
                // 100.
                m_ls.BurnStep = 0;
                AddBurnMsg("准备烧录：" + m_ls.Filename);
            }
            if (m_ls.SetBurnStart)
            {
                if (!m_bBurnReady)
                {
                    AddBurnMsg("请先点击 Burn");
                }
                else if (!File.Exists(m_ls.path))
                {
                    AddBurnMsg("烧录文件不存在：" + m_ls.path);
                }
                else
                {
                    byte[] image = File.ReadAllBytes(m_ls.path);
                    if (image.Length == 0)
                        AddBurnMsg("烧录文件为空：" + m_ls.path);
                    else
                        SendImage(image);
                }
                // This line is not reached when SendImage throws. The start flag then stays set,
                // and because m_bBurnReady is also still true, the next pass sends the whole image
                // again from offset 0.
                m_ls.SetBurnStart = false;
            }
        }

        /// <summary>
        /// First announces the total length, then streams the blocks in order, and finally compares
        /// the device's reported length and CRC with the local image.
        /// </summary>
        private void SendImage(byte[] image)
        {
            // The length is sent as a UInt32, which takes two registers, high word first.
            m_modbus.WriteMultipleRegisters(SlaveId, RegBurnSize, Pack((UInt32)image.Length));
            AddBurnMsg("开始烧录：" + image.Length + " 字节");
            for (int offset = 0; offset < image.Length; offset += BurnBlock)
            {
                // For a 300-byte image, the counts are 128, 128 and 44 at offsets 0, 128 and 256.
                // BurnStep becomes 42, 85 and then 100 (integer division).
                int count = Math.Min(BurnBlock, image.Length - offset);
                // For an odd count, the last register carries one byte in its low half and a zero
                // high byte. For example, 45 bytes need 1 + 23 = 24 registers.
                ushort[] block = new ushort[1 + (count + 1) / 2];
                // The leading count tells the receiver how many bytes in the block are real,
                // including in a final odd register.
                block[0] = (ushort)count;
                PackBytes(image, offset, count, block, 1);
                m_modbus.WriteMultipleRegisters(SlaveId, RegBurnData, block);
                m_ls.BurnStep = (offset + count) * 100 / image.Length;
            }

            // Three registers are read back: received length as high word and low word, then the
            // CRC of what was received.
            ushort[] r = m_modbus.ReadHoldingRegisters(SlaveId, RegBurnResult, 3);
            UInt32 length = (UInt32)((r[0] << 16) | r[1]);
            // Both the length and the CRC-16 over the entire local image must match for the burn
            // to count as successful.
            bool bOk = (length == image.Length) && (r[2] == ModbusRtu.Crc16(image, 0, image.Length));
            AddBurnMsg(string.Format("校验：长度 {0}，CRC {1:X4}", length, r[2]));
            // The version is read back whether or not the check passed.
            m_ls.ReadSFVer = ToAscii(m_modbus.ReadHoldingRegisters(SlaveId, RegBurnVer, 16), 0, 16);
            m_ls.BurnState = bOk ? "烧录成功" : "烧录失败";
            AddBurnMsg(m_ls.BurnState + "，版本 " + m_ls.ReadSFVer);
            m_bBurnReady = false;
        }

        private void AddBurnMsg(string msg)
        {
            m_ls.BurnningMsg.Add(new AlarmMessage() { Message = msg, Appeared = DateTime.Now });
        }
        #endregion

        #region 读
        private void ReadStatus()
        {
            ushort[] r = m_modbus.ReadHoldingRegisters(SlaveId, RegStatus, 14);
            // Any non-zero register value counts as true, here and for DeviceMode.
            m_ls.AmpPwr = (r[0] != 0);
            m_ls.AmpCpldMode = r[1];
            m_ls.AmpPwrMode = r[2];
            m_ls.AmpGateMode = r[3];
            m_ls.AmpMotorSta = r[4];
            m_ls.DeviceMode = (r[5] != 0);
            m_ls.SeedRunMode = r[6];
            m_ls.SeedType = r[7];
            m_ls.OptSeedRunMode = r[8];
            // r[9] is the high word and r[10] the low word. The joined 32 bits are reinterpreted
            // as a float, not converted, which mirrors how Pack sends floats.
            m_ls.ServiceTime = BitConverter.ToSingle(BitConverter.GetBytes((r[9] << 16) | r[10]), 0);

            //报警：新出现的加入列表，消失的标记为已消除
            int count = 0;
            // Alarm i sits in word i/16, at bit i%16. For example, Timer3Err is index 40, so it is
            // found in r[11 + 2] = r[13] at bit 8.
            for (int i = 0; i < AlarmNames.Length; i++)
            {
                bool bNow = ((r[RegAlarm - RegStatus + i / 16] >> (i % 16)) & 1) != 0;
                // Each alarm name must match a bool property on LaserController. Its previous
                // value there is the basis for detecting changes.
                PropertyInfo alarm = typeof(LaserController).GetProperty(AlarmNames[i]);
                bool bOld = (bool)alarm.GetValue(m_ls, null);
                // Only changes create entries. A rising alarm adds one message, and an alarm held
                // across passes adds no more. A falling alarm marks every still-open message of
                // that name as eliminated.
                if (bNow && !bOld)
                {
                    m_ls.AlmMsgLst.Add(new AlarmMessage() { Message = AlarmNames[i], Appeared = DateTime.Now });
                }
                else if (!bNow && bOld)
                {
                    foreach (AlarmMessage msg in m_ls.AlmMsgLst)
                    {
                        if (msg.Message == AlarmNames[i] && !msg.IsEliminated)
                        {
                            msg.Eliminated = DateTime.Now;
                            msg.IsEliminated = true;
                        }
                    }
                }
                // The new value is stored only after the comparison, so the next pass compares
                // against this reading.
                alarm.SetValue(m_ls, bNow, null);
                if (bNow)
                    count++;
            }
            // AlmCount is the number of alarm bits set in this reading, not the number of messages
            // in the list.
            m_ls.AlmCount = count;
        }

        /// <summary>
        /// Each block is read only on request and then the request is cleared, so it is read once
        /// per request. If the read throws, the flag stays set and the read is retried.
        /// </summary>
        private void ReadInfo()
        {
            if (m_ls.NeedDeviceInfo)
            {
                // The 40 registers are four 10-register text fields of up to 20 ASCII characters
                // each.
                ushort[] r = m_modbus.ReadHoldingRegisters(SlaveId, RegInfo, 40);
                m_ls.FirmwareVersion = ToAscii(r, 0, 10);
                m_ls.SoftwareVersion = ToAscii(r, 10, 10);
                m_ls.ProductType = ToAscii(r, 20, 10);
                m_ls.SerialNum = ToAscii(r, 30, 10);
                m_ls.NeedDeviceInfo = false;
            }
            if (m_ls.NeedSeedInfo)
            {
                ushort[] r = m_modbus.ReadHoldingRegisters(SlaveId, RegSeedInfo, 40);
                m_ls.SeedFirmwareVersion = ToAscii(r, 0, 10);
                m_ls.SeedSoftwareVersion = ToAscii(r, 10, 10);
                m_ls.SeedProductType = ToAscii(r, 20, 10);
                m_ls.SeedSerialNum = ToAscii(r, 30, 10);
                m_ls.NeedSeedInfo = false;
            }
        }
        #endregion

        #region 打包
        /// <summary>
        /// UInt16 一个寄存器，bool 一个寄存器(0/1)，float 和 UInt32 两个寄存器（高字在前）
        /// </summary>
        private static ushort[] Pack(object value)
        {
            UInt32 u;
            if (value is float)
                u = BitConverter.ToUInt32(BitConverter.GetBytes((float)value), 0);
            else if (value is UInt32)
                u = (UInt32)value;
            else if (value is bool)
                return new ushort[] { (ushort)((bool)value ? 1 : 0) };
            else
                return new ushort[] { (UInt16)value };
            return new ushort[] { (ushort)(u >> 16), (ushort)u };
        }

        /// <summary>
        /// 字节两个一个寄存器，低字节在前（同 PasswordVerification）
        /// </summary>
        public static void PackBytes(byte[] src, int offset, int count, ushort[] regs, int index)
        {
            // Bytes are ORed in, so the target registers must start at zero. Bytes 0x41, 0x42 give
            // 0x4241. ModbusRtu sends each register high byte first, so these bytes travel as
            // 0x42, 0x41.
            for (int i = 0; i < count; i++)
            {
                regs[index + i / 2] |= (ushort)(src[offset + i] << (8 * (i % 2)));
            }
        }

        /// <summary>
        /// This is the reverse of PackBytes: low byte first, then trailing NULs and spaces are
        /// trimmed. For example, 0x4241 followed by a zero register gives "AB".
        /// </summary>
        public static string ToAscii(ushort[] regs, int index, int count)
        {
            byte[] bytes = new byte[2 * count];
            for (int i = 0; i < count; i++)
            {
                bytes[2 * i] = (byte)regs[index + i];
                bytes[2 * i + 1] = (byte)(regs[index + i] >> 8);
            }
            return System.Text.Encoding.ASCII.GetString(bytes).TrimEnd('\0', ' ');
        }
        #endregion
    }
}
