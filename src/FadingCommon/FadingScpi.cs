/*
 * Builds the fading feature's SCPI command tree. Each command path is made by joining mnemonic
 * constants onto a root name, and one of the two AddScpiNode overloads binds it to a coupling
 * object that supplies the set action, the query action and the proxy. The platform calls
 * AddFeatureScpiToEngine, which runs Init; Init reads Indexes and Couplings from the UI support
 * object the constructor stored. After a node is created, numeric-suffix elements built from
 * shared index objects are attached to it or to its ancestors, and diagnostic and alias nodes are
 * marked not customer-visible. Two parameterless commands route to private handlers that either
 * call the download helper or raise an event, and they turn failures into InstrumentException.
 */
using System;
using System.Collections;
using Agilent.Cdf.Api;
using Agilent.Cdf.Api.UI.Scpi;
using Agilent.Cdf.Api.UI.UIAdapters;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Platform.Common.Scpi;

using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature.Errors.Properties;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// The node-registration calls (AddSimpleCommandQueryNode, AddSimpleParameterlessCommand) come
    /// from PlatformScpiBuilder. This class adds the tree layout, two binding helpers and two
    /// command handlers.
    /// </summary>
    public class FadingScpi : PlatformScpiBuilder<FadingUISupport>
    {
        /// <summary>
        /// Set once by the constructor. Init and both handlers read indexes, couplings, events and
        /// the application's download helper from it. Init dereferences it without a check, so a
        /// null here shows up as a NullReferenceException during registration.
        /// </summary>
        private FadingUISupport UISupport;

        /// <summary>
        /// Registers a leaf whose set action, query action and proxy come straight from a typed
        /// coupling. Overload resolution picks this version for FadingCoupling&lt;T&gt; arguments,
        /// so typed couplings in Init need no cast. The returned node lets the caller set suffixes
        /// and visibility afterwards.
        /// </summary>
        protected ScpiNode AddScpiNode<T>(string mnemonic, FadingCoupling<T> coupling)
        {
            ScpiNode node = null;
            // Command and query are passed as separate actions, so one registration serves both
            // the set form and the query form of the same mnemonic.
            node = AddSimpleCommandQueryNode(mnemonic,
                coupling.CommandAction,
                coupling.QueryAction,
                coupling.Proxy);
            return node;
        }   // protected ScpiNode AddScpiNode(...)

        /// <summary>
        /// Used for group couplings whose value type is an expandable object with a parameterless
        /// constructor. The compiler chooses it over the other overload for
        /// GroupFadingCoupling&lt;T&gt; arguments. It binds the coupling's string-based command,
        /// query and proxy instead of typed ones, so the node exchanges the value in string form.
        /// </summary>
        protected ScpiNode AddScpiNode<T>(string mnemonic, GroupFadingCoupling<T> coupling) where T : WelvoTixExpandableObject, new()
        {
            ScpiNode node = null;
            node = AddSimpleCommandQueryNode(mnemonic,
                coupling.StringCommandAction,
                coupling.StringQueryAction,
                coupling.StringProxy);
            return node;
        }   // protected ScpiNode AddScpiNode(...)

        /// <summary>
        /// Only stores the support object. No nodes exist until AddFeatureScpiToEngine runs, so the
        /// indexes and couplings it exposes must be ready by then, not at construction.
        /// </summary>
        public FadingScpi(FadingUISupport uiSupport)
        {
            UISupport = uiSupport;
        }   // public FadingScpi()

        /// <summary>
        /// The override the platform builder calls; all registration is done in Init.
        /// </summary>
        public override void AddFeatureScpiToEngine()
        {
            Init();
        }   // public override void AddFeatureScpiToEngine()

        /// <summary>
        /// Registers every node in a fixed order: suffix elements first, then emulator, fader,
        /// correlation and antenna commands. Order matters where a suffix is set on a node's parent
        /// or grandparent, because that ancestor is reached through a leaf that has just been
        /// registered.
        /// </summary>
        public void Init()
        {
            #region Root Node Text
            // Root prefix that every command path in this method starts from. Paths are built by
            // plain string concatenation with no separator inserted. The colons between mnemonics
            // therefore come only from the constants and literals themselves, as in the ':RX' and
            // ':REFerence' fragments below.
            string baseNodeName = FadingScpiCommands.BaseNodeName;
            #endregion

            #region Numeric Suffixes
            // Each element wraps one index object from UISupport.Indexes. The same element
            // instance is attached to several nodes below. For example, the per-path settings and
            // the correlation path string resolve their path number through the one shared path
            // index.
            var emulatorNumericSuffix1           = new NumericSuffixDataElement(UISupport.Indexes.EmulatorIndex);
            var faderNumericSuffix1              = new NumericSuffixDataElement(UISupport.Indexes.FaderIndex);
            var pathNumericSuffix1               = new NumericSuffixDataElement(UISupport.Indexes.PathIndex);
            var nlosComplexOscillatorNumericSuffix1 = new NumericSuffixDataElement(UISupport.Indexes.NlosComplexOscillatorIndex);
            var subpathNumericSuffix1            = new NumericSuffixDataElement(UISupport.Indexes.SubpathIndex);
            var antennaNumericSuffix1            = new NumericSuffixDataElement(UISupport.Indexes.AntennaIndex);
            var correlationNumericSuffix1        = new NumericSuffixDataElement(UISupport.Indexes.CorrelationIndex);
            // Rx and Tx indexes come in two numbered sets, so a leaf and its parent can carry
            // independent suffixes. This serves commands addressed by two numbers, such as the
            // precoding matrix value and the Rx and Tx correlation strings.
            var rxCorrelationNumericSuffix1      = new NumericSuffixDataElement(UISupport.Indexes.RxCorrelationIndex1);
            var txCorrelationNumericSuffix1      = new NumericSuffixDataElement(UISupport.Indexes.TxCorrelationIndex1);
            var rxCorrelationNumericSuffix2      = new NumericSuffixDataElement(UISupport.Indexes.RxCorrelationIndex2);
            var txCorrelationNumericSuffix2      = new NumericSuffixDataElement(UISupport.Indexes.TxCorrelationIndex2);
            var clusterNumericSuffix1            = new NumericSuffixDataElement(UISupport.Indexes.ClusterIndex);
            #endregion

            #region Emulator

            #region Correlation

            // Reused for every registration. After each call it holds the newest leaf, so the
            // following lines can adjust that leaf or its ancestors before it is overwritten.
            ScpiNode node;
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.CorrelationType,
                UISupport.Couplings.EmulatorCorrelationType);
            // Puts the emulator index on the grandparent of this leaf rather than on the leaf
            // itself. The number typed on that higher mnemonic is then routed to EmulatorIndex
            // when the correlation type is read or written.
            node.Parent.Parent.NumericSuffix = emulatorNumericSuffix1;

            // The dynamic fading enable flag and file name are plain typed settings. The download
            // itself is triggered separately by the parameterless load command registered just
            // after them.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Dynamic,
                UISupport.Couplings.EmulatorDynamicFadingEnabled);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.DynamicFadingFile,
                UISupport.Couplings.EmulatorDynamicFadingFile);
            // Parameterless command with no coupling. The engine invokes LoadAllDynamicFadingFiles
            // with the parsed argument dictionary and the caller's session, and there is no value
            // to read back from this node.
            node = AddSimpleParameterlessCommand(baseNodeName
                        + FadingScpiCommands.All
                        + FadingScpiCommands.Load,
                new CommandUIAction(new DictionaryActionCallback(LoadAllDynamicFadingFiles)));
            #endregion

            #region Standard Configuration
            // From here to the channel-inversion block, every command is a direct coupling
            // binding, and nothing is changed on the returned node afterwards.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Frequency,
                UISupport.Couplings.EmulatorCarrierFrequency);

            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LinkDirection,
                UISupport.Couplings.EmulatorLinkDirection);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.FrequencyBand,
                UISupport.Couplings.EmulatorFrequencyBand);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.CorrelationSource,
                UISupport.Couplings.EmulatorCorrelationSource);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.PathConfigSource,
                UISupport.Couplings.EmulatorPathConfigSource);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.MobileWiMax
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorMobileWiMaxScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorLTEScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.DopplerFrequencey,
                UISupport.Couplings.EmulatorLTEDopplerFrequency);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.Speed,
                UISupport.Couplings.EmulatorLTESpeed);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.ASAoASpread,
                UISupport.Couplings.EmulatorLTEASAoASpread);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.Technology,
                UISupport.Couplings.EmulatorTechnology);
            // Rx and Tx power angular spectrum share one mnemonic and differ only by the literal
            // ':RX' or ':TX' leaf appended to it. Each is bound to its own coupling.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.PowerAngularSpectrum + ":RX",
                UISupport.Couplings.EmulatorPASRx);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.PowerAngularSpectrum + ":TX",
                UISupport.Couplings.EmulatorPASTx);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.AntennaRotationMode,
                UISupport.Couplings.EmulatorAntennaRotationMode);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Seed,
                UISupport.Couplings.EmulatorSeed);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Count,
                UISupport.Couplings.EmulatorCount);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.DVB
                        + FadingScpiCommands.EchoLoss,
                UISupport.Couplings.EmulatorEchoLoss);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.DVB
                        + FadingScpiCommands.EchoDelay,
                UISupport.Couplings.EmulatorEchoDelay);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.DVB
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorDVBScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.DVB
                        + FadingScpiCommands.EchoType,
                UISupport.Couplings.EmulatorEchoType);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.CDMA2000
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorCDMA2000Scenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.CDMAONE
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorcdmaOneScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.COST259
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorCOST259Scenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.GSMEDGE
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorGSMEDGEScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.HSPA
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorHSPAScenario);
            // Two nodes under the same HSPA prefix. 'PCMatrix' binds the whole precoding-matrix
            // coupling, while 'PCMatrix:TX:RX' below binds a single value selected by two
            // suffixes.
            node = AddScpiNode(baseNodeName
                                  + FadingScpiCommands.Standard
                                  + FadingScpiCommands.HSPA
                                  + "PCMatrix",
                  UISupport.Couplings.PrecodingMatrix);


            node = AddScpiNode(baseNodeName
                                  + FadingScpiCommands.Standard
                                  + FadingScpiCommands.HSPA
                                  + "PCMatrix:TX:RX",
                  UISupport.Couplings.PrecodingMatrixValue);
            // The RX leaf takes the first Rx index and its TX parent the first Tx index. Typing
            // TX2 and RX3 would therefore route 2 to TxCorrelationIndex1 and 3 to
            // RxCorrelationIndex1.
            node.NumericSuffix = rxCorrelationNumericSuffix1;
            node.Parent.NumericSuffix = txCorrelationNumericSuffix1;

            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.TDSCDMA
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorTDSCDMAScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.TETRA
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorTETRAScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorWCDMAScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.EVDO
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.Emulator1xEVDOScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.FixedWIMAX
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorFixedWIMAXScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.FixedWIMAX
                        + FadingScpiCommands.AntennaType,
                UISupport.Couplings.EmulatorFixedWIMAXAntennaType);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.FixedWIMAX
                        + FadingScpiCommands.CellCoverage,
                UISupport.Couplings.EmulatorFixedWIMAXCellCoverage);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WLAN
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.EmulatorWirelessLANScenario);

            #region Channel Inversion
            // Channel-inversion group, all hidden. The string node is built first and kept in
            // channelInversionNode. It receives its suffixes only after the Real and Imaginary
            // siblings are registered.
            node = AddScpiNode(baseNodeName 
                               + "CINVersion:" + FadingScpiCommands.Rx 
                               + "RX",
                    UISupport.Couplings.ChannelInversionString);
            // Each of the three channel-inversion leaves is marked not customer-visible
            // individually.
            node.CustomerVisible = false;
            ScpiNode channelInversionNode = node;
            node = AddScpiNode(baseNodeName
                               + "CINVersion:" 
                               + FadingScpiCommands.Rx 
                               + FadingScpiCommands.Rx
                               + FadingScpiCommands.Real,
                    UISupport.Couplings.ChannelInversionReal);
            node.CustomerVisible = false;
            node = AddScpiNode(baseNodeName
                               + "CINVersion:" 
                               + FadingScpiCommands.Rx 
                               + FadingScpiCommands.Rx
                               + FadingScpiCommands.Imaginary,
                    UISupport.Couplings.ChannelInversionImaginary);
            node.CustomerVisible = false;
            // Suffix assignment is deferred until both siblings exist. The string leaf takes the
            // second Rx index and its parent the first, giving the same two-number address as the
            // Rx correlation strings further down.
            channelInversionNode.NumericSuffix = rxCorrelationNumericSuffix2;
            channelInversionNode.Parent.NumericSuffix = rxCorrelationNumericSuffix1;
            #endregion

            #endregion

            #endregion

            #region Fader

            // Fader section. These first nodes sit directly under Channel and address fader-wide
            // settings; per-path settings start once baseNodetmp switches to the Path prefix.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Frequency,
                UISupport.Couplings.FaderCarrierFrequency);
            // Second parameterless command. It only triggers UpdateExternalCarrierFrequency;
            // reading the frequency goes through the FaderCarrierFrequency node above.
            node = AddSimpleParameterlessCommand(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Frequency + ":EXTernal:" + FadingScpiCommands.Update,
                new CommandUIAction(new DictionaryActionCallback(UpdateExternalCarrierFrequency)));
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel + ":TMODe",
                UISupport.Couplings.FaderMode);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.ChannelModel,
                UISupport.Couplings.FaderModel);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.Technology,
                UISupport.Couplings.FaderTechnology);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.Scenario,
                UISupport.Couplings.FaderScenario);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.FrequencyBand,
                UISupport.Couplings.FaderFrequencyBand);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LinkDirection,
                UISupport.Couplings.FaderLinkDirection);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.OFDM
                        + FadingScpiCommands.AntennaType,
                UISupport.Couplings.FaderOFDMAntennaType);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.OFDM
                        + FadingScpiCommands.CellCoverage,
                UISupport.Couplings.FaderOFDMCellCoverage);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.EchoType,
                UISupport.Couplings.FaderEchoType);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.EchoDelay,
                UISupport.Couplings.FaderEchoDelay);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.EchoLoss,
                UISupport.Couplings.FaderEchoLoss);
            // The four high-speed-train couplings are registered under LTE here and again under
            // HSPA and WCDMA below. All three standards' paths bind the very same coupling
            // objects, so a value written through one path is the value read through the others.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.BaseStationHeight,
                UISupport.Couplings.FaderHSTBaseStationMinimumDistance);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.BaseStationSpacing,
                UISupport.Couplings.FaderHSTBaseStationInitialDistance);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.TrainSpeed,
                UISupport.Couplings.FaderHSTTrainSpeed);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.LTE
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.MaxDopplerFrequency,
                UISupport.Couplings.FaderHSTMaxDopplerFrequency);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.HSPA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.BaseStationHeight,
                UISupport.Couplings.FaderHSTBaseStationMinimumDistance);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.HSPA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.BaseStationSpacing,
                UISupport.Couplings.FaderHSTBaseStationInitialDistance);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.HSPA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.TrainSpeed,
                UISupport.Couplings.FaderHSTTrainSpeed);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.HSPA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.MaxDopplerFrequency,
                UISupport.Couplings.FaderHSTMaxDopplerFrequency);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.BaseStationHeight,
                UISupport.Couplings.FaderHSTBaseStationMinimumDistance);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.BaseStationSpacing,
                UISupport.Couplings.FaderHSTBaseStationInitialDistance);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.TrainSpeed,
                UISupport.Couplings.FaderHSTTrainSpeed);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.HighSpeedTrain
                        + FadingScpiCommands.MaxDopplerFrequency,
                UISupport.Couplings.FaderHSTMaxDopplerFrequency);
            // The birth-death delay settings (minimum and maximum delay, resolution, dwell time)
            // are registered only under the WCDMA path.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.MinimumDelay,
                UISupport.Couplings.FaderBirthDeathMinimumDelay);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.MaximumDelay,
                UISupport.Couplings.FaderBirthDeathMaximumDelay);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.DelayResolution,
                UISupport.Couplings.FaderBirthDeathDelayResolution);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Standard
                        + FadingScpiCommands.WCDMA
                        + FadingScpiCommands.DwellTime,
                UISupport.Couplings.FaderBirthDeathDwellTime);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel
                        + FadingScpiCommands.Count,
                UISupport.Couplings.FaderCount);
            // Temporary prefix reused in stages: first the antenna-gain branch, then the path
            // branch, then the Rx and Tx correlation branches. Each reassignment discards the
            // previous prefix, so nodes must be added while their prefix is current.
            string baseNodetmp = baseNodeName + FadingScpiCommands.Channel + FadingScpiCommands.Antenna + "GAIN";
            node = AddScpiNode(baseNodetmp,
                UISupport.Couplings.FaderMimoAntennaGain);
            node = AddScpiNode(baseNodetmp + ":REFerence",
                UISupport.Couplings.FaderMimoReferenceAntennaGain);
            // The diagnostic antenna-gain readouts hang under GAIN:DIAGnostic and are all hidden.
            string antennaGainDiagnosticNodeName = baseNodetmp + ":DIAGnostic";
            node = AddScpiNode(antennaGainDiagnosticNodeName + ":CURRent",
                UISupport.Couplings.FaderDiagCurrentAntennaGain);
            node.CustomerVisible = false;
            // Hides the DIAGnostic parent as well as its CURRent leaf. The MAXimum and REFerence
            // leaves added after it are still flagged one by one.
            node.Parent.CustomerVisible = false;
            node = AddScpiNode(antennaGainDiagnosticNodeName + ":MAXimum",
                UISupport.Couplings.FaderDiagMaximumAntennaGain);
            node.CustomerVisible = false;
            node = AddScpiNode(antennaGainDiagnosticNodeName + ":REFerence",
                UISupport.Couplings.FaderDiagReferenceAntennaGain);
            node.CustomerVisible = false;
            // Path prefix for per-path settings; most commands up to the subpath block are
            // appended to it.
            baseNodetmp = baseNodeName
                                  + FadingScpiCommands.Channel + FadingScpiCommands.Path;
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.Enabled,
                UISupport.Couplings.PathEnabled);
            // The Path node gets the path index and the Channel node above it the fader index. In
            // a per-path command, the first number therefore selects the fader and the second the
            // path. These suffixes are set once, on the Enabled registration; the later
            // registrations built on the same prefix do not set them again.
            node.Parent.NumericSuffix = pathNumericSuffix1;
            node.Parent.Parent.NumericSuffix = faderNumericSuffix1;
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.FadingType,
                UISupport.Couplings.PathFadingType);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.RayleighGenerationMethod,
                UISupport.Couplings.PathSpectralShape);
            // Fader-wide counterpart of the per-path spectral shape: same trailing mnemonic, but
            // attached directly under Channel and bound to a separate Fader coupling. The same
            // pairing recurs for decorrelation length, Doppler frequency, Doppler lock, log-normal
            // deviation and vehicle speed.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel + FadingScpiCommands.RayleighGenerationMethod,
                UISupport.Couplings.FaderPathSpectralShape);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PathAoA,
                UISupport.Couplings.PathAoA);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PathAoD,
                UISupport.Couplings.PathAoD);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DecorrelationLength,
                UISupport.Couplings.PathDecorrelationLength);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel + FadingScpiCommands.DecorrelationLength,
                UISupport.Couplings.FaderPathDecorrelationLength);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.Delay,
                UISupport.Couplings.PathDelay);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DelayVariation,
                UISupport.Couplings.PathDelayVariation);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DelayVariationPeriod,
                UISupport.Couplings.PathDelayVariationPeriod);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DopplerFrequencey,
                UISupport.Couplings.PathDopplerFrequency);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel + FadingScpiCommands.DopplerFrequencey,
                UISupport.Couplings.FaderPathDopplerFrequency);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DopplerLocked,
                UISupport.Couplings.PathCarrierFrequencyCoupling);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel 
                        + FadingScpiCommands.DopplerLocked,
                UISupport.Couplings.FaderPathCarrierFrequencyCoupling);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.LogNormal,
                UISupport.Couplings.PathUseLogNormal);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.LOSAOA,
                UISupport.Couplings.PathLOSAoA);
            // The AoA angular spread is registered twice on one coupling. One node uses the
            // PathASAoA mnemonic and is hidden; the other appends ':AS' to the AoA mnemonic and
            // stays visible. Both paths read and write the same value.
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PathASAoA,
                UISupport.Couplings.PathASAoA);
            node.CustomerVisible = false;
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PathAoA + ":AS",
                UISupport.Couplings.PathASAoA);
            // Same dual registration for the AoD spread: a hidden PathASAoD node plus a visible
            // AoD ':AS' alias, both on one coupling.
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PathASAoD,
                UISupport.Couplings.PathASAoD);
            node.CustomerVisible = false;
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PathAoD + ":AS",
                UISupport.Couplings.PathASAoD);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.XPR,
                UISupport.Couplings.PathXPR);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DirectRayAoA,
                UISupport.Couplings.PathLOSComponentAoA);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.DirectRayAoD,
                UISupport.Couplings.PathLOSComponentAoD);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.Loss,
                UISupport.Couplings.PathLoss);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.RicianKFactor,
                UISupport.Couplings.PathRicianKFactor);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.StandardDeviation,
                UISupport.Couplings.PathStandardDeviationOfLogNormal);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel 
                        + FadingScpiCommands.StandardDeviation,
                UISupport.Couplings.FaderPathStandardDeviationOfLogNormal);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.VehicleSpeed,
                UISupport.Couplings.PathVehicleSpeed);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel 
                        + FadingScpiCommands.VehicleSpeed,
                UISupport.Couplings.FaderPathVehicleSpeed);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.PhaseShift,
                UISupport.Couplings.PathPhaseShift);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.MinimumDelay,
                UISupport.Couplings.PathMinimumDelay);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.MaximumDelay,
                UISupport.Couplings.PathMaximumDelay);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.RateOfOscillation,
                UISupport.Couplings.PathRateOfOscillation);
            // Delay type sits one level below the Delay mnemonic, hence the explicit colon joining
            // the two constants.
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.Delay + ":" + FadingScpiCommands.Type,
                UISupport.Couplings.PathDelayType);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.StandardDeviationOfGaussian,
                UISupport.Couplings.PathStandardDeviationOfGaussian);
            node = AddScpiNode(baseNodetmp
                        + FadingScpiCommands.FrequencyOffset,
                UISupport.Couplings.PathFrequencyOffset);
            // Complex-oscillator nodes hang off the path prefix under NCOScill and add a third
            // suffix, the oscillator number, below fader and path.
            string nlosOscillatorNodeName = baseNodetmp + "NCOScill";
            node = AddScpiNode(nlosOscillatorNodeName + ":AMPLitude",
                UISupport.Couplings.NlosComplexOscillatorAmplitude);
            // The oscillator index goes on the NCOScill node. That node and its three leaves are
            // all hidden, with the parent flagged only once, here.
            node.Parent.NumericSuffix = nlosComplexOscillatorNumericSuffix1;
            node.Parent.CustomerVisible = false;
            node.CustomerVisible = false;
            node = AddScpiNode(nlosOscillatorNodeName + ":FREQuency",
                UISupport.Couplings.NlosComplexOscillatorFrequency);
            node.CustomerVisible = false;
            node = AddScpiNode(nlosOscillatorNodeName + ":POFFset",
                UISupport.Couplings.NlosComplexOscillatorPhaseOffset);
            node.CustomerVisible = false;
            // Subpath nodes add a SPATh level under the path. Its suffix is set on the first
            // registration only, and the AoD and POWer leaves reuse the same prefix.
            node = AddScpiNode(baseNodetmp + "SPATh:" + FadingScpiCommands.PathAoA,
                UISupport.Couplings.SubpathAoA);
            node.Parent.NumericSuffix = subpathNumericSuffix1;
            node = AddScpiNode(baseNodetmp + "SPATh:" + FadingScpiCommands.PathAoD,
                UISupport.Couplings.SubpathAoD);
            node = AddScpiNode(baseNodetmp + "SPATh:POWer",
                UISupport.Couplings.SubpathPower);
            // The two correlation prefixes differ only in their last constant: Path for the Real
            // and Imaginary pair, PathNode for the string node.
            string correlationPathNodeName = baseNodeName + FadingScpiCommands.Correlation
                                        + FadingScpiCommands.Channel + FadingScpiCommands.Channel + FadingScpiCommands.Path;
            string correlationStringNodeName = baseNodeName + FadingScpiCommands.Correlation
                                        + FadingScpiCommands.Channel + FadingScpiCommands.Channel + FadingScpiCommands.PathNode;
            node = AddScpiNode(correlationStringNodeName,
                UISupport.Couplings.CorrelationString);
            // Three suffixes on one command: the leaf takes the path index, its parent the
            // correlation index and the grandparent the fader index. One command thus selects a
            // fader, a correlation entry and a path.
            node.NumericSuffix = pathNumericSuffix1;
            node.Parent.NumericSuffix = correlationNumericSuffix1;
            node.Parent.Parent.NumericSuffix = faderNumericSuffix1;
            node = AddScpiNode(correlationPathNodeName
                        + FadingScpiCommands.Real,
                UISupport.Couplings.CorrelationReal);
            node = AddScpiNode(correlationPathNodeName
                        + FadingScpiCommands.Imaginary,
                UISupport.Couplings.CorrelationImaginary);
            // Rx-Rx correlation branch. The two RX levels carry the first and second Rx indexes
            // and the string leaf the path index. Every node registered in this branch is hidden.
            baseNodetmp = baseNodeName + FadingScpiCommands.Correlation
                                    + "RX:RX:" + FadingScpiCommands.PathNode;
            node = AddScpiNode(baseNodetmp,
                UISupport.Couplings.RxCorrelationString);
            node.CustomerVisible = false;
            node.NumericSuffix = pathNumericSuffix1;
            node.Parent.NumericSuffix = rxCorrelationNumericSuffix2;
            node.Parent.Parent.NumericSuffix = rxCorrelationNumericSuffix1;
            node = AddScpiNode(baseNodetmp + ":" + FadingScpiCommands.Real,
                UISupport.Couplings.RxCorrelationReal);
            node.CustomerVisible = false;
            node = AddScpiNode(baseNodetmp + ":" + FadingScpiCommands.Imaginary,
                UISupport.Couplings.RxCorrelationImaginary);
            node.CustomerVisible = false;
            // The Tx-Tx branch mirrors the Rx one with the Tx index pair, but its nodes stay
            // customer-visible.
            baseNodetmp = baseNodeName + FadingScpiCommands.Correlation
                                    + "TX:TX:" + FadingScpiCommands.PathNode;
            node = AddScpiNode(baseNodetmp,
                UISupport.Couplings.TxCorrelationString);
            node.NumericSuffix = pathNumericSuffix1;
            node.Parent.NumericSuffix = txCorrelationNumericSuffix2;
            node.Parent.Parent.NumericSuffix = txCorrelationNumericSuffix1;
            node = AddScpiNode(baseNodetmp + ":" + FadingScpiCommands.Real,
                UISupport.Couplings.TxCorrelationReal);
            node = AddScpiNode(baseNodetmp + ":" + FadingScpiCommands.Imaginary,
                UISupport.Couplings.TxCorrelationImaginary);
            // Spatial correlation. The string node ends in FADer, while Real and Imaginary hang
            // off a doubled Channel prefix, so they form separate branches. Suffixes on the string
            // node are set through spatialCorrelationNode only after both components are
            // registered.
            string spatialCorrelationNodeName = baseNodeName + FadingScpiCommands.Correlation
                                        + "SPATial:" + FadingScpiCommands.Channel + FadingScpiCommands.Channel;
            string spatialCorrelationStringNodeName = baseNodeName + FadingScpiCommands.Correlation
                                        + "SPATial:" + FadingScpiCommands.Channel + "FADer";
            node = AddScpiNode(spatialCorrelationStringNodeName,
                UISupport.Couplings.SpatialCorrelationString);
            ScpiNode spatialCorrelationNode = node;
            node = AddScpiNode(spatialCorrelationNodeName
                        + FadingScpiCommands.Real,
                UISupport.Couplings.SpatialCorrelationReal);
            node = AddScpiNode(spatialCorrelationNodeName
                        + FadingScpiCommands.Imaginary,
                UISupport.Couplings.SpatialCorrelationImaginary);
            // The string leaf takes the correlation index and its parent the fader index; the Real
            // and Imaginary leaves get no suffix here.
            spatialCorrelationNode.NumericSuffix = correlationNumericSuffix1;
            spatialCorrelationNode.Parent.NumericSuffix = faderNumericSuffix1;

            // LOS and NLOS power imbalance go under the Channel and Path mnemonics, but no suffix
            // is set on these nodes here.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel + FadingScpiCommands.Path
                        + FadingScpiCommands.PowerImbalance + FadingScpiCommands.LineOfSight,
                UISupport.Couplings.PowerImbalanceLOS);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Channel + FadingScpiCommands.Path
                        + FadingScpiCommands.PowerImbalance + FadingScpiCommands.NonLineOfSight,
                UISupport.Couplings.PowerImbalanceNLOS);
            #endregion

            #region System

            #region Antenna

            // Antenna section. Rx and Tx each register count, configuration, pattern, per-antenna
            // polarization and coordinates, rotation angles, phase-center sharing and pattern file
            // name.
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.NumberOfAntennas,
                UISupport.Couplings.AntennaRxNumberOfAntennas);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.Configuration,
                UISupport.Couplings.AntennaRxConfiguration);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.Pattern,
                UISupport.Couplings.AntennaRxPattern);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.Antenna + FadingScpiCommands.Polarization,
                UISupport.Couplings.AntennaRxPolarization);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.Antenna + FadingScpiCommands.XCoordinate,
                UISupport.Couplings.AntennaRxXCoordinate);
            // The Antenna node gets the antenna index here, on the X-coordinate registration,
            // which comes after the polarization node under the same Antenna prefix.
            node.Parent.NumericSuffix = antennaNumericSuffix1;
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.Antenna + FadingScpiCommands.YCoordinate,
                UISupport.Couplings.AntennaRxYCoordinate);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.NumberOfAntennas,
                UISupport.Couplings.AntennaTxNumberOfAntennas);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.Configuration,
                UISupport.Couplings.AntennaTxConfiguration);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.Pattern,
                UISupport.Couplings.AntennaTxPattern);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.Antenna + FadingScpiCommands.Polarization,
                UISupport.Couplings.AntennaTxPolarization);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.Antenna + FadingScpiCommands.XCoordinate,
                UISupport.Couplings.AntennaTxXCoordinate);
            // Same placement of the antenna index on the Tx side, set on the X-coordinate
            // registration.
            node.Parent.NumericSuffix = antennaNumericSuffix1;
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.Antenna + FadingScpiCommands.YCoordinate,
                UISupport.Couplings.AntennaTxYCoordinate);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.RotationAngle,
                UISupport.Couplings.AntennaRxRotationAngle);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.ReferenceRotationAngle,
                UISupport.Couplings.AntennaRxReferenceRotationAngle);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.SliceElevationAngle,
                UISupport.Couplings.AntennaRxSliceElevationAngle);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.UseSharedPhaseCenter,
                UISupport.Couplings.AntennaRxUseSharedPhaseCenter);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Rx + FadingScpiCommands.Antenna + FadingScpiCommands.PatternFilename,
                UISupport.Couplings.AntennaRxPatternFilename);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.RotationAngle,
                UISupport.Couplings.AntennaTxRotationAngle);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.ReferenceRotationAngle,
                UISupport.Couplings.AntennaTxReferenceRotationAngle);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.SliceElevationAngle,
                UISupport.Couplings.AntennaTxSliceElevationAngle);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.UseSharedPhaseCenter,
                UISupport.Couplings.AntennaTxUseSharedPhaseCenter);
            node = AddScpiNode(baseNodeName
                        + FadingScpiCommands.Tx + FadingScpiCommands.Antenna + FadingScpiCommands.PatternFilename,
                UISupport.Couplings.AntennaTxPatternFilename);
            #region Multiprobe
            // currently straightforward node structure
            node = AddScpiNode(baseNodeName
                        + "OTA"+":MPRobe[:STATe]",
                UISupport.Couplings.EmulatorMultiprobeState);
            // The multiprobe paths use SCPI's bracket notation for optional mnemonics, as in
            // '[:STATe]' above and '[:POSition]' below. These literals are handed to the builder
            // unchanged.
            node = AddScpiNode(baseNodeName
                        + "OTA"+":MPRobe:POLarization",
                UISupport.Couplings.EmulatorMultiprobePolarization);
            node = AddScpiNode(baseNodeName
                        + "OTA"+":MPRobe:CTYPe",
                UISupport.Couplings.EmulatorMultiprobeConstellation);
            node = AddScpiNode(baseNodeName
                        + "OTA"+":MPRobe:PROBe[:POSition]",
                UISupport.Couplings.AntennaMultiprobePosition);
            // The probe number uses the same antenna index element as the Rx and Tx antenna nodes,
            // so selecting a probe and selecting an antenna go through one index object.
            node.Parent.NumericSuffix = antennaNumericSuffix1;
            node = AddScpiNode(baseNodeName
                        + "OTA"+":MPRobe:PROBe:CLUSter:WEIGht",
                UISupport.Couplings.ClusterWeighting);
            // The CLUSter node under PROBe takes the cluster index, alongside the antenna index
            // set on PROBe by the position command.
            node.Parent.NumericSuffix = clusterNumericSuffix1;
            // Cluster count sits directly under MPRobe, outside PROBe, and gets no suffix.
            node = AddScpiNode(baseNodeName
                        + "OTA"+":MPRobe:CLUSter:COUNt",
                UISupport.Couplings.ClusterCount);

            #endregion
            #endregion

            #endregion
        }   // public void Init()

        /// <summary>
        /// Handler for the load-all command. The argument dictionary is ignored, and the session is
        /// used only to tag messages raised during the download.
        /// </summary>
        private void LoadAllDynamicFadingFiles(IDictionary d, SessionId s)
        {
            // Published on the static message manager for the length of the call. The finally
            // block resets it to null whether the download succeeds or throws, so a later command
            // does not inherit this session.
            FadingMessageManager.Session = s;
            try
            {
                try
                {
                    // Downloads every dynamic fading file through the download helper, reached via
                    // the m_application field of the UI support object.
                    UISupport.m_application.DownloadHelper.DownloadAllDynamicFadingFiles();
                }
                catch (WelvoTixMessage ssm)
                {
                    // A failure reported as WelvoTixMessage becomes an InstrumentException
                    // carrying the download error, with the original message kept as the inner
                    // exception.
                    throw new InstrumentException(Errors.Properties.FadingErrors.DynamicFadingDownloadError, ssm);
                }
                catch (NullReferenceException)
                {
                    // A NullReferenceException anywhere in the helper chain is reported as the
                    // settings-conflict status. Any other exception type propagates unchanged,
                    // after the finally block clears the session.
                    throw new InstrumentException(ScpiStatusNumber.SettingsConflict);
                }
            }
            finally
            {
                FadingMessageManager.Session = null;
            }
        }

        /// <summary>
        /// Handler for the external carrier frequency update command. It raises the event on
        /// UISupport.Events and leaves the work to its subscribers; the dictionary and session are
        /// not used.
        /// </summary>
        private void UpdateExternalCarrierFrequency(IDictionary d, SessionId s)
        {
            try
            {
                UISupport.Events.OnExternalCarrierFrequencyRequested();
            }
            catch (WelvoTixMessage ssm)
            {
                // Only WelvoTixMessage is translated, into the carrier-frequency update error with
                // the message as inner exception. Other exception types reach the caller
                // unchanged.
                throw new InstrumentException(Errors.Properties.FadingErrors.UpdateCarrierFrequencyError, ssm);
            }
        }

    }   // public class FadingScpi

}
