/*
 * Checks one poll pass against the stub, using a new stub for each test. A raised Set flag writes
 * its value, such as a float split into two registers high word first, logs a setting message and
 * clears the flag. The tests also cover reading values back, reading device information once,
 * leaving a flag raised after a failed write so the next good pass retries it, dropping a late
 * reply, and the Modbus CRC.
 */
using System;
using System.Linq;
using SELVOVEL.Serial.Utils;
using Xunit;

namespace selvovel.Tests
{
    //LaserController 在测试方法里创建：AsyncObservableCollection 记下创建时的 SynchronizationContext
    public class PollTests
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets a fresh stub.
        /// </summary>
        private readonly LaserStub stub = new LaserStub("12345678");

        [Fact]
        public void APassSendsTheRaisedFlagsAndClearsThem()
        {
            LaserController ls = new LaserController();
            ls.AmpIdi1SetW = 5.5f;
            ls.SetAmpIdi1W = true;
            ls.PpkLaserFreqW = 100000;
            ls.SetPpkLaserFreq = true;
            ls.Point = 300;
            ls.BAmpMoveF = true;
            ls.AmpIdi2SetW = 7f;

            new LaserPoll(ls, stub).Pass();

            // 5.5 is 0x40B00000 as a float, and 100000 is 0x000186A0, both high word first.
            Assert.Equal(new ushort[] { 0x40B0, 0x0000 }, stub.Registers.Skip(0x0014).Take(2));
            Assert.Equal(new ushort[] { 0x0001, 0x86A0 }, stub.Registers.Skip(0x008C).Take(2));
            Assert.Equal(300, stub.Registers[0x0070]);
            // AmpIdi2SetW was changed without its flag, so its register stays zero.
            Assert.Equal(0, stub.Registers[0x0016]);
            Assert.False(ls.SetAmpIdi1W || ls.SetPpkLaserFreq || ls.BAmpMoveF);
            // The messages come in the poll's own order, not the order the flags were raised in.
            Assert.Equal(new[] { "AmpIdi1SetW = 5.5", "Point = 300", "PpkLaserFreqW = 100000" }, ls.SettingMsg.Select(m => m.Message));
            Assert.True(ls.CommOk);
        }

        [Fact]
        public void EveryFlagOfTheTableReachesTheLaser()
        {
            LaserController ls = new LaserController();
            foreach (LaserPoll.SetLine line in LaserPoll.SetTable)
            {
                // GetField returns null for a property or a misspelled name, so a bad table entry
                // fails here.
                typeof(LaserController).GetField(line.Flag).SetValue(ls, true);
            }

            new LaserPoll(ls, stub).Pass();

            Assert.True(ls.CommOk, ls.ErrorMsg);
            Assert.All(LaserPoll.SetTable, line => Assert.False((bool)typeof(LaserController).GetField(line.Flag).GetValue(ls)));
            // One setting message is expected for each table line.
            Assert.Equal(LaserPoll.SetTable.Length, ls.SettingMsg.Count);
        }

        [Fact]
        public void PowerOnIsReadBack()
        {
            LaserController ls = new LaserController();
            ls.AmpPwrW = true;
            ls.SetAmpPwr = true;
            ls.DeviceModeW = true;
            ls.SetDeviceModeW = true;

            new LaserPoll(ls, stub).Pass();

            // Written and read in the same pass, so the read-back values already reflect the
            // writes.
            Assert.True(ls.AmpPwr);
            Assert.True(ls.DeviceMode);
        }

        [Fact]
        public void DeviceInformationIsReadOnce()
        {
            LaserController ls = new LaserController();
            LaserPoll poll = new LaserPoll(ls, stub);
            poll.Pass();
            Assert.Equal("GXP-1064-70", ls.ProductType);
            Assert.Equal("PLS-D-0291-A", ls.SeedProductType);
            Assert.False(ls.NeedDeviceInfo || ls.NeedSeedInfo);

            // Changing the information block after the first pass must leave ProductType alone,
            // because the info flags are already cleared.
            stub.Registers[LaserPoll.RegInfo + 20] = 0x5858;
            poll.Pass();
            Assert.Equal("GXP-1064-70", ls.ProductType);
        }

        [Theory]
        [InlineData("no reply")]
        [InlineData("bad crc")]
        [InlineData("exception")]
        public void ACommErrorLeavesTheFlagForTheNextGoodPass(string fault)
        {
            LaserController ls = new LaserController();
            // The exception case uses its own stub, built with 0x0080 (the register SetPwr writes)
            // as its second argument.
            LaserStub bad = (fault == "exception") ? new LaserStub("12345678", 0x0080) : stub;
            bad.Mute = (fault == "no reply");
            bad.BadCrc = (fault == "bad crc");

            new LaserPoll(ls, bad).Pass();
            // With no flag raised, only the read fails, so WriteErr stays false.
            Assert.True(ls.ReadErr);
            Assert.False(ls.WriteErr);

            ls.PwrW = 1;
            ls.SetPwr = true;
            new LaserPoll(ls, bad).Pass();
            Assert.True(ls.WriteErr);
            Assert.False(ls.CommOk);
            Assert.NotEmpty(ls.ErrorMsg);
            // The failed write keeps SetPwr raised, so the next good pass sends it again.
            Assert.True(ls.SetPwr);

            // The recovery pass uses the per-test stub with its faults cleared.
            stub.Mute = false;
            stub.BadCrc = false;
            new LaserPoll(ls, stub).Pass();
            Assert.False(ls.SetPwr);
            Assert.Equal(1, stub.Registers[0x0080]);
            Assert.True(ls.CommOk);
            Assert.False(ls.WriteErr || ls.ReadErr);
        }

        [Fact]
        public void ALateReplyIsDroppedAndTheNextPassReadsItsOwn()
        {
            LaserController ls = new LaserController();
            LaserPoll poll = new LaserPoll(ls, stub);
            stub.Stall = true;
            poll.Pass();
            Assert.True(ls.ReadErr);

            // The next pass must read its own reply, so the value 1 written here shows up as
            // AmpPwr.
            stub.Registers[0x0000] = 1;
            poll.Pass();
            Assert.True(ls.CommOk, ls.ErrorMsg);
            Assert.True(ls.AmpPwr);
        }

        [Fact]
        public void TheLinkCarriesTheModbusCrc()
        {
            // The request is read registers for slave 1, function 3, start 0, count 10. Its CRC is
            // sent low byte first as C5 CD.
            Assert.Equal(0xCDC5, ModbusRtu.Crc16(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A }, 0, 6));
        }
    }
}
