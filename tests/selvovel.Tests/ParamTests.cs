/*
 * Covers two data sources the controller and pages depend on. One test round-trips passwords
 * through config.xml in a throwaway current directory: changed passwords must not be stored as
 * plain text, must verify with CheckPwd after reload, and the unchanged ones keep their
 * placeholder defaults. The other test loads FrequencyToBurst.xml from the output directory and
 * checks the ranges, one seed limit, and the G-1064-70 nodes the pages read.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

namespace selvovel.Tests
{
    public class ParamTests
    {
        [Fact]
        public void SavedPasswordsComeBackAndTheOthersKeepTheirDefaults()
        {
            // OpenParam and SaveParam are expected to use the relative config.xml, so the test
            // works in a fresh temp directory and restores the old directory afterward.
            string old = Directory.GetCurrentDirectory();
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                Directory.SetCurrentDirectory(dir);
                LaserController first = new LaserController();
                first.OpenParam();
                // With no config.xml in the new directory, the passwords load as their placeholder
                // defaults.
                Assert.Equal("<eng-password>", first.StrPwdEng);
                Assert.Equal("<su-password>", first.StrPwdSu);

                first.PwdEng = "eng-new";
                first.PwdSu = "su-new";
                first.SaveParam();
                // "-new" is part of both new passwords, so neither may appear in the saved file as
                // typed.
                Assert.DoesNotContain("-new", File.ReadAllText("config.xml"));

                LaserController next = new LaserController();
                next.OpenParam();
                // CheckPwd takes the stored form first and the plain text second. The last check
                // makes sure each stored password is bound to its own text.
                Assert.True(LaserController.CheckPwd(next.StrPwdEng, "eng-new"));
                Assert.True(LaserController.CheckPwd(next.StrPwdSu, "su-new"));
                Assert.False(LaserController.CheckPwd(next.StrPwdEng, "su-new"));
                // Passwords that were not changed must come back unchanged.
                Assert.Equal("<internal-password>", next.StrPwdInternal);
                Assert.Equal("<client-password>", next.StrPwdAClinet);
                Assert.Equal("<upgrade-password>", next.StrPwdUpg);
            }
            finally
            {
                // The current directory is restored before the delete, since the temp directory
                // cannot be removed while it is in use.
                Directory.SetCurrentDirectory(old);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FrequencyToBurstHoldsEveryRangeAndNodeThePagesRead()
        {
            XmlDocument doc = new XmlDocument();
            // The XML file is read from the test output directory, so it must be copied there with
            // the build.
            doc.Load(Path.Combine(AppContext.BaseDirectory, "FrequencyToBurst.xml"));

            foreach (string part in new[] { "AMP", "SEED" })
            {
                XmlNodeList ranges = doc.SelectNodes("/FreqToBur/LimitRange/" + part + "/Range");
                // AMP and SEED each need exactly 11 ranges, every one with min not above max.
                Assert.Equal(11, ranges.Count);
                foreach (XmlNode range in ranges)
                {
                    Assert.True(Convert.ToInt32(range.Attributes["min"].Value) <= Convert.ToInt32(range.Attributes["max"].Value));
                }
            }
            //PageSeed 的 Light On 写 1023
            Assert.Equal(1023, Convert.ToInt32(doc.SelectNodes("/FreqToBur/LimitRange/SEED/Range")[8].Attributes["max"].Value));

            // The G-1064-70 node must supply burst-2 frequencies, two Visible flags and three RowV
            // values from 0 to 10.
            Assert.NotEmpty(doc.SelectNodes("/FreqToBur/G-1064-70/Burst[@value='2']/Frequency"));
            Assert.Equal("Visible", doc.SelectSingleNode("/FreqToBur/G-1064-70/LD2SetV").Attributes["value"].Value);
            Assert.Equal("Visible", doc.SelectSingleNode("/FreqToBur/G-1064-70/PrSetV").Attributes["value"].Value);
            XmlNodeList rows = doc.SelectNodes("/FreqToBur/G-1064-70/RowV");
            Assert.Equal(3, rows.Count);
            foreach (XmlNode row in rows)
            {
                Assert.InRange(Convert.ToUInt16(row.Attributes["value"].Value), 0, 10);
            }
        }
    }
}
