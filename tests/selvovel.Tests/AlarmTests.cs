/*
 * Checks the alarm bookkeeping a poll pass performs: an alarm raised on the stub is listed once
 * over repeated passes, with its flag set and the count at one. Once the alarm drops, that same
 * entry is marked eliminated instead of being removed.
 */
using Xunit;

namespace selvovel.Tests
{
    public class AlarmTests
    {
        [Fact]
        public void AnAlarmIsListedOnceAndMarkedEliminatedWhenItDrops()
        {
            LaserController ls = new LaserController();
            LaserStub stub = new LaserStub("12345678");
            LaserPoll poll = new LaserPoll(ls, stub);

            stub.SetAlarm("AmpLd1TempH", true);
            poll.Pass();
            // A second pass with the alarm still raised must not add a second entry, which
            // Assert.Single checks.
            poll.Pass();
            AlarmMessage msg = Assert.Single(ls.AlmMsgLst);
            Assert.Equal("AmpLd1TempH", msg.Message);
            Assert.True(ls.AmpLd1TempH);
            Assert.Equal(1, ls.AlmCount);
            Assert.False(msg.IsEliminated);

            stub.SetAlarm("AmpLd1TempH", false);
            poll.Pass();
            Assert.Single(ls.AlmMsgLst);
            Assert.True(msg.IsEliminated);
            Assert.True(msg.Eliminated >= msg.Appeared);
            Assert.False(ls.AmpLd1TempH);
            Assert.Equal(0, ls.AlmCount);
        }
    }
}
