// 激光器替身（stand-in），不是真设备：测试用它代替串口另一端的激光器。
// 它是一个 Stream，按 Modbus RTU 应答 0x03（读保持寄存器）和 0x10（写多个寄存器），数据放在寄存器数组里：
// 写进去的会保留，读回来就看得到；地址超出数组回异常码 02。
// 自己的行为只有任务需要的：厂家码（清 Timer 报警、解锁 TK）和固件烧录。
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SELVOVEL.Serial.Utils;

namespace selvovel
{
    public class LaserStub : Stream
    {
        public ushort[] Registers;
        public List<byte> Image = new List<byte>();
        public bool Mute = false;       //不应答
        public bool BadCrc = false;     //应答的 CRC 错
        public bool Stall = false;      //下一帧应答发到第 3 个字节停住，其余的在主站读超时以后才到

        private readonly ushort[] m_code = new ushort[4];
        private bool m_bTkUnlocked = false;
        private string m_burnName = null;
        private UInt32 m_burnSize = 0;
        private readonly Queue<byte> m_reply = new Queue<byte>();
        private readonly Queue<byte> m_late = new Queue<byte>();

        /// <summary>
        /// factoryCode：8 个字符的厂家码，由创建者给出
        /// </summary>
        public LaserStub(string factoryCode, int size = 0x0200)
        {
            Registers = new ushort[size];
            LaserPoll.PackBytes(Encoding.ASCII.GetBytes(factoryCode), 0, 8, m_code, 0);
            string[] info = { "19050001.1", "1.1.2019.0102", "GXP-1064-70", "19010001.1",
                              "SEED2.01", "SEED2.01", "PLS-D-0291-A", "2103-0291.2" };
            for (int i = 0; i < info.Length && size >= LaserPoll.RegCode; i++)
            {
                LaserPoll.PackBytes(Encoding.ASCII.GetBytes(info[i]), 0, info[i].Length, Registers, LaserPoll.RegInfo + 10 * i);
            }
        }

        public void SetAlarm(string name, bool on)
        {
            int i = Array.IndexOf(LaserPoll.AlarmNames, name);
            ushort mask = (ushort)(1 << (i % 16));
            if (on)
                Registers[LaserPoll.RegAlarm + i / 16] |= mask;
            else
                Registers[LaserPoll.RegAlarm + i / 16] &= (ushort)~mask;
        }

        #region 帧处理
        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] frame = new byte[count];
            Array.Copy(buffer, offset, frame, 0, count);
            ushort crc = ModbusRtu.Crc16(frame, 0, count - 2);
            if (Mute || frame[count - 2] != (byte)crc || frame[count - 1] != (byte)(crc >> 8))
                return;

            int addr = (frame[2] << 8) | frame[3];
            int qty = (frame[4] << 8) | frame[5];
            byte[] reply;
            if (addr + qty > Registers.Length)
            {
                reply = new byte[] { frame[0], (byte)(frame[1] | 0x80), 0x02 };
            }
            else if (frame[1] == 0x03)
            {
                reply = new byte[3 + 2 * qty];
                Array.Copy(frame, reply, 2);
                reply[2] = (byte)(2 * qty);
                for (int i = 0; i < qty; i++)
                {
                    reply[3 + 2 * i] = (byte)(Registers[addr + i] >> 8);
                    reply[4 + 2 * i] = (byte)Registers[addr + i];
                }
            }
            else
            {
                ushort[] values = new ushort[qty];
                for (int i = 0; i < qty; i++)
                {
                    values[i] = (ushort)((frame[7 + 2 * i] << 8) | frame[8 + 2 * i]);
                }
                reply = new byte[6];
                Array.Copy(frame, reply, 6);
                if (!Store(addr, values))
                    reply = new byte[] { frame[0], (byte)(frame[1] | 0x80), 0x04 };
            }
            reply = ModbusRtu.AppendCrc(reply);
            if (BadCrc)
                reply[reply.Length - 1] ^= 0xFF;
            for (int i = 0; i < reply.Length; i++)
                (Stall && i >= 3 ? m_late : m_reply).Enqueue(reply[i]);
            Stall = false;
        }

        /// <summary>
        /// 写寄存器，并做设备自己的事；返回 false 为设备拒绝
        /// </summary>
        private bool Store(int addr, ushort[] values)
        {
            if ((addr == LaserPoll.RegBurnSize || addr == LaserPoll.RegBurnData) && m_burnName == null)
                return false;

            for (int i = 0; i < values.Length; i++)
            {
                int reg = addr + i;
                bool bTk = reg >= LaserPoll.RegAmpTk1W && reg < LaserPoll.RegAmpTk2W + 2;
                if (!bTk || m_bTkUnlocked)
                    Registers[reg] = values[i];
            }

            //厂家码：Timer1..3 清报警，TK 解锁
            for (int t = 0; t < 4; t++)
            {
                int reg = LaserPoll.RegCode + 4 * t;
                if (addr != reg || Registers[reg] != m_code[0] || Registers[reg + 1] != m_code[1]
                    || Registers[reg + 2] != m_code[2] || Registers[reg + 3] != m_code[3])
                    continue;
                if (t < 3)
                    SetAlarm("Timer" + (t + 1) + "Err", false);
                else
                    m_bTkUnlocked = true;
            }

            //烧录：类型和文件名 → 准备；长度 → 开始；数据块 → 收下
            if (addr == LaserPoll.RegBurnType)
            {
                m_burnName = LaserPoll.ToAscii(Registers, LaserPoll.RegBurnType + 1, 16);
                Image.Clear();
            }
            else if (addr == LaserPoll.RegBurnSize)
            {
                m_burnSize = (UInt32)((values[0] << 16) | values[1]);
                Image.Clear();
            }
            else if (addr == LaserPoll.RegBurnData)
            {
                for (int i = 0; i < values[0]; i++)
                    Image.Add((byte)(values[1 + i / 2] >> (8 * (i % 2))));
                ushort crc = ModbusRtu.Crc16(Image.ToArray(), 0, Image.Count);
                Registers[LaserPoll.RegBurnResult] = (ushort)(Image.Count >> 16);
                Registers[LaserPoll.RegBurnResult + 1] = (ushort)Image.Count;
                Registers[LaserPoll.RegBurnResult + 2] = crc;
                if (Image.Count == m_burnSize)
                {
                    //整个文件收齐：报告文件名（去掉 .bin）为版本
                    string ver = m_burnName.Replace(".bin", "");
                    Array.Clear(Registers, LaserPoll.RegBurnVer, 16);
                    LaserPoll.PackBytes(Encoding.ASCII.GetBytes(ver), 0, ver.Length, Registers, LaserPoll.RegBurnVer);
                }
            }
            return true;
        }
        #endregion

        #region Stream
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (m_reply.Count == 0 && m_late.Count > 0)
            {
                //这次读超时，迟到的字节随后才到
                while (m_late.Count > 0)
                    m_reply.Enqueue(m_late.Dequeue());
                // This stub reports a timed-out read by returning 0. The SerialPort base stream it
                // imitates instead throws TimeoutException once ReadTimeout expires.
                return 0;
            }
            int n = 0;
            while (n < count && m_reply.Count > 0)
            {
                buffer[offset + n] = m_reply.Dequeue();
                n++;
            }
            // With nothing queued, this returns 0 at once, whereas a SerialPort stream waits up to
            // ReadTimeout and then throws TimeoutException.
            return n;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        #endregion
    }
}
