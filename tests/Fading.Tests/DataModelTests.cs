/*
 * Unit tests for the fading data model. They check how dynamic fading table rows are prepared for
 * a channel, how path gains depend on fading type, K-factor, Doppler and enable, and that
 * two-emulator settings survive a binary round trip. Channel builds channel settings with every
 * path indexed and enabled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Platform.Common;
using Xunit;

namespace Fading.Tests
{
    public class DataModelTests
    {
        /// <summary>
        /// Converts km/h to m/s: 72 km/h × 1000/3600 = 20 m/s.
        /// </summary>
        private const double KmphToMps = 1000.0 / 3600.0;
        /// <summary>
        /// Used for the expected Doppler shift, speed × carrier frequency / c.
        /// </summary>
        private const double SpeedOfLight = 299792458.0;

        private static FadingChannelSettings Channel(int paths, double carrierFrequency)
        {
            var channel = new FadingChannelSettings(paths, 1, 1, 1, 1) { CarrierFrequency = carrierFrequency };
            for (int i = 0; i < paths; i++)
            {
                channel.Paths[i].Index = i;
                channel.Paths[i].Enabled = true;
            }
            return channel;
        }

        [Fact]
        public void DynamicFadingTableRowsArePreparedForTheHardware()
        {
            var channel = Channel(2, 1e9);
            channel.Paths[0].FadingType = FadingType.Rayleigh;
            channel.Paths[1].FadingType = FadingType.Rician;
            channel.Paths[1].RicianKFactor = 0.0;
            // Gives the order of each path's values in an AddRow call: delay, loss, then speed.
            var order = new List<DynamicFadingParameters> { DynamicFadingParameters.Delay, DynamicFadingParameters.Loss, DynamicFadingParameters.Speed };

            var table = new DynamicFadingTable();
            // A dwell time of 0.5 s for 2 paths, then three values per path: path 0 has delay 1e-6
            // s, loss 0, speed 36 km/h; path 1 has 2e-6 s, 6, 72 km/h.
            table.AddRow(0.5, 2, order, 1e-6, 0.0, 36.0, 2e-6, 6.0, 72.0);
            table.AddRow(0.25, 2, order, 3e-6, 0.0, 36.0, 4e-6, 0.0, 72.0);
            table.PrepareForPtbRequest(channel);

            Assert.Equal(2, table.Count);
            Assert.Equal(new[] { 0.5, 0.25 }, table.GetDwellTimes());
            Assert.Equal(2e-6, table.GetDelay(0, 1));
            Assert.Equal(4e-6, table.GetDelay(1, 1));
            Assert.Equal(6.0, table.GetLoss(0, 1));
            Assert.Equal(72.0 * KmphToMps, table.GetSpeed(0, 1), 9);
            // 36 km/h is 10 m/s, and at 1 GHz that gives 10 × 1e9 / 299792458 ≈ 33.36 Hz of
            // Doppler.
            Assert.Equal(36.0 * KmphToMps * 1e9 / SpeedOfLight, table.GetDopplerFrequency(0, 0), 6);

            // Row 2: equal losses; Rayleigh path all NLOS, Rician K = 0 dB splits evenly, total power 1.
            double[] los = table.GetLosGains(1), nlos = table.GetNlosGains(1);
            Assert.Equal(0.0, los[0]);
            // The Rayleigh path takes half the unit power with no line of sight, so its amplitude
            // is sqrt(0.5).
            Assert.Equal(Math.Sqrt(0.5), nlos[0], 9);
            // A K of 0 dB splits the Rician path's 0.5 power evenly, 0.25 each, so both amplitudes
            // are 0.5.
            Assert.Equal(0.5, los[1], 9);
            Assert.Equal(0.5, nlos[1], 9);
            // Reading a row past the end returns NaN instead of throwing.
            Assert.True(double.IsNaN(table.GetLoss(2, 0)));

            // Two paths in this order need six values, so a row with only two throws.
            Assert.Throws<ArgumentException>(() => table.AddRow(0.1, 2, order, 1e-6, 0.0));
        }

        [Fact]
        public void PathGainsFollowFadingTypeKFactorAndEnable()
        {
            var enabled = new[] { true, true, true, false };
            var types = new[] { FadingType.Rayleigh, FadingType.Rician, FadingType.Rayleigh, FadingType.Rayleigh };
            var k = new[] { 0.0, 10.0, 0.0, 0.0 };
            var losses = new[] { 0.0, 0.0, 0.0, 0.0 };
            var doppler = new[] { 50.0, 50.0, 0.0, 50.0 };
            var losGains = new double[4];
            var nlosGains = new double[4];

            FadingSettingsPhysicsExtensions.CalculatePathGains(enabled, types, k, losses, doppler, losGains, nlosGains, 4);

            // The three enabled paths share unit power, so each gets amplitude 1/sqrt(3).
            double norm = 1.0 / Math.Sqrt(3.0);
            Assert.Equal(0.0, losGains[0]);
            Assert.Equal(norm, nlosGains[0], 9);
            // K = 10 dB is a line-of-sight to scattered power ratio of 10, while the path's total
            // power stays 1/3.
            Assert.Equal(10.0, Math.Pow(losGains[1] / nlosGains[1], 2), 9);
            Assert.Equal(norm * norm, losGains[1] * losGains[1] + nlosGains[1] * nlosGains[1], 9);
            // no Doppler: static, all line of sight
            Assert.Equal(norm, losGains[2], 9);
            Assert.Equal(0.0, nlosGains[2]);
            // disabled: no power
            Assert.Equal(0.0, losGains[3]);
            Assert.Equal(0.0, nlosGains[3]);
        }

        [Fact]
        public void SettingsOfTwoEmulatorsSurviveBinarySerialization()
        {
            // The settings set below sit at different depths (path, channel, emulator, antenna,
            // top level), so a field lost in serialization at any depth fails the test.
            var settings = new FadingSettings(new[] { 2, 1 }, new[] { 2, 1 }, new[] { 1, 1 }, 3, 2);
            settings.ChannelEmulators[0].Channels[1].Paths[2].Delay = 1.5e-6;
            settings.ChannelEmulators[0].Channels[1].Paths[2].FadingType = FadingType.Rician;
            settings.ChannelEmulators[1].Channels[0].CarrierFrequency = 2.4e9;
            settings.ChannelEmulators[1].DynamicFadingFile = "scenario.txt";
            settings.ChannelEmulators[0].AntennaConfiguration.RxAntennas[1].XCoordinate = 0.5;
            settings.OverflowAvoidanceManualOverrideMode = ManualOverrideMode.ManualOverride;
            settings.PathBandwidth = 80E6;
            settings.PathMaxDelay = 0.004;

            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, settings);
            // Rewinds the stream so deserialization starts at the first byte written.
            stream.Position = 0;
            var recalled = (FadingSettings)formatter.Deserialize(stream);

            Assert.Equal(2, recalled.ChannelEmulators.Length);
            Assert.Equal(2, recalled.ChannelEmulators[0].Channels.Length);
            Assert.Equal(1.5e-6, recalled.ChannelEmulators[0].Channels[1].Paths[2].Delay);
            Assert.Equal(FadingType.Rician, recalled.ChannelEmulators[0].Channels[1].Paths[2].FadingType);
            Assert.Equal(2.4e9, recalled.ChannelEmulators[1].Channels[0].CarrierFrequency);
            Assert.Equal("scenario.txt", recalled.ChannelEmulators[1].DynamicFadingFile);
            Assert.Equal(0.5, recalled.ChannelEmulators[0].AntennaConfiguration.RxAntennas[1].XCoordinate);
            Assert.Equal(ManualOverrideMode.ManualOverride, recalled.OverflowAvoidanceManualOverrideMode);
            Assert.Equal(80E6, recalled.PathBandwidth);
            Assert.Equal(0.004, recalled.PathMaxDelay);
        }
    }
}
