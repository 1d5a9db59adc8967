using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;
using Agilent.WelvoTix.Platform.Common;
using Agilent.SS.Api;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public partial class FadingSettings
    {
        public partial class EmulatorSettings : SubSettings
        {
            /// <summary>
            /// This function responds to events fired when Model is changed minus any requests by user.
            /// Coupling of Model to Rx and Tx Antenna settings is forced when Model changed.
            /// </summary>
            /// <param name="model">The new Model entry to affect change in antenna side values.</param>
            /// <param name="emulatorIndex">emulator index</param>
            public void ModelCouplings(FadingMIMOModel model, int emulatorIndex)
            {
                int numTx, numRx;
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);

                // HST models lock the MIMO controls here, but every case of the switch below
                // except LTE sends its own availability afterwards. The lock therefore lasts only
                // when the technology is LTE. For None the controls end up disabled either way.
                if (model == FadingMIMOModel.LTEHighSpeedTrainOpenSpace ||
                    model == FadingMIMOModel.LTEHighSpeedTrainTunnel)
                {
                    // Lock MIMO controls when changing to HST versions of the channel
                    this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(false, emulatorIndex);
                }
                else
                {
                    // Available when channel is not HST
                    this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(true, emulatorIndex);
                }

                numRx = emulator.AntennaConfiguration.NumberOfRxAntennas;
                numTx = emulator.AntennaConfiguration.NumberOfTxAntennas;


                switch (emulator.MIMOTechnology)
                {
                    case FadingMIMOTechnology.LTE:
                        {
                            // LTE always keeps the correlation type selectable with HML types. BF
                            // types are always hidden for LTE.
                            bool correlationTypeAvail = true;

                            // Beamforming settings not available for LTE
                            if (emulator.CorrelationType == FadingCorrelationType.BeamForming_MIMO)
                            {
                                emulator.CorrelationType = FadingCorrelationType.Low;
                            }

                            this.Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(correlationTypeAvail, emulatorIndex);
                            this.Fading.Application.Events.OnEmulatorHMLCorrelationTypeAvailabilityChanged(true, emulatorIndex);
                            this.Fading.Application.Events.OnEmulatorBFCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                            this.Fading.Application.Events.OnCorrelationTypeEnabledChanged(correlationTypeAvail, emulatorIndex);
                        }
                        break;

                    case FadingMIMOTechnology.HSPA:
                        // HSPA disables correlation type selection, so the value is pinned to Low
                        // first. The stored precoding matrix is then passed back through its
                        // change handler under the new settings.
                        emulator.CorrelationType = FadingCorrelationType.Low;
                        
                        this.Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(true, emulatorIndex);
                        Hspa.PrecodingMatrixChanged(emulator.HSPASettings.PrecodingMatrix, emulator);
                        break;

                    case FadingMIMOTechnology.MobileWiMax:
                        {
                            bool correlationTypeAvail = true;
                            bool HMLAvail = true;
                            bool BFAvail = true;

                            // Beam Forming test is defined 4 tx to 2 rx
                            if (numRx == 2 && numTx == 4 && emulator.LinkDirection == FadingMIMOLinkDirection.MobileStation
                                || numRx == 4 && numTx == 2 && emulator.LinkDirection == FadingMIMOLinkDirection.BaseStation)
                            {
                                correlationTypeAvail = false;

                                // Force value to low if change makes type unavailable.
                                emulator.CorrelationType = FadingCorrelationType.Low;
                            }

                            // Correlation types are defined for 2x2, 2x4 and 4x2 only
                            if (!(numRx == 2 && numTx == 2))
                            {
                                if (!(numRx == 2 && numTx == 4 || numRx == 4 && numTx == 2))
                                {
                                    // Other numbers of antennas are not defined, in general.
                                    correlationTypeAvail = false;

                                    // Force value to low if change makes type unavailable.
                                    emulator.CorrelationType = FadingCorrelationType.Low;
                                }
                            }

                            // HML types are only available for 2x2
                            if (!(numRx == 2 && numTx == 2))
                            {
                                HMLAvail = false;
                            }

                            // BF types are only available for 2x4 or 4x2
                            if (!(numRx == 2 && numTx == 4 || numRx == 4 && numTx == 2))
                            {
                                BFAvail = false;
                            }

                            this.Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(correlationTypeAvail, emulatorIndex);
                            this.Fading.Application.Events.OnEmulatorHMLCorrelationTypeAvailabilityChanged(HMLAvail, emulatorIndex);
                            this.Fading.Application.Events.OnEmulatorBFCorrelationTypeAvailabilityChanged(BFAvail, emulatorIndex);
                            this.Fading.Application.Events.OnCorrelationTypeEnabledChanged(correlationTypeAvail, emulatorIndex);
                            this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(true, emulatorIndex);

                            // This is the opposite direction pairing from the beamforming test
                            // above (2 Rx/4 Tx at BaseStation, 4 Rx/2 Tx at MobileStation). It
                            // runs after the availability events have fired, so the forced
                            // BeamForming_MIMO value is not reflected in them. For example, 2 Rx,
                            // 4 Tx, BaseStation: correlation stays available, HML is off, BF is
                            // on, and the type becomes BeamForming_MIMO.
                            if (numRx == 2 && numTx == 4 && emulator.LinkDirection == FadingMIMOLinkDirection.BaseStation ||
                                numRx == 4 && numTx == 2 && emulator.LinkDirection == FadingMIMOLinkDirection.MobileStation)
                            {
                                // Change correlation setting when 2x4 or 4x2 and full MIMO to BF
                                emulator.CorrelationType = FadingCorrelationType.BeamForming_MIMO;
                            }
                        }
                        break;

                    case FadingMIMOTechnology.DVB:
                        this.Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(true, emulatorIndex);
                        break;

                    // None is the only technology case that also disables the MIMO controls.
                    case FadingMIMOTechnology.None:
                        emulator.CorrelationType = FadingCorrelationType.Low;
                        
                        this.Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(false, emulatorIndex);
                        break;

                    // Technologies without their own case get the HSPA-like treatment: correlation
                    // pinned to Low and disabled, MIMO controls enabled.
                    default:
                        emulator.CorrelationType = FadingCorrelationType.Low;
                        
                        this.Fading.Application.Events.OnEmulatorCorrelationTypeAvailabilityChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnCorrelationTypeEnabledChanged(false, emulatorIndex);
                        this.Fading.Application.Events.OnEmulatorMIMOControlAvailabilityChanged(true, emulatorIndex);
                        break;
                }

            }

            /// <summary>
            /// Update the correlation source and path mask config settings
            /// as needed for the specified MIMO technology.
            /// </summary>
            /// <param name="emulatorIndex">emulator index</param>
            public void UpdateEmulatorCorrelationAndPathConfigSources(int emulatorIndex)
            {
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);

                switch (emulator.MIMOTechnology)
                {
                    case FadingMIMOTechnology.LTE:
                        emulator.CorrelationSource = Common.CorrelationSource.Standard;
                        emulator.PathConfigSource = Common.PathConfigSource.Standard;
                        break;

                    case FadingMIMOTechnology.MobileWiMax:
                        emulator.CorrelationSource = Common.CorrelationSource.Standard;
                        emulator.PathConfigSource = Common.PathConfigSource.Standard;
                        break;

                    // Echo presets are written only for the DVBHMobileSFN scenario and these three
                    // SFN models. Any other DVB model or scenario keeps its current echo delay and
                    // loss.
                    case FadingMIMOTechnology.DVB:
                        // Set echo values to match the selected SFN channel model.
                        if (emulator.MIMOTechnology == FadingMIMOTechnology.DVB)
                        {
                            if (emulator.DVBSettings.Scenario == DVBScenario.DVBHMobileSFN)
                            {
                                switch (emulator.ChannelModel)
                                {
                                    case FadingMIMOModel.DVBHSFNWeakLongEcho:
                                        emulator.DVBSettings.EchoDelay = 20e-6;
                                        emulator.DVBSettings.EchoLoss = 20;
                                        break;
                                    // The short echo uses 6e-6 against 20e-6 for the long ones.
                                    // The strong echoes use a loss of 0, and the weak echo uses
                                    // 20.
                                    case FadingMIMOModel.DVBHSFNStrongShortEcho:
                                        emulator.DVBSettings.EchoDelay = 6e-6;
                                        emulator.DVBSettings.EchoLoss = 0;
                                        break;
                                    case FadingMIMOModel.DVBHSFNStrongLongEcho:
                                        emulator.DVBSettings.EchoDelay = 20e-6;
                                        emulator.DVBSettings.EchoLoss = 0;
                                        break;
                                }
                            }
                        }

                        emulator.CorrelationSource = Common.CorrelationSource.Standard;
                        emulator.PathConfigSource = Common.PathConfigSource.Standard;
                        break;

                    // None is the only technology that switches to a correlation matrix and custom
                    // path configuration. It also resets the correlation type to Low.
                    case FadingMIMOTechnology.None:
                        emulator.CorrelationType = FadingCorrelationType.Low;
                        
                        emulator.CorrelationSource = Common.CorrelationSource.CorrelationMatrix;
                        emulator.PathConfigSource = Common.PathConfigSource.Custom;
                        break;

                    // Technologies without their own case, such as HSPA, keep their current
                    // correlation source; only the path source is reset.
                    default:
                        emulator.PathConfigSource = Common.PathConfigSource.Standard;
                        break;
                }
            }

            /// <summary>
            /// Based on MIMO technology, ensure appropriate licenses are available.
            /// </summary>
            /// <param name="tech">FadingMIMOTechnology</param>
            /// <param name="emulatorIndex">emulator index</param>
            /// <returns></returns>
            public bool CheckMIMOLicenses(FadingMIMOTechnology tech, int emulatorIndex)
            {
                // Only MobileWiMax and LTE are license-checked here. Any other technology passes
                // unless the multiprobe check below raises an issue.
                ILicenseManager licenseMgr = ServiceProvider.GetService<ILicenseManager>();
                bool licenseIssue = false;
                List<string> licenseMissing = new List<string>();
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);

                // set default license check to ensure LTE or MWiMAx are available
                if (tech == FadingMIMOTechnology.MobileWiMax && !licenseMgr.IsOptionValid(licenseMgr.ModelNumber, FadingFeatureControl.WiMaxLicenseKey, true))
                {
                    licenseIssue = true;
                    if (!licenseMissing.Contains(tech.ToString()))
                    {
                        licenseMissing.Add(emulator.MIMOTechnology.ToString());
                    }
                }
                else if (tech == FadingMIMOTechnology.LTE && !licenseMgr.IsOptionValid(licenseMgr.ModelNumber, FadingFeatureControl.LteLicenseKey, true))
                {
                    licenseIssue = true;
                    if (!licenseMissing.Contains(emulator.MIMOTechnology.ToString()))
                    {
                        licenseMissing.Add(emulator.MIMOTechnology.ToString());
                    }
                }

                bool r2cProperty = true; // Always available

                if (emulator.LTESettings.MultiprobeState && !r2cProperty)
                {
                    licenseIssue = true;
                    if (!licenseMissing.Contains("R2C"))
                    {
                        licenseMissing.Add("R2C");
                    }
                }

                // pop up license error if needed
                if (licenseIssue)
                {
                    // Each missing entry raises its own error message, and the method returns
                    // false once for all of them.
                    foreach (string missing in licenseMissing)
                    {
                        FadingMessageManager.Error(String.Format(CultureInfo.CurrentCulture, FadingCustomErrors.ModelNotLicensedError, missing));
                    }
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Reset emulator to default settings (restart welvotix software)
            /// </summary>
            /// <param name="emulatorIndex">emulator index</param>
            public void Reset(int emulatorIndex)
            {
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                
                emulator.Seed.High = Seed.Default.High;
                emulator.Seed.Middle = Seed.Default.Middle;
                emulator.Seed.Low = Seed.Default.Low;

                // Add emulator index to low seed to give unique seeds to each emulator
                int seedValue = int.Parse(emulator.Seed.Low.Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.CurrentCulture);
                seedValue += emulatorIndex;
                emulator.Seed.Low = String.Format(CultureInfo.CurrentCulture, "0x{0:x8}", seedValue);

                // The dynamic fading state is reset and its change handler run before the model is
                // reapplied.
                emulator.UseDynamicFading = UseDynamicFading.Default;
                DynamicFadingEnabledChanged(emulator.UseDynamicFading, emulatorIndex);

                emulator.DynamicFadingFile = DynamicFadingFilename.Default;

                // ChannelModel itself is not reset here. The current model is passed back through
                // ModelChanged so its dependent settings are reapplied.
                ModelChanged(emulator.ChannelModel, emulatorIndex);

                // This goes through the setting's SetValue so the carrier frequency handlers run,
                // rather than only writing the field.
                CarrierFrequency.SetValue(CarrierFrequency.Default, emulatorIndex);
                
                FadingAntennaSetupSettings ASetup = emulator.AntennaConfiguration;

                // Reinitialize UI buttons for rx and tx antenna pattern files
                Fading.Emulator.Antenna.RotationMode.SetValue(emulator.AntennaRotationMode, emulatorIndex);

                // The pattern filename arrays are indexed by the antenna array lengths, so each
                // must be at least as long as its antenna array.
                for (int i = 0; i < ASetup.RxAntennas.Length; i++)
                {
                    Fading.Antenna.Rx.PatternFilename.SetValue(ASetup.RxPatternFilenames[i], emulatorIndex, i);
                }

                for (int i = 0; i < ASetup.TxAntennas.Length; i++)
                {
                    Fading.Antenna.Tx.PatternFilename.SetValue(ASetup.TxPatternFilenames[i], emulatorIndex, i);
                }
            }

            /// <summary>
            /// Multiprobe settings for LTE probe ray display and placement.
            /// </summary>
            public class MultiprobeSettings : SubSettings
            {
                /// <summary>
                /// Constellation Enumeration
                /// </summary>
                public FadingSetting<MultiprobeConstellation> Constellation { get; protected set; }
                /// <summary>
                /// Polarization Enumeration
                /// </summary>
                public FadingSetting<MultiprobePolarization> Polarization { get; protected set; }
                /// <summary>
                /// State for Multiprobe Settings
                /// </summary>
                public FadingSetting<bool> State { get; protected set; }

                /// <summary>
                /// constructor
                /// </summary>
                /// <param name="fading">FadingSettings</param>
                public MultiprobeSettings(FadingSettings fading)
                    : base(fading)
                {
                    Constellation = new FadingSetting<MultiprobeConstellation>(MultiprobeConstellation.Automatic);
                    Polarization = new FadingSetting<MultiprobePolarization>(MultiprobePolarization.Single);
                    State = new FadingSetting<bool>(false);

                    // Each setting is bound to its change handler and to a getter that reads the
                    // current value from the emulator's LTE settings.
                    Constellation.Register(ConstellationChanged, index => Fading.GetEmulator(index).LTESettings.MultiprobeConstellation);
                    Polarization.Register(PolarizationChanged, index => Fading.GetEmulator(index).LTESettings.MultiprobePolarization);
                    State.Register(StateChanged, index => Fading.GetEmulator(index).LTESettings.MultiprobeState);
                }

                /// <summary>
                /// Respond to a request to change the multiprobe constellation property state
                /// </summary>
                /// <param name="constellation">Constellation</param>
                /// <param name="emulatorIndex">emulator index</param>
                public void ConstellationChanged(MultiprobeConstellation constellation, int emulatorIndex)
                {
                    // Check constellation for automatic mode and scenario selection
                    // Display error if not single cluster scenario
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    // Automatic is rejected only while multiprobe is on and the scenario is not
                    // SingleClusterEPA or SingleClusterSCME. On rejection the method returns
                    // before storing anything, so the previous constellation and the UI stay
                    // unchanged. With multiprobe off, Automatic is accepted for any scenario.
                    if (emulator.LTESettings.MultiprobeState && constellation == MultiprobeConstellation.Automatic)
                    {
                        List<LTEScenarios> scenario = new List<LTEScenarios>();
                        scenario.Add(LTEScenarios.SingleClusterEPA);
                        scenario.Add(LTEScenarios.SingleClusterSCME);
                        if (!scenario.Contains(emulator.LTESettings.Scenario))
                        {
                            FadingMessageManager.Error("Auto Optimized Single Cluster requires a single cluster channel model.");
                            return;
                        }
                    }

                    // Gray out Ray Position controls if custom mode is not selected
                    Fading.Application.Events.OnProbePositionEnabledChanged(constellation == MultiprobeConstellation.Custom, emulatorIndex);
                    emulator.LTESettings.MultiprobeConstellation = constellation;
                    Fading.Application.Events.OnEmulatorMultiprobeConstellationChanged(constellation, emulatorIndex);

                    // Repopulate probe positions for this change
                    Fading.Emulator.Populate(emulatorIndex);
                }

                /// <summary>
                /// Respond to a request to change the multiprobe polarization property state
                /// </summary>
                /// <param name="polarization">Polarization</param>
                /// <param name="emulatorIndex">emulator index</param>
                public void PolarizationChanged(MultiprobePolarization polarization, int emulatorIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);

                    // Dual polarization needs an even Rx count of at least 6. For example, 6 and 8
                    // pass, while 4, 5 and 7 are rejected. On rejection nothing is stored and no
                    // event fires.
                    if (polarization != MultiprobePolarization.Single &&
                        (emulator.AntennaConfiguration.NumberOfRxAntennas % 2 != 0 || emulator.AntennaConfiguration.NumberOfRxAntennas < 6))
                    {
                        FadingMessageManager.Error("Dual Polarization requires an even number of Probes (Rx) that is greater than or equal to 6.");
                        return;
                    }

                    emulator.LTESettings.MultiprobePolarization = polarization;
                    Fading.Application.Events.OnEmulatorMultiprobePolarizationChanged(polarization, emulatorIndex);

                    // Repopulate probe positions for this change
                    Fading.Emulator.Populate(emulatorIndex);
                }

                /// <summary>
                /// Respond to a request to change the multiprobe test to enable property state
                /// </summary>
                /// <param name="state">State, true or false</param>
                /// <param name="emulatorIndex">emulator index</param>
                public void StateChanged(bool state, int emulatorIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    // The state is stored before the checks below. Turning multiprobe off does not
                    // restore the rotation mode or correlation source that were changed when it
                    // was turned on.
                    emulator.LTESettings.MultiprobeState = state;

                    if (state)
                    {
                        // Check for Rx Antenna Rotation, not supported with multiprobe test
                        if (emulator.AntennaRotationMode == AntennaRotationMode.Rx)
                        {
                            FadingMessageManager.Information("Rx Antenna Rotation Mode disabled in multiprobe test.");
                            emulator.AntennaRotationMode = AntennaRotationMode.None;
                        }

                        // Check correlation source is valid for test
                        if (emulator.CorrelationSource == Common.CorrelationSource.Standard)
                        {
                            emulator.CorrelationSource = Common.CorrelationSource.AntennaSetup;
                        }
                    }

                    // Gray out Doppler, Speed and AS AoA Spread controls if needed
                    Fading.Application.Events.OnEmulatorMultiprobeStateChanged(state, emulatorIndex);

                    // Update model period with each change to multiprobe state.
                    Fading.Emulator.ModelParameterChanged(emulatorIndex);
                }
            } // public class MultiprobeSettings

            /// <summary>
            /// LTE settings for an emulator
            /// </summary>
            public class LteSettings : SubSettings
            {
                /// <summary>
                /// AoA Spread for AS Scenario
                /// </summary>
                public FadingSetting<LTEASAoASpread> AoASpread { get; protected set; }
                /// <summary>
                /// LTE Doppler
                /// </summary>
                public FadingSetting<LTEDoppler> Doppler { get; protected set; }
                /// <summary>
                /// LTE Scenarios
                /// </summary>
                public FadingSetting<LTEScenarios> Scenario { get; protected set; }
                /// <summary>
                /// LTE Speed
                /// </summary>
                public FadingSetting<LTESpeed> Speed { get; protected set; }

                /// <summary>
                /// Constructor
                /// </summary>
                /// <param name="fading">FadingSettings</param>
                public LteSettings(FadingSettings fading) : base(fading)
                {
                    AoASpread = new FadingSetting<LTEASAoASpread>(LTEASAoASpread.Narrow);
                    Doppler = new FadingSetting<LTEDoppler>(LTEDoppler.Low);
                    Scenario = new FadingSetting<LTEScenarios>(LTEScenarios.EPA);
                    Speed = new FadingSetting<LTESpeed>(LTESpeed.Low);

                    // Each LTE setting writes its new value into the emulator's LTE settings
                    // through the setter lambda wrapped by SettingChanged, and reads it back
                    // through the getter.
                    AoASpread.Register(
                        SettingChanged<LTEASAoASpread>((t, e) => e.LTESettings.ASAoASpread = t),
                        index => Fading.GetEmulator(index).LTESettings.ASAoASpread);

                    Doppler.Register(
                        SettingChanged<LTEDoppler>((t, e) => e.LTESettings.LTEDopplerFrequency = t),
                        index => Fading.GetEmulator(index).LTESettings.LTEDopplerFrequency);

                    Scenario.Register(
                        SettingChanged<LTEScenarios>((t, e) => e.LTESettings.Scenario = t),
                        index => Fading.GetEmulator(index).LTESettings.Scenario);

                    Speed.Register(
                        SettingChanged<LTESpeed>((t, e) => e.LTESettings.LTESpeed = t),
                        index => Fading.GetEmulator(index).LTESettings.LTESpeed);
                }
            } // public class LteSettings

            /// <summary>
            /// Settings for DVB technologies
            /// </summary>
            public partial class DvbSettings : SubSettings
            {
                /// <summary>
                /// Echo Type
                /// </summary>
                public FadingSetting<DVBEcho> EchoType { get; protected set; }
                /// <summary>
                /// DVB Scenario
                /// </summary>
                public FadingSetting<DVBScenario> Scenario { get; protected set; }
                /// <summary>
                /// Echo Delay
                /// </summary>
                public FadingSetting<double> EchoDelay { get; protected set; }
                /// <summary>
                /// Echo Loss
                /// </summary>
                public FadingSetting<double> EchoLoss { get; protected set; }
            } // public class DvbSettings
        }
    }
}
