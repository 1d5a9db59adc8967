/*
 * Builds the per-fader settings of a fading channel emulator and wires each one to the fader state
 * it reads and writes, then turns delay-type and channel-mode changes into application events and
 * controller calls. The constructor creates every FadingSetting, registers a setter taking a value
 * plus emulator and fader index and a getter taking the two indices, and finally declares
 * couplings between settings. ModeChanged stores the requested channel mode, sends the effective
 * mode to the controller, and then rederives the emulator's overall MIMO mode from all of its
 * channels. DelayTypeCouplingsHelper resolves a fader's delay type and absolute index so that
 * DelayTypeCouplings can raise the matching enable events.
 */
#region Using Directives

using System.Linq;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Platform.Common;

#endregion

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public partial class FadingSettings
    {
        #region FaderSettings

        public partial class FaderSettings
        {
            #region Constructors

            /// <summary>
            /// Creates every setting with its numeric limits, then registers each one's setter and
            /// getter, then adds couplings; the couplings come last because they refer to settings
            /// that must already exist.
            /// </summary>
            public FaderSettings(FadingSettings fading)
            {
                // Must be assigned first, because the coupling at the end of this constructor
                // reads this.Fading.Emulator directly, and the registered lambdas reach the fader
                // and the application through it.
                this.Fading = fading;

                this.CarrierFrequency = new FadingSetting<double>(2.4e9, 1.0, 4.4e10, 0.01, 2);

                this.Bandwidth = new FadingSetting<double>(160e6, 0, 200e6, 1e6, -6);

                this.Enabled = new FadingSetting<bool>(false);

                this.Mode = new FadingSetting<FadingSISOChannelMode>(FadingSISOChannelMode.Normal);

                this.Model = new FadingSetting<FadingSISOModel>(FadingSISOModel.Default);

                this.FrequencyBand = new FadingSetting<int>(0, 0, 25);

                this.LinkDirection = new FadingSetting<FadingSISOLinkDirection>(FadingSISOLinkDirection.None);

                this.Scenario = new FadingSetting<FadingSISOScenario>(FadingSISOScenario.None);

                this.Technology = new FadingSetting<FadingSISOTechnology>(FadingSISOTechnology.None);

                this.OfdmAntennaType = new FadingSetting<FadingSISOOFDMAntennaType>(FadingSISOOFDMAntennaType.Omni);

                this.OfdmCellCoverage = new FadingSetting<FadingSISOOFDMCellCoverage>(FadingSISOOFDMCellCoverage.Ninety);

                this.BaseStationInitialDistance = new FadingSetting<double>(500.0, 5.0, 50000.0, 0.01, 2);

                this.BaseStationMinimumDistance = new FadingSetting<double>(50.0, 1.0, 1000.0, 0.01, 2);

                this.MaximumDopplerFrequency = new FadingSetting<double>(1340, 0, 6400, 0.001, 3);

                this.TrainSpeed = new FadingSetting<double>(350.0, 0.0, 1000, 0.01, 2);

                this.MaximumDelay = new FadingSetting<double>(5e-6, 1e-7, 25e-6, 1e-7, 7);

                this.MinimumDelay = new FadingSetting<double>(-5e-6, -25e-6, -1e-7, 1e-7, 7);

                this.DwellTime = new FadingSetting<double>(0.191, 0.1, 1.0, 0.001, 3);

                this.DelayResolution = new FadingSetting<double>(1e-6, 1e-7, 5e-6, 1e-7, 7);

                this.DelayType = new FadingSetting<DelayType>(global::Agilent.WelvoTix.Apps.Fading.Common.DelayType.Multipath);

                this.EchoDelay = new FadingSetting<double>(0.0, 0, 1e-3, 1e-10, 10);

                this.EchoLoss = new FadingSetting<double>(0.0, 0.0, 20.0, 0.01, 2);

                this.EchoType = new FadingSetting<FadingSISODVBSFNEchoType>(FadingSISODVBSFNEchoType.WeakLong);

                this.Count = new FadingSetting<int>(0, 0, 16);

                this.CarrierFrequencyCoupling = new FadingSetting<CarrierFrequencyCoupling>(global::Agilent.WelvoTix.Apps.Fading.Common.CarrierFrequencyCoupling.DopplerFrequency);

                this.DecorrelationLength = new FadingSetting<double>(20, 1, 1000, 0.01, 2);

                this.DopplerFrequency = new FadingSetting<double>(0.0, 0, 6400, 0.001, 3);

                this.UeSpeed = new FadingSetting<double>(0.0, 0.0, double.PositiveInfinity, 0.01, 2);

                this.SpectralShape = new FadingSetting<RayleighGenerationMethod>(RayleighGenerationMethod.Classical6dB);

                this.LogNormalStandardDeviation = new FadingSetting<double>(1, 0.0, 12.0, 0.01, 2);

                this.MimoAntennaGain = new FadingSetting<double>(0, -1000, 1000, 0.0001, 4);

                this.MimoMaximumAntennaGain = new FadingSetting<double>(0, -1000, 1000, 0.0001, 4);

                this.MimoReferenceAntennaGain = new FadingSetting<double>(0, -1000, 1000, 0.0001, 4);

                this.CarrierFrequency
                    .Register(CarrierFrequencyChanged, this.GetSetting(f => f.CarrierFrequency));

                this.Bandwidth
                    .Register(this.SetSetting<double>((f, t) => f.PathBandwidth = t), this.GetSetting(f => f.PathBandwidth));

                this.Mode
                    .Register(ModeChanged, this.GetSetting(f => f.Mode));

                this.Model
                    .Register(this.ModelChanged, this.GetSetting(f => f.SISOModel));

                this.FrequencyBand
                    .Register(this.SetModelSetting<int>((f, t) => f.FrequencyBand = t), this.GetSetting(f => f.FrequencyBand));

                this.Technology
                    .Register(this.SetModelSetting<FadingSISOTechnology>((f, t) => f.Technology = t), this.GetSetting(f => f.Technology));

                this.Scenario
                    .Register(this.SetModelSetting<FadingSISOScenario>((f, t) => f.Scenario = t), this.GetSetting(f => f.Scenario));

                this.LinkDirection
                    .Register(this.SetModelSetting<FadingSISOLinkDirection>((f, t) => f.LinkDirection = t), this.GetSetting(f => f.LinkDirection));

                this.OfdmAntennaType
                    .Register(this.SetModelSetting<FadingSISOOFDMAntennaType>((f, t) => f.OFDMAntennaType = t), this.GetSetting(f => f.OFDMAntennaType));

                this.OfdmCellCoverage
                    .Register(this.SetModelSetting<FadingSISOOFDMCellCoverage>((f, t) => f.OFDMCellCoverage = t), this.GetSetting(f => f.OFDMCellCoverage));

                this.BaseStationInitialDistance
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.BaseStationInitialDistance = t), this.GetSetting(f => f.BaseStationInitialDistance));

                this.BaseStationMinimumDistance
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.BaseStationMinimumDistance = t), this.GetSetting(f => f.BaseStationMinimumDistance));

                this.MaximumDopplerFrequency
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.MaxDopplerFrequency = t), this.GetSetting(f => f.MaxDopplerFrequency));

                this.TrainSpeed
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.TrainSpeed = t), this.GetSetting(f => f.TrainSpeed));

                this.MaximumDelay
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.MaxDelay = t), this.GetSetting(f => f.MaxDelay));

                // Written inline rather than through SetRuntimeSetting so the external
                // minimum-delay event fires after the fader's MinDelay is stored and before the
                // runtime setting is updated.
                this.MinimumDelay
                    .Register((t, i, j) =>
                        {
                            this.Fading.GetFader(i, j).MinDelay = t;
                            this.Fading.Application.Events.OnExternalMinimumDelayChanged();
                            this.Fading.UpdateRuntimeSetting();
                        }, this.GetSetting(f => f.MinDelay));

                this.DwellTime
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.DwellTime = t), this.GetSetting(f => f.DwellTime));

                this.DelayResolution
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.DelayResolution = t), this.GetSetting(f => f.DelayResolution));

                this.EchoDelay
                    .Register(this.EchoDelayChanged, this.GetSetting(f => f.EchoDelay));

                this.EchoLoss
                    .Register(this.EchoLossChanged, this.GetSetting(f => f.EchoLoss));

                this.EchoType
                    .Register(this.SetModelSetting<FadingSISODVBSFNEchoType>((f, t) => f.EchoType = t), this.GetSetting(f => f.EchoType));

                // Count gets no setter, so it can only be read; its getter ignores both indices
                // and returns the largest channel count over all emulators, e.g. emulators with 2
                // and 4 channels give 4. Max throws if there are no emulators.
                this.Count
                    .Register(null, (i, j) => this.Fading.Settings.ChannelEmulators.Max(e => e.Channels.Length));

                // This getter and the next five read from the first path only, so a fader needs at
                // least one path; DecorrelationLength and LogNormalStandardDeviation also write
                // only to path index 0.
                this.CarrierFrequencyCoupling
                    .Register(CarrierFrequencyCouplingChanged, this.GetSetting(f => f.Paths[0].CarrierFrequencyCoupling));

                this.DecorrelationLength
                    .Register((t, i, j) => this.Fading.Path.DecorrelationLengthChanged(t, i, j, 0), this.GetSetting(f => f.Paths[0].DecorrelationLength));

                this.DopplerFrequency
                    .Register(this.DopplerFrequencyChanged, this.GetSetting(f => f.Paths[0].DopplerFrequency));

                this.UeSpeed
                    .Register(this.UeSpeedChanged, this.GetSetting(f => f.Paths[0].VehicleSpeed));

                this.SpectralShape
                    .Register(this.SpectralShapeChanged, this.GetSetting(f => f.Paths[0].SpectralShape));

                this.LogNormalStandardDeviation
                    .Register((t, i, j) => this.Fading.Path.StandardDeviationOfLogNormalChanged(t, i, j, 0), this.GetSetting(f => f.Paths[0].StandardDeviation));

                this.MimoAntennaGain
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.AntennaGain = t), this.GetSetting(f => f.AntennaGain));

                this.MimoMaximumAntennaGain
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.MaxAntennaGain = t), this.GetSetting(f => f.MaxAntennaGain));

                this.MimoReferenceAntennaGain
                    .Register(this.SetRuntimeSetting<double>((f, t) => f.ReferenceAntennaGain = t), this.GetSetting(f => f.ReferenceAntennaGain));

                // Makes Model a coupling of each of the seven model-specific settings, from
                // LinkDirection to EchoType.
                this.LinkDirection.AddCoupling(this.Model);
                this.Technology.AddCoupling(this.Model);
                this.Scenario.AddCoupling(this.Model);
                this.FrequencyBand.AddCoupling(this.Model);
                this.OfdmAntennaType.AddCoupling(this.Model);
                this.OfdmCellCoverage.AddCoupling(this.Model);
                this.EchoType.AddCoupling(this.Model);

                // Couples the emulator-wide carrier frequency to this fader's CarrierFrequency
                // setting.
                this.Fading.Emulator.CarrierFrequency.AddCoupling(this.CarrierFrequency);
            }
            #endregion

            #region Methods

            /// <summary>
            /// Refreshes the external minimum delay, then raises enable events for one fader
            /// according to its delay type. The path MP flag is first cleared with argument 1 and
            /// set again only for Multipath and unknown types, so with MovingPropagation it stays
            /// false. For example, Multipath enables both non-multipath events and re-enables the
            /// path MP flag, whereas MovingPropagation disables both non-multipath events and
            /// leaves the flag cleared.
            /// </summary>
            public void DelayTypeCouplings(DelayType delayType, int absoluteFaderIndex)
            {
                // Raised on every call, whatever the delay type is.
                this.Fading.Application.Events.OnExternalMinimumDelayChanged();
                this.Fading.Application.Events.OnPathIsMPEnabledChanged(false, absoluteFaderIndex, 1);

                switch (delayType)
                {
                    case global::Agilent.WelvoTix.Apps.Fading.Common.DelayType.Multipath:
                        this.Fading.Application.Events.OnNonMultipathEnabledChanged(true, absoluteFaderIndex);
                        this.Fading.Application.Events.OnNonMultipathMPEnabledChanged(true, absoluteFaderIndex);
                        this.Fading.Application.Events.OnPathIsMPEnabledChanged(true, absoluteFaderIndex, 1);
                        break;

                    case global::Agilent.WelvoTix.Apps.Fading.Common.DelayType.MovingPropagation:
                        this.Fading.Application.Events.OnNonMultipathEnabledChanged(false, absoluteFaderIndex);
                        this.Fading.Application.Events.OnNonMultipathMPEnabledChanged(false, absoluteFaderIndex);
                        break;

                    // Any delay type other than the two named cases disables the non-multipath
                    // controls but still re-enables the path MP flag.
                    default:
                        this.Fading.Application.Events.OnNonMultipathEnabledChanged(false, absoluteFaderIndex);
                        this.Fading.Application.Events.OnNonMultipathMPEnabledChanged(false, absoluteFaderIndex);
                        this.Fading.Application.Events.OnPathIsMPEnabledChanged(true, absoluteFaderIndex, 1);
                        break;
                }
            }

            /// <summary>
            /// Converts the emulator and fader pair to the absolute channel index that the events
            /// expect, reads the fader's current DelayType, and passes both to DelayTypeCouplings.
            /// </summary>
            public void DelayTypeCouplingsHelper(int emulatorIndex, int faderIndex)
            {
                var absolutFaderIndex = this.Fading.Settings.GetAbsoluteChannelIndex(emulatorIndex, faderIndex);
                var delayType = this.Fading.GetFader(emulatorIndex, faderIndex).DelayType;
                this.DelayTypeCouplings(delayType, absolutFaderIndex);

            }

            /// <summary>
            /// Handles a fader mode change in three steps: store it, tell the controller, then
            /// recompute the emulator's MIMO mode. Only FadingApplicationException is caught; any
            /// other exception, such as an index out of range, propagates. If the controller
            /// throws, the channel has already stored the new mode, but the emulator mode is not
            /// recomputed.
            /// </summary>
            public void ModeChanged(FadingSISOChannelMode mode, int emulatorIndex, int faderIndex)
            {
                try
                {
                    var emulator = this.Fading.GetEmulator(emulatorIndex);
                    var settings = emulator.Channels[faderIndex];

                    // The stored channel mode and the event below always carry the requested mode,
                    // even when the controller is later given PassThru.
                    settings.Mode = mode;

                    this.Fading.Application.Events.OnFaderModeChanged(mode, emulatorIndex, faderIndex);

                    // Turning a channel Off while any of its paths is still enabled is sent to the
                    // controller as PassThru. For example, Off with Paths[1] enabled gives
                    // PassThru, and Off with every path disabled stays Off.
                    if (mode == FadingSISOChannelMode.Off)
                    {
                        mode = FadingSISOChannelMode.Off;
                        for (int i = 0; i < settings.Paths.Length; i++)
                        {
                            if (settings.Paths[i].Enabled)
                            {
                                mode = FadingSISOChannelMode.PassThru;
                                break;
                            }
                        }
                    }

                    this.Fading.Application.Controller.ChangeChannelMode(emulatorIndex, faderIndex, mode, this.Fading.Settings);

                    // All three flags start true and are ANDed over every channel, so each one
                    // stays true only if all channels share that mode; the local mode variable is
                    // reused here and no longer holds the value sent to the controller.
                    bool offMode = true;
                    bool normalMode = true;
                    bool passThruMode = true;

                    for (int i = 0; i < emulator.Channels.Length; i++)
                    {
                        mode = emulator.Channels[i].Mode;
                        normalMode &= mode == FadingSISOChannelMode.Normal;
                        passThruMode &= mode == FadingSISOChannelMode.PassThru;
                        offMode &= mode == FadingSISOChannelMode.Off;
                    }

                    // PassThru is tested first, so an emulator with no channels, where all three
                    // flags remain true, becomes Disabled. Channels Normal and Off match no single
                    // mode and give Mixed.
                    if (passThruMode)
                    {
                        emulator.Mode = FadingMIMOChannelMode.Disabled;
                    }
                    else if (normalMode)
                    {
                        emulator.Mode = FadingMIMOChannelMode.Enabled;
                    }
                    else if (offMode)
                    {
                        emulator.Mode = FadingMIMOChannelMode.Off;
                    }
                    else
                    {
                        emulator.Mode = FadingMIMOChannelMode.Mixed;
                    }
                }
                catch (FadingApplicationException appException)
                {
                    FadingMessageManager.DisplayMessage(CommonErrorIds.LoadFadingSettingErrorId.ErrorEnum, CommonErrorIds.LoadFadingSettingErrorId.ErrorName, appException.MessageType, appException.Message);
                    FadingMessageManager.LogMessage(new FadingApplicationException(CommonErrorIds.LoadFadingSettingErrorId.ErrorName, appException.Message, appException.MessageType, appException.InnerException));
                }
            }

            #endregion
        }

        #endregion
    }
}
