/*
 * Integration tests that drive an Instrument through SCPI. They check that a dynamic fading file
 * loads into one table per channel, that play downloads those tables to the data generator and
 * follows a recalled file name, and that bad files raise errors, post a not-started message and
 * leave no table. Load enables both paths of two channels, names the file and then turns dynamic
 * fading on.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.SS.Hardware.Component;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Platform.Common.Procedure;
using Agilent.WelvoTix.Platform.Hardware;
using Xunit;

namespace Fading.Tests
{
    public class DynamicFadingTests
    {
        /// <summary>
        /// The example file is read from a Data folder beside the test binaries.
        /// </summary>
        private static readonly string s_example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "dynamic-fading.txt");

        private static Instrument Load(string file)
        {
            // Layout "2" gives one emulator with two SISO channels, the same as the host's
            // default.
            var instrument = new Instrument("2");
            for (int c = 1; c <= 2; c++)
                for (int p = 1; p <= 2; p++)
                    instrument.Scpi($":BASE:CHANnel{c}:PATH{p}:STATe ON");
            instrument.Scpi($":BASE:DYNamic:FILE \"{file}\"");
            instrument.Scpi(":BASE:DYNamic ON");
            return instrument;
        }

        [Fact]
        public void AllLoadParsesTheFileIntoOneTablePerChannel()
        {
            var instrument = Load(s_example);
            // ALL:LOAD parses the named file; the parsed tables appear in RtAppSettings.
            instrument.Scpi(":BASE:ALL:LOAD");

            FadingChannelSettings[] channels = instrument.Feature.Application.Settings.RtAppSettings.ChannelEmulators[0].Channels;
            DynamicFadingTable first = channels[0].DynamicFadingTable, second = channels[1].DynamicFadingTable;
            Assert.Equal(new[] { 0.5, 0.5, 1.0 }, first.GetDwellTimes());
            Assert.Equal(new[] { 0.25, 0.25 }, second.GetDwellTimes());
            Assert.Equal(2e-6, first.GetDelay(1, 1));
            Assert.Equal(9.0, first.GetLoss(2, 1));
            // 40 km/h divided by 3.6 is about 11.11 m/s.
            Assert.Equal(40 / 3.6, second.GetSpeed(1, 0), 9);
            Assert.Contains(instrument.Messages, m => m.Contains("emulator 1: Completed"));
        }

        [Fact]
        public void PlayDownloadsTheTablesToTheDataGenerator()
        {
            // Real-hardware mode is switched on for this test only and restored in finally, so
            // other tests see the default.
            HwBoard.DefaultRealHW = true;
            try
            {
                var instrument = Load(s_example);
                FadingHost.Program.Play(instrument.Feature);

                var dsp = (FadingDataGeneratorApplication)HwDeviceTable.GetWaveformAppDevice(0).RealtimeDSP.Dsp.Application;
                Assert.Equal(3, dsp.GetDynamicFadingTable(0).Count);
                Assert.Equal(2, dsp.GetDynamicFadingTable(1).Count);

                // a recalled setup that names a file downloads that file again on play, not the one played last
                var saved = new MemoryStream();
                instrument.Feature.Application.Save(saved, new BinaryFormatter());
                string other = Path.Combine(Path.GetTempPath(), "other-dynamic-fading.txt");
                // This file has one row per channel, so after playing it table 0 holds a single
                // row.
                File.WriteAllText(other, "*Columns Loss\n*Channel Paths 2\n1.0, 0, 0\n*Channel Paths 2\n1.0, 0, 0\n");
                instrument.Scpi($":BASE:DYNamic:FILE \"{other}\"");
                FadingHost.Program.Play(instrument.Feature);
                Assert.Single(dsp.GetDynamicFadingTable(0));
                // Returns the feature to Configured before recalling, as a stop would.
                instrument.Feature.SetSystemState(SystemState.Configured);
                saved.Position = 0;
                instrument.Feature.Application.Recall(saved, new BinaryFormatter());
                FadingHost.Program.Play(instrument.Feature);
                // Back to three rows, so play loaded the file named in the recalled settings.
                Assert.Equal(3, dsp.GetDynamicFadingTable(0).Count);
            }
            finally
            {
                HwBoard.DefaultRealHW = false;
            }
        }

        [Theory]
        [InlineData("*Columns Delay, Loss\n*Channel Paths 2\n0.5, 0, 0, 1e-6\n", "on line 3")]
        [InlineData("*Columns Delay, Gain\n*Channel Paths 1\n0.5, 0, 0\n", "Columns directive of dynamic fading file on line 1")]
        [InlineData("*Columns Loss\n*Channel Paths 1\n5000, 3\n", "Dwell time out of range")]
        [InlineData(null, "missing.txt")]
        public void BadFilesAreReportedAndNotApplied(string text, string reason)
        {
            // With null text the file is deleted, so loading reports a missing file.
            string file = Path.Combine(Path.GetTempPath(), text == null ? "missing.txt" : "bad-dynamic-fading.txt");
            if (text != null)
                File.WriteAllText(file, text);
            else
                File.Delete(file);
            var instrument = Load(file);

            Exception error = Assert.ThrowsAny<Exception>(() => instrument.Scpi(":BASE:ALL:LOAD"));
            // The error comes wrapped, and the reason is checked in its inner exception's message.
            Assert.Contains(reason, error.InnerException.Message);
            Assert.Contains(instrument.Messages, m => m.Contains("emulator 1: Not Started"));
            // A failed load leaves the first channel's table null.
            Assert.Null(instrument.Feature.Application.Settings.RtAppSettings.ChannelEmulators[0].Channels[0].DynamicFadingTable);
        }
    }
}
