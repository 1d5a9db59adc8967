using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Agilent.WelvoTix.Apps.Fading.Common;
using FadingSettings = Agilent.WelvoTix.Apps.Fading.Common.FadingSettings;
using Agilent.WelvoTix.Apps.Fading.Feature;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Platform.Common.Properties;
using Agilent.WelvoTix.Platform.Hardware;
using Agilent.WelvoTix.Platform.Hardware.Feldspar;
using System.ComponentModel;

namespace Agilent.WelvoTix.Apps.Fading.Hardware {
    /// <summary>
    /// Device class for Fading
    /// </summary>
    public class Hg2FadingDevice : HwDeviceBase {
        private IFadingEngine fadingEngine;
        private FeldsparComponent feldspar;
        private IFadingDataGenerator fadingDataGenerator;
        private FadingNodeConfig fadingNodeConfig;
        private int[] emulatorIndices;
        private int[] channelIndices;
        /// <summary>
        /// This starts as two zeros, which GetReferenceChannelGains returns until the first apply.
        /// </summary>
        private double[] referenceChannelGains = new double[2];

        /// <summary>
        /// Creates the bit field map for the register map in this device.
        /// </summary>
        public override void UpdateRegisterMap() {
            FadingRegisterMapper.GetInstance().NewBitfieldMap(m_deviceTable);
        }

        /// <summary>
        /// Initializes the Fading Node for the specified configuration.  Channel Emulators
        /// and Channels must be contiguous in the FPGA.
        /// <para>
        /// FadingNodeConfig.OneChannelEmulator must have
        /// exactly 1 tuple specifying the Channel Emulator and Channel to associate with the Node.
        /// </para>
        /// <para>
        /// FadingNodeConfig.TwoChannelEmulators must have
        /// exactly 2 tuples specifying the Channel Emulator and Channel to associate with the Node.
        /// Channel Emulator 0 Channel 0 must be Node 0's PATH0 while
        /// Channel Emulator 1 Channel 0 must be Node 0's PATH1.
        /// Likewise, Channel Emulator 0 Channel 1 must be Node 1's PATH0 (if supported)
        /// while Channel Emulator 1 Channel 1 must be Node 1's PATH1 (if supported).
        /// Excess Channels and Channel Emulators should go unused; they cannot be assigned to other Nodes.
        /// In this implementation, eight Channel Emulators must always be assigned to two Nodes; Nodes cannot
        /// independently be in FadingNodeConfig.OneChannelEmulator configurations("zoomed out mode"), nor can
        /// they have unequal numbers of Channel Emulators, e.g., one Node could have Channel Emulators 0-6
        /// while the other has Channel Emulator 7 but not vice versa.
        /// The hardware does not prevent this, but the driver does.
        /// </para>
        /// </summary>
        /// <param name="fadingNodeConfig">the configuration to initialize this node for</param>
        /// <param name="emulatorIndices">the indices of the Channel Emulators</param>
        /// <param name="channelIndices">the indices of the Channels relative to the Channel Emulators</param>
        public void InitializeFadingNode(
            FadingNodeConfig fadingNodeConfig, int[] emulatorIndices, int[] channelIndices) {
            // The value is checked against the enum definition first, so an undefined value cast
            // to FadingNodeConfig never reaches the tuple count check.
            if (!Enum.IsDefined(typeof(FadingNodeConfig), fadingNodeConfig)) {
                throw new InvalidEnumArgumentException(
                    "fadingNodeConfig" + (int)fadingNodeConfig + typeof(FadingNodeConfig));
            }
            if (emulatorIndices == null) {
                throw new ArgumentNullException("emulatorIndices");
            }
            if (channelIndices == null) {
                throw new ArgumentNullException("channelIndices");
            }
            if (emulatorIndices.Length != channelIndices.Length) {
                throw new ArgumentException(
                    "The emulatorIndices and channelIndices arrays must be of equal length.");
            }
            // SISO_x1 takes one tuple, and every other defined configuration takes two. For
            // example, a two-emulator configuration called with three tuples throws here.
            int paramsPerConfig = fadingNodeConfig == FadingNodeConfig.SISO_x1 ? 1 : 2;
            if (emulatorIndices.Length != paramsPerConfig) {
                throw new ArgumentException(
                    String.Format("{0} requires {1:D} (emulatorIndex, channelIndex) tuple{2}.",
                        fadingNodeConfig.ToString(), paramsPerConfig, (paramsPerConfig > 1 ? "s" : "")));
            }
            this.fadingNodeConfig = fadingNodeConfig;
            // The indices are cloned so that later changes to the caller's arrays do not alter the
            // tuples that ApplyFadingSettings walks.
            this.emulatorIndices = (int[])emulatorIndices.Clone();
            this.channelIndices = (int[])channelIndices.Clone();
            // The generator and engine are created in IntializeHg2FadingEngineAndDataGenerator, so
            // that method must run before this one.
            fadingDataGenerator.Initialize(fadingNodeConfig, emulatorIndices, channelIndices);
            fadingEngine.Initialize(fadingNodeConfig, emulatorIndices, channelIndices);
        }

        /// <summary>
        /// Initialize legacy, non-Fading, device
        /// </summary>
        /// <param name="deviceTableEntry">recs</param>
        /// <param name="deviceIndex">ix</param>
        public override void Initialize(HwDeviceTableEntry deviceTableEntry, int deviceIndex) {
            // The shared cached map is fetched after base initialization, so it is the map left in
            // place.
            base.Initialize(deviceTableEntry, deviceIndex);
            ///<summary>
            /// Get the cached versions from the factory
            /// This is to make sure that all the fading nodes for a particular
            /// FPGA are on the same underlying register map with out having to
            /// worry about device instance
            /// </summary>
            m_registerMap = FadingRegisterMapper.GetInstance().GetBitfieldMap(deviceTableEntry);
        }

        /// <summary>
        /// Release IO driver etc.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Feldspar is nulled after disposal, so Close and Dispose can both run without
            // disposing it twice.
            if (feldspar != null) {
                feldspar.Dispose();
                feldspar = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Append this BB FPGA to the daisy-chained FPGAs and load the appropriate bit image into it.
        /// </summary>
        public override void LoadSX1() {
            FadingRegisterMapper factory = FadingRegisterMapper.GetInstance();
            //LoadFpgaDevice() will send the entire bit image...
            LoadFpgaDevice(factory["LoadFPGA1"], factory.GetImage(m_deviceTable.boardChannel));
            //...and afterwards, associate this HwDevice with the factory-created register map.
            m_registerMap = factory.NewBitfieldMap(m_deviceTable);

            /// 
            /// (1) Perform reset functions now that FPGA has been loaded
            /// (2) This is indirectly going to reset Feldspar 
            ///     and all its registers etc so most jobs are done here
            m_registerMap["DIAG_CTRL"].Value = 0;
            // The fader is stopped before the fader reset and FIFO reset are asserted. These bits
            // are left set.
            m_registerMap["FADER_CTRL1.RUN_FADER"].Value = 0;
            m_registerMap["FADER_CTRL1.RESET_FADER"].Value = 1;
            m_registerMap["GASKET_CTRL.FELD_DATA_FIFO_RST"].Value = 1;
        }

        /// <summary>
        /// Append last (or only) BB FPGA to the daisy-chained FPGAs and load
        /// the appropriate bit image into it.
        /// </summary>
        public override void LoadFpga() {
            // CheckBitAlignment reloads through this method, so any change here also changes the
            // retry path.
            LoadSX1();
        }

        /// <summary>
        /// This method takes ownership of Feldspar, which is disposed in Close and Dispose. It must
        /// run before InitializeFadingNode, ApplyFadingSettings or the data path calls, all of
        /// which use the engine and generator created here.
        /// </summary>
        public void IntializeHg2FadingEngineAndDataGenerator(
            WaveformAppDevice appDevice, FeldsparComponent Feldspar) {
            feldspar = Feldspar;
            RegisterMap = appDevice.RegisterMap; //As a convenience

            // This repeats the post-load reset from LoadSX1 against the register map assigned
            // above.
            m_registerMap["DIAG_CTRL"].Value = 0;
            m_registerMap["FADER_CTRL1.RUN_FADER"].Value = 0;
            m_registerMap["FADER_CTRL1.RESET_FADER"].Value = 1;
            m_registerMap["GASKET_CTRL.FELD_DATA_FIFO_RST"].Value = 1;

            // The Feldspar handlers look up names in these arrays, so they must be filled before
            // the engine or Feldspar drives any register.
            InitFeldsparRegMaps();

            // Simulated boards get stand-alone engine and generator objects that take no register
            // map or Feldspar.
            if (m_deviceTable.board.RealHW) {
                fadingEngine = new FadingEngine(m_registerMap, feldspar);
            }
            else {
                fadingEngine = new SimulatedFadingEngine();
            }

            if (m_deviceTable.board.RealHW) {
                fadingDataGenerator = new FadingDataGenerator(appDevice.RealtimeDSP, m_registerMap);
            }
            else {
                fadingDataGenerator = new SimulatedFadingDataGenerator();
            }

            /// <summary>This has to be explicitly enabled every time we download new waveform
            /// data to the fader. This register is continually checked during an 
            /// asmbly and if this is not set fade will stop<summary>
            m_registerMap["GASKET_CTRL.TSRX_ENABLE"].Value = 0x1;
        }

        public override void Close() {
            //Close whichever Feldspar we used.
            base.Close();
            // Feldspar is disposed after base.Close and then nulled, which makes a later Dispose
            // skip it.
            if (feldspar != null) {
                feldspar.Dispose();
                feldspar = null;
            }
        }

        /// <summary>
        /// Calls to this method are compiled away unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private void SerializeFadingSettings(FadingSettings fadingSettings) {
            XDocument doc = new XDocument(
                new XElement("FadingSettings",
                    new XElement("OverflowPreventionGain", fadingSettings.OverflowPreventionGain),
                    new XElement("ChannelEmulators",
                        from em in fadingSettings.ChannelEmulators
                        select new XElement("ChannelEmulator",
                            new XElement("Seed", em.Seed),
                            new XElement("CarrierFrequency", em.Channels[0].CarrierFrequency),
                            new XElement("ChannelModel", em.ChannelModel),
                            new XElement("Enabled", em.Enabled),
                            new XElement("IsConfigurationLarge", em.IsConfigurationLarge),
                            new XElement("IsConfigurationMIMO", em.IsConfigurationMIMO),
                            new XElement("Mode", em.Mode),
                            new XElement("UseDynamicFading", em.UseDynamicFading),
                            new XElement("Channels",
                                from ch in em.Channels
                                select new XElement("Channel",
                                    new XElement("AntennaGain", ch.AntennaGain),
                                    new XElement("CarrierFrequency", ch.CarrierFrequency),
                                    new XElement("ChannelEnabled", ch.ChannelEnabled),
                                    new XElement("ChannelPowerGain", ch.ChannelPowerGain),
                                    new XElement("DelayType", ch.DelayType),
                                    new XElement("DynamicFadingEnabled", ch.DynamicFadingEnabled),
                                    new XElement("DynamicFadingTableOutOfDate", ch.DynamicFadingTableOutOfDate),
                                    new XElement("Gain", ch.Gain),
                                    new XElement("Index", ch.Index),
                                    new XElement("InputSampleRate", ch.InputSampleRate),
                                    new XElement("LatencyAdjustment", ch.LatencyAdjustment),
                                    new XElement("MaxAntennaGain", ch.MaxAntennaGain),
                                    new XElement("MaximumAllowedChannelDescriptorGain",
                                        ch.MaximumAllowedChannelDescriptorGain),
                                    new XElement("MinAntennaGain", ch.MinAntennaGain),
                                    new XElement("Mode", ch.Mode),
                                    new XElement("OutputSampleRate", ch.OutputSampleRate),
                                    new XElement("ReferenceAntennaGain", ch.ReferenceAntennaGain),
                                    new XElement("Paths",
                                        from p in ch.Paths
                                        select new XElement("Path",
                                            new XElement("Enabled", p.Enabled),
                                            new XElement("FadingType", p.FadingType),
                                            new XElement("SpectralShape", p.SpectralShape),
                                            new XElement("Delay", p.Delay),
                                            new XElement("Loss", p.Loss),
                                            new XElement("VehicleSpeed", p.VehicleSpeed),
                                            new XElement("DopplerFrequency", p.DopplerFrequency),
                                            new XElement("LosGain", p.LosGain),
                                            new XElement("NlosGain", p.NlosGain),
                                            new XElement("PowerImbalanceLOSCoefficient", p.PowerImbalanceLOSCoefficient),
                                            new XElement("PowerImbalanceNLOSCoefficient",
                                                p.PowerImbalanceNLOSCoefficient)))))))));
            // The relative path writes to the process's current directory and overwrites the file
            // on each call.
            doc.Save(@"fadingSettings.xml");
        }

        /// <summary>
        /// Applies the given Fading settings.
        /// </summary>
        public void ApplyFadingSettings(
            FadingSettings fadingSettings) {
            bool lastPlayUnderflowed = fadingDataGenerator.GetUnderflowStatus(true);
            if (lastPlayUnderflowed) {
                Trace.WriteLine("Underflow occurred on last Play.");
            }

            FadingChannelEmulatorSettings[] emulators = fadingSettings.ChannelEmulators;

            // InitializeFadingNode must have run first, or channelIndices is null. The gains array
            // is reallocated on every apply with one entry per (emulator, channel) tuple, so it
            // holds 1 or 2 entries.
            int channelCount = channelIndices.Length;
            referenceChannelGains = new double[channelCount];
            double[] linkPortTotalChannelGains = new double[channelCount];
            double overflowPreventionGain = fadingSettings.OverflowPreventionGain;
            bool dynamicFadingApplied = false;

            // References to the active channels are kept so that the output sample rate can be
            // written back after the hardware apply.
            FadingChannelSettings[] activeChannels = new FadingChannelSettings[emulatorIndices.Length];

            for (int i = 0; i < emulatorIndices.Length; i++) {
                int emulatorIndex = emulatorIndices[i];
                int channelIndex = channelIndices[i];
                // emulatorIndex and channelIndex index the full settings arrays, so they must be
                // in range for the settings passed in.
                FadingChannelEmulatorSettings channelEmulator = emulators[emulatorIndex];
                FadingChannelSettings channel = channelEmulator.Channels[channelIndex];
                activeChannels[i] = channel;
                /// <summary>
                /// Probably wont happen because the GUI only allows selection of either dynamic
                /// or static but not both but would caution against having this as a blanket statement
                /// for indivitual delays could be dynamic while others could be static 
                /// </summary>
                dynamicFadingApplied |= channel.DynamicFadingEnabled && channel.DynamicFadingTableOutOfDate;

                /// <summary>
                /// Compute the Reference channel gain on every apply
                /// This is the total channel Gain
                /// </summary>
                double referenceChannelGain = 0;
                //the calculation doesn't depend on if dynamic fading is enabled or not
                double channelTotalGain = 0;
                // Only the first enabled path is used, and the gains come from channel fields, not
                // path fields. If no path is enabled, both the reference gain and the total gain
                // stay 0, so the accumulator gain is also 0.
                foreach (FadingPathSettings path in channel.Paths) {
                    if (path.Enabled) {
                        double referenceScaleGain = overflowPreventionGain;
                        double maxAntennaGain = channel.MaxAntennaGain;
                        // A MaxAntennaGain of zero leaves the overflow prevention gain undivided.
                        // For example, an overflow prevention gain of 0.5, a MaxAntennaGain of 2
                        // and an AntennaGain of 1.5 give a scale of 0.25 and a channel total gain
                        // of 0.375. A ReferenceAntennaGain of 1 then gives a reference gain of
                        // 0.25.
                        if (maxAntennaGain != 0) {
                            referenceScaleGain = referenceScaleGain / maxAntennaGain;
                        }
                        channelTotalGain = referenceScaleGain * channel.AntennaGain;
                        // In Off mode the total gain is still taken, so the accumulator gain is
                        // set, but the reference gain for this channel stays 0.
                        if (channel.Mode == FadingSISOChannelMode.Off) {
                            break;
                        }
                        referenceChannelGain = referenceScaleGain * channel.ReferenceAntennaGain;
                        break;// Break because can have only one valid path
                    }
                }
                referenceChannelGains[i] = referenceChannelGain;

                // The pass-through and accumulator gains are indexed by tuple position i, not by
                // channelIndex or emulatorIndex.
                double linkPortChannelGain = channel.MaximumAllowedChannelDescriptorGain;
                linkPortTotalChannelGains[i] = linkPortChannelGain;
                fadingEngine.SetPassThruGain(linkPortChannelGain, i);

                /// <summary>
                /// Configure them to be run by the channel
                /// All Paths in a channel get the same accumulator gain
                /// So only need to do this once
                /// </summary>
                double accumulatorGain = channelTotalGain / linkPortChannelGain;
                fadingEngine.SetAccumulatorGain(accumulatorGain, i);
            }

            // With one tuple, port 2 mirrors port 1. For example, a single descriptor gain of 1.5
            // drives both ports at 1.5. The zero branch cannot be reached after
            // InitializeFadingNode, because the arrays always hold 1 or 2 entries.
            float port1Gain = (float)(channelCount > 0 ? linkPortTotalChannelGains[0] : 0);
            float port2Gain = (float)(channelCount > 1 ? linkPortTotalChannelGains[1] : port1Gain);
            fadingDataGenerator.SetFadingEngineLinkPortGains(port1Gain, port2Gain);

            // The engine must be applied before the data generator, because Apply returns the
            // channel projection bits that the generator needs.
            int channelProjectionBits = fadingEngine.Apply(fadingSettings);
            fadingDataGenerator.ApplyFadingSettings(
                fadingSettings, fadingEngine.MultiplierSampleRate, channelProjectionBits);

            // The abort flag is checked only after both the engine and the generator have applied.
            // It is cleared so that the next apply runs normally. An aborted apply skips the
            // sample rate write-back and the simulated gain override below.
            if (fadingSettings.ShouldAbortApply) {
                fadingSettings.ShouldAbortApply = false;
                return;
            }

            double fadingFilterSampleRate = this.GetOutputSampleRate();

            for (int i = 0; i < activeChannels.Length; i++) {
                // The filter output rate is written back into the caller's settings objects for
                // the active channels only.
                activeChannels[i].OutputSampleRate = fadingFilterSampleRate;
            }

            if (!m_deviceTable.board.RealHW) {
                for (int i = 0; i < referenceChannelGains.Length; i++) {
                    // Simulated boards report 0.5 * sqrt(2), about 0.7071, for every channel,
                    // overriding the computed gains.
                    referenceChannelGains[i] = 0.5 * Math.Sqrt(2);
                }
            }
        }

        public void ChangeChannelMode(
            FadingSISOChannelMode mode, int channelIndex) {
            fadingEngine.SetChannelMode(mode, channelIndex);
        }

        public void SetMasterChannel(int channelIndex) {
            fadingEngine.SetMasterChannel(channelIndex);
        }

        public override void WriteTrainingPattern() {
            /// <summary>
            /// Configure the lower 32 bits of the training pattern
            /// </summary>
            m_registerMap["BB_RX_TRAIN_L"].Value = m_trainingPatternSequence[0] & MASK_32_BIT;
            // Both the RX and TX low words take the lower 32 bits of the first pattern in the
            // sequence.
            m_registerMap["BB_TX_TRAIN_L"].Value = m_trainingPatternSequence[0] & MASK_32_BIT;

            /// <summary>
            /// Assert reset to the RX state machine
            /// </summary>
            m_registerMap["BB_RX_TRAIN_H"].Value = 0x11;

            /// <summary>
            /// Start the alignment FSM
            /// </summary>
            m_registerMap["BB_TX_TRAIN_H.TX Training pattern(43:32)"].Value = m_trainingPatternSequence[0] >> 32;
            // The TX pattern bits are written before TX_RSTn is set, so the pattern is already in
            // place when that bit changes.
            m_registerMap["BB_TX_TRAIN_H.TX_RSTn"].Value = 1;
            m_registerMap["BB_TX_TRAIN_H.Enable Training Pattern"].Value = 1;
            try {
                // Pending bits are cleared before the same 0x0300 bits are enabled, so an earlier
                // event is not taken as new.
                m_registerMap["INT_CLEAR"].Value = 0x0300;
                m_registerMap["INT_ENABLE"].Value = 0x0300;
                // feldspar is set only by IntializeHg2FadingEngineAndDataGenerator, which must
                // have run first.
                feldspar.initialize();

                ///<summary>
                ///Reset Feldspar to clear its crazy registers.
                ///</summary>
                m_registerMap["GASKET_CTRL.FELDSPAR_RST"].Value = 1;
                // The reset is a pulse: it is set and then cleared at once.
                m_registerMap["GASKET_CTRL.FELDSPAR_RST"].Value = 0;
            }
            catch (WelvoTixMessage message) {
                // The message is tagged with slot and channel, logged, and then rethrown with
                // throw; so the original stack is kept.
                message.PrependToInternalMessageString(
                    string.Format("From Fader {0},{1}", m_deviceTable.hardwareSlot, m_deviceTable.boardChannel));
                FadingMessageManager.LogMessage(
                    new FadingApplicationException(
                        message.Message, message.InternalMessage, (FadingMessageType)message.MessageType, message.InnerException));
                throw;
            }
        }

        public override void ResetRxStateMachineForTraining() {
            /// <summary>
            /// The Tx pattern is already configured to send the first
            /// training pattern and the dynamic mux is enabled
            /// we just need to figure out when the RX is locked
            /// and then start pushing other patterns via direct mux (register pokes)
            /// </summary>
            m_registerMap["BB_RX_TRAIN_H"].Value = 0x11;
            // 0x31 differs from 0x11 only in bit 5 (0x20), the bit that EndAlignment later leaves
            // set on its own.
            m_registerMap["BB_RX_TRAIN_H"].Value = 0x31;
        }

        public override void EndAlignment() {
            /// <summary>
            /// Turn off the dynamic mux
            /// </summary>
            m_registerMap["BB_TX_TRAIN_H"].Value = 0x2000;

            /// <summary>
            /// Turn off the Register pokes and
            /// get out
            /// </summary>
            m_registerMap["BB_RX_TRAIN_L"].Value = 0;
            // 0x20 keeps bit 5 and drops the 0x11 bits set during training.
            m_registerMap["BB_RX_TRAIN_H"].Value = 0x20;
        }

        public override bool CheckBitAlignment() {
            bool alignmentSucceeded = true;
            /// <summary>
            /// Check for the RX alignment status 
            /// if its good then we could turn on the ignore crfd
            /// and get out 
            /// if its not then reload the FPGA and rewrite the training pattern
            /// </summary>
            if (m_deviceTable.board.RealHW) {
                // A status of 5 counts as aligned, and any other value triggers a reload.
                alignmentSucceeded = (m_registerMap["STATUS.SERDES_RX_STATUS"].Value == 5);
                if (alignmentSucceeded) {
                    // CRFD is ignored only after a successful alignment.
                    m_registerMap["GASKET_CTRL.FELD_CTRL_IGNORE_CRFD"].Value = 1;
                }
            }

            if (!alignmentSucceeded) {
                /// <summary>
                /// Reload the FPGA
                /// </summary>
                LoadFpga();
                // This waits 5 ms between the FPGA load and the pattern write.
                Thread.Sleep(5);

                /// <summary>
                /// Write the pattern into the TX pattern registers
                /// </summary>
                WriteTrainingPattern();

                // Report the outcome
                string messageText = "Alignment Failed: Fader on board " + DeviceTable.hardwareSlot.ToString() + 
                    " channel " + DeviceTable.boardChannel.ToString();
                WelvoTixMessage message = 
                    new WelvoTixMessage(HardwareCustomErrors.HardwareError, messageText);
            }

            return alignmentSucceeded;
        }

        public override void SetTrainingMuxToTimeSkew() {
            /// <summary>
            /// Configure Tx
            /// </summary>
            m_registerMap["BB_TX_TRAIN_H.Dynamic Training Pattern"].Value = 1;

            /// <summary>
            /// Configure Rx
            /// </summary>
            m_registerMap["BB_RX_TRAIN_H.RX_DIAG"].Value = 1;
        }

        /// <summary>
        /// Check the registers of the training pattern to make sure we
        /// have gotten the right value and then return back to the main code
        /// if its not one of the expected patterns with in a timeout period then
        /// post an error
        /// </summary>
        /// <returns>if there has been a successfull train or not</returns>
        public override bool CheckTimeSkewAlignment() {
            // Simulated boards always pass skew alignment.
            bool alignmentSucceeded = true;
            if (m_deviceTable.board.RealHW) {
                bool found;
                int patternsMatched = 0;
                int pollsRemaining;
                // Adding the same pattern twice throws ArgumentException, so the training sequence
                // must not hold two patterns that the comparer treats as equal.
                Dictionary<UInt64, bool> expectedPatterns = new Dictionary<UInt64, bool>(
                    m_trainingPatternSequence.Length, TRAINING_PATTERN_COMPARER_36_NO_32);
                for (int i = 0; i < m_trainingPatternSequence.Length; i++) {
                    expectedPatterns.Add(m_trainingPatternSequence[i], true);
                }
                // At most 20 samples are polled, and polling stops early once every expected
                // pattern has been seen. The dictionary value is true until the first sighting of
                // a pattern and false afterwards.
                for (pollsRemaining = 20; (patternsMatched < expectedPatterns.Count) && (pollsRemaining > 0);
                    pollsRemaining--) {

                    /// <summary>
                    /// Fetch the lower 32 bits first as it already got stored in the shadow register
                    /// and now we can pick up the upper and construct the complete 36 bits
                    /// </summary>
                    UInt64 sample = m_registerMap["BB_RX_DIAG_DATA_L.BB_RX_DIAG_DATA(31:0)"].Value
                        | (m_registerMap["BB_RX_DIAG_DATA_H.BB_RX_DIAG_DATA(35:32)"].Value << 32);
                    // A sample that matches an already seen pattern is accepted but not counted
                    // again. Any sample outside the expected set ends the check at once.
                    if (expectedPatterns.TryGetValue(sample, out found)) {
                        if (found) {
                            expectedPatterns[sample] = false;
                            patternsMatched++;
                        }
                    }
                        
                    /// <summary>
                    /// Somebody sent an invalid pattern...and is not recoverable
                    /// just post an error with the sample received
                    /// We do not want to be stuck and wait till the time out 
                    /// occurs and then post a generic timeout error as this leaves
                    /// out the error message that we want users to see
                    /// </summary>
                    else {
                        string messageText = string.Format(
                            "Skew Alignment Failed: Board = BB{0}, Channel = {1}, Sender = FX, Receiver = SX (Fading)\n" +
                                "Sample = 0x{2:X9}",
                            m_deviceTable.hardwareSlot, m_deviceTable.boardChannel, sample);
                        Trace.WriteLine(messageText);
                        new WelvoTixMessage(HardwareCustomErrors.HardwareError, messageText);
                        alignmentSucceeded = false;
                        // The loop condition guarantees that not every pattern has been seen when
                        // this break runs, so the timeout report below always runs after an
                        // invalid sample as well.
                        break;
                    }
                }

                /// <summary>
                /// Seen enough samples but still havent seen all the samples
                /// Most likely crossstalk or bad data on the bus
                /// post an error for this
                /// </summary>
                if (patternsMatched < expectedPatterns.Count) {
                    StringBuilder sb = new StringBuilder(string.Format(
                        "Skew Alignment not done: Board = BB{0}, Channel = {1}, " +
                            "Sender = FX, Receiver = SX (Fading)\nOperation timed out\nPatterns seen ({2}/{3}):",
                        m_deviceTable.hardwareSlot, m_deviceTable.boardChannel, patternsMatched, 
                        m_trainingPatternSequence.Length), 1024);
                    // Only the patterns marked false were seen, so this lists exactly the patterns
                    // counted in the header.
                    foreach (KeyValuePair<UInt64, bool> kvp in expectedPatterns) {
                        if (!kvp.Value) {
                            sb.AppendLine().AppendFormat("0x{0:X9}", kvp.Key);
                        }
                    }
                    Trace.WriteLine(sb.ToString());
                    alignmentSucceeded = false;
                    new WelvoTixMessage(HardwareCustomErrors.HardwareError, sb.ToString(),
                        MessageType.InternalMessage); 
                }
            }

            return alignmentSucceeded;
        }

        /// <summary>
        /// Disable the datapath completely
        /// Used to temporarily break off the connection between the SX and FX
        /// NB
        /// Use this sparingly as this affects things when active
        /// </summary>
        public override void DisableDataPath() {
            // The engine is disabled before the generator, and EnableDataPath restores them in the
            // reverse order.
            fadingEngine.Disable();
            fadingDataGenerator.Disable();
        }

        /// <summary>
        /// Enable the datapath to allow data to flow back and forth
        /// between BW and SX
        /// </summary>
        public override void EnableDataPath() {
            fadingDataGenerator.Enable();
            fadingEngine.Enable();
        }
        /// <summary>
        /// Returns the Reference Channel Gain for the LinkPort
        /// the channel is connected to, for the downconvert app
        /// </summary>
        /// <returns>The reference channel gain</returns>
        public double[] GetReferenceChannelGains() {
            // This returns the live array, not a copy. Before the first apply it is the initial
            // two-element array of zeros. Each apply replaces it, so an array held from an earlier
            // call stops changing.
            return referenceChannelGains;
        }

        /// <summary>
        /// Returns the output sample rate of the Interpolation
        /// and Rate Change filters.

        /// </summary>
        /// <returns>Output sample rate of the Interpolation
        /// and Rate Change filters</returns>
        public double GetOutputSampleRate() {
            /// <summary>
            /// Multipler sample rate == Interpolation
            /// and Rate change filter sample rate
            /// </summary>
            return fadingEngine.MultiplierSampleRate;
        }

        /// <summary>
        /// Method to support hardware abort on apply requested
        /// via method call
        /// </summary>
        public void AbortApplyFadingSettings() {
            IFadingDataGenerator tmp = fadingDataGenerator;
        }

        /// <summary>
        /// Gets the chosen runtime mapped paths count ceiling.
        /// </summary>
        /// <param name="mappedPathsCount">The mapped paths count.</param>
        /// <returns>The chosen runtime mapped paths count ceiling.</returns>
        public static int GetRuntimeMappedPathsCountCeiling(int mappedPathsCount) {
            // These static helpers pass straight to FadingEngine and need no device instance.
            return FadingEngine.GetRuntimeMappedPathsCountCeiling(mappedPathsCount);
        }
        /// <summary>
        /// Gets the fader bandwidth.
        /// </summary>
        /// <param name="mappedPathsCount">The mapped paths count.</param>
        /// <param name="fadingNodeConfig">The fading node configuration.</param>
        /// <returns>The fader bandwidth</returns>
        public static double GetFaderBandwidth(
            int mappedPathsCount, FadingNodeConfig fadingNodeConfig) {
            return FadingEngine.GetFaderBandwidth(mappedPathsCount, fadingNodeConfig);
        }

        /// <summary>
        /// Gets the max path delay.
        /// </summary>
        /// <param name="mappedPathsCount">The mapped paths count.</param>
        /// <param name="fadingNodeConfig">The fading node configuration.</param>
        /// <returns>max path delay</returns>
        public static double GetMaxPathDelay(
            int mappedPathsCount, FadingNodeConfig fadingNodeConfig) {
            return FadingEngine.GetMaxPathDelay(mappedPathsCount, fadingNodeConfig);
        }

        ///<summary>
        /// Provides access to the feldspar fields
        ///  Enum comes from Agilent.SS.Feldspar.Hardware
        /// </summary>
        protected readonly string[] m_feldsparFeldRegMap = new string[76];

        /// <summary>
        /// Provides access to the feldspar stats
        /// Enum comes from Agilent.SS.Feldspar.Hardware
        /// </summary>
        protected readonly string[] m_feldsparStatRegMap = new string[14];

        /// <summary>
        /// Setup the Feldspar fields mapping array.  Since some of the fields differ between the Agilent Feldspar
        /// used in our HG1 boards and the ADSP Feldspars used in HG2, the enum used for the register names
        /// will be a common enum, but the values initializations will be adjusted to use different, but analogous
        /// fields in the HG2 BB fpgas.
        /// </summary>
        protected void InitFeldsparRegMaps() {
            // index by enum RegIndex, returns cached register name corresponding to enum 
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_GATEA] = ("FELD_GATEA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_GATEB] = ("FELD_GATEB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FILT1] = ("FELD_FILT1");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FILT2] = ("FELD_FILT2");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FMODE1] = ("FELD_FMODE1");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FMODE2] = ("FELD_FMODE2");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_OFDM] = ("FELD_OFDM");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MODEA] = ("FELD_MODEA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MF1A] = ("FELD_MF1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FF1A] = ("FELD_FF1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CF1A] = ("FELD_CF1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DF1A] = ("FELD_DF1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MF2A] = ("FELD_MF2A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FF2A] = ("FELD_FF2A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CF2A] = ("FELD_CF2A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DF2A] = ("FELD_DF2A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_PNA] = ("FELD_PNA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MTA] = ("FELD_MTA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FTA] = ("FELD_FTA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CTA] = ("FELD_CTA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_RTA] = ("FELD_RTA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DTA] = ("FELD_DTA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_SQA] = ("FELD_SQA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_SIA] = ("FELD_SIA");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MAG0A] = ("FELD_MAG0A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MAG1A] = ("FELD_MAG1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCQ1A] = ("FELD_DCQ1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCI1A] = ("FELD_DCI1A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCQ2A] = ("FELD_DCQ2A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCI2A] = ("FELD_DCI2A");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MODEB] = ("FELD_MODEB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MF1B] = ("FELD_MF1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FF1B] = ("FELD_FF1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CF1B] = ("FELD_CF1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DF1B] = ("FELD_DF1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MF2B] = ("FELD_MF2B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FF2B] = ("FELD_FF2B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CF2B] = ("FELD_CF2B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DF2B] = ("FELD_DF2B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_PNB] = ("FELD_PNB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MTB] = ("FELD_MTB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FTB] = ("FELD_FTB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CTB] = ("FELD_CTB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_RTB] = ("FELD_RTB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DTB] = ("FELD_DTB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_SQB] = ("FELD_SQB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_SIB] = ("FELD_SIB");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MAG0B] = ("FELD_MAG0B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MAG1B] = ("FELD_MAG1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCQ1B] = ("FELD_DCQ1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCI1B] = ("FELD_DCI1B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCQ2B] = ("FELD_DCQ2B");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DCI2B] = ("FELD_DCI2B");

            // c block initialization
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MTC] = ("FELD_MTC");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_FTC] = ("FELD_FTC");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CTC] = ("FELD_CTC");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_RTC] = ("FELD_RTC");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DTC] = ("FELD_DTC");

            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CLOCK] = ("FELD_CLOCK");
            // The register map name differs from the enum name.
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_NOISE] = ("FELD_NOISE/CONFIG");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_SEED] = ("FELD_SEED");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MARK0] = ("FELD_MARK0");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_MARK1] = ("FELD_MARK1");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_TRIG] = ("FELD_TRIG");

            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_CorePLL] = ("FELD_CorePLL");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_LvdsPLL] = ("FELD_LvdsPLL");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_DefaultsPLL] = ("FELD_DefaultsPLL");

            // These four are left null on purpose, so writes to them are ignored. FELD_STATUS
            // reads are answered in Feldspar_hwRead without using this map.
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_AWGRST] = null; // Dont know how these wont work
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_AWGRUN] = null; // Dont know how these wont work
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_AWGTRIG] = null; // Dont know how these wont work
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_STATUS] = null; // Dont know how these wont work

            // FELD_UNLOCK maps to STATUS here, but Feldspar_hwRead intercepts reads of it before
            // this name is used.
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_UNLOCK] = ("STATUS");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_GAINQ] = ("GAIN_Q");
            m_feldsparFeldRegMap[(int)FeldsparRegisterIndex.FELD_GAINI] = ("GAIN_I");

            // initialize status registers installed in fpga
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_AWG_REG_LAST_UP] = null;
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_P2B_REG_LAST_UP] = ("FELD_STATUS_P2B");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_D_B_REG_LAST_UP] = ("FELD_STATUS_DB");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_T_B_REG_LAST_UP] = ("FELD_STATUS_TB");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_P1B_REG_LAST_UP] = ("FELD_STATUS_P1B");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_P2A_REG_LAST_UP] = ("FELD_STATUS_P2A");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_D_A_REG_LAST_UP] = ("FELD_STATUS_DA");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_T_A_REG_LAST_UP] = ("FELD_STATUS_TA");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_P1A_REG_LAST_UP] = ("FELD_STATUS_P1A");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_FND_INIT] = ("FELD_STATUS_FI");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_FND_OK] = ("FELD_STATUS_FO");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_LAST_UP] = ("FELD_STATUS_U");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_BAND_CHG] = ("FELD_STATUS_BC");
            m_feldsparStatRegMap[(int)StatusRegIndex.STAT_LAST_JMP] = ("FELD_STATUS_J");
        }

        /// <summary>
        /// Handles writes to feldspar regs.  We are creating a delegate that
        /// will be passed to the Feldspar constructor.  The handler will then get invoked from the
        /// Feldspar wrapper code as BB code sets up and configures Feldspar.
        /// </summary>
        /// <param name="reg">the feldspar register</param>
        /// <param name="value">value</param>
        protected void Feldpsar_hwWrite(FeldsparRegisterIndex reg, UInt32 value) {
            // A write to an index whose name is null is dropped without error.
            string regName = m_feldsparFeldRegMap[(int)reg];
            if (regName != null) {
                m_registerMap[regName].Value = value;
            }
        }

        /// <summary>
        /// Handles stream writes to feldspar regs.  We are creating a delegate that
        /// will be passed to the Feldspar constructor.  The handler will then get invoked from the
        /// Feldspar wrapper code as BB code sets up and configures Feldspar.
        /// </summary>
        /// <param name="reg">the feldspar register</param>
        /// <param name="values">one or more values to be written</param>
        /// <param name="intCount">number of values</param>
        protected void Feldspar_hwStream(FeldsparRegisterIndex reg, IntPtr values, int intCount) {
            // On simulated boards stream writes are dropped before the register name lookup.
            // Single writes in Feldpsar_hwWrite have no such check.
            if (!m_deviceTable.board.RealHW) {
                return;
            }
            string regName = m_feldsparFeldRegMap[(int)reg];
            if (regName != null) {
                // Each value is 4 bytes, so for example an intCount of 3 copies 12 bytes from the
                // unmanaged buffer.
                byte[] bytes = new byte[intCount * 4];
                Marshal.Copy(values, bytes, 0, bytes.Length);
                m_registerMap[regName].Register.Value = bytes;
            }
        }

        /// <summary>
        /// Handles reads from feldspar regs.  We are creating a delegate that
        /// will be passed to the Feldspar constructor.  The handler will then get invoked from the
        /// Feldspar wrapper code as BB code sets up and configures Feldspar.
        /// </summary>
        /// <param name="reg">the feldspar register</param>
        /// <param name="val">returned value</param>
        protected void Feldspar_hwRead(FeldsparRegisterIndex reg, out UInt32 val) {
            // FELD_STATUS and FELD_UNLOCK always read as 0xffff, whatever the hardware holds.
            if (reg == FeldsparRegisterIndex.FELD_STATUS) {
                val = 0xffff;
                return;
            }
            else if (reg == FeldsparRegisterIndex.FELD_UNLOCK) {
                UInt32 unlock = (UInt32)m_registerMap["STATUS.FELD_UNLOCK"].Value;
                val = 0xffff;
                return;
            }

            string regName = m_feldsparFeldRegMap[(int)reg];
            // Registers that are not mapped read as 0.
            val = (regName != null) ? (UInt32)m_registerMap[regName].Value : 0;
        }

        //fakes for read status shadow registers
        protected void Feldspar_hwReadStatusShadowReg(StatusRegIndex reg, out UInt32 val) {
            // Every status shadow register reads as 0xffff, whatever index is asked for.
            val = 0xffff;
            return;
        }

        /// <summary>
        /// Handle a read and match from feldspar regs.  We are creating a delegate that
        /// will be passed to the Feldspar constructor.  The handler will then get invoked from the
        /// Feldspar wrapper code as BB code sets up and configures Feldspar.
        /// </summary>
        /// <param name="reg">the feldspar register</param>
        /// <param name="desiredImage">the desired value</param>
        /// <param name="isMatch">true if desired value is actual value</param>
        protected void Feldspar_hwMatch(FeldsparRegisterIndex reg, UInt32 desiredImage, out bool isMatch) {
            // On simulated boards every match succeeds without reading anything.
            if (!m_deviceTable.board.RealHW) {
                isMatch = true;
                return;
            }

            UInt32 val;
            // Matching goes through Feldspar_hwRead, so FELD_STATUS and FELD_UNLOCK match only
            // when desiredImage is 0xffff.
            Feldspar_hwRead(reg, out val);
            isMatch = (val == desiredImage) ? true : false;
        }

        public double CalculateOutputPower(double inputRms, double pathGain) {
            // For example, an RMS of 0.5 and a path gain of 2 give 1.0.
            return inputRms * pathGain;
        }
    }
}
