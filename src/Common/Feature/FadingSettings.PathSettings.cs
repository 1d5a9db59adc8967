/*
 * Handles edits to the per-path fading settings: path enabling, spectral shape, frequency offset,
 * vehicle speed, Doppler frequency and carrier frequency coupling. Most handlers resolve the path
 * through Fading.GetPath, clamp the new value against the path limits, store it, and then
 * invalidate the emulator's dynamic fading file and request a runtime update. Enabling a path
 * first goes through TryChangePathsEnabled, which applies the change and rolls it back if fading
 * is running and too many distinct path indices would be enabled. PathEnabledCoupling then derives
 * the fader bandwidth and maximum path delay from the hardware for that count and spreads them
 * over every emulator, fader and path. Fading.m_suppressRuntimeUpdate is shared state: it is set
 * around nested steps and restored in finally blocks, so the outer handler issues one runtime
 * update at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Hardware;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;
using System.Globalization;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public partial class FadingSettings
    {
        public partial class PathSettings
        {
            /// <summary>
            /// Counts the distinct enabled path indices and asks the hardware for the bandwidth and
            /// maximum delay that count allows. It writes the bandwidth to every channel of every
            /// emulator and pushes it to each fader when stopped. It then clamps the three delays
            /// of every path so none exceeds the new maximum.
            /// </summary>
            public void PathEnabledCoupling()
            {
                Agilent.WelvoTix.Apps.Fading.Common.FadingSettings settings = Fading.Settings;
                double pathBandwidth = 160e6;
                double pathDelay = 0.004;
                
                int numberOfEnabledPaths = GetNumberOfEnabledPaths();
                // Limits come only from the config of Devices[0][0], so the same bandwidth and
                // delay cap are applied to all emulators.
                FadingNodeConfig config =
                    Fading.Application.Controller.Devices[0][0].Config;
                pathBandwidth = Hg2FadingDevice.GetFaderBandwidth(numberOfEnabledPaths, config);
                // The hardware value is capped by the application maximum; the smaller of the two
                // wins.
                pathBandwidth = Math.Min(pathBandwidth, Fading.FadingBandwidthMaximum);
                pathDelay = Hg2FadingDevice.GetMaxPathDelay(numberOfEnabledPaths, config);
                // The delay is also capped at 0.01; for example, a hardware value of 0.02 is
                // stored as 0.01, and 0.004 is kept.
                pathDelay = Math.Min(pathDelay, 0.01);

                settings.PathMaxDelay = pathDelay;

                // Set all channel bandwidths to the highest allowable, not just within an emulator
                for (int i = 0; i < settings.ChannelEmulators.Length; i++)
                {
                    FadingChannelEmulatorSettings emulator = settings.ChannelEmulators[i];
                    
                    // If changing the bandwidth, then notify UI
                    for (int j = 0; j < emulator.Channels.Length; j++)
                    {
                        // The value is compared before it is assigned, so the UI is notified only
                        // for channels whose bandwidth actually changes.
                        if (emulator.Channels[j].PathBandwidth != pathBandwidth)
                            Fading.Application.Events.OnExternalBandwidthChanged(j);

                        emulator.Channels[j].PathBandwidth = pathBandwidth;
                    }
                }

                settings.PathBandwidth = pathBandwidth;

                // All external faders must use the same bandwidth
                for (int i = 0; i < settings.ChannelEmulators.Length; i++)
                {
                    for (int f = 0; f < settings.ChannelEmulators[i].Channels.Length; f++)
                    {
                        // Fader bandwidth is written to the hardware model only while the system
                        // is stopped; while running, only the stored settings change.
                        if (!Fading.Application.IsSystemRunning)
                            Fading.Fader.Bandwidth.SetValue(pathBandwidth, i, f);

                        for (int p = 0; p < settings.ChannelEmulators[i].Channels[f].Paths.Length; p++)
                        {
                            // Delay cannot exceed MaxPathDelay
                            FadingPathSettings ps = settings.ChannelEmulators[i].Channels[f].Paths[p];
                            // Each delay is lowered to the cap and never raised; for example, a
                            // Delay of 0.008 with a cap of 0.004 becomes 0.004, and a Delay of
                            // 0.002 stays 0.002.
                            ps.Delay = Math.Min(ps.Delay, pathDelay);
                            ps.MaximumDelay = Math.Min(ps.MaximumDelay, pathDelay);
                            ps.MinimumDelay = Math.Min(ps.MinimumDelay, pathDelay);
                        }
                    }
                }

                // The guard avoids indexing past empty arrays. The Delay, MaximumDelay and
                // MinimumDelay properties are then refreshed from the first path, which may just
                // have been clamped.
                if (settings.ChannelEmulators.Length > 0 && 
                    settings.ChannelEmulators[0].Channels.Length > 0 && 
                    settings.ChannelEmulators[0].Channels[0].Paths.Length > 0)
                {
                    Delay.SetValue(settings.ChannelEmulators[0].Channels[0].Paths[0].Delay, new[] { 0, 0, 0 });
                    MaximumDelay.SetValue(settings.ChannelEmulators[0].Channels[0].Paths[0].MaximumDelay, new[] { 0, 0, 0 });
                    MinimumDelay.SetValue(settings.ChannelEmulators[0].Channels[0].Paths[0].MinimumDelay, new[] { 0, 0, 0 });
                }
            }

            /// <summary>
            /// Handles one path's enable checkbox by applying it through TryChangePathsEnabled, so
            /// the runtime path limit is enforced. Coupling runs only when the change was kept.
            /// </summary>
            public void PathEnabledChanged(bool enabled, int emulatorIndex, int faderIndex, int pathIndex)
            {
                FadingPathSettings path = Fading.GetPath(emulatorIndex, faderIndex, pathIndex);
                // The prior state is captured before the change so the undo delegate can restore
                // it if the limit check fails.
                bool enabledBefore = path.Enabled;
                bool canEnableMorePaths = TryChangePathsEnabled(
                    proposedChange: delegate { path.Enabled = enabled; },
                    undoChange: delegate { Enabled.SetValue(enabledBefore, emulatorIndex, faderIndex, pathIndex); });

                if (canEnableMorePaths)
                {
                    // Coupling and configuration refresh run with runtime updates suppressed. The
                    // flag is restored in finally, and a single UpdateRuntimeSetting follows once
                    // the flag is back to its earlier value.
                    bool isSuppressed = Fading.m_suppressRuntimeUpdate;
                    try
                    {
                        Fading.m_suppressRuntimeUpdate = true;

                        PathEnabledCoupling();
                        PathConfigurationValueChanged(emulatorIndex);
                    }
                    finally
                    {
                        Fading.m_suppressRuntimeUpdate = isSuppressed;
                    }

                    Fading.UpdateRuntimeSetting();
                }
            }

            /// <summary>
            /// Always applies proposedChange first. When the system is stopped, it returns true
            /// without counting. When running, it accepts the change only if the distinct enabled
            /// path count is at most m_maxRuntimePaths; equal is allowed. For example, with a limit
            /// of 4, enabling a fifth distinct index gives 5 &lt;= 4, which is false, so the
            /// finally block reports an error, runs undoChange and raises OnModelApplied.
            /// </summary>
            public bool TryChangePathsEnabled(Action proposedChange, Action undoChange)
            {
                bool isSuppressed = Fading.m_suppressRuntimeUpdate;
                bool canEnableMorePaths = true;
                try
                {
                    Fading.m_suppressRuntimeUpdate = true;

                    proposedChange();

                    if (!Fading.Application.IsSystemRunning)
                        return true;

                    int numberOfEnabledPaths = GetNumberOfEnabledPaths();

                    canEnableMorePaths = numberOfEnabledPaths <= m_maxRuntimePaths;
                    return canEnableMorePaths;
                }
                finally
                {
                    // The inner try ensures the suppression flag is restored even if the error
                    // report, the undo or the event throws. If proposedChange itself throws,
                    // canEnableMorePaths is still true, so no undo runs.
                    try
                    {
                        if (!canEnableMorePaths)
                        {
                            FadingMessageManager.Error(String.Format(
                                "Fading must be stopped to enable more than {0} fading paths.", m_maxRuntimePaths));
                            undoChange();

                            Fading.Application.Events.OnModelApplied();
                        }
                    }
                    finally
                    {
                        Fading.m_suppressRuntimeUpdate = isSuppressed;
                    }
                }
            }

            /// <summary>
            /// Gets the number of unique enabled paths.
            /// </summary>
            protected int GetNumberOfEnabledPaths()
            {
                // Counts path indices, not path instances: an index counts once if it is enabled
                // in any channel of any emulator. For example, path 0 enabled in two faders plus
                // path 2 in one fader gives 2. The dictionary serves only as a set of keys. As a
                // side effect, OnPathEnabledChanged is raised for every path visited, enabled or
                // not.
                Dictionary<int, bool> uniquePathStates = new Dictionary<int, bool>();
                for (int i = 0; i < Fading.Settings.ChannelEmulators.Length; i++)
                {
                    FadingChannelEmulatorSettings emulator = Fading.Settings.ChannelEmulators[i];
                    for (int f = 0; f < emulator.Channels.Length; f++)
                    {
                        // Channels with a null or empty Paths array add nothing to the count.
                        if (emulator.Channels[f].Paths != null && emulator.Channels[f].Paths.Length > 0)
                        {
                            for (int p = 0; p < emulator.Channels[f].Paths.Length; p++)
                            {
                                bool pathEnabled = emulator.Channels[f].Paths[p].Enabled;
                                if (!uniquePathStates.ContainsKey(p))
                                {
                                    if (pathEnabled)
                                    {
                                        uniquePathStates.Add(p, pathEnabled);
                                    }
                                }


                                Fading.Application.Events.OnPathEnabledChanged(pathEnabled,
                                    emulatorIndex: i, faderIndex: f, pathIndex: p);
                            }
                        }
                    }
                }
                return uniquePathStates.Keys.Count;
            }

            /// <summary>
            /// Stores a new spectral shape for one path and records whether it is a Jakes shape. A
            /// Jakes shape is refused for MIMO or large emulator configurations.
            /// </summary>
            public void SpectralShapeChanged(RayleighGenerationMethod spectralShape, 
                int emulatorIndex, int faderIndex, int pathIndex)
            {
                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                FadingPathSettings path = Fading.GetPath(emulatorIndex, faderIndex, pathIndex);

                // Specified values for doppler frequency and vehicle speed shouldn't be modified by changing
                // the spectral shape.
                if (spectralShape != RayleighGenerationMethod.HalfBathtub && 
                    spectralShape != RayleighGenerationMethod.JakesHalfBathtub)
                {
                    // For every shape except the two half-bathtub ones, a negative speed or
                    // Doppler resets both values to zero together. The half-bathtub shapes keep
                    // negative values.
                    if (path.VehicleSpeed < 0 || path.DopplerFrequency < 0)
                    {
                        path.VehicleSpeed = 0;
                        path.DopplerFrequency = 0;
                    }
                }

                switch (spectralShape)
                {
                    case RayleighGenerationMethod.JakesRounded:
                    case RayleighGenerationMethod.JakesClassical:
                        // On refusal, the method raises the two Jakes events, clears
                        // SpectralShapeIsJakes, reports an error and returns before SpectralShape
                        // is stored. The earlier shape therefore stays, and no invalidation or
                        // runtime update happens. Any zeroing done above still remains.
                        if (emulator.IsConfigurationMIMO || emulator.IsConfigurationLarge)
                        {
                            Fading.Application.Events.OnNotJakesEnabledChanged(false, emulatorIndex, faderIndex);
                            Fading.Application.Events.OnJakesEnabledChanged(true, emulatorIndex, faderIndex);
                            path.SpectralShapeIsJakes = false;
                            FadingMessageManager.Error(FadingCustomErrors.JakesNotAllowedError);
                            return;
                        }
                        Fading.Application.Events.OnNotJakesEnabledChanged(true, emulatorIndex, faderIndex);
                        Fading.Application.Events.OnJakesEnabledChanged(false, emulatorIndex, faderIndex);
                        path.SpectralShapeIsJakes = true;
                        break;
                    default:
                        path.SpectralShapeIsJakes = false;
                        break;
                }

                // Assignment, event, file invalidation and runtime update happen only for accepted
                // shapes.
                path.SpectralShape = spectralShape;
                Fading.Application.Events.OnPathSpectralShapeChanged(spectralShape,
                    emulatorIndex, faderIndex, pathIndex);

                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Clamps the offset so that DopplerFrequency plus |offset| does not exceed the maximum
            /// and DopplerFrequency minus |offset| does not fall below the minimum. The sign of the
            /// offset is kept, and only the first failing bound is applied.
            /// </summary>
            public void FrequencyOffsetChanged(double frequencyOffset,
                int emulatorIndex, int faderIndex, int pathIndex)
            {
                FadingPathSettings path = Fading.GetPath(emulatorIndex, faderIndex, pathIndex);
                if ((path.DopplerFrequency + Math.Abs(frequencyOffset)) > FadingConstantSettings.PathDopplerFrequencyMaximum)
                {
                    // For example, if the maximum were 1000 with a Doppler of 900, an offset of
                    // -300 becomes (1000 - 900) * -1 = -100.
                    frequencyOffset = (FadingConstantSettings.PathDopplerFrequencyMaximum - path.DopplerFrequency) *
                        Math.Sign(frequencyOffset);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                        "Frequency offset clipped to {0}.  Doppler frequency + |frequency offset| must be less than or equal to {1}",
                        frequencyOffset, FadingConstantSettings.PathDopplerFrequencyMaximum));
                }
                else if ((path.DopplerFrequency - Math.Abs(frequencyOffset)) < FadingConstantSettings.PathDopplerFrequencyMinimum)
                {
                    // For example, with a minimum of 0 and a Doppler of 50, an offset of 80
                    // becomes (50 - 0) * 1 = 50.
                    frequencyOffset = (path.DopplerFrequency - FadingConstantSettings.PathDopplerFrequencyMinimum) *
                        Math.Sign(frequencyOffset);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                        "Frequency offset clipped to {0}.  Doppler frequency + |frequency offset| must be more than or equal to {1}",
                        frequencyOffset, FadingConstantSettings.PathDopplerFrequencyMinimum));
                }

                path.FrequencyOffset = frequencyOffset;

                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Always invalidates the dynamic fading file. Repopulates the emulator unless it uses
            /// a correlation matrix with the Default channel model. It does not request a runtime
            /// update; callers such as PathEnabledChanged do that.
            /// </summary>
            public void PathConfigurationValueChanged(int emulatorIndex)
            {
                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);

                FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);

                if (emulator.CorrelationSource == CorrelationSource.CorrelationMatrix)
                {
                    if (emulator.ChannelModel == FadingMIMOModel.Default)
                        return;
                }

                Fading.Emulator.Populate(emulatorIndex);
            }

            /// <summary>
            /// Used for values that affect both the dynamic fading file and the running output.
            /// </summary>
            public void RuntimeAndDFSettingChanged(int emulatorIndex)
            {
                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Used for values that only affect the running output. The emulator index is accepted
            /// to match the other handlers' signature.
            /// </summary>
            public void RuntimeSettingChanged(int emulatorIndex)
            {
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Turns a setter on a path into a handler that takes the value and three indices: it
            /// resolves the path, runs the setter, then refreshes the emulator configuration. The
            /// two factories below differ only in the follow-up step.
            /// </summary>
            protected virtual Action<T, int, int, int> SettingChanged<T>(Action<T, FadingPathSettings> command)
            {
                return (t, emulatorIndex, faderIndex, pathIndex) =>
                {
                    command(t, Fading.GetPath(emulatorIndex, faderIndex, pathIndex));
                    PathConfigurationValueChanged(emulatorIndex);
                };
            }

            /// <summary>
            /// Same wrapping, but the follow-up invalidates the dynamic fading file and requests a
            /// runtime update, with no repopulation.
            /// </summary>
            protected virtual Action<T, int, int, int> RuntimeAndDFSettingChanged<T>(Action<T, FadingPathSettings> command)
            {
                return (t, emulatorIndex, faderIndex, pathIndex) =>
                {
                    command(t, Fading.GetPath(emulatorIndex, faderIndex, pathIndex));
                    RuntimeAndDFSettingChanged(emulatorIndex);
                };
            }

            /// <summary>
            /// Same wrapping, with only a runtime update afterwards.
            /// </summary>
            protected virtual Action<T, int, int, int> RuntimeSettingChanged<T>(Action<T, FadingPathSettings> command)
            {
                return (t, emulatorIndex, faderIndex, pathIndex) =>
                {
                    command(t, Fading.GetPath(emulatorIndex, faderIndex, pathIndex));
                    RuntimeSettingChanged(emulatorIndex);
                };
            }

            /// <summary>
            /// Getter counterpart of the factories above: it resolves the path from the indices and
            /// applies the query to it.
            /// </summary>
            protected virtual Func<int, int, int, T> GetSetting<T>(Func<FadingPathSettings, T> query)
            {
                return (emulatorIndex, faderIndex, pathIndex) => query(Fading.GetPath(emulatorIndex, faderIndex, pathIndex));
            }

            /// <summary>
            /// Stores a vehicle speed together with the Doppler frequency derived from the fader's
            /// carrier frequency. When the Doppler bound is hit, the Doppler is clipped first and
            /// the speed is recomputed from it, so the two stored values stay consistent.
            /// </summary>
            public void VehicleSpeedChanged(double vehicleSpeed, int emulatorIndex,
                int faderIndex, int pathIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                FadingPathSettings path = Fading.GetPath(emulatorIndex, faderIndex, pathIndex);
                RayleighGenerationMethod spectralShape = path.SpectralShape;
                if (spectralShape != RayleighGenerationMethod.HalfBathtub &&
                    spectralShape != RayleighGenerationMethod.JakesHalfBathtub)
                {
                    // A negative speed is zeroed with a warning, except for the half-bathtub
                    // shapes, which accept negative speeds.
                    if (vehicleSpeed < 0)
                    {
                        vehicleSpeed = 0;
                        FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                            "Data out of range, Vehicle speed was clipped to the minimum value of {0}.",
                            vehicleSpeed));
                    }
                }

                double carrierFrequency = fader.CarrierFrequency;
                double dopplerFrequency = GetDopplerFrequency(vehicleSpeed, carrierFrequency);
                // The bounds use the path's current frequency offset, so a large offset shrinks
                // the allowed speed range.
                if ((dopplerFrequency + Math.Abs(path.FrequencyOffset)) > FadingConstantSettings.PathDopplerFrequencyMaximum)
                {
                    dopplerFrequency = FadingConstantSettings.PathDopplerFrequencyMaximum - Math.Abs(path.FrequencyOffset);
                    vehicleSpeed = GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                        "Vehicle speed clipped to {0}.  Doppler frequency + |frequency offset| must be less than or equal to {1}",
                        vehicleSpeed, FadingConstantSettings.PathDopplerFrequencyMaximum));
                }
                else if ((dopplerFrequency - Math.Abs(path.FrequencyOffset)) < FadingConstantSettings.PathDopplerFrequencyMinimum)
                {
                    // Raises Doppler so that Doppler minus |offset| equals the minimum, then
                    // converts it back to a speed.
                    dopplerFrequency = FadingConstantSettings.PathDopplerFrequencyMinimum + Math.Abs(path.FrequencyOffset);
                    vehicleSpeed = GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                        "Vehicle speed clipped to {0}.  Doppler frequency - |frequency offset| must be more than or equal to {1}",
                        vehicleSpeed, FadingConstantSettings.PathDopplerFrequencyMinimum));
                }

                path.DopplerFrequency = dopplerFrequency;
                path.VehicleSpeed = vehicleSpeed;

                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Mirrors VehicleSpeedChanged: the Doppler is clamped against the same bounds, and the
            /// vehicle speed is derived from the final Doppler, so both fields are written
            /// consistently.
            /// </summary>
            public void DopplerFrequencyChanged(double dopplerFrequency, int emulatorIndex,
                int faderIndex, int pathIndex)
            {
                FadingChannelSettings fader = Fading.GetFader(emulatorIndex, faderIndex);
                FadingPathSettings path = Fading.GetPath(emulatorIndex, faderIndex, pathIndex);
                RayleighGenerationMethod spectralShape = path.SpectralShape;
                if (spectralShape != RayleighGenerationMethod.HalfBathtub &&
                    spectralShape != RayleighGenerationMethod.JakesHalfBathtub)
                {
                    if (dopplerFrequency < 0)
                    {
                        dopplerFrequency = 0;
                        FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                            "Data out of range, Doppler frequency was clipped to the minimum value of {0}.",
                            dopplerFrequency));
                    }
                }

                double carrierFrequency = fader.CarrierFrequency;
                double vehicleSpeed = GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                if ((dopplerFrequency + Math.Abs(path.FrequencyOffset)) > FadingConstantSettings.PathDopplerFrequencyMaximum)
                {
                    dopplerFrequency = FadingConstantSettings.PathDopplerFrequencyMaximum - Math.Abs(path.FrequencyOffset);
                    vehicleSpeed = GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                        "Doppler frequency clipped to {0}.  Doppler frequency + |frequency offset| must be less than or equal to {1}",
                        dopplerFrequency, FadingConstantSettings.PathDopplerFrequencyMaximum));
                }
                else if ((dopplerFrequency - Math.Abs(path.FrequencyOffset)) < FadingConstantSettings.PathDopplerFrequencyMinimum)
                {
                    // Doppler is lifted to minimum + |offset|, and the speed is recomputed from
                    // it.
                    dopplerFrequency = FadingConstantSettings.PathDopplerFrequencyMinimum + Math.Abs(path.FrequencyOffset);
                    vehicleSpeed = GetVehicleSpeed(dopplerFrequency, carrierFrequency);
                    FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture,
                        "Vehicle speed clipped to {0}.  Doppler frequency - |frequency offset| must be more than or equal to {1}",
                        vehicleSpeed, FadingConstantSettings.PathDopplerFrequencyMinimum));
                }

                path.DopplerFrequency = dopplerFrequency;
                path.VehicleSpeed = vehicleSpeed;
                Fading.Emulator.InvalidateDynamicFadingFile(emulatorIndex);
                Fading.UpdateRuntimeSetting();
            }

            /// <summary>
            /// Only stores the coupling mode. Unlike the other handlers, it neither invalidates the
            /// dynamic fading file nor requests a runtime update.
            /// </summary>
            public void CarrierFrequencyCouplingChanged(CarrierFrequencyCoupling carrierFrequencyCoupling,
                int emulatorIndex, int faderIndex, int pathIndex)
            {
                FadingPathSettings path = Fading.GetPath(emulatorIndex, faderIndex, pathIndex);
                path.CarrierFrequencyCoupling = carrierFrequencyCoupling;
            }

            /// <summary>
            /// Converts km/h to Hz. For example, with a 2e9 Hz carrier and 108 km/h, the result is
            /// 2e9 * 108 / (3.6 * about 2.998e8), which is about 200 Hz.
            /// </summary>
            protected internal static double GetDopplerFrequency(double vehicleSpeed, double carrierFrequency)
            {
                //Doppler Frequency in Hz = (velocity in km/hr * carrier frequency in Hz) /
                //(3.6 km/hr per 1 m/s * speed of light in m/sec)
                return (carrierFrequency * vehicleSpeed) / (3.6 * MfgUtility.SpeedOfLight);
            }

            /// <summary>
            /// Inverse of GetDopplerFrequency: about 200 Hz at 2e9 Hz gives back about 108 km/h.
            /// With a zero carrier frequency, double division yields infinity, or NaN when the
            /// Doppler is also zero.
            /// </summary>
            protected internal static double GetVehicleSpeed(double dopplerFrequency, double carrierFrequency)
            {
                //Vehicle Speed = (Doppler Frequency in Hz * speed of light in m/sec) * 3.6 km/hr per 1 m/s) /
                //(carrier frequency in Hz)
                return (dopplerFrequency * MfgUtility.SpeedOfLight * 3.6) / carrierFrequency;
            }
        }
    }
}
