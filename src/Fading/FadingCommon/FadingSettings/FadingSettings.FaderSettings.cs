/*
 * Applies changes to one fader's settings, where each call finds the fader by emulator and fader
 * index through Fading.GetFader and rewrites its paths. Carrier frequency, Doppler frequency and
 * vehicle speed are kept consistent per path, and Doppler is clipped so that Doppler plus the
 * absolute frequency offset stays within the path Doppler limits. A model change builds a new
 * channel from FadingProfiles and swaps it in through TryChangePathsEnabled, with PasteChannel as
 * the way back. It then reruns the carrier frequency and delay-type couplings while runtime
 * updates are suppressed. PasteChannel reads Fading.CopyPasteSettings, so CopyChannel has to fill
 * that slot first.
 */
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;
using Agilent.WelvoTix.Apps.Fading.Hardware;
using Agilent.WelvoTix.Platform.Common;
using System;
using System.Globalization;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public partial class FadingSettings
    {

        public partial class FaderSettings
        {
            /// <summary>
            /// Updates every path of the fader to match a new carrier frequency. Paths coupled to
            /// Doppler frequency keep their Doppler and get a new vehicle speed. All other paths
            /// keep their speed and get a new Doppler, which is clipped into the allowed range.
            /// </summary>
            public void CarrierFrequencyChanged(Double carrierFrequency, Int32 emulatorIndex, Int32 faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                // This is read before the assignment below overwrites CarrierFrequency; otherwise
                // the comparison could never be true and the dynamic fading warning would never
                // appear.
                bool show_warning = fader.CarrierFrequency != carrierFrequency;

                fader.CarrierFrequency = carrierFrequency;
                foreach (FadingPathSettings path in fader.Paths)
                {
                    // With Doppler held fixed, speed is derived from Doppler divided by the
                    // carrier frequency, so a zero carrier leaves the path's existing speed
                    // untouched.
                    if (path.CarrierFrequencyCoupling == Common.CarrierFrequencyCoupling.DopplerFrequency)
                    {
                        double doppler = path.DopplerFrequency;

                        // If carrier frequency is 0, we can't calculate the vehicle speed that will provide the desired Doppler shift.
                        if (carrierFrequency != 0)
                            path.VehicleSpeed = doppler * FadingConstantSettings.SpeedOfLight * 3.6 / carrierFrequency;
                    }
                    else
                    {
                        // Speed is held fixed here and Doppler is derived from it and the new
                        // carrier frequency.
                        double speed = path.VehicleSpeed;
                        double doppler = PathSettings.GetDopplerFrequency(speed, carrierFrequency);
                        // If PathDopplerFrequencyMaximum were 1000 and the path offset were -50, a
                        // computed Doppler of 980 gives 980 + 50 > 1000. Doppler then becomes 950,
                        // and the speed is recomputed so that it produces 950.
                        if (doppler + Math.Abs(path.FrequencyOffset) > FadingConstantSettings.PathDopplerFrequencyMaximum)
                        {
                            doppler = FadingConstantSettings.PathDopplerFrequencyMaximum - Math.Abs(path.FrequencyOffset);
                            path.VehicleSpeed = PathSettings.GetVehicleSpeed(doppler, carrierFrequency);
                        }
                        else if (doppler - Math.Abs(path.FrequencyOffset) < FadingConstantSettings.PathDopplerFrequencyMinimum)
                        {
                            // This is the lower bound: when Doppler minus the absolute offset
                            // falls under the minimum, Doppler is raised to the minimum plus the
                            // absolute offset, and the speed follows.
                            doppler = FadingConstantSettings.PathDopplerFrequencyMinimum + Math.Abs(path.FrequencyOffset);
                            path.VehicleSpeed = PathSettings.GetVehicleSpeed(doppler, carrierFrequency);
                        }
                        // This is written on every pass, so an unclipped Doppler is also refreshed
                        // for the new carrier.
                        path.DopplerFrequency = doppler;
                    }
                }

                // The warning is raised only when the value actually differed and the emulator
                // uses dynamic fading.
                if (show_warning)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    if (emulator.UseDynamicFading)
                    {
                        FadingMessageManager.Warning("The updated carrier frequency will not affect previously downloaded dynamic fading values."
                            + " Re-download dynamic fading file for Master Setup " + emulatorIndex + ".");
                    }
                }
                // The runtime update runs once, after all paths are rewritten. When this is called
                // from ModelChanged, Fading.m_suppressRuntimeUpdate has been set to true around
                // the call.
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Only stores the coupling mode on each path. Speed and Doppler are not recomputed
            /// here; the mode decides which of them CarrierFrequencyChanged holds fixed on its next
            /// run.
            /// </summary>
            public void CarrierFrequencyCouplingChanged(CarrierFrequencyCoupling carrierFrequencyCoupling, Int32 emulatorIndex, Int32 faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                foreach (FadingPathSettings path in fader.Paths)
                {
                    path.CarrierFrequencyCoupling = carrierFrequencyCoupling;
                }
            }

            /// <summary>
            /// Sets one Doppler frequency and one matching vehicle speed on every path of the
            /// fader. Clipping uses the largest absolute offset of all paths, so the result fits
            /// every path. For example, offsets -30 and 20 give a frequencyOffset of 30. Only the
            /// upper bound is enforced here.
            /// </summary>
            public void DopplerFrequencyChanged(Double dopplerFrequency, Int32 emulatorIndex, Int32 faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                double carrierFrequency = fader.CarrierFrequency;
                // The speed comes from the requested Doppler and is recomputed only if the Doppler
                // is clipped below.
                double vehicleSpeed = PathSettings.GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                double frequencyOffset = 0;

                foreach (FadingPathSettings path in fader.Paths)
                {
                    frequencyOffset = Math.Max(frequencyOffset, Math.Abs(path.FrequencyOffset));
                }

                // With a maximum of 1000 and the largest offset at 30, a request of 990 is clipped
                // to 970, and a warning reports 970.
                if (dopplerFrequency + frequencyOffset > FadingConstantSettings.PathDopplerFrequencyMaximum)
                {
                    dopplerFrequency = FadingConstantSettings.PathDopplerFrequencyMaximum - frequencyOffset;
                    vehicleSpeed = PathSettings.GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Doppler frequency clipped to {0}.  Doppler frequency + |frequency offset| must be less than or equal to {1}",
                        dopplerFrequency, FadingConstantSettings.PathDopplerFrequencyMaximum));
                }

                foreach (FadingPathSettings path in fader.Paths)
                {
                    path.DopplerFrequency = dopplerFrequency;
                    path.VehicleSpeed = vehicleSpeed;
                }
                // The Doppler of every path changed, so any downloaded dynamic fading data for
                // this emulator is marked invalid.
                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
            }

            /// <summary>
            /// Mirrors DopplerFrequencyChanged with the speed as the input. Doppler is derived from
            /// the speed and the fader's carrier frequency. If it is clipped, the speed is
            /// recomputed from the clipped Doppler, and the warning reports that recomputed speed.
            /// </summary>
            public void UeSpeedChanged(Double vehicleSpeed, Int32 emulatorIndex, Int32 faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                double carrierFrequency = fader.CarrierFrequency;
                double dopplerFrequency = PathSettings.GetDopplerFrequency(vehicleSpeed, carrierFrequency);
                double frequencyOffset = 0;

                foreach (FadingPathSettings path in fader.Paths)
                {
                    // Collects the largest absolute offset across all paths, starting from 0, so a
                    // fader with no paths is never clipped by offset.
                    frequencyOffset = Math.Max(frequencyOffset, Math.Abs(path.FrequencyOffset));
                }

                if (dopplerFrequency + frequencyOffset > FadingConstantSettings.PathDopplerFrequencyMaximum)
                {
                    dopplerFrequency = FadingConstantSettings.PathDopplerFrequencyMaximum - frequencyOffset;
                    vehicleSpeed = PathSettings.GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Vehicle speed clipped to {0}.  Doppler frequency + |frequency offset| must be less than or equal to {1}",
                        vehicleSpeed, FadingConstantSettings.PathDopplerFrequencyMaximum));
                }

                foreach (FadingPathSettings path in fader.Paths)
                {
                    path.DopplerFrequency = dopplerFrequency;
                    path.VehicleSpeed = vehicleSpeed;
                }
                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
            }

            /// <summary>
            /// Hands each path index to Fading.Path.SpectralShapeChanged, so any per-path checks or
            /// couplings for the shape run there and not here.
            /// </summary>
            public void SpectralShapeChanged(RayleighGenerationMethod spectralShape, Int32 emulatorIndex, Int32 faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                for (int pathIndex = 0; pathIndex < fader.Paths.Length; pathIndex++)
                {
                    Fading.Path.SpectralShapeChanged(spectralShape, emulatorIndex, faderIndex, pathIndex);
                }
            }

            /// <summary>
            /// Replaces the fader's channel with one built from a SISO profile. It then restores
            /// the correlation coefficients, the locked carrier frequency and the couplings.
            /// </summary>
            public void ModelChanged(FadingSISOModel model, Int32 emulatorIndex, Int32 faderIndex)
            {
                //this is where the setting is applied!
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                FadingChannelEmulatorSettings em = Fading.GetEmulator(emulatorIndex);
                // MIMO configurations return before anything is read or changed.
                if (em.IsConfigurationMIMO)
                    return;

                // The current parameters are copied into locals because CreateChannel takes them
                // by ref and may adjust them. The adjusted values are written onto the new channel
                // after validation.
                FadingSISOLinkDirection linkDirection = fader.LinkDirection;
                FadingSISOScenario scenario = fader.Scenario;
                FadingSISOTechnology technology = fader.Technology;
                int frequencyBand = fader.FrequencyBand;
                FadingSISOOFDMAntennaType antennaType = fader.OFDMAntennaType;
                FadingSISOOFDMCellCoverage coverage = fader.OFDMCellCoverage;
                FadingSISODVBSFNEchoType echo = fader.EchoType;

                FadingChannelSettings newChannel = FadingProfiles.CreateChannel(model, fader.CarrierFrequency, ref frequencyBand, ref linkDirection, ref antennaType, ref coverage, ref scenario, ref technology, ref echo);

                // A null channel means the profile could not be built from these parameters, so
                // the fader is left as it is.
                if (newChannel == null)
                    return; // (LEGACY) If channel settings are not correct, do not apply.

                // When dynamic fading is on, only Multipath delay is accepted. The error names the
                // delay type through OffendingScenarioName.
                if (newChannel.DelayType != Common.DelayType.Multipath && em.UseDynamicFading)
                {
                    var delayType = OffendingScenarioName(newChannel.DelayType);
                    FadingMessageManager.Error(string.Format(CultureInfo.CurrentCulture, "{0} disabled when dynamic fading is enabled.", delayType));
                    return;
                }

                // In a large configuration, a profile with a Jakes spectral shape on any path is
                // rejected before anything is assigned.
                if (!CheckJakes(newChannel, em.IsConfigurationLarge))
                    return;

                newChannel.FrequencyBand = frequencyBand;
                newChannel.LinkDirection = linkDirection;
                newChannel.OFDMAntennaType = antennaType;
                newChannel.OFDMCellCoverage = coverage;
                newChannel.Scenario = scenario;
                newChannel.Technology = technology;
                newChannel.EchoType = echo;
                // Enabled state and mode come from the current fader rather than from the profile.
                newChannel.ChannelEnabled = fader.ChannelEnabled;
                newChannel.Mode = fader.Mode;

                //cache baseband setting coefficients
                var lastBasebandSettings = Fading.CopyPasteSettings;

                //cache old correlation coefficients, re-apply after assigning new channel settings
                CopyChannel(emulatorIndex, faderIndex);
                // Paths are matched by index, so fader.Paths is read for every index of
                // newChannel.Paths. CopyChannel above has just overwritten the shared copy/paste
                // slot with the current fader so that PasteChannel can restore it. The slot's
                // earlier content is put back at the end whether or not the swap succeeds.
                for (int i = 0; i < newChannel.Paths.Length; i++)
                {
                    newChannel.Paths[i].CorrelationCoefficients = fader.Paths[i].CorrelationCoefficients;
                }

                FadingSettings.PathSettings paths = Fading.Path;
                // The first action puts the new channel into the emulator. The second rebuilds the
                // old one from the snapshot taken by CopyChannel.
                Action turnOnPaths = () => { em.Channels[faderIndex] = newChannel; };

                Action turnBackOnPaths = () => { PasteChannel(emulatorIndex, faderIndex); };

                // The couplings below run only when TryChangePathsEnabled returns true; it is
                // given both the swap and the restore action.
                if (paths.TryChangePathsEnabled(turnOnPaths, turnBackOnPaths))
                {
                    DelayType delayType = newChannel.DelayType;
                    int absoluteChannelIndex = Fading.Settings.GetAbsoluteChannelIndex(emulatorIndex, faderIndex);
                    DelayTypeCouplings(delayType, absoluteChannelIndex);
                    Fading.Application.Events.OnFaderDelayTypeChanged(delayType, emulatorIndex, faderIndex);

                    // The caller's suppress flag is saved and restored in finally. Nested calls or
                    // an exception therefore cannot leave runtime updates suppressed.
                    bool suppressUpdateState = Fading.m_suppressRuntimeUpdate;

                    try
                    {
                        Fading.m_suppressRuntimeUpdate = true;
                        double carrierFrequency = newChannel.CarrierFrequency;
                        // A locked carrier frequency keeps the value the fader had before the swap
                        // instead of the profile's value.
                        if (Fading.Application.m_carrierFrequencyLocked[emulatorIndex][faderIndex])
                            carrierFrequency = fader.CarrierFrequency;
                        // This recomputes speed or Doppler on the new paths for the chosen carrier
                        // frequency.
                        CarrierFrequencyChanged(carrierFrequency, emulatorIndex, faderIndex);

                        for (int i = 0; i < newChannel.Paths.Length; i++)
                        {
                            // Each path's delay type is passed through the path-level handler, so
                            // its couplings apply to the new channel.
                            Fading.Path.DelayTypeChanged(newChannel.Paths[i].DelayType, emulatorIndex, faderIndex, i);
                        }

                        Fading.Path.PathEnabledCoupling();

                        //invalidate dynamic fading file after couplings are finished... doppler or others can change
                        Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);

                        Fading.Application.Events.OnModelApplied();
                    }
                    finally
                    {
                        Fading.m_suppressRuntimeUpdate = suppressUpdateState;
                    }

                    // This runs after the flag is restored, so the new channel reaches the runtime
                    // in one update.
                    Fading.UpdateRuntimeSetting();
                }

                //restore cached baseband settings
                Fading.CopyPasteSettings = lastBasebandSettings;
            }

            /// <summary>
            /// It's not the model that changes when we come here, but rather some parameter.  For example, Bandwidth.  In this case,
            /// we need to search our matrix of profiles to see if there is a profile with the parameter we've changed.  If so, we
            /// need to update our current model to that profile.
            /// </summary>
            /// <param name="emulatorIndex"></param>
            /// <param name="faderIndex"></param>
            public void ModelParameterChanged(Int32 emulatorIndex, Int32 faderIndex)
            {
                // Looks up the model that matches the fader's current parameters, and switches to
                // it through ModelChanged only when it differs from the stored model.
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                FadingSISOLinkDirection linkDirection = fader.LinkDirection;
                FadingSISOScenario scenario = fader.Scenario;
                FadingSISOTechnology technology = fader.Technology;
                int frequencyBand = fader.FrequencyBand;
                FadingSISOOFDMAntennaType antennaType = fader.OFDMAntennaType;
                FadingSISOOFDMCellCoverage coverage = fader.OFDMCellCoverage;
                FadingSISODVBSFNEchoType echo = fader.EchoType;

                FadingSISOModel newModel = FadingProfiles.GetModel(technology, linkDirection, frequencyBand, scenario, antennaType, coverage, echo);

                if (newModel != fader.SISOModel)
                {
                    ModelChanged(newModel, emulatorIndex, faderIndex);
                }

                // The fader is fetched again because ModelChanged may have put a new channel
                // object into the emulator. The old object in fader still holds the parameters
                // that were just changed.
                FadingChannelSettings newChannel = Fading.GetFader(emulatorIndex, faderIndex);
                if (!CheckJakes(newChannel, emulator.IsConfigurationLarge))
                    return;

                // SISOModel is set to newModel whether or not ModelChanged replaced the channel.
                // The parameter values are then copied from the old fader object onto the current
                // one.
                newChannel.SISOModel = newModel;
                newChannel.ChannelEnabled = fader.ChannelEnabled;
                newChannel.Mode = fader.Mode;
                newChannel.FrequencyBand = fader.FrequencyBand;
                newChannel.LinkDirection = fader.LinkDirection;
                newChannel.OFDMAntennaType = fader.OFDMAntennaType;
                newChannel.OFDMCellCoverage = fader.OFDMCellCoverage;
                newChannel.Scenario = fader.Scenario;
                newChannel.Technology = fader.Technology;
                newChannel.EchoType = fader.EchoType;
            }

            /// <summary>
            /// Returns true for configurations that are not large. Otherwise it returns false and
            /// raises the error on the first path using JakesClassical or JakesRounded.
            /// </summary>
            private static bool CheckJakes(FadingChannelSettings channel, Boolean large)
            {
                if (!large)
                    return true;

                foreach (var path in channel.Paths)
                {
                    if (path.SpectralShape == RayleighGenerationMethod.JakesClassical ||
                        path.SpectralShape == RayleighGenerationMethod.JakesRounded)
                    {
                        FadingMessageManager.Error(FadingCustomErrors.JakesNotAllowedError);
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Gives display names for the BirthDeath, HighSpeedTrain and MovingPropagation delay
            /// types; any other type returns the initial value of result.
            /// </summary>
            private static string OffendingScenarioName(DelayType type)
            {
                var result = "";

                switch (type)
                {
                    case Common.DelayType.BirthDeath:
                        result = "Birth Death";
                        break;

                    case Common.DelayType.HighSpeedTrain:
                        result = "High Speed Train";
                        break;

                    case Common.DelayType.MovingPropagation:
                        result = "Moving Propagation";
                        break;
                }

                return result;
            }

            /// <summary>
            /// Stores a new FadingChannelSettings built from the fader in the shared
            /// CopyPasteSettings slot. PasteChannel reads that slot, and ModelChanged uses it for
            /// its restore action.
            /// </summary>
            public void CopyChannel(int emulatorIndex, int faderIndex)
            {
                Fading.CopyPasteSettings = new FadingChannelSettings(Fading.GetFader(emulatorIndex, faderIndex));
            }

            /// <summary>
            /// Replaces the fader with a channel built from CopyPasteSettings, but keeps the
            /// target's own per-path correlation and power imbalance values. It then reruns the
            /// fader's couplings.
            /// </summary>
            public void PasteChannel(int emulatorIndex, int faderIndex)
            {
                //cache paste settings copied from copy/paste - these are used seperately
                ComplexSetting[][] oldCorrelationCoefficients;
                ComplexSetting[][] oldRxCorrelationCoefficients;
                ComplexSetting[][] oldTxCorrelationCoefficients;
                double[] oldPowerImbalanceNLOSCoefficient;
                double[] oldPowerImbalanceLOSCoefficient;

                // The arrays are sized to MaxPaths, and the loop reads fader.Paths[i] for every
                // index up to that size.
                oldCorrelationCoefficients = new ComplexSetting[FadingSettings.MaxPaths][];
                oldRxCorrelationCoefficients = new ComplexSetting[FadingSettings.MaxPaths][];
                oldTxCorrelationCoefficients = new ComplexSetting[FadingSettings.MaxPaths][];
                oldPowerImbalanceNLOSCoefficient = new double[FadingSettings.MaxPaths];
                oldPowerImbalanceLOSCoefficient = new double[FadingSettings.MaxPaths];

                for (int i = 0; i < oldCorrelationCoefficients.Length; i++)
                {
                    // Saves five values per path from the target fader before it is replaced.
                    FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                    oldCorrelationCoefficients[i] = fader.Paths[i].CorrelationCoefficients;
                    oldPowerImbalanceNLOSCoefficient[i] = fader.Paths[i].PowerImbalanceNLOSCoefficient;
                    oldPowerImbalanceLOSCoefficient[i] = fader.Paths[i].PowerImbalanceLOSCoefficient;
                    oldRxCorrelationCoefficients[i] = fader.Paths[i].RxCorrelationCoefficients;
                    oldTxCorrelationCoefficients[i] = fader.Paths[i].TxCorrelationCoefficients;
                }

                //stuff the new channel settings into the old place.
                Fading.Settings.ChannelEmulators[emulatorIndex].Channels[faderIndex] = new FadingChannelSettings(Fading.CopyPasteSettings);

                //re-assign the MIMOcoefficeints after we got the new channel
                for (int i = 0; i < oldCorrelationCoefficients.Length; i++)
                {
                    // The fader is fetched again inside the loop so the saved values go onto the
                    // newly assigned channel object.
                    FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                    fader.Paths[i].CorrelationCoefficients = oldCorrelationCoefficients[i];
                    fader.Paths[i].PowerImbalanceLOSCoefficient = oldPowerImbalanceLOSCoefficient[i];
                    fader.Paths[i].PowerImbalanceNLOSCoefficient = oldPowerImbalanceNLOSCoefficient[i];
                    fader.Paths[i].RxCorrelationCoefficients = oldRxCorrelationCoefficients[i];
                    fader.Paths[i].TxCorrelationCoefficients = oldTxCorrelationCoefficients[i];
                }

                //don't fire delaytypechanged event, don't want to update model or model paramaters
                Fading.Path.PathEnabledCoupling();

                // Couplings run in this order: path enabling, carrier frequency (speed and
                // Doppler), mode, per-path delay-type couplings, and finally the fader-level
                // helper.
                FadingChannelSettings newFader = Fading.GetFader(emulatorIndex, faderIndex);
                CarrierFrequencyChanged(newFader.CarrierFrequency, emulatorIndex, faderIndex);
                ModeChanged(newFader.Mode, emulatorIndex, faderIndex);

                for (int i = 0; i < newFader.Paths.Length; i++)
                {
                    this.Fading.Path.DelayTypeChangedCouplings(newFader.Paths[i].DelayType, emulatorIndex, faderIndex, i);
                }
                DelayTypeCouplingsHelper(emulatorIndex, faderIndex);

                Fading.Application.Events.OnModelApplied();
            }

            /// <summary>
            /// Stores the echo loss for every scenario. Only for DVBHMobileSFN does it shift the
            /// loss of the paths at indexes 6 through 11 by the change. For example, an old loss of
            /// 3, a new loss of 5 and a path loss of 10 give 12. Values above the path maximum are
            /// clipped, with a warning.
            /// </summary>
            public void EchoLossChanged(double loss, int emulatorIndex, int faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                double oldLoss = fader.EchoLoss;
                fader.EchoLoss = loss;
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                if (emulator.DVBSettings.Scenario != DVBScenario.DVBHMobileSFN)
                    return;

                for (int i = 6; i < 12; i++)
                {
                    double pathLoss = fader.Paths[i].Loss - oldLoss + loss;
                    if (pathLoss > Fading.Path.Loss.Maximum)
                    {
                        // The warning numbers paths from 1, so index 6 is reported as path 7.
                        FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Loss for path {0} clipped to maximum from {1}", i + 1, pathLoss));
                        pathLoss = Fading.Path.Loss.Maximum;
                    }
                    fader.Paths[i].Loss = pathLoss;
                }
                Fading.Application.Events.OnModelApplied();
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Works like EchoLossChanged for delay: the paths at indexes 6 through 11 are shifted
            /// by the change in echo delay and then clipped at both ends.
            /// </summary>
            public void EchoDelayChanged(double delay, int emulatorIndex, int faderIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                double oldDelay = fader.EchoDelay;
                fader.EchoDelay = delay;
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                if (emulator.DVBSettings.Scenario != DVBScenario.DVBHMobileSFN)
                    return;

                for (int i = 6; i < 12; i++)
                {
                    FadingPathSettings path = fader.Paths[i];
                    // With an old echo delay of 2, a new one of 1 and a path delay of 1.5, the
                    // result is 0.5 before any clipping.
                    double pathDelay = path.Delay - oldDelay + delay;
                    if (pathDelay > Fading.Path.Delay.Maximum)
                    {
                        FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Delay for path {0} clipped to maximum from {1}", i + 1, pathDelay));
                        pathDelay = Fading.Path.Delay.Maximum;
                    }

                    // Fixed delay paths may go down to 0; any other delay type is held at
                    // Fading.Path.MinimumDelay.Minimum.
                    double minimum = path.DelayType == FadingPathDelayType.Fixed ? 0 : Fading.Path.MinimumDelay.Minimum;
                    if (pathDelay < minimum)
                    {
                        FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Delay for path {0} clipped to minimum from {1}", i + 1, pathDelay));
                        pathDelay = minimum;
                    }
                    path.Delay = pathDelay;
                }
                Fading.Application.Events.OnModelApplied();
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Turns an accessor on a fader into a delegate that takes emulator and fader indexes
            /// and looks the fader up on each call.
            /// </summary>
            protected virtual Func<Int32, Int32, T> GetSetting<T>(Func<FadingChannelSettings, T> query)
            {
                return (i, j) => query(Fading.GetFader(i, j));
            }

            protected virtual Action<T, Int32, Int32> SetSetting<T>(Action<FadingChannelSettings, T> command)
            {
                return (t, i, j) => command(Fading.GetFader(i, j), t);
            }

            /// <summary>
            /// Writes the value and then runs ModelParameterChanged, so changing one parameter can
            /// switch the whole channel model.
            /// </summary>
            protected virtual Action<T, Int32, Int32> SetModelSetting<T>(Action<FadingChannelSettings, T> command)
            {
                return (t, i, j) =>
                {
                    command(Fading.GetFader(i, j), t);
                    ModelParameterChanged(i, j);
                };
            }

            /// <summary>
            /// Writes the value and then pushes it with Fading.UpdateRuntimeSetting.
            /// </summary>
            protected virtual Action<T, Int32, Int32> SetRuntimeSetting<T>(Action<FadingChannelSettings, T> command)
            {
                return (t, i, j) =>
                {
                    command(Fading.GetFader(i, j), t);
                    Fading.UpdateRuntimeSetting();
                };
            }

            /// <summary>
            /// Restores the emulator's seed, dynamic fading options and the fader's carrier
            /// frequency to their defaults, then applies the fader's current model again.
            /// </summary>
            public void Reset(Int32 emulatorIndex, Int32 faderIndex)
            {
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                emulator.Seed.High = Fading.Emulator.Seed.Default.High;
                emulator.Seed.Middle = Fading.Emulator.Seed.Default.Middle;
                emulator.Seed.Low = Fading.Emulator.Seed.Default.Low;
                // The low part of the seed is parsed as hex after "0x" is removed, and the
                // emulator index is added to it. For example, 0x0000001a with index 3 gives
                // 0x0000001d, formatted back to eight hex digits.
                int lowValue = int.Parse(emulator.Seed.Low.Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentCulture);
                lowValue += emulatorIndex;  // Add emulator number to the low 32-bits so each emulator has a unique seed
                emulator.Seed.Low = String.Format(CultureInfo.CurrentCulture, "0x{0:x8}", lowValue);
                // The enabled event is raised with true before the values are applied, and with
                // the application's actual state once they are done.
                Fading.Application.Events.OnFadingEnabledChanged(true);
                Fading.Emulator.Seed.SetValue(new Fading89BitSeed().ConvertFrom(emulator.Seed.ToString()) as Fading89BitSeed, emulatorIndex);
                Fading.Emulator.UseDynamicFading.SetValue(Fading.Emulator.UseDynamicFading.Default, emulatorIndex);
                Fading.Emulator.DynamicFadingFilename.SetValue(Fading.Emulator.DynamicFadingFilename.Default, emulatorIndex);
                // The fader is fetched before the carrier frequency reset, and its SISOModel is
                // read afterwards and passed to Model.SetValue.
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                CarrierFrequency.SetValue(CarrierFrequency.Default, emulatorIndex, faderIndex);
                Model.SetValue(fader.SISOModel, emulatorIndex, faderIndex);
                Fading.Application.Events.OnFadingEnabledChanged(Fading.Application.IsEnabled);
            }
        }
    }
}
