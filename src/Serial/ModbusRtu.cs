/*
 * Acts as a Modbus RTU master over one Stream, building function 0x03 and 0x10 frames and
 * returning register values. Request appends the CRC, writes the frame, and reads the reply in
 * exact sizes: first two bytes to spot an exception reply, then the rest. It verifies the reply's
 * CRC and turns exception replies into IOException. When a reply is not fully received, m_bDiscard
 * stays set and the next request first drains stale input. Calls are synchronous and hold no lock,
 * so one caller at a time is assumed.
 */
using System;
using System.IO;

namespace SELVOVEL.Serial.Utils
{
    /// <summary>
    /// Modbus RTU 主站：在串口的流上读保持寄存器(0x03)、写多个寄存器(0x10)
    /// </summary>
    public class ModbusRtu
    {
        private readonly Stream m_stream;
        private bool m_bDiscard = false;    //上一帧应答没有完整收到，输入里可能还有它的字节

        public ModbusRtu(Stream stream)
        {
            m_stream = stream;
        }

        #region 功能码
        public ushort[] ReadHoldingRegisters(byte slave, ushort addr, ushort count)
        {
            // Address and count are sent big-endian, high byte first.
            byte[] frame = new byte[] { slave, 0x03, (byte)(addr >> 8), (byte)addr, (byte)(count >> 8), (byte)count };
            // A normal reply is slave, function, byte count, then two bytes per register. For 14
            // registers that is 31 bytes plus 2 CRC bytes.
            byte[] reply = Request(frame, 3 + 2 * count);
            ushort[] values = new ushort[count];
            for (int i = 0; i < count; i++)
            {
                // Each register arrives high byte first.
                values[i] = (ushort)((reply[3 + 2 * i] << 8) | reply[4 + 2 * i]);
            }
            return values;
        }

        public void WriteMultipleRegisters(byte slave, ushort addr, ushort[] values)
        {
            byte[] frame = new byte[7 + 2 * values.Length];
            frame[0] = slave;
            frame[1] = 0x10;
            frame[2] = (byte)(addr >> 8);
            frame[3] = (byte)addr;
            frame[4] = (byte)(values.Length >> 8);
            frame[5] = (byte)values.Length;
            frame[6] = (byte)(2 * values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                frame[7 + 2 * i] = (byte)(values[i] >> 8);
                frame[8 + 2 * i] = (byte)values[i];
            }
            // The reply to 0x10 is 6 bytes plus CRC (slave, function, address and quantity). Only
            // its length and CRC are checked, not its contents.
            Request(frame, 6);
        }
        #endregion

        #region 帧收发
        /// <summary>
        /// 发送一帧（加CRC），收应答；replyLength 为不含CRC的正常应答长度
        /// </summary>
        private byte[] Request(byte[] frame, int replyLength)
        {
            if (m_bDiscard)
                DiscardInput();
            byte[] request = AppendCrc(frame);
            m_stream.Write(request, 0, request.Length);
            m_stream.Flush();

            byte[] reply = new byte[replyLength + 2];
            // Set before reading, so a timeout or CRC error leaves it true and the next Request
            // drains the leftover bytes.
            m_bDiscard = true;
            ReadExactly(reply, 0, 2);
            // A set high bit on the returned function code marks an exception reply, which is only
            // 3 bytes before the CRC.
            if ((reply[1] & 0x80) != 0)
            {
                //异常应答：从站地址、功能码|0x80、异常码、CRC
                ReadExactly(reply, 2, 3);
                CheckCrc(reply, 3);
                m_bDiscard = false;
                throw new IOException(string.Format("Modbus 异常码 {0:X2}", reply[2]));
            }
            ReadExactly(reply, 2, reply.Length - 2);
            CheckCrc(reply, replyLength);
            m_bDiscard = false;
            return reply;
        }

        /// <summary>
        /// 丢掉从站迟到的字节，直到线路静默（读超时）
        /// </summary>
        private void DiscardInput()
        {
            byte[] buffer = new byte[256];
            try
            {
                while (m_stream.Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }
            catch (TimeoutException)
            {
            }
            m_bDiscard = false;
        }

        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = m_stream.Read(buffer, offset, count);
                // A read of 0 bytes is treated the same as no reply.
                if (n <= 0)
                {
                    throw new TimeoutException("激光器无应答");
                }
                offset += n;
                count -= n;
            }
        }

        private static void CheckCrc(byte[] reply, int length)
        {
            ushort crc = Crc16(reply, 0, length);
            // The CRC is stored low byte first after the data.
            if (reply[length] != (byte)crc || reply[length + 1] != (byte)(crc >> 8))
            {
                throw new IOException("Modbus CRC 校验错误");
            }
        }

        public static byte[] AppendCrc(byte[] frame)
        {
            byte[] request = new byte[frame.Length + 2];
            Array.Copy(frame, request, frame.Length);
            ushort crc = Crc16(frame, 0, frame.Length);
            request[frame.Length] = (byte)crc;
            request[frame.Length + 1] = (byte)(crc >> 8);
            return request;
        }

        /// <summary>
        /// CRC-16 (Modbus)，多项式 0xA001，初值 0xFFFF，低字节先发
        /// </summary>
        public static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 1) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc = (ushort)(crc >> 1);
                }
            }
            return crc;
        }
        #endregion
    }
}
