/*
 * Drives a fading hardware block by writing named register bitfields, and optionally drives a
 * Feldspar component fed by the same sample-rate settings. Initialize stores the node
 * configuration and the emulator/channel index pairs, clears the per-path pass-through table and
 * disables the fader. It also builds one or two baseband signals and configures Feldspar. Apply
 * checks each mapped channel, picks paths-per-branch and the multiplier sample rate when the
 * system is not running, and reprograms the interpolator and pass-through delays. Enable uses the
 * paths-per-branch value last set by Initialize or Apply, re-runs the Feldspar setup and releases
 * resets in order; Disable stops the fader and puts the resets back.
 */
namespace Agilent.WelvoTix.Apps.Fading.Hardware
{
    using Agilent.WelvoTix.Apps.Fading.Common;
    using Agilent.WelvoTix.Platform.Common;
    using Agilent.WelvoTix.Platform.Common.Properties;
    using Agilent.WelvoTix.Platform.DeviceDrivers;
    using Agilent.WelvoTix.Platform.Hardware;
    using Agilent.WelvoTix.Platform.Hardware.Feldspar;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    internal sealed class FadingEngine : IFadingEngine
    {
        /// <summary>
        /// MinSamplePeriod is the reciprocal of MaxSampleRate, so multiplying a rate by it gives
        /// that rate as a fraction of 200 MHz.
        /// </summary>
        private const double MaxSampleRate = 200e6;
        private const double MinSamplePeriod = 5e-9;

        internal const int BRANCH_COUNT = 6;
        internal const int MAX_PATHS_PER_BRANCH = 16;
        /// <summary>
        /// 6 branches times 16 paths gives 96, the number of per-path PCI control entries cleared
        /// in Initialize and the size of passThruGains.
        /// </summary>
        internal const int MAX_PATHS = BRANCH_COUNT * MAX_PATHS_PER_BRANCH;

        /// <summary>
        /// Each bitfield is looked up once by name in the constructor; every hardware write in this
        /// class is an assignment to one of these Value properties.
        /// </summary>
        private readonly Bitfield INTERP_GAIN;
        private readonly Bitfield ACCUM_GAIN_CHA;
        private readonly Bitfield ACCUM_GAIN_CHB;
        private readonly Bitfield F;
        private readonly Bitfield FADER_CTRL1;
        private readonly Bitfield FADER_CTRL1_RESET_FADER;
        private readonly Bitfield FADER_CTRL1_RESET_TSRX;
        private readonly Bitfield FADER_CTRL1_PPB;
        private readonly Bitfield FADER_CTRL1_RUN_FADER;
        private readonly Bitfield FADER_CTRL1_BYPASS_FADER;
        private readonly Bitfield FADER_CTRL1_BYPASS_FELDSPAR;
        private readonly Bitfield FADER_CTRL1_NO_INITIALIZATION;
        private readonly Bitfield FADER_CTRL1_PCI_DELAY_OVERRIDE_CHA;
        private readonly Bitfield FADER_CTRL1_PCI_COEFF_OVERRIDE_CHA;
        private readonly Bitfield FADER_CTRL1_PCI_DELAY_OVERRIDE_CHB;
        private readonly Bitfield FADER_CTRL1_PCI_COEFF_OVERRIDE_CHB;
        private readonly Bitfield FADER_CTRL1_DUAL_IN;
        private readonly Bitfield FADER_CTRL1_DUAL_OUT;
        private readonly Bitfield TS1_RX_FIFO_AF;
        private readonly Bitfield INITIALIZATION_DONE;
        private readonly Bitfield FELD_TRIG;
        private readonly Bitfield FELD_MARK0;
        private readonly Bitfield FELD_MARK1;
        private readonly Bitfield FELD_MRK_DELAY;
        private readonly Bitfield FELD_MRK_DNSAMP;
        private readonly Bitfield FELD_DATA_FIFO_RST;
        private readonly Bitfield PCI_CTRL_PATH;
        private readonly Bitfield PCI_CTRL_GAIN;
        private readonly Bitfield PCI_CTRL_DELAY;
        private readonly Bitfield MARKER_ENABLE;
        private readonly IDictionary<string, Bitfield> registerMap;
        private readonly FeldsparComponent feldspar;
        private readonly FeldsparDriver feldsparDriver;
        private readonly FeldsparSetup feldsparSetup;

        private BasebandModSpec basebandModSpec;
        private SignalSpec[] signalSpecArray;
        private FadingNodeConfig fadingNodeConfig;
        private int[] emulatorIndices;
        private int[] channelIndices;

        /// <summary>
        /// These defaults are restored by Initialize. Apply later sets inputSampleRate from the
        /// first mapped channel, and sets multiplierSampleRate to 200 MHz divided by
        /// paths-per-branch.
        /// </summary>
        private double inputSampleRate = MaxSampleRate;
        private double multiplierSampleRate = MaxSampleRate;
        private int pathsPerBranch = 1;

        /// <summary>
        /// Caches the last gain written per path so SetChannelMode can restore it when a channel
        /// returns to PassThru after a zero gain was written.
        /// </summary>
        private readonly uint[] passThruGains = new uint[MAX_PATHS];

        public double MultiplierSampleRate => multiplierSampleRate;

        /// <summary>
        /// The map must hold every key read below, or the indexer throws. When feldspar is null,
        /// driver and setup stay null and SetupFeldspar returns without doing anything.
        /// </summary>
        internal FadingEngine(IDictionary<string, Bitfield> registerMap, FeldsparComponent feldspar)
        {
            this.registerMap = registerMap;
            this.feldspar = feldspar;

            if (feldspar != null)
            {
                this.feldsparDriver = feldspar.Driver;
                this.feldsparSetup = feldspar.Setup;

                feldsparSetup.HwSetupUseModel = HwSetupUseModel.UseModelWithoutRecalc;

                // Initialize overwrites this flag once it knows how many signals the configuration
                // needs.
                feldspar.Config.ChannelAMultiplierIsBeforeFeldspar = true;
                feldspar.Config.AlwaysUseDefaultOutputFilter = false;
            }

            INTERP_GAIN = registerMap["INTERP_GAIN"];
            ACCUM_GAIN_CHA = registerMap["ACCUM_GAIN_CHA"];
            ACCUM_GAIN_CHB = registerMap["ACCUM_GAIN_CHB"];
            F = registerMap["F"];
            FADER_CTRL1 = registerMap["FADER_CTRL1"];
            FADER_CTRL1_RESET_FADER = registerMap["FADER_CTRL1.RESET_FADER"];
            FADER_CTRL1_RESET_TSRX = registerMap["FADER_CTRL1.RESET_TSRX"];
            FADER_CTRL1_PPB = registerMap["FADER_CTRL1.PPB"];
            FADER_CTRL1_RUN_FADER = registerMap["FADER_CTRL1.RUN_FADER"];
            FADER_CTRL1_BYPASS_FADER = registerMap["FADER_CTRL1.BYPASS_FADER"];
            FADER_CTRL1_BYPASS_FELDSPAR = registerMap["FADER_CTRL1.BYPASS_FELDSPAR"];
            FADER_CTRL1_NO_INITIALIZATION = registerMap["FADER_CTRL1.NO_INITIALIZATION"];
            FADER_CTRL1_PCI_DELAY_OVERRIDE_CHA = registerMap["FADER_CTRL1.PCI_DELAY_OVERRIDE_CHA"];
            FADER_CTRL1_PCI_COEFF_OVERRIDE_CHA = registerMap["FADER_CTRL1.PCI_COEFF_OVERRIDE_CHA"];
            FADER_CTRL1_PCI_DELAY_OVERRIDE_CHB = registerMap["FADER_CTRL1.PCI_DELAY_OVERRIDE_CHB"];
            FADER_CTRL1_PCI_COEFF_OVERRIDE_CHB = registerMap["FADER_CTRL1.PCI_COEFF_OVERRIDE_CHB"];
            FADER_CTRL1_DUAL_IN = registerMap["FADER_CTRL1.DUAL_IN"];
            FADER_CTRL1_DUAL_OUT = registerMap["FADER_CTRL1.DUAL_OUT"];
            TS1_RX_FIFO_AF  = registerMap["STATUS.TS1_RX_FIFO_AF"];
            INITIALIZATION_DONE = registerMap["STATUS.INITIALIZATION_DONE"];
            PCI_CTRL_PATH = registerMap["PCI_CTRL_PATH"];
            PCI_CTRL_GAIN = registerMap["PCI_CTRL_GAIN"];
            PCI_CTRL_DELAY = registerMap["PCI_CTRL_DELAY"];
            MARKER_ENABLE = registerMap["MARKER_ENABLE"];
            FELD_TRIG = registerMap["FELD_TRIG"];
            FELD_MARK0 = registerMap["FELD_MARK0"];
            FELD_MARK1 = registerMap["FELD_MARK1"];
            FELD_MRK_DELAY = registerMap["FELD_MRK_DELAY"];
            FELD_MRK_DNSAMP = registerMap["GASKET_CTRL.FELD_MRK_DNSAMP"];
            FELD_DATA_FIFO_RST = registerMap["GASKET_CTRL.FELD_DATA_FIFO_RST"];
        }

        public void Initialize(
            FadingNodeConfig fadingNodeConfig,
            int[] emulatorIndices,
            int[] channelIndices)
        {
            this.fadingNodeConfig = fadingNodeConfig;
            this.emulatorIndices = emulatorIndices;
            this.channelIndices = channelIndices;

            inputSampleRate = MaxSampleRate;
            multiplierSampleRate = MaxSampleRate;
            pathsPerBranch = 1;

            // PCI_CTRL_PATH selects which entry the next gain and delay writes land on, so it must
            // be written first. 0x400 is two samples in the 1/512-sample units used by
            // SetPassThruDelay.
            for (int i = 0; i < MAX_PATHS; i++)
            {
                this.PCI_CTRL_PATH.Value = (ulong)i;

                this.PCI_CTRL_GAIN.Value = 0;
                this.PCI_CTRL_DELAY.Value = 0x400;
            }

            // Leaves the path selector on entry 0 after the sweep.
            this.PCI_CTRL_PATH.Value = 0;

            // Marker enable defaults to channel 0, and the fader is held stopped and in reset
            // before it is reconfigured.
            SetMasterChannel(0);
            Disable();

            // One signal is always present. The two configurations that set DUAL_IN add a second
            // signal, so the signal count follows the dual-input bit.
            this.basebandModSpec = new BasebandModSpec(SignalMixingType.COMPLEX_SIGNAL_MIXING);
            this.basebandModSpec.addSignal();

            switch (fadingNodeConfig)
            {
                case FadingNodeConfig.SISO_x1:
                    this.FADER_CTRL1_DUAL_IN.Value = 0;
                    this.FADER_CTRL1_DUAL_OUT.Value = 0;
                    break;
                case FadingNodeConfig.MIMO_2x1:
                    this.FADER_CTRL1_DUAL_IN.Value = 1;
                    this.FADER_CTRL1_DUAL_OUT.Value = 0;
                    this.basebandModSpec.addSignal();
                    break;
                case FadingNodeConfig.MIMO_1x2:
                    this.FADER_CTRL1_DUAL_IN.Value = 0;
                    this.FADER_CTRL1_DUAL_OUT.Value = 1;
                    break;
                case FadingNodeConfig.SISO_x2:
                    this.FADER_CTRL1_DUAL_IN.Value = 1;
                    this.FADER_CTRL1_DUAL_OUT.Value = 1;
                    this.basebandModSpec.addSignal();
                    break;
                default:
                    throw new WelvoTixMessage(CommonCustomErrors.UnknownError, "Invalid fading node configuration.");
            }

            this.signalSpecArray = new SignalSpec[this.basebandModSpec.NumSignals];

            for (int i = 0; i < this.signalSpecArray.Length; i++)
            {
                SignalSpec signalSpec = this.basebandModSpec.Signal[i];

                // These rates are placeholders at 200 MHz; SetupFeldspar overwrites input and
                // output rates with normalized ratios before each Feldspar setup.
                signalSpec.setInputSettings(
                    MaxSampleRate,
                    -1,
                    null,
                    0,
                    null,
                    false,
                    1.0,
                    0.0,
                    1.0);
                signalSpec.setOutputSettings(MaxSampleRate);

                this.signalSpecArray[i] = signalSpec;
            }

            if (this.feldspar != null)
            {
                // The channel A multiplier is placed before Feldspar only when there is a single
                // signal.
                this.feldspar.Config.ChannelAMultiplierIsBeforeFeldspar = this.signalSpecArray.Length < 2;
            }

            SetupFeldspar();
        }

        /// <summary>
        /// Rounds a requested path count up to the capacity the hardware will use in SISO_x1. For
        /// example, 7 paths gives 2 per branch, which is 12.
        /// </summary>
        internal static int GetRuntimeMappedPathsCountCeiling(int mappedPathsCount)
        {
            return GetPathsPerBranch(mappedPathsCount, FadingNodeConfig.SISO_x1) * BRANCH_COUNT;
        }

        /// <summary>
        /// For example, 20 paths in a dual configuration gives ceil(20/6)=4, doubled to 8, so the
        /// bandwidth is 160e6/8 = 20e6.
        /// </summary>
        internal static double GetFaderBandwidth(int mappedPathsCount, FadingNodeConfig fadingNodeConfig)
        {
            int pathsPerBranch = GetPathsPerBranch(mappedPathsCount, fadingNodeConfig);

            return 160e6 / pathsPerBranch;
        }

        /// <summary>
        /// Paths-per-branch is always computed as for SISO_x1 here, so the configuration argument
        /// does not change the result. For example, 13 paths gives 3, rounded up to 4, which yields
        /// 0.01.
        /// </summary>
        internal static double GetMaxPathDelay(int mappedPathsCount, FadingNodeConfig fadingNodeConfig)
        {
            const double DelayPerPath = 0.0025;

            int pathsPerBranch = GetPathsPerBranch(mappedPathsCount, FadingNodeConfig.SISO_x1);
            return DelayPerPath * pathsPerBranch;
        }

        /// <summary>
        /// Spreads the paths over 6 branches with ceiling division, doubles the result for every
        /// configuration except SISO_x1, caps it at 16 and rounds it up to a power of two. A zero
        /// or negative count is treated as one path, so the result is always 1, 2, 4, 8 or 16.
        /// </summary>
        private static int GetPathsPerBranch(int mappedPathsCount, FadingNodeConfig fadingNodeConfig)
        {
            int paths = Math.Max(1, mappedPathsCount);

            int minPathsPerBranch = (paths + BRANCH_COUNT - 1) / BRANCH_COUNT;

            if (fadingNodeConfig != FadingNodeConfig.SISO_x1)
            {
                minPathsPerBranch = minPathsPerBranch << 1;
            }

            minPathsPerBranch = Math.Min(minPathsPerBranch, MAX_PATHS_PER_BRANCH);

            // Round up to next power of 2
            minPathsPerBranch--;
            // Two shift steps are enough because the value is at most 15 after the decrement. For
            // example, 5 becomes 4 (100), then 110, then 111, and the increment gives 8.
            minPathsPerBranch |= minPathsPerBranch >> 1;
            minPathsPerBranch |= minPathsPerBranch >> 2;
            minPathsPerBranch++;

            return minPathsPerBranch;
        }

        /// <summary>
        /// Stops the fader first, then holds the Feldspar data FIFO, fader and TSRX resets. Enable
        /// releases these in the reverse order.
        /// </summary>
        public void Disable()
        {
            this.FADER_CTRL1_RUN_FADER.Value = 0;
            this.FELD_DATA_FIFO_RST.Value = 1;

            this.FADER_CTRL1_RESET_FADER.Value = 1;
            this.FADER_CTRL1_RESET_TSRX.Value = 1;

            ClearFeldsparMarksAndAccumulators();
        }

        /// <summary>
        /// Scales the gain to a 15-bit fraction, so 0.5 becomes 16383. The value is cached before
        /// it is written so a later mode switch can restore it.
        /// </summary>
        public void SetPassThruGain(double gain, int pathIndex)
        {
            uint pciControl = (uint)(gain * 0x7fff);

            this.passThruGains[pathIndex] = pciControl;

            this.PCI_CTRL_PATH.Value = (ulong)pathIndex;
            this.PCI_CTRL_GAIN.Value = pciControl;
        }

        /// <summary>
        /// The delay is converted to samples at the current multiplier rate and written in
        /// 1/512-sample units. With 1 path per branch (200 MHz), 10 ns gives 2 samples, which is
        /// 0x400. Apply calls this after updating the rate.
        /// </summary>
        private void SetPassThruDelay(double delay, int pathIndex)
        {
            double samples = this.multiplierSampleRate * delay;

            this.PCI_CTRL_PATH.Value = (ulong)pathIndex;
            this.PCI_CTRL_DELAY.Value = (ulong)(samples * 0x200);
        }

        /// <summary>
        /// The index selects the PCI path entry and picks channel A (0) or B (1) for the override
        /// bits. For any other index, only the gain is written. Normal mode clears the overrides
        /// but leaves the gain as it is.
        /// </summary>
        public void SetChannelMode(FadingSISOChannelMode mode, int channelIndex)
        {
            if (mode != FadingSISOChannelMode.Normal)
            {
                this.PCI_CTRL_PATH.Value = (ulong)channelIndex;

                bool passThru = mode == FadingSISOChannelMode.PassThru;
                // A mode that is neither Normal nor PassThru writes zero gain. The cached
                // pass-through gain stays untouched so it can be restored later.
                this.PCI_CTRL_GAIN.Value = passThru ? this.passThruGains[channelIndex] : 0;

                switch (channelIndex)
                {
                    case 0:
                        this.FADER_CTRL1_PCI_COEFF_OVERRIDE_CHA.Value = 1;
                        this.FADER_CTRL1_PCI_DELAY_OVERRIDE_CHA.Value = 1;
                        break;
                    case 1:
                        this.FADER_CTRL1_PCI_COEFF_OVERRIDE_CHB.Value = 1;
                        this.FADER_CTRL1_PCI_DELAY_OVERRIDE_CHB.Value = 1;
                        break;
                }
            }
            else
            {
                switch (channelIndex)
                {
                    case 0:
                        this.FADER_CTRL1_PCI_COEFF_OVERRIDE_CHA.Value = 0;
                        this.FADER_CTRL1_PCI_DELAY_OVERRIDE_CHA.Value = 0;
                        break;
                    case 1:
                        this.FADER_CTRL1_PCI_COEFF_OVERRIDE_CHB.Value = 0;
                        this.FADER_CTRL1_PCI_DELAY_OVERRIDE_CHB.Value = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Channel 0 enables the low marker nibble and channel 1 the high nibble; any other index
        /// throws.
        /// </summary>
        public void SetMasterChannel(int channelIndex)
        {
            switch (channelIndex)
            {
                case 0:
                    this.MARKER_ENABLE.Value = 0xF;
                    break;
                case 1:
                    this.MARKER_ENABLE.Value = 0xF0;
                    break;
                default:
                    throw new WelvoTixMessage(CommonCustomErrors.UnknownError, "Invalid master channel index.", default(MessageType), new ArgumentOutOfRangeException("channelIndex:" + channelIndex, "Value must be in the range [0, 1]."));
            }
        }

        /// <summary>
        /// emulatorIndices[i] and channelIndices[i] form a pair that locates one channel. Its
        /// position i, not channelIndex, is what SetChannelMode and SetPassThruDelay receive. Every
        /// mapped channel must share the first channel's input sample rate.
        /// </summary>
        public int Apply(FadingSettings fadingSettings)
        {
            bool isRunning = fadingSettings.SystemIsRunning;

            FadingChannelEmulatorSettings[] emulators = fadingSettings.ChannelEmulators;

            int activeChannelCount = this.channelIndices.Length;
            // Starts at 1 so an empty path list still gets one path per branch.
            int pathsCountMax = 1;

            for (int i = 0; i < this.channelIndices.Length; i++)
            {
                int emulatorIndex = this.emulatorIndices[i];
                FadingChannelEmulatorSettings emulator = emulators[emulatorIndex];
                int channelIndex = this.channelIndices[i];
                FadingChannelSettings channel = emulator.Channels[channelIndex];
                FadingPathSettings[] paths = channel.Paths;

                pathsCountMax = Math.Max(pathsCountMax, paths.Length);

                if (i == 0)
                {
                    this.inputSampleRate = channel.InputSampleRate;
                }
                else if (channel.InputSampleRate != this.inputSampleRate)
                {
                    throw new WelvoTixMessage(CommonCustomErrors.UnknownError, "Input sample rate mismatch.");
                }

                SetChannelMode(channel.Mode, i);
            }

            int pathsPerBranch = GetPathsPerBranch(
                pathsCountMax,
                this.fadingNodeConfig);

            if (pathsPerBranch > MAX_PATHS_PER_BRANCH)
            {
                throw new WelvoTixMessage(
                    CommonCustomErrors.UnknownError,
                    string.Format("PPB value must be less than or equal to {0}.", MAX_PATHS_PER_BRANCH));
            }

            // While running, the capacity chosen at arm time can only be reused, never grown. A
            // smaller request keeps the old value, so the returned count reflects arm-time
            // capacity.
            if (isRunning)
            {
                if (pathsPerBranch > this.pathsPerBranch)
                {
                    string message = string.Format("Run-time max paths count {0} exceeds arm-time max paths count of {1}. Perform Stop to enable more paths.", pathsPerBranch * BRANCH_COUNT, this.pathsPerBranch * BRANCH_COUNT);
                    throw new WelvoTixMessage(
                        CommonCustomErrors.UnknownError,
                        message);
                }
            }
            else
            {
                this.pathsPerBranch = pathsPerBranch;
                // For example, 4 paths per branch gives a 50 MHz multiplier rate. The interpolator
                // is reprogrammed from this rate.
                this.multiplierSampleRate = MaxSampleRate / this.pathsPerBranch;
                SetupMultipathInterpolator();
            }

            double latencyAdjustment = fadingSettings.LatencyAdjustment;

            // The delays are written after the multiplier rate is updated, because their sample
            // count depends on it.
            for (int i = 0; i < activeChannelCount; i++)
            {
                SetPassThruDelay(latencyAdjustment, i);
            }

            return this.pathsPerBranch * BRANCH_COUNT;
        }

        public void SetAccumulatorGain(double value, int channelIndex)
        {
            if (double.IsNaN(value))
            {
                throw new ArgumentException("NaN is not valid.", "value");
            }

            // Reinterprets the value as float bits and builds a custom 5-bit exponent above bit 20
            // and a 17-bit mantissa field. Masking with 255 drops the sign bit, so -2.0 is encoded
            // like 2.0.
            int bits = BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0);

            // For example, 1.0 has biased exponent 127, giving exp 16 and mant 8388608>>6 =
            // 131072. That value overflows the field, so the next block turns it into mant 0 and
            // exp 17.
            int exp = 143 - ((bits >> 23) & 255);
            int mant = (8388608 - (bits & 8388607)) >> 6;

            if (mant == 131072)
            {
                mant = 0;
                exp = exp + 1;
            }

            // Small values, including zero, push exp past 31 and get the largest code. Values of
            // 2^17 or more, and infinity, make exp negative and give zero fields.
            if (exp > 31)
            {
                exp = 31;
                mant = 131071;
            }
            else if (exp < 0)
            {
                exp = 0;
                mant = 0;
            }

            switch (channelIndex)
            {
                case 0:
                    this.ACCUM_GAIN_CHA.Value = (ulong)((exp << 20) | mant);
                    break;
                case 1:
                    this.ACCUM_GAIN_CHB.Value = (ulong)((exp << 20) | mant);
                    break;
                default:
                    throw new WelvoTixMessage(CommonCustomErrors.UnknownError, "Invalid channel index.");
            }
        }

        /// <summary>
        /// sampleRateFactor equals the input rate divided by the multiplier rate. For example, 4
        /// paths per branch at 100 MHz input gives 4*0.5 = 2.0, and Feldspar is set up to convert
        /// that ratio to 1.0.
        /// </summary>
        private void SetupFeldspar()
        {
            if (this.feldspar == null)
            {
                return;
            }

            double sampleRateFactor = this.pathsPerBranch * (this.inputSampleRate * MinSamplePeriod);

            for (int i = 0; i < this.signalSpecArray.Length; i++)
            {
                SignalSpec signalSpec = this.signalSpecArray[i];

                signalSpec.InputSampleRate = sampleRateFactor;
                signalSpec.OutputSampleRate = 1.0;
            }

            feldsparDriver.calculateSetup(basebandModSpec, feldsparSetup);
            feldsparDriver.applySetup(feldsparSetup);

            this.FELD_MRK_DELAY.Value = 0;
            ClearFeldsparMarksAndAccumulators();

            // The marker downsample count is the ratio minus one, rounded up. So 2.0 writes 1, 2.5
            // writes 2, and any ratio of 1.0 or less writes 0.
            if (sampleRateFactor > 1.0)
            {
                double valueToWrite = Math.Ceiling(sampleRateFactor - 1.0);

                this.FELD_MRK_DNSAMP.Value = (ulong)valueToWrite;
            }
            else
            {
                this.FELD_MRK_DNSAMP.Value = 0;
            }
        }

        /// <summary>
        /// Writes FELD_TRIG before and after setting both mark registers. It is called from Disable
        /// and after every Feldspar setup.
        /// </summary>
        public void ClearFeldsparMarksAndAccumulators()
        {
            this.FELD_TRIG.Value = 0x30;

            this.FELD_MARK0.Value = 0x48000;

            this.FELD_MARK1.Value = 0;

            this.FELD_TRIG.Value = 0x4;
        }

        /// <summary>
        /// The paths-per-branch field holds the count minus one, so 16 paths per branch writes 15.
        /// Feldspar is set up again here so it uses the rates from the latest Apply.
        /// </summary>
        public void Enable()
        {
            this.FADER_CTRL1_PPB.Value = (ulong)(pathsPerBranch - 1);
            SetupFeldspar();

            this.FADER_CTRL1_RESET_TSRX.Value = 0;

            Stopwatch stopwatch = Stopwatch.StartNew();
            // Each status wait is limited to three seconds of Stopwatch ticks. On timeout it only
            // writes a trace line and carries on with the sequence.
            long timeout = 3 * Stopwatch.Frequency;

            while (this.TS1_RX_FIFO_AF.Value == 0)
            {
                if (stopwatch.ElapsedTicks >= timeout)
                {
                    Trace.WriteLine("Timed out after 3 seconds waiting for TS1 RX FIFO AF flag");

                    break;
                }
                Thread.Sleep(10);
            }

            // Reset stops and zeroes the stopwatch, so the second wait gets its own full three
            // seconds once Start is called.
            stopwatch.Reset();

            this.FADER_CTRL1_RESET_FADER.Value = 0;

            stopwatch.Start();

            while (this.INITIALIZATION_DONE.Value == 0)
            {
                if (stopwatch.ElapsedTicks >= timeout)
                {
                    Trace.WriteLine("Timed out after 3 seconds waiting for Initialization Done flag");
                    break;
                }

                Thread.Sleep(10);
            }

            // The Feldspar data FIFO reset is released and the fader started only after both
            // status waits.
            this.FELD_DATA_FIFO_RST.Value = 0;
            this.FADER_CTRL1_RUN_FADER.Value = 1;
        }

        /// <summary>
        /// F is the multiplier rate divided by 160 kHz, truncated. At 1 path per branch it is 1250;
        /// at 4 it is 312 (from 312.5). The interpolator gain is F to the power -3, encoded like
        /// the accumulator gain but with exponent offset 106 and an exponent limit of 34.
        /// </summary>
        private void SetupMultipathInterpolator()
        {
            ulong multiplierRpInterpCntrDivisor = (ulong)(this.multiplierSampleRate / 160000.0);

            this.F.Value = multiplierRpInterpCntrDivisor;

            double val = Math.Pow(multiplierRpInterpCntrDivisor, -3);

            int bits = BitConverter.ToInt32(BitConverter.GetBytes((float)val), 0);

            int exp = 106 - ((bits >> 23) & 255);
            int mant = (8388608 - (bits & 8388607)) >> 6;

            if (mant == 131072)
            {
                mant = 0;
                exp = exp + 1;
            }

            if (exp > 34)
            {
                exp = 34;
                mant = 131071;
            }
            else if (exp < 0)
            {
                exp = 0;
                mant = 0;
            }

            this.INTERP_GAIN.Value = (ulong)((exp << 20) | mant);
        }
    }
}
