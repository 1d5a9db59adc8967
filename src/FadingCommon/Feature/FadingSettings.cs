/*
 * Builds the MIMO emulator-wide settings: link direction, technology, channel model, correlation,
 * carrier frequency, dynamic fading and per-technology sub-settings. The constructor creates each
 * FadingSetting with its starting value and registers it with a change handler and a getter.
 * Handlers receive the new value plus an emulator index, fetch that emulator through the shared
 * Fading object, write the value, then raise UI availability events and repopulate profiles.
 * CorrelationSourceChanged and PathConfigSourceChanged each correct the other's value, so Standard
 * correlation never stays paired with a Custom path configuration.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Agilent.WelvoTix.Platform.Common;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// Container of all settings for a single frame of fading.
    /// </summary>
    public partial class FadingSettings
    {
    /// <summary>
    /// Sets of MIMO technology-related settings for a whole emulator.
    /// </summary>
    public partial class EmulatorSettings : SubSettings
    {
        /// <summary>
        /// Takes the owning FadingSettings, which every getter and handler registered below reads
        /// from when resolving an emulator or fader by index.
        /// </summary>
        public EmulatorSettings(FadingSettings fading)
            : base(fading)
        {
            // The Register lambdas below read this property when they run, not when they are
            // built, so it must be set before any registered handler or getter is invoked.
            Fading = fading;
            LinkDirection = new FadingSetting<FadingMIMOLinkDirection>(FadingMIMOLinkDirection.BaseStation);
            Technology = new FadingSetting<FadingMIMOTechnology>(FadingMIMOTechnology.None);
            Model = new FadingSetting<FadingMIMOModel>(FadingMIMOModel.Default);
            // The first argument of each FadingSetting is its starting value; the further numeric
            // arguments are passed to FadingSetting as they stand.
            FrequencyBand = new FadingSetting<int>(0, 0, 25);
            UseDynamicFading = new FadingSetting<bool>(false);
            CorrelationType = new FadingSetting<FadingCorrelationType>(FadingCorrelationType.Low);
            CarrierFrequency = new FadingSetting<double>(2.4e9, 1.0, 44.0e9, 0.01, 2);
            Mode = new FadingSetting<FadingMIMOChannelMode>(FadingMIMOChannelMode.Enabled);
            DynamicFadingFilename = new FadingSetting<String>(FadingCommomToolsUtility.GetFadingFileFullPath("default.csv"));
            PathConfigSource = new FadingSetting<PathConfigSource>(Common.PathConfigSource.Standard);
            CorrelationSource = new FadingSetting<CorrelationSource>(Common.CorrelationSource.Standard);
            // The starting seed comes from a hex-style string run through ConvertFrom; the result
            // is cast with "as", so if the conversion returned another type the setting would
            // start with null.
            Seed = new FadingSetting<Fading89BitSeed>(new Fading89BitSeed().ConvertFrom("0x12345678901234567890123") as Fading89BitSeed);
            Count = new FadingSetting<Int32>(0, 0, 4);
            ClusterCount = new FadingSetting<int>(0, 0, int.MaxValue);

            ChannelInversionReal = new FadingSetting<Double>(0.0, -1.0, 1.0, 0.01, 2);
            ChannelInversionImaginary = new FadingSetting<Double>(0.0, -1.0, 1.0, 0.01, 2);
            ChannelInversionComplex = new FadingSetting<String>("0");

            // The sub-settings share the same FadingSettings, and they must exist before the
            // coupling array below, which reads settings such as Multiprobe.Constellation and
            // Lte.Scenario from them.
            Antenna = new AntennaSettings(fading);
            Multiprobe = new MultiprobeSettings(fading);
            MobileWimax = new MobileWimaxSettings(fading);
            Lte = new LteSettings(fading);

            Dvb = new DvbSettings(fading);
            Cdma2000 = new Cdma2000Settings(fading);
            Wcdma = new WcdmaSettings(fading);
            GsmEdge = new GsmEdgeSettings(fading);
            Cost259 = new Cost259Settings(fading);
            Evdo = new EvdoSettings(fading);
            Tdscdma = new TdscdmaSettings(fading);
            CdmaOne = new CdmaOneSettings(fading);
            Hspa = new HspaSettings(fading);
            Tetra = new TetraSettings(fading);
            FixedWimax = new FixedWimaxSettings(fading);
            Wlan = new WlanSettings(fading);

            // Each Register call pairs a setting with its handler, which receives the new value
            // and an emulator index, and with a getter that reads the live value back from the
            // emulator model.
            FadingSettingExtensions.Register(LinkDirection, LinkDirectionChanged, i => Fading.GetEmulator(i).LinkDirection);
            FadingSettingExtensions.Register(Technology, TechnologyChanged, i => Fading.GetEmulator(i).MIMOTechnology);
            FadingSettingExtensions.Register(Model, ModelChanged, i => Fading.GetEmulator(i).ChannelModel);
            FadingSettingExtensions.Register(FrequencyBand, FrequencyBandChanged, i => Fading.GetEmulator(i).FrequencyBand);
            FadingSettingExtensions.Register(UseDynamicFading, DynamicFadingEnabledChanged, i => Fading.GetEmulator(i).UseDynamicFading);
            FadingSettingExtensions.Register(CorrelationType, CorrelationTypeChanged, i => Fading.GetEmulator(i).CorrelationType);
            // The getter reads the frequency from channel 0 of the emulator only, while
            // CarrierFrequencyChanged pushes a new value to every channel.
            FadingSettingExtensions.Register(CarrierFrequency, CarrierFrequencyChanged, i => Fading.GetFader(i, 0).CarrierFrequency);
            FadingSettingExtensions.Register(Mode, ModeChanged, i => Fading.GetEmulator(i).Mode);
            FadingSettingExtensions.Register(DynamicFadingFilename, DynamicFadingFileChanged, i => Fading.GetEmulator(i).DynamicFadingFile);
            FadingSettingExtensions.Register(PathConfigSource, PathConfigSourceChanged, i => Fading.GetEmulator(i).PathConfigSource);
            FadingSettingExtensions.Register(CorrelationSource, CorrelationSourceChanged, i => Fading.GetEmulator(i).CorrelationSource);
            FadingSettingExtensions.Register(Seed, EmulatorSeedChanged, i => new Fading89BitSeed(Fading.GetEmulator(i).Seed));
            // Count and ClusterCount pass a null handler and only a getter: Count reports the
            // length of ChannelEmulators and ClusterCount the first dimension of the emulator's
            // ClusterWeights.
            FadingSettingExtensions.Register(Count, (Action<int, int>)null, i => Fading.Settings.ChannelEmulators.Length);
            FadingSettingExtensions.Register(ClusterCount, (Action<int, int>)null, i => Fading.GetEmulator(i).ClusterWeights.GetLength(0));

            // Channel inversion settings are indexed by an int array: i[0] selects the emulator
            // and i[1], i[2] the element of its ChannelInversion matrix. The string form is parsed
            // whole into a ComplexSetting, while the Real and Imaginary settings below change one
            // part of the existing element.
            FadingSettingExtensions.Register(ChannelInversionComplex, (t, i) => Fading.GetEmulator(i[0]).ChannelInversion[i[1], i[2]] = new ComplexSetting().ConvertFrom(t) as ComplexSetting, i => Fading.GetEmulator(i[0]).ChannelInversion[i[1], i[2]].ToString());
            FadingSettingExtensions.Register(ChannelInversionReal, (t, i) => Fading.GetEmulator(i[0]).ChannelInversion[i[1], i[2]].Real = t, i => Fading.GetEmulator(i[0]).ChannelInversion[i[1], i[2]].Real);
            FadingSettingExtensions.Register(ChannelInversionImaginary, (t, i) => Fading.GetEmulator(i[0]).ChannelInversion[i[1], i[2]].Imaginary = t, i => Fading.GetEmulator(i[0]).ChannelInversion[i[1], i[2]].Imaginary);

            // Every setting in this array is coupled to Model through AddCoupling; a new setting
            // that affects which channel model applies belongs here.
            var channelModelDependencies = new FadingSetting[] { LinkDirection, Technology, FrequencyBand, 
                Multiprobe.Constellation, Multiprobe.Polarization, Multiprobe.State,
                MobileWimax.Scenario, Lte.AoASpread, Lte.Doppler, Lte.Scenario, Lte.Speed,
                Dvb.EchoDelay, Dvb.EchoLoss, Dvb.EchoType, Dvb.Scenario,
                Cdma2000.Scenario, Wcdma.Scenario, GsmEdge.Scenario, Cost259.Scenario, Evdo.Scenario, Tdscdma.Scenario,
                CdmaOne.Scenario, Hspa.Scenario, Tetra.Scenario, FixedWimax.AntennaType, FixedWimax.CellCoverage,
                FixedWimax.Scenario, Wlan.Scenario
            };
            foreach (var item in channelModelDependencies)
            {
                item.AddCoupling(Model);
            }
        }

        /// <summary>
        /// Stores nothing on the emulator itself; the value is handed to Fading.Fader once per
        /// channel, so an emulator with 4 channels yields calls for channelIndex 0 through 3.
        /// </summary>
        public void CarrierFrequencyChanged(double carrierFrequency, int emulatorIndex)
        {
            FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
            for (int channelIndex = 0; channelIndex < emulator.Channels.Length; ++channelIndex)
            {
                Fading.Fader.CarrierFrequencyChanged(carrierFrequency, emulatorIndex, channelIndex);
            }
        }

        /// <summary>
        /// Decides the correlation source actually applied, keeps the path configuration source
        /// consistent with it, and sends the UI enable and availability events that match the
        /// chosen source.
        /// </summary>
        public void CorrelationSourceChanged(CorrelationSource correlationSource, int emulatorIndex)
        {
            // If all condtions are satisfied, it means the initial state, select Correlation Matrix
            FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
            // The path source is captured before anything is written so the Standard/Custom check
            // further down sees the value as it was on entry.
            PathConfigSource oldPathConfigurationSource = emulator.PathConfigSource;
            if(emulator.MIMOTechnology == FadingMIMOTechnology.None && 
                correlationSource == Common.CorrelationSource.Standard)
            {
                // This early return stores CorrelationMatrix instead of the requested Standard and
                // raises no events, not even OnEmulatorCorrelationSourceChanged.
                emulator.CorrelationSource = Common.CorrelationSource.CorrelationMatrix;
                return;
            }
            else if (emulator.MIMOTechnology == FadingMIMOTechnology.LTE && emulator.LTESettings.MultiprobeState &&
                correlationSource == Common.CorrelationSource.Standard)
            {
                // LTE with multiprobe on also cannot use Standard; the request is swapped to
                // CorrelationMatrix here but, unlike the branch above, processing continues with
                // the substituted value.
                correlationSource = Common.CorrelationSource.CorrelationMatrix;
            }

            emulator.CorrelationSource = correlationSource;

            // Standard correlation is not kept with a Custom path source; the path source drops
            // back to Standard and the path configuration UI is disabled. PathConfigSourceChanged
            // applies the mirror rule.
            if (correlationSource == Common.CorrelationSource.Standard && oldPathConfigurationSource == Common.PathConfigSource.Custom)
            {
                oldPathConfigurationSource = Common.PathConfigSource.Standard;
                emulator.PathConfigSource = oldPathConfigurationSource;
                Fading.Application.Events.OnPathConfigurationEnabledChanged(false, emulatorIndex);
            }
            
            switch (correlationSource)
            {
                case(Common.CorrelationSource.Standard):
                    Fading.Application.Events.OnAntennaSetupEnabledChanged(false, emulatorIndex);
                    Fading.Application.Events.OnCorrelationMatrixEnabledChanged(false, emulatorIndex);

                    // antennaNumbersTx is read from NumberOfRxAntennas and antennaNumbersRx from
                    // NumberOfTxAntennas; every comparison below in this case uses these variables
                    // as named.
                    int antennaNumbersTx = emulator.AntennaConfiguration.NumberOfRxAntennas;
                    int antennaNumbersRx = emulator.AntennaConfiguration.NumberOfTxAntennas;

                    FadingMIMOLinkDirection linkDirection = emulator.LinkDirection;
                    FadingMIMOTechnology technology = emulator.MIMOTechnology;
                    bool correlationTypeEnabled = true;
                    bool hmlCorrelationTypeEnabled = true;
                    bool bfCorrelationTypeEnabled = true;
                    // For LTE the beamforming flag stays false in all cases, and the other two
                    // flags start false and can only be turned on for the EPA, ETU and EVA
                    // scenarios.
                    if (technology == FadingMIMOTechnology.LTE)
                    {
                        bfCorrelationTypeEnabled = false;
                        correlationTypeEnabled = false;
                        hmlCorrelationTypeEnabled = false;
                        if ((emulator.LTESettings.Scenario == LTEScenarios.EPA) || (emulator.LTESettings.Scenario == LTEScenarios.ETU) || (emulator.LTESettings.Scenario == LTEScenarios.EVA))
                        {
                            // Both the general and HML flags become true only when
                            // antennaNumbersRx is in the list for the given antennaNumbersTx: 2
                            // with 4 gives true, 8 with 4 gives false, and a count with no case,
                            // such as 3, leaves both false.
                            switch (antennaNumbersTx)
                            {
                                case 1:
                                    correlationTypeEnabled = hmlCorrelationTypeEnabled = (antennaNumbersRx == 2);
                                    break;
                                case 2:
                                    List<int> list21 = new List<int>();
                                    list21.Add(1);
                                    list21.Add(2);
                                    list21.Add(4);
                                    correlationTypeEnabled = hmlCorrelationTypeEnabled = list21.Contains(antennaNumbersRx);
                                    break;
                                case 4:
                                    List<int> list41 = new List<int>();
                                    list41.Add(2);
                                    list41.Add(4);
                                    correlationTypeEnabled = hmlCorrelationTypeEnabled = list41.Contains(antennaNumbersRx);
                                    break;
                                case 8:
                                    List<int> list81 = new List<int>();
                                    list81.Add(1);
                                    list81.Add(2);
                                    correlationTypeEnabled = hmlCorrelationTypeEnabled = list81.Contains(antennaNumbersRx);
                                    break;
                                default:
                                    break;
                            }
                        }                        
                    }
                    else if (technology == FadingMIMOTechnology.MobileWiMax)
                    {
                        // For Mobile WiMAX the three flags are narrowed one after another.
                        // Example: antennaNumbersTx 4, antennaNumbersRx 2, BaseStation gives
                        // general false here, HML false (not 2x2) and beamforming true (a 4x2
                        // pair).
                        if ((antennaNumbersTx == 2 && antennaNumbersRx == 4 && linkDirection == FadingMIMOLinkDirection.MobileStation) ||
                            (antennaNumbersTx == 4 && antennaNumbersRx == 2 && linkDirection == FadingMIMOLinkDirection.BaseStation))
                        {
                            correlationTypeEnabled = false;
                        }

                        // Only the 2x2, 2x4 and 4x2 pairs keep the general correlation type flag;
                        // any other pair clears it.
                        if ((antennaNumbersTx == 2 && antennaNumbersRx == 2) ||
                            (antennaNumbersTx == 2 && antennaNumbersRx == 4) ||
                            (antennaNumbersTx == 4 && antennaNumbersRx == 2))
                        {
                        }
                        else
                        {
                            correlationTypeEnabled = false;
                        }

                        // HML correlation types stay available only for the 2x2 pair.
                        if (antennaNumbersTx == 2 && antennaNumbersRx == 2)
                        {

                        }
                        else
                        {
                            hmlCorrelationTypeEnabled = false;
                        }

                        // Beamforming stays available only for the 2x4 and 4x2 pairs, whatever the
                        // link direction.
                        if ((antennaNumbersTx == 2 && antennaNumbersRx == 4) ||
                            (antennaNumbersTx == 4 && antennaNumbersRx == 2))
                        {

                        }
                        else
                        {
                            bfCorrelationTypeEnabled = false;
                        }
                    }
                    else
                    {
                        // Technologies other than LTE and Mobile WiMAX get no Standard correlation
                        // types at all.
                        correlationTypeEnabled = false;
                        hmlCorrelationTypeEnabled = false;
                        bfCorrelationTypeEnabled = false;
                    }

                    Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(correlationTypeEnabled, emulatorIndex);
                    Fading.Application.Events.OnEmulatorHMLCorrelationTypeAvailabilityChanged(hmlCorrelationTypeEnabled, emulatorIndex);
                    Fading.Application.Events.OnEmulatorBFCorrelationTypeAvailabilityChanged(bfCorrelationTypeEnabled, emulatorIndex);

                    // The correlation type control is enabled exactly when the general
                    // availability flag is true.
                    Fading.Application.Events.OnCorrelationTypeEnabledChanged(correlationTypeEnabled, emulatorIndex);

                    // After the flags are published the emulator's model and path profiles are
                    // rebuilt, and both power azimuth spectra are reset to Laplacian.
                    Populate(emulatorIndex);
                    FadingProfiles.Populate(emulator);
                    emulator.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Laplacian;
                    emulator.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Laplacian;
                    break;
                // Antenna setup shows only its own UI and repopulates, without rebuilding
                // FadingProfiles or resetting the power azimuth spectra.
                case (Common.CorrelationSource.AntennaSetup):
                    Fading.Application.Events.OnCorrelationMatrixEnabledChanged(false, emulatorIndex);
                    Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                    Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                    Fading.Application.Events.OnAntennaSetupEnabledChanged(true, emulatorIndex);
                    Populate(emulatorIndex);
                    break;
                // Correlation matrix only switches UI state; nothing is repopulated.
                case (Common.CorrelationSource.CorrelationMatrix):
                    Fading.Application.Events.OnAntennaSetupEnabledChanged(false, emulatorIndex);
                    Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                    Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                    Fading.Application.Events.OnCorrelationMatrixEnabledChanged(true, emulatorIndex);
                    break;
                default:
                    break;
            }
            // Reports the source actually stored, which may be the substituted CorrelationMatrix
            // rather than the requested value.
            Fading.Application.Events.OnEmulatorCorrelationSourceChanged(correlationSource, emulatorIndex);
        }

        /// <summary>
        /// Updates UI enable properties corresponding to where you get the 
        /// profiles from.
        /// </summary>
        public void PathConfigSourceChanged(PathConfigSource pathConfigSource, int emulatorIndex)
        {
            // The correlation source is read before the path source changes, so the check below
            // compares against its state on entry.
            FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
            CorrelationSource correlationSource = emulator.CorrelationSource;
            // With no MIMO technology a Standard path request is replaced by Custom and the method
            // returns without events or repopulation.
            if (emulator.MIMOTechnology == FadingMIMOTechnology.None && pathConfigSource == Common.PathConfigSource.Standard)
            {
                emulator.PathConfigSource = Common.PathConfigSource.Custom;
                return;
            }

            emulator.PathConfigSource = pathConfigSource;

            // Mirror of the rule in CorrelationSourceChanged: a Custom path forces a Standard
            // correlation source over to CorrelationMatrix, with the matching UI events.
            if (correlationSource == Common.CorrelationSource.Standard && pathConfigSource == Common.PathConfigSource.Custom)
            {
                correlationSource = Common.CorrelationSource.CorrelationMatrix;
                emulator.CorrelationSource = correlationSource;
                Fading.Application.Events.OnAntennaSetupEnabledChanged(false, emulatorIndex);
                Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                Fading.Application.Events.OnCorrelationMatrixEnabledChanged(true, emulatorIndex);
            }

            // Standard paths rebuild the model and profiles before the path UI is disabled; both
            // branches then refresh delay-type couplings for each channel and signal that the
            // model was applied. Any other value is stored without further action.
            if (pathConfigSource == Common.PathConfigSource.Standard)
            {
                Populate(emulatorIndex);
                FadingProfiles.Populate(emulator);
                Fading.Application.Events.OnPathConfigurationEnabledChanged(false, emulatorIndex);
                for (int i = 0; i < emulator.Channels.Length; i++)
                {
                    Fading.Fader.DelayTypeCouplingsHelper(emulatorIndex, i);
                }
                Fading.Application.Events.OnModelApplied();
            }
            else if (pathConfigSource == Common.PathConfigSource.Custom)
            {
                Fading.Application.Events.OnPathConfigurationEnabledChanged(true, emulatorIndex);
                for (int i = 0; i < emulator.Channels.Length; i++)
                {
                    Fading.Fader.DelayTypeCouplingsHelper(emulatorIndex, i);
                }
                Fading.Application.Events.OnModelApplied();
            }
        }

        /// <summary>
        /// Disables/enables ui and model elements that are dependent on
        /// whether or not correlation is active.
        /// </summary>
        public void CorrelationTypeChanged(FadingCorrelationType correlationType, int emulatorIndex)
        {
            // As in CorrelationSourceChanged, antennaNumbersTx takes the Rx count and
            // antennaNumbersRx the Tx count.
            FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
            int antennaNumbersTx = emulator.AntennaConfiguration.NumberOfRxAntennas;
            int antennaNumbersRx = emulator.AntennaConfiguration.NumberOfTxAntennas;

            // A rejected request reports an error and returns before CorrelationType is written,
            // so the emulator keeps its previous type.
            if (correlationType == FadingCorrelationType.BeamForming_MIMO)
            {
                // Beamforming
                if (antennaNumbersTx == 2 && antennaNumbersRx == 4 && emulator.LinkDirection == FadingMIMOLinkDirection.MobileStation)
                {
                    // Example: antennaNumbersTx 2, antennaNumbersRx 4 and MobileStation direction
                    // is refused with the uplink error; the same pair with BaseStation is accepted
                    // by the next-but-one branch.
                    FadingMessageManager.Error(FadingErrors.UplinkDirectionError);
                    return;
                }
                else if (antennaNumbersTx == 4 && antennaNumbersRx == 2 && emulator.LinkDirection == FadingMIMOLinkDirection.BaseStation)
                {
                    FadingMessageManager.Error(FadingErrors.DownlinkDirectionError);
                    return;
                }
                else if ((antennaNumbersTx == 4 && antennaNumbersRx == 2) || (antennaNumbersTx == 2 && antennaNumbersRx == 4))// Device under test has more output than input // Device under test has more input than output
                {
                }
                else
                {
                    FadingMessageManager.Error(FadingErrors.BeamformingCorrelationDiabledError);
                    return;
                }
            }
            else
            {
                //Not Beamforming
                if ((antennaNumbersTx == 2 && antennaNumbersRx == 2))
                {
                }
                else if (emulator.MIMOTechnology == FadingMIMOTechnology.MobileWiMax)
                {
                    // Before the error is shown, a 2x4 pair not in MobileStation direction, or a
                    // 4x2 pair not in BaseStation direction, is switched to BeamForming_MIMO, so
                    // the stored type becomes beamforming rather than the request.
                    if (antennaNumbersTx == 2 && antennaNumbersRx == 4 && emulator.LinkDirection != FadingMIMOLinkDirection.MobileStation)
                    {
                        emulator.CorrelationType = FadingCorrelationType.BeamForming_MIMO;
                    }

                    if (antennaNumbersTx == 4 && antennaNumbersRx == 2 && emulator.LinkDirection != FadingMIMOLinkDirection.BaseStation)
                    {
                        emulator.CorrelationType = FadingCorrelationType.BeamForming_MIMO;
                    }

                    // Reached for every non-2x2 Mobile WiMAX pair, including those just switched
                    // to beamforming; the requested type itself is never stored here.
                    FadingMessageManager.Error(FadingErrors.CorrelationHMLDisabledError);
                    return;
                }
            }

            emulator.CorrelationType = correlationType;
            // With AntennaSetup as correlation source the model is not repopulated here.
            if (emulator.CorrelationSource != Common.CorrelationSource.AntennaSetup)
            {
                Populate(emulatorIndex);
            }
        }

        /// <summary>
        /// Update on whether dynamic fading is enabled or not. This method, performed along
        /// with the event metadata for the SCPI commands, disables the feature if
        /// the present configuration is invalid for dynamic fading but valid for
        /// fixed fading.
        /// </summary>
        public void DynamicFadingEnabledChanged(bool useDynamicFading, int emulatorIndex)
        {
            // Starts true so that an enable request with no channels passes the check and leads to
            // the file being invalidated.
            bool validForDynamicFading = true; ;
            FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);

            // The requested value is written first and may be cleared below if a channel cannot
            // use dynamic fading.
            emulator.UseDynamicFading = useDynamicFading;
            if (emulator.UseDynamicFading)
            {
                bool correct = true;
                // Any channel whose delay type is not Multipath turns the feature off and shows
                // one warning naming that channel's delay type, so two offending channels give two
                // warnings.
                foreach (FadingChannelSettings channel in emulator.Channels)
                { 
                    DelayType delayType = channel.DelayType;          
                    if (delayType != DelayType.Multipath)
                    {
                        correct = false;
                        emulator.UseDynamicFading = false;
                        String offendingScenarioName = OffendingScenarioName(delayType);
                        FadingMessageManager.DisplayMessage(CommonErrorIds.ModifyFadingSettingErrorId.ErrorEnum,
                                                            CommonErrorIds.ModifyFadingSettingErrorId.ErrorName, FadingMessageType.Warning,
                                                            String.Format(CultureInfo.CurrentCulture, "Dynamic Fading not allowed for faders using {0}.", offendingScenarioName));
                    }
                    // Perform an "AND" across all of the channels, starting with true. 
                    // If any of the channels is invalid for dynamic fading, it sets the local flag to false.
                    validForDynamicFading &= correct;
                }
            }
            else
            {
                // Disabling clears the out-of-date flag and reports that no download is required
                // before runtime adjustability is updated.
                validForDynamicFading = false;
                emulator.DynamicFadingFileOutOfDate = false;
                Fading.Application.Events.OnEmulatorDynamicFadingDownloadRequiredChanged(false, emulatorIndex);
                Fading.Application.Events.OnRuntimeAdjustabilityChanged(true, false);
            }

            // Only a successful enable invalidates the dynamic fading file and reports runtime
            // adjustability with true.
            if (validForDynamicFading)
            {
                InvalidateDynamicFadingFile(emulatorIndex);
                Fading.Application.Events.OnRuntimeAdjustabilityChanged(true, true);
            }
            
            // The antenna rotation handler is rerun with the emulator's current mode once the
            // dynamic fading state is settled.
            this.Antenna.AntennaRotationModeChanged(emulator.AntennaRotationMode, emulatorIndex);
            // Reports the outcome, which is false when an enable request was refused, not the
            // requested value.
            Fading.Application.Events.OnEmulatorDynamicFadingEnabledChanged(validForDynamicFading, emulatorIndex);
        }

        /// <summary>
        /// The given name is resolved to a full path before storing, and the file is then
        /// invalidated for that emulator.
        /// </summary>
        public void DynamicFadingFileChanged(String filename, Int32 emulatorIndex)
        {
            Fading.GetEmulator(emulatorIndex).DynamicFadingFile = FadingCommomToolsUtility.GetFadingFileFullPath(filename);
            InvalidateDynamicFadingFile(emulatorIndex);
        }

        /// <summary>
        /// Link direction, technology and frequency band each store their value and then call
        /// ModelParameterChanged for the same emulator.
        /// </summary>
        public void LinkDirectionChanged(FadingMIMOLinkDirection linkDirection, int emulatorIndex)
        {
            Fading.GetEmulator(emulatorIndex).LinkDirection = linkDirection;
            ModelParameterChanged(emulatorIndex);
        }

        public void TechnologyChanged(FadingMIMOTechnology technology, int emulatorIndex)
        {            
            Fading.GetEmulator(emulatorIndex).MIMOTechnology = technology;
            ModelParameterChanged(emulatorIndex);
        }

        public void FrequencyBandChanged(int frequencyBand, int emulatorIndex)
        {
            Fading.GetEmulator(emulatorIndex).FrequencyBand = frequencyBand;
            ModelParameterChanged(emulatorIndex);
        }
    }
    }
}
