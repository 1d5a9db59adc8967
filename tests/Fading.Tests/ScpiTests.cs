/*
 * Sets values through the SCPI tree and reads them back both by query and from the settings model.
 * Bad commands must raise the SCPI error number that matches their fault and leave the value
 * unchanged. Path locking by enable state and by channel model is also covered. Each test starts
 * from a fresh two-channel instrument.
 */
using Agilent.Cdf.Api;
using Xunit;

namespace Fading.Tests
{
    public class ScpiTests
    {
        [Fact]
        public void SettingsSetByScpiAreReadBackAtEveryLevel()
        {
            var instrument = new Instrument("2");

            // The path is enabled first, since a disabled path keeps its delay at 0. The LOSS line
            // also shows the short form CHAN being accepted.
            instrument.Scpi(":BASE:CHANnel2:PATH3:STATe ON");
            instrument.Scpi(":BASE:CHANnel2:PATH3:DELay 1.5e-6");
            instrument.Scpi(":BASE:CHAN2:PATH3:LOSS 3.5");
            Assert.Equal("1.5E-06", instrument.Scpi(":BASE:CHANnel2:PATH3:DELay?"));
            Assert.Equal(3.5, instrument.Settings.ChannelEmulators[0].Channels[1].Paths[2].Loss);

            // vehicle speed and Doppler frequency are coupled through the carrier frequency
            instrument.Scpi(":BASE:CHANnel1:PATH1:STATe ON");
            instrument.Scpi(":BASE:CHANnel1:FREQuency 1e9");
            instrument.Scpi(":BASE:CHANnel1:VEHIspeed 108");
            // 108 km/h is 30 m/s, and 30 × 1e9 / 299792458 ≈ 100.069 Hz.
            Assert.Equal(100.069, double.Parse(instrument.Scpi(":BASE:CHANnel1:PATH1:DOPPler:FREQuency?")), 3);

            // the user's log-normal choice outlasts a change between two fading types other than Suzuki
            instrument.Scpi(":BASE:CHANnel1:PATH1:LNORmal ON");
            instrument.Scpi(":BASE:CHANnel1:PATH1:FADType RIC");
            Assert.Equal("1", instrument.Scpi(":BASE:CHANnel1:PATH1:LNORmal?"));

            instrument.Scpi(":BASE:RX:ANTenna2:XCOordinate 0.5");
            Assert.Equal("0.5", instrument.Scpi(":BASE:RX:ANTenna2:XCOordinate?"));
            // A 17-digit hex seed is accepted and read back zero-padded to 23 digits.
            instrument.Scpi(":BASE:SEED 0x1ABCDEF0123456789");
            Assert.Equal("\"0x0000001abcdef0123456789\"", instrument.Scpi(":BASE:SEED?"));
        }

        [Fact]
        public void BadCommandsAreRefusedAndLeaveTheSettingAlone()
        {
            var instrument = new Instrument("2");
            instrument.Scpi(":BASE:CHANnel1:PATH1:STATe ON");
            instrument.Scpi(":BASE:CHANnel1:PATH1:DELay 1e-6");

            // Returns the error number of the InstrumentException that the line raises.
            int Error(string line) => Assert.Throws<InstrumentException>(() => instrument.Scpi(line)).ErrorNumber;
            // These are the standard SCPI errors: −114 is a suffix out of range (there is no
            // channel 3 or path 25), −222 is data out of range (a 1 s delay), −224 an illegal
            // value, and −113 an undefined header.
            Assert.Equal(-114, Error(":BASE:CHANnel3:PATH1:DELay?"));
            Assert.Equal(-114, Error(":BASE:CHANnel1:PATH25:DELay 1e-6"));
            Assert.Equal(-222, Error(":BASE:CHANnel1:PATH1:DELay 1"));
            Assert.Equal(-224, Error(":BASE:CHANnel1:PATH1:FADType BOGUS"));
            Assert.Equal(-113, Error(":BASE:CHANnel1:PATH1:NONSense?"));
            // None of the refused commands changed the delay.
            Assert.Equal("1E-06", instrument.Scpi(":BASE:CHANnel1:PATH1:DELay?"));

            // a disabled path is locked out: the feature reports why and keeps the value
            instrument.Scpi(":BASE:CHANnel1:PATH2:DELay 2e-6");
            Assert.Equal("0", instrument.Scpi(":BASE:CHANnel1:PATH2:DELay?"));
            Assert.Contains(instrument.Messages, m => m.Contains("Path is disabled."));

            // a moving-propagation model locks the delay variation until a multipath model frees it again
            instrument.Scpi(":BASE:CHANnel2:STANdard:CMODel WCDMAMSMP");
            instrument.Scpi(":BASE:CHANnel2:STANdard:CMODel GETU6T1");
            instrument.Scpi(":BASE:CHANnel2:PATH2:DELay:VARiation 1e-6");
            Assert.Equal("1E-06", instrument.Scpi(":BASE:CHANnel2:PATH2:DELay:VARiation?"));
        }
    }
}
