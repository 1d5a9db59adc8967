/*
 * Loading a SISO and a MIMO emulator must give the expected channel counts and antenna sizes with
 * no messages published, and must register the full SCPI command tree.
 */
using System.Linq;
using Xunit;

namespace Fading.Tests
{
    public class StartupTests
    {
        [Fact]
        public void LoadingTheFeatureSetsUpTheEmulatorsAndRegistersTheScpiTree()
        {
            // Layout "2" gives two channels. "2x2" gives 2 Rx × 2 Tx antennas and four channels.
            var instrument = new Instrument("2", "2x2");

            var emulators = instrument.Settings.ChannelEmulators;
            Assert.Equal(2, emulators.Length);
            Assert.Equal(2, emulators[0].Channels.Length);
            Assert.False(emulators[0].IsConfigurationMIMO);
            Assert.Equal(4, emulators[1].Channels.Length);
            Assert.True(emulators[1].IsConfigurationMIMO);
            Assert.Equal(2, emulators[1].AntennaConfiguration.NumberOfRxAntennas);
            Assert.Equal(2, emulators[1].AntennaConfiguration.NumberOfTxAntennas);
            Assert.Empty(instrument.Messages);

            var commands = instrument.Engine.ListCommands(all: true).ToList();
            // The exact count pins the whole tree, so adding or removing any command changes it.
            Assert.Equal(162, commands.Count);
            Assert.Contains(commands, c => c.StartsWith(":BASE:CHANnel<n>:PATH<n>:DELay[?]"));
            Assert.Equal("2", instrument.Scpi(":BASE:COUNt?"));
        }
    }
}
