/*
 * Checks the eight-character codes that unlock protected actions. The code is packed into four
 * registers, and a poll pass compares it with the code the stub was built with. For Timer1, the
 * tests step VerifyCodeState through Delay and back to Initial and check that the code registers
 * are zeroed. For TK, the tests check that a parameter write only lands after the right code.
 */
using System;
using System.Linq;
using System.Text;
using Xunit;

namespace selvovel.Tests
{
    public class CodeTests
    {
        private readonly LaserStub stub = new LaserStub("12345678");

        //同 PasswordVerification：8 个字符，两个一个字，低字节在前
        private static UInt16[] Code(string text)
        {
            // The text needs at least eight ASCII characters. For example, "12345678" gives
            // 0x3231, 0x3433, 0x3635, 0x3837.
            byte[] b = Encoding.ASCII.GetBytes(text);
            return Enumerable.Range(0, 4).Select(i => (UInt16)(b[2 * i] | (b[2 * i + 1] << 8))).ToArray();
        }

        /// <summary>
        /// Only the code the stub was built with is expected to clear the alarm.
        /// </summary>
        [Theory]
        [InlineData("12345678", false)]
        [InlineData("00000000", true)]
        public void OnlyTheRightParam1CodeClearsTimer1Err(string code, bool stillRaised)
        {
            LaserController ls = new LaserController();
            LaserPoll poll = new LaserPoll(ls, stub);
            stub.SetAlarm("Timer1Err", true);
            poll.Pass();
            Assert.True(ls.Timer1Err);

            // Stands in for a code just written by the page, so one pass moves the state to Delay.
            ls.VerifyCodeStateClearTimer1 = VerifyCodeState.WaitforWriteDone;
            ls.VerifyCodeClearTimer1 = Code(code);
            poll.Pass();
            Assert.Equal(VerifyCodeState.Delay, ls.VerifyCodeStateClearTimer1);
            Assert.Equal(stillRaised, ls.Timer1Err);
            Assert.Equal(!stillRaised, ls.AlmMsgLst.Single(m => m.Message == "Timer1Err").IsEliminated);

            // Two more passes return the state to Initial and leave all four code registers at
            // zero, while the alarm keeps the result decided above.
            poll.Pass();
            poll.Pass();
            Assert.Equal(VerifyCodeState.Initial, ls.VerifyCodeStateClearTimer1);
            Assert.All(stub.Registers.Skip(LaserPoll.RegCode).Take(4), r => Assert.Equal(0, r));
            Assert.Equal(stillRaised, ls.Timer1Err);
        }

        [Fact]
        public void TkWritesTakeEffectOnlyAfterTheRightTkCode()
        {
            LaserController ls = new LaserController();
            LaserPoll poll = new LaserPoll(ls, stub);
            ls.AmpTk1W = 25f;

            ls.VerifyCodeStateClearTK = VerifyCodeState.WaitforWriteDone;
            ls.VerifyCodeClearTK = Code("00000000");
            ls.SetAmpTk1W = true;
            poll.Pass();
            // A wrong TK code leaves the pair at zero even though SetAmpTk1W was raised.
            Assert.Equal(new ushort[] { 0, 0 }, stub.Registers.Skip(LaserPoll.RegAmpTk1W).Take(2));

            ls.VerifyCodeStateClearTK = VerifyCodeState.WaitforWriteDone;
            ls.VerifyCodeClearTK = Code("12345678");
            ls.SetAmpTk1W = true;
            poll.Pass();
            // 25.0 as an IEEE single is 0x41C80000 (exponent 131, mantissa 1.5625), sent high word
            // first.
            Assert.Equal(new ushort[] { 0x41C8, 0 }, stub.Registers.Skip(LaserPoll.RegAmpTk1W).Take(2));
        }
    }
}
