/*
 * Drives a firmware burn through poll passes against the stub. Browse writes an image to a temp
 * file and loads the controller fields the burn reads. One pass sets burn mode, and a later pass
 * with the start flag sends the file. The tests then check the bytes the stub received, or the
 * refusal message when a step is missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace selvovel.Tests
{
    public class BurnTests
    {
        private readonly LaserStub stub = new LaserStub("12345678");

        /// <summary>
        /// Sets the three fields the burn uses: path, Filename with ".bin" removed, and the ASCII
        /// bytes of the full file name. For example, "fw_1a2b3c4d.bin" gives Filename
        /// "fw_1a2b3c4d", which after a good burn must equal ReadSFVer.
        /// </summary>
        private static string Browse(LaserController ls, byte[] image)
        {
            //同 PageUpgrade 的 Browse
            string path = Path.Combine(Path.GetTempPath(), "fw_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".bin");
            File.WriteAllBytes(path, image);
            ls.path = path;
            ls.Filename = Path.GetFileName(path).Replace(".bin", "");
            ls.FileNameToByte = Encoding.ASCII.GetBytes(Path.GetFileName(path));
            return path;
        }

        [Fact]
        public void AFileOfSeveralBlocksReachesTheDeviceByteForByte()
        {
            LaserController ls = new LaserController();
            // Two full blocks plus 45 bytes, so the transfer ends on a short block and the
            // block-splitting edge is covered.
            byte[] image = Enumerable.Range(0, 2 * LaserPoll.BurnBlock + 45).Select(i => (byte)(i * 7 + 3)).ToArray();
            string path = Browse(ls, image);
            LaserPoll poll = new LaserPoll(ls, stub);

            // Burn mode is raised and passed before start, because a start without it is refused,
            // as the next test shows.
            ls.SetBurnning = true;
            poll.Pass();
            ls.SetBurnStart = true;
            poll.Pass();
            File.Delete(path);

            Assert.Equal(image, stub.Image);
            Assert.Equal("烧录成功", ls.BurnState);
            Assert.Equal(ls.Filename, ls.ReadSFVer);
            Assert.Equal(100, ls.BurnStep);
            Assert.False(ls.SetBurnning || ls.SetBurnStart);
        }

        [Fact]
        public void StartWithoutBurnOrWithoutAFileSendsNothingAndSaysSo()
        {
            LaserController ls = new LaserController();
            // An empty image, so the second attempt reaches the empty-file check instead of
            // sending anything.
            string path = Browse(ls, new byte[0]);
            LaserPoll poll = new LaserPoll(ls, stub);

            ls.SetBurnStart = true;
            poll.Pass();
            Assert.Contains("Burn", ls.BurnningMsg.Last().Message);

            ls.SetBurnning = true;
            poll.Pass();
            ls.SetBurnStart = true;
            poll.Pass();
            Assert.Contains("为空", ls.BurnningMsg.Last().Message);

            // Deleting the file makes the third attempt fail on the missing-file check.
            File.Delete(path);
            ls.SetBurnStart = true;
            poll.Pass();
            Assert.Contains("不存在", ls.BurnningMsg.Last().Message);

            // None of the three refusals may reach the device, and CommOk stays true because they
            // are refusals, not link faults.
            Assert.Empty(stub.Image);
            Assert.Equal(0, stub.Registers[LaserPoll.RegBurnSize + 1]);
            Assert.False(ls.SetBurnStart);
            Assert.True(ls.CommOk);
        }
    }
}
