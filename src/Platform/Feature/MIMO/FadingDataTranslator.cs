/*
 * Converts the first channel emulator's fading settings into the MIMO channel model's input
 * blocks, runs the model through ClassIOInterface, and writes the results back into the same
 * settings objects. ApplyModel uses the pre-define load calls to fill in pre-defined parameter
 * values. CalculateCorrelation first asks ShouldCalculateCorrelation whether the model is needed,
 * then runs the full model implementation. Each entry point takes one of two routes: the
 * multiprobe over-the-air route in FadingDataTranslatorMultiprobeHelpers, or the conventional
 * route built by FadingDataTranslatorInputHelpers and read back by
 * FadingDataTranslatorOutputHelpers. Settings are changed in place, and channels are matched
 * between the flat settings array and the model's two-dimensional arrays by the index rx * numTx +
 * tx.
 */
using System;
using System.Collections.Generic;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.MimoChannelModel;
using Agilent.WelvoTix.Platform.Common;
using System.Linq;
using Agilent.WelvoTix.Apps.Fading.Feature.Properties;
using CorrelationSource = Agilent.WelvoTix.Apps.Fading.Common.CorrelationSource;
using FadingType = Agilent.WelvoTix.Apps.Fading.Common.FadingType;
using RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.Common.RayleighGenerationMethod;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// A static class with no fields: every member works only on its arguments, and the nested
    /// helper classes hold the field-by-field mapping in each direction.
    /// </summary>
    internal static class FadingDataTranslator
    {
        /// <summary>
        /// Loads pre-defined values for emulator 0 and copies them into settings, but only when
        /// that emulator is enabled and in a MIMO configuration; otherwise nothing changes. The
        /// error out value from the load call is never examined. Only thrown exceptions lead to a
        /// failure, and they are rethrown as a WelvoTixMessage.
        /// </summary>
        public static void ApplyModel(ref Common.FadingSettings settings)
        {
            FadingModelInputBlock input = new FadingModelInputBlock();
            ClassErrorMessage error;
            ClassIOInterface clsApplyModel = new ClassIOInterface();
            // Only emulator 0 is built into the input block, whatever the length of
            // ChannelEmulators.
            FadingChannelEmulatorSettings emuSettings = settings.ChannelEmulators[0];
            input.Emulators = new FadingModelInputEmulator[1];
            // Both arrays get one slot although only the slot for the chosen route is filled, so
            // the model receives a length-one array of each emulator kind.
            input.MIMOOTAEmulators = new FadingModelInputMIMOOTAEmulator[1];

            if (emuSettings.Enabled && emuSettings.IsConfigurationMIMO)
            {
                // Multiprobe emulators use the over-the-air model types. Passing false sends only
                // channel 0's carrier frequency, not its path data.
                if (emuSettings.LTESettings.MultiprobeState)
                {
                    input.MIMOOTAEmulators[0] = FadingDataTranslatorMultiprobeHelpers.CreateMultiprobeInputEmulator(emuSettings, false);
                    try
                    {
                        // The block is passed by ref so the load call can change it.
                        // CreateFadingSettings then reads
                        // input.MIMOOTAEmulators[0].MIMOOTAChannel, which
                        // CreateMultiprobeInputEmulator did not assign when channel was false, so
                        // the channel values it copies are whatever the load call placed there.
                        clsApplyModel.OTAModelPreDefineParaLoad(ref input, out error);
                        FadingDataTranslatorMultiprobeHelpers.CreateFadingSettings(input.MIMOOTAEmulators[0], emuSettings);
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the load or from the copy-back, including null or
                        // index errors, becomes this message. Only the original Message text is
                        // passed on, not the exception object or its stack.
                        throw new WelvoTixMessage("Failure loading pre-defined values.", ex.Message);
                    }
                }
                else
                {
                    // With channel false, CreateEmulatorInput fills ChannelFrequencies and does
                    // not assign Channels. CreateEmulatorOutput therefore copies per-channel path
                    // values only if the load call supplies Channels.
                    input.Emulators[0] = FadingDataTranslatorInputHelpers.CreateEmulatorInput(emuSettings, false);
                    try
                    {
                        clsApplyModel.ModelPreDefineParaLoad(ref input, out error);
                        // This overload walks every emulator in settings, skipping disabled,
                        // non-MIMO and multiprobe ones, and maps the rest onto input.Emulators in
                        // order.
                        FadingDataTranslatorOutputHelpers.CreateFadingSettings(input, settings);
                    }
                    catch (Exception ex)
                    {
                        throw new WelvoTixMessage("Failure loading pre-defined values.", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the full channel model for emulator 0 and copies computed correlation, path and
        /// gain values into settings. When MimoAntennaGainSearch is true, only antenna gains and
        /// channel power gains are copied back, and max, min and reference gains are always
        /// overwritten. Otherwise the normal output mapping runs, and overwriteAntennaGainSettings
        /// decides whether those three gains are replaced. Only InvalidOperationException is
        /// wrapped into the critical CalculateCorrelationError message; other exceptions pass
        /// through unchanged.
        /// </summary>
        public static void CalculateCorrelation(Common.FadingSettings settings, bool MimoAntennaGainSearch, bool overwriteAntennaGainSettings)
        {
            FadingModelInputBlock input = new FadingModelInputBlock();
            FadingModelOutputBlock output;
            ClassErrorMessage error;
            FadingChannelEmulatorSettings emuSettings = settings.ChannelEmulators[0];
            // When this is false, both arrays below are empty and the rest of the method is
            // skipped, so settings stay as they were.
            bool calculateCorrelation = ShouldCalculateCorrelation(emuSettings);

            input.Emulators = new FadingModelInputEmulator[calculateCorrelation ? 1 : 0];
            input.MIMOOTAEmulators = new FadingModelInputMIMOOTAEmulator[calculateCorrelation ? 1 : 0];

            if (calculateCorrelation)
            {
                ClassIOInterface clsApplyModel = new ClassIOInterface();
                try
                {
                    if (emuSettings.LTESettings.MultiprobeState)
                    {
                        input.MIMOOTAEmulators[0] = FadingDataTranslatorMultiprobeHelpers.CreateMultiprobeInputEmulator(emuSettings, true);
                        // Gain search is requested from the model only when the caller asks for it
                        // and the rotation mode is not None; with None the flag stays false even
                        // if MimoAntennaGainSearch is true.
                        input.MIMOOTAEmulators[0].MultipleProbeAntennaConfiguration.MIMOAntennaGainSearch = MimoAntennaGainSearch &&
                                                                                                emuSettings.AntennaRotationMode != AntennaRotationMode.None;
                        // Both branches set the same interval of 3, so a change here must be made
                        // in the conventional branch too.
                        input.MIMOOTAEmulators[0].MultipleProbeAntennaConfiguration.AntennaPatternIntervalAngle = 3;
                        clsApplyModel.OTAModelImplementation(input, out output, out error);
                        // This copies the OTA input block back into emuSettings before the shared
                        // output step below runs. Fields written by both steps end with the
                        // output's value.
                        FadingDataTranslatorMultiprobeHelpers.CreateFadingSettings(input.MIMOOTAEmulators[0], emuSettings);
                    }
                    else
                    {
                        // With channel true, full path data for every channel goes into the
                        // conventional model.
                        input.Emulators[0] = FadingDataTranslatorInputHelpers.CreateEmulatorInput(emuSettings, true);
                        input.Emulators[0].AntennaConfiguration.MIMOAntennaGainSearch = MimoAntennaGainSearch &&
                                                                                        emuSettings.AntennaRotationMode != AntennaRotationMode.None;
                        input.Emulators[0].AntennaConfiguration.AntennaPatternIntervalAngle = 3;
                        clsApplyModel.ModelImplementation(input, out output, out error);
                    }

                    // This is the normal result path: every enabled MIMO emulator is mapped from
                    // the output. normalizePathLoss is tied to MultiprobeState, so only multiprobe
                    // runs rescale path losses.
                    if (output != null && !MimoAntennaGainSearch)
                    {
                        FadingDataTranslatorOutputHelpers.CreateFadingSettings(output, settings, overwriteAntennaGainSettings, emuSettings.LTESettings.MultiprobeState);
                    }
                    else if (MimoAntennaGainSearch)
                    {
                        for (int tx = 0; tx < output.ChannelEmulators[0].Channels.GetLength(0); tx++)
                        {
                            for (int rx = 0; rx < output.ChannelEmulators[0].Channels.GetLength(1); rx++)
                            {
                                // Maps the model's [tx, rx] cell to the flat settings index rx *
                                // numTx + tx. With 2 Tx and 4 Rx, tx 1 and rx 3 give 3 * 2 + 1 =
                                // 7.
                                FadingChannelSettings channel = settings.ChannelEmulators[0].Channels[(rx * output.ChannelEmulators[0].Channels.GetLength(0)) + tx];
                                FadingModelOutputEmulator EmulatorOutput = output.ChannelEmulators[0];
                                FadingModelOutputChannel ChannelOutput = EmulatorOutput.Channels[tx, rx];
                                // Gain search always overwrites max, min and reference gains,
                                // whatever overwriteAntennaGainSettings says, and copies no path
                                // or correlation values.
                                FadingDataTranslatorOutputHelpers.CopyAntennaGains(EmulatorOutput, channel, true);
                                channel.ChannelPowerGain = ChannelOutput.ChannelPowerGain;
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the model returned no output and no gain search was
                        // asked for. The handler just below reports it as the critical correlation
                        // error.
                        throw new InvalidOperationException();
                    }
                }
                catch (InvalidOperationException ex)
                {
                    throw new WelvoTixMessage(
                        FadingCustomErrors.CalculateCorrelationError,
                        ex.Message,
                        MessageType.Critical);
                }
            }
        }

        /// <summary>
        /// Decides whether the model must compute correlation for an emulator. Disabled or non-MIMO
        /// emulators never do, and the AntennaSetup correlation source always does. Otherwise the
        /// answer depends on technology, LTE scenario, correlation type and the Rx and Tx antenna
        /// counts. Any combination not matched below falls through to the final true.
        /// </summary>
        internal static bool ShouldCalculateCorrelation(FadingChannelEmulatorSettings settings)
        {
            if (!settings.Enabled)
            {
                return false;
            }

            if (!settings.IsConfigurationMIMO)
            {
                return false;
            }

            if (settings.CorrelationSource == CorrelationSource.AntennaSetup)
            {
                return true;
            }

            int numberOfRx = settings.AntennaConfiguration.NumberOfRxAntennas;
            int numberOfTx = settings.AntennaConfiguration.NumberOfTxAntennas;
            // None and MobileWiMax return false only for exactly 2 Rx and 2 Tx. For example, 2 Rx
            // with 4 Tx breaks out and returns true.
            switch (settings.MIMOTechnology)
            {
                case FadingMIMOTechnology.None:
                case FadingMIMOTechnology.MobileWiMax:
                    if (numberOfRx == 2 && numberOfTx == 2)
                    {
                        return false;
                    }

                    break;
                case FadingMIMOTechnology.LTE:
                    // For the EPA, ETU and EVA scenarios, a correlation type of None returns false
                    // before the antenna counts are looked at.
                    if (settings.LTESettings.Scenario == LTEScenarios.EPA ||
                        settings.LTESettings.Scenario == LTEScenarios.ETU ||
                        settings.LTESettings.Scenario == LTEScenarios.EVA)
                    {
                        if (settings.CorrelationType == FadingCorrelationType.None)
                        {
                            return false;
                        }

                        // Receiver counts other than 1, 2, 3, 4 and 8 break out of both switches
                        // and reach the final return true.
                        switch (numberOfRx)
                        {
                            case 3:
                                return true;
                            case 1:
                                // One receiver returns true unless Tx is exactly 2, so 1x1 and 1x4
                                // give true and 1x2 gives false.
                                return numberOfTx != 2;
                            case 2:
                                {
                                    // Two receivers return false for 1, 2 or 4 transmitters and
                                    // true otherwise; 2 Rx with 3 Tx gives true.
                                    List<int> tx2CorrelationOptions = new List<int>();
                                    tx2CorrelationOptions.Add(1);
                                    tx2CorrelationOptions.Add(2);
                                    tx2CorrelationOptions.Add(4);
                                    return !tx2CorrelationOptions.Contains(numberOfTx);
                                }

                            case 4:
                                {
                                    // Four receivers return false only for 2 or 4 transmitters; 4
                                    // Rx with 1 Tx gives true.
                                    List<int> tx4CorrelationOptions = new List<int>();
                                    tx4CorrelationOptions.Add(2);
                                    tx4CorrelationOptions.Add(4);
                                    return !tx4CorrelationOptions.Contains(numberOfTx);
                                }

                            case 8:
                                {
                                    // Eight receivers return false for 1 or 2 transmitters, so 8
                                    // Rx with 4 Tx gives true.
                                    List<int> tx8CorrelationOptions = new List<int>();
                                    tx8CorrelationOptions.Add(1);
                                    tx8CorrelationOptions.Add(2);
                                    return !tx8CorrelationOptions.Contains(numberOfTx);
                                }
                        }
                    }
                    else
                    {
                        // Every other LTE scenario needs the calculation only in multiprobe mode.
                        return settings.LTESettings.MultiprobeState;
                    }

                    break;

                // Any other technology, such as DVB, reaches the final true.
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Builds the conventional model's input objects from settings. Enumerations are mapped
        /// case by case between the application's types and the MimoChannelModel types. A value
        /// without a case leaves the target field at whatever the newly created object holds.
        /// </summary>
        internal static class FadingDataTranslatorInputHelpers
        {
            /// <summary>
            /// Produces one Tx-to-Rx channel with exactly maxPaths paths taken from the start of
            /// settings.Paths, so settings.Paths must hold at least maxPaths entries. Disabled
            /// paths inside that range are still sent, with PathEnable false. numRx and numTx only
            /// size each path's correlation table.
            /// </summary>
            internal static FadingModelInputChannel CreateChannelInput(FadingChannelSettings settings, int tx, int rx, int maxPaths, int numRx, int numTx)
            {
                FadingModelInputChannel input = new FadingModelInputChannel();
                input.Frequency = settings.CarrierFrequency;
                input.Paths = new FadingModelInputPath[maxPaths];
                for (int i = 0; i < maxPaths; i++)
                {
                    input.Paths[i] = CreatePathInput(settings.Paths[i], numRx, numTx);
                }
                input.FromTx = tx;
                input.ToRx = rx;
                return input;
            }

            /// <summary>
            /// Translates one path. Loss is sent as its magnitude and XPR with its sign flipped.
            /// The input-block CreatePathOutput negates both again when the values come back.
            /// </summary>
            internal static FadingModelInputPath CreatePathInput(FadingPathSettings settings, int numRx, int numTx)
            {
                FadingModelInputPath input = new FadingModelInputPath();

                input.AverageAoA = settings.AngleOfArrival;
                input.AverageAoD = settings.AngleOfDeparture;
                input.PathASofAoA = settings.ASAOA;
                input.PathASofAoD = settings.ASAOD;
                // Every row of the numRx by numTx table holds the same values: entry [rx, tx]
                // copies settings.CorrelationCoefficients[tx] for every rx. Settings must
                // therefore provide at least numTx coefficients per path.
                input.CorrelationCoefficients = new MimoChannelModel.Complex[numRx, numTx];

                for (int rx = 0; rx < numRx; rx++)
                {
                    for (int tx = 0; tx < numTx; tx++)
                    {
                        input.CorrelationCoefficients[rx, tx] = new MimoChannelModel.Complex(settings.CorrelationCoefficients[tx].Real, settings.CorrelationCoefficients[tx].Imaginary);
                    }
                }

                input.DecorrelationLength = settings.DecorrelationLength;
                input.Delay = settings.Delay;
                input.LOSAoA = settings.LOSAOA;
                input.DopplerFrequency = settings.DopplerFrequency;

                switch (settings.FadingType)
                {
                    case FadingType.None:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.None;
                        break;
                    case FadingType.Rayleigh:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Rayleigh;
                        break;
                    case FadingType.Rician:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Rician;
                        break;
                    case FadingType.Suzuki:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Suzuki;
                        break;
                }

                // A new, unfilled fluorescent-parameter object is attached to the path; no
                // fluorescent values are read from settings.
                input.FluorecentInfluenceParameters = new FadingModelOutputFluorecent();
                // Math.Abs sends 3 for both -3 and 3, so the model never sees a negative loss.
                input.Loss = Math.Abs(settings.Loss);
                input.PathEnable = settings.Enabled;
                input.PhaseShift = settings.PhaseShift;
                input.PowerLineFrequency = settings.PowerLineFrequency;

                switch (settings.SpectralShape)
                {
                    case RayleighGenerationMethod.Classical3dB:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.Classical3dB;
                        break;
                    case RayleighGenerationMethod.Classical6dB:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.Classical6dB;
                        break;
                    case RayleighGenerationMethod.Flat:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.Flat;
                        break;
                    case RayleighGenerationMethod.JakesClassical:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.JakesClassical;
                        break;
                    case RayleighGenerationMethod.JakesRounded:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.JakesRounded;
                        break;
                    case RayleighGenerationMethod.Rounded:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.Rounded;
                        break;
                    case RayleighGenerationMethod.Gaussian:
                        input.RayleighGenerationMethod = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.RayleighGenerationMethod.Gaussian;
                        break;
                }

                input.RicianFactor = settings.RicianKFactor;
                input.StandardDeviation = settings.StandardDeviation;
                input.UseLogNormal = settings.UseLogNormal;
                input.VehicleSpeed = settings.VehicleSpeed;

                // Subpaths are sent in full, unlike paths, which are cut at maxPaths by the
                // caller.
                input.Subpaths = new FadingModelInputSubpath[settings.Subpaths.Length];
                for (int i = 0; i < input.Subpaths.Length; i++)
                {
                    input.Subpaths[i] = CreateSubpathInput(settings.Subpaths[i]);
                }

                input.NumberofSubpath = input.Subpaths.Length;
                input.GaussianDeviation = settings.StandardDeviationOfGaussian;
                // With this sign flip, an XPR of 8 in settings is sent as -8.
                input.XPR = -settings.XPR;

                return input;
            }

            /// <summary>
            /// Copies the two angles and the power of one subpath; Power maps to SubpathPower on
            /// the model side.
            /// </summary>
            internal static FadingModelInputSubpath CreateSubpathInput(FadingSubpathSettings settings)
            {
                FadingModelInputSubpath path = new FadingModelInputSubpath();
                path.AoA = settings.AoA;
                path.AoD = settings.AoD;
                path.SubpathPower = settings.Power;
                return path;
            }

            /// <summary>
            /// Fills one antenna block that has a separate configuration and pattern field for each
            /// technology family (MobileWiMax, Tgn, Lte and Dvb, plus None for patterns). Receivers
            /// and transmitters go through the same four steps: configuration, pattern, per-antenna
            /// element tables, then rotation and phase-centre values. The rotation search count is
            /// the last value set.
            /// </summary>
            internal static FadingInputModelInputAntennaConfiguration CreateAntennaConfigurationInput(FadingAntennaSetupSettings settings)
            {
                FadingInputModelInputAntennaConfiguration input = new FadingInputModelInputAntennaConfiguration();

                // Each configuration sets only the families that have a matching value.
                // Beamforming reaches MobileWiMax alone, UserSpecified skips MobileWiMax, and URA
                // and UCA set nothing.
                switch (settings.RxAntennaConfiguration)
                {
                    case AntennaConfiguration.ULA:
                        input.MobileWiMaxRxAntennaConfiguration = MobileWiMaxAntennaConfiguration.UniformLinearArray;
                        input.TgnRxAntennaConfiguration = TgnAntennaConfiguration.UniformLinearArray;
                        input.LteRxAntennaConfiguration = LteAntennaConfiguration.UniformLinearArray;
                        input.DvbRxAntennaConfiguration = DvbAntennaConfiguration.UniformLinearArray;
                        break;
                    case AntennaConfiguration.Beamforming:
                        input.MobileWiMaxRxAntennaConfiguration = MobileWiMaxAntennaConfiguration.Beamforming;
                        break;
                    case AntennaConfiguration.UserSpecified:
                        input.TgnRxAntennaConfiguration = TgnAntennaConfiguration.UserSpecified;
                        input.LteRxAntennaConfiguration = LteAntennaConfiguration.UserSpecified;
                        input.DvbRxAntennaConfiguration = DvbAntennaConfiguration.UserSpecified;
                        break;
                    case AntennaConfiguration.URA:
                        break;
                    case AntennaConfiguration.UCA:
                        break;
                    // Values outside the listed cases fall back to a uniform linear array for all
                    // four families.
                    default:
                        {
                            input.MobileWiMaxRxAntennaConfiguration = MobileWiMaxAntennaConfiguration.UniformLinearArray;
                            input.TgnRxAntennaConfiguration = TgnAntennaConfiguration.UniformLinearArray;
                            input.LteRxAntennaConfiguration = LteAntennaConfiguration.UniformLinearArray;
                            input.DvbRxAntennaConfiguration = DvbAntennaConfiguration.UniformLinearArray;
                            break;
                        }
                }

                // Each pattern value is written to all five families. A value with no case leaves
                // them all at their defaults.
                switch (settings.RxAntennaPattern)
                {
                    case AntennaPattern.OmniDirectional:
                        input.MobileWiMaxRxAntennaPattern = MobileWiMaxAntennaPattern.Omnidirectional;
                        input.TgnRxAntennaPattern = TgnAntennaPattern.Omnidirectional;
                        input.DvbRxAntennaPattern = DvbAntennaPattern.Omnidirectional;
                        input.LteRxAntennaPattern = LteAntennaPattern.Omnidirectional;
                        input.NoneRxAntennaPattern = NoneAntennaPattern.Omnidirectional;
                        break;
                    case AntennaPattern.SixSector:
                        input.MobileWiMaxRxAntennaPattern = MobileWiMaxAntennaPattern.Sector6;
                        input.TgnRxAntennaPattern = TgnAntennaPattern.Sector6;
                        input.DvbRxAntennaPattern = DvbAntennaPattern.Sector6;
                        input.LteRxAntennaPattern = LteAntennaPattern.Sector6;
                        input.NoneRxAntennaPattern = NoneAntennaPattern.Sector6;
                        break;
                    case AntennaPattern.ThreeSector:
                        input.MobileWiMaxRxAntennaPattern = MobileWiMaxAntennaPattern.Sector3;
                        input.TgnRxAntennaPattern = TgnAntennaPattern.Sector3;
                        input.DvbRxAntennaPattern = DvbAntennaPattern.Sector3;
                        input.LteRxAntennaPattern = LteAntennaPattern.Sector3;
                        input.NoneRxAntennaPattern = NoneAntennaPattern.Sector3;
                        break;
                    case AntennaPattern.Uncorrelated:
                        input.DvbRxAntennaPattern = DvbAntennaPattern.Uncorrelated;
                        input.LteRxAntennaPattern = LteAntennaPattern.Uncorrelated;
                        input.MobileWiMaxRxAntennaPattern = MobileWiMaxAntennaPattern.Uncorrelated;
                        input.NoneRxAntennaPattern = NoneAntennaPattern.Uncorrelated;
                        input.TgnRxAntennaPattern = TgnAntennaPattern.Uncorrelated;
                        break;
                    case AntennaPattern.User:
                        input.DvbRxAntennaPattern = DvbAntennaPattern.User;
                        input.LteRxAntennaPattern = LteAntennaPattern.User;
                        input.MobileWiMaxRxAntennaPattern = MobileWiMaxAntennaPattern.User;
                        input.NoneRxAntennaPattern = NoneAntennaPattern.User;
                        input.TgnRxAntennaPattern = TgnAntennaPattern.User;
                        break;
                }

                input.RxAntennaRotationAngle = settings.RxRotationAngle;
                input.RxPhaseCenterFlag = settings.RxUseSharedPhaseCenter;
                input.RxReferenceRotationAngle = settings.RxReferenceRotationAngle;
                // Creates one model antenna per configured receiver. settings.RxAntennas and both
                // Rx pattern arrays must each hold at least NumberOfRxAntennas entries.
                input.RxAntennas = new FadingModelInputAntenna[settings.NumberOfRxAntennas];
                for (int i = 0; i < settings.NumberOfRxAntennas; i++)
                {
                    input.RxAntennas[i] = CreateAntenna(settings.RxAntennas[i]);
                    // Each pattern table is allocated at 360 by 2 whatever the source size. Cells
                    // not covered by the settings arrays stay null, and the settings arrays must
                    // fit within 360 rows and 2 columns.
                    input.RxAntennas[i].InputPattern = new MimoChannelModel.Complex[360, 2];
                    for (int j = 0; j < settings.RxPatternElementsReal[i].GetLength(0); j++)
                    {
                        for (int k = 0; k < settings.RxPatternElementsReal[i].GetLength(1); k++)
                        {
                            // Both tables are read using the real table's bounds, so the imaginary
                            // table must be at least as large.
                            input.RxAntennas[i].InputPattern[j, k] = new MimoChannelModel.Complex(
                                settings.RxPatternElementsReal[i][j, k],
                                settings.RxPatternElementsImag[i][j, k]);
                        }
                    }
                }

                // Transmitter configuration uses the same per-family cases as the receiver; values
                // without a case take the default branch below.
                switch (settings.TxAntennaConfiguration)
                {
                    case AntennaConfiguration.ULA:
                        input.MobileWiMaxTxAntennaConfiguration = MobileWiMaxAntennaConfiguration.UniformLinearArray;
                        input.TgnTxAntennaConfiguration = TgnAntennaConfiguration.UniformLinearArray;
                        input.DvbTxAntennaConfiguration = DvbAntennaConfiguration.UniformLinearArray;
                        input.LteTxAntennaConfiguration = LteAntennaConfiguration.UniformLinearArray;
                        break;
                    case AntennaConfiguration.Beamforming:
                        input.MobileWiMaxTxAntennaConfiguration = MobileWiMaxAntennaConfiguration.Beamforming;
                        break;
                    case AntennaConfiguration.UserSpecified:
                        input.TgnTxAntennaConfiguration = TgnAntennaConfiguration.UserSpecified;
                        input.LteTxAntennaConfiguration = LteAntennaConfiguration.UserSpecified;
                        input.DvbTxAntennaConfiguration = DvbAntennaConfiguration.UserSpecified;
                        break;
                    case AntennaConfiguration.URA:
                        break;
                    case AntennaConfiguration.UCA:
                        break;
                    default:
                        {
                            input.MobileWiMaxTxAntennaConfiguration = MobileWiMaxAntennaConfiguration.UniformLinearArray;
                            input.TgnTxAntennaConfiguration = TgnAntennaConfiguration.UserSpecified;
                            input.LteTxAntennaConfiguration = LteAntennaConfiguration.UniformLinearArray;
                            input.DvbTxAntennaConfiguration = DvbAntennaConfiguration.UserSpecified;
                            break;
                        }
                }

                switch (settings.TxAntennaPattern)
                {
                    case AntennaPattern.OmniDirectional:
                        input.MobileWiMaxTxAntennaPattern = MobileWiMaxAntennaPattern.Omnidirectional;
                        input.TgnTxAntennaPattern = TgnAntennaPattern.Omnidirectional;
                        input.LteTxAntennaPattern = LteAntennaPattern.Omnidirectional;
                        input.DvbTxAntennaPattern = DvbAntennaPattern.Omnidirectional;
                        input.NoneTxAntennaPattern = NoneAntennaPattern.Omnidirectional;
                        break;
                    case AntennaPattern.SixSector:
                        input.MobileWiMaxTxAntennaPattern = MobileWiMaxAntennaPattern.Sector6;
                        input.TgnTxAntennaPattern = TgnAntennaPattern.Sector6;
                        input.LteTxAntennaPattern = LteAntennaPattern.Sector6;
                        input.DvbTxAntennaPattern = DvbAntennaPattern.Sector6;
                        input.NoneTxAntennaPattern = NoneAntennaPattern.Sector6;
                        break;
                    case AntennaPattern.ThreeSector:
                        input.MobileWiMaxTxAntennaPattern = MobileWiMaxAntennaPattern.Sector3;
                        input.TgnTxAntennaPattern = TgnAntennaPattern.Sector3;
                        input.LteTxAntennaPattern = LteAntennaPattern.Sector3;
                        input.DvbTxAntennaPattern = DvbAntennaPattern.Sector3;
                        input.NoneTxAntennaPattern = NoneAntennaPattern.Sector3;
                        break;
                    case AntennaPattern.Uncorrelated:
                        input.DvbTxAntennaPattern = DvbAntennaPattern.Uncorrelated;
                        input.LteTxAntennaPattern = LteAntennaPattern.Uncorrelated;
                        input.MobileWiMaxTxAntennaPattern = MobileWiMaxAntennaPattern.Uncorrelated;
                        input.NoneTxAntennaPattern = NoneAntennaPattern.Uncorrelated;
                        input.TgnTxAntennaPattern = TgnAntennaPattern.Uncorrelated;
                        break;
                    case AntennaPattern.User:
                        input.DvbTxAntennaPattern = DvbAntennaPattern.User;
                        input.LteTxAntennaPattern = LteAntennaPattern.User;
                        input.MobileWiMaxTxAntennaPattern = MobileWiMaxAntennaPattern.User;
                        input.NoneTxAntennaPattern = NoneAntennaPattern.User;
                        input.TgnTxAntennaPattern = TgnAntennaPattern.User;
                        break;
                }

                input.TxAntennaRotationAngle = settings.TxRotationAngle;
                input.TxPhaseCenterFlag = settings.TxUseSharedPhaseCenter;
                input.TxReferenceRotationAngle = settings.TxReferenceRotationAngle;
                // Same sizing rule as for receivers: TxAntennas and both Tx pattern arrays need at
                // least NumberOfTxAntennas entries.
                input.TxAntennas = new FadingModelInputAntenna[settings.NumberOfTxAntennas];
                for (int i = 0; i < settings.NumberOfTxAntennas; i++)
                {
                    input.TxAntennas[i] = CreateAntenna(settings.TxAntennas[i]);
                    input.TxAntennas[i].InputPattern = new MimoChannelModel.Complex[360, 2];
                    for (int j = 0; j < settings.TxPatternElementsReal[i].GetLength(0); j++)
                    {
                        for (int k = 0; k < settings.TxPatternElementsReal[i].GetLength(1); k++)
                        {
                            input.TxAntennas[i].InputPattern[j, k] = new MimoChannelModel.Complex(
                                settings.TxPatternElementsReal[i][j, k],
                                settings.TxPatternElementsImag[i][j, k]);
                        }
                    }
                }

                input.AntennaRotationSearchNum = settings.AntennaRotationSearchNum;
                return input;
            }

            /// <summary>
            /// Builds a model antenna holding only position and polarization. The conventional
            /// route attaches the pattern table afterwards; the multiprobe helper uses the antenna
            /// as is for transmitters.
            /// </summary>
            internal static FadingModelInputAntenna CreateAntenna(FadingAntennaSettings settings)
            {
                return new FadingModelInputAntenna()
                {
                    Polarization = settings.Polarization,
                    XCoordinate = settings.XCoordinate,
                    YCoordinate = settings.YCoordinate,
                };
            }

            /// <summary>
            /// Builds the conventional model input for one emulator. channel true sends full
            /// per-channel path data, as CalculateCorrelation needs; channel false sends only each
            /// channel's carrier frequency, as ApplyModel needs. Both lay channels out as [rx, tx]
            /// and read settings.Channels at rx * numTx + tx, so settings must hold at least numRx
            /// * numTx channels. The remaining steps map scenario, correlation, link, spectrum and
            /// source enums, and later switches can override values set by earlier ones.
            /// </summary>
            public static FadingModelInputEmulator CreateEmulatorInput(FadingChannelEmulatorSettings settings, bool channel)
            {
                int numTx = settings.AntennaConfiguration.NumberOfTxAntennas;
                int numRx = settings.AntennaConfiguration.NumberOfRxAntennas;

                FadingModelInputEmulator emuInput = new FadingModelInputEmulator();
                emuInput.AntennaConfiguration = CreateAntennaConfigurationInput(settings.AntennaConfiguration);

                // Rx and every other rotation mode, None included, map to receiver rotation; only
                // Tx selects transmitter rotation.
                switch (settings.AntennaRotationMode)
                {
                    case AntennaRotationMode.Tx:
                        emuInput.AntennaConfiguration.AntRotationMode = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.MIMOOTAAntennaRotationMode.TxRotation;
                        break;
                    case AntennaRotationMode.Rx:
                    default:
                        emuInput.AntennaConfiguration.AntRotationMode = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.MIMOOTAAntennaRotationMode.RxRotation;
                        break;
                }

                if (channel)
                {
                    // maxPaths ends as the highest path index enabled on any channel and is then
                    // turned into a count. Example: channel 0 has paths 0 and 2 enabled and
                    // channel 1 has path 5; the scan gives 5 and the count 6, so every channel
                    // sends six paths. With no enabled path beyond index 0, the count is 1.
                    int maxPaths = 0;
                    for (int c = 0; c < settings.Channels.Length; c++)
                    {
                        for (int p = 0; p < settings.Channels[c].Paths.Length; p++)
                        {
                            if (p > maxPaths && settings.Channels[c].Paths[p].Enabled)
                            {
                                maxPaths = p;
                            }
                        }
                    }

                    maxPaths += 1;

                    emuInput.Channels = new FadingModelInputChannel[numRx, numTx];
                    for (int rx = 0; rx < numRx; rx++)
                    {
                        for (int tx = 0; tx < numTx; tx++)
                        {
                            // With 2 Rx and 2 Tx, cell [1, 0] reads settings channel 1 * 2 + 0 =
                            // 2.
                            emuInput.Channels[rx, tx] = CreateChannelInput(settings.Channels[(rx * numTx) + tx], tx, rx, maxPaths, numRx, numTx);
                        }
                    }
                }
                else
                {
                    emuInput.ChannelFrequencies = new double[numRx, numTx];
                    for (int rx = 0; rx < numRx; rx++)
                    {
                        for (int tx = 0; tx < numTx; tx++)
                        {
                            emuInput.ChannelFrequencies[rx, tx] = settings.Channels[(rx * numTx) + tx].CarrierFrequency;
                        }
                    }
                }

                // Other link directions leave the model's default.
                switch (settings.LinkDirection)
                {
                    case FadingMIMOLinkDirection.BaseStation:
                        emuInput.LinkDirection = ChannelLinkDirection.Downlink;
                        break;
                    case FadingMIMOLinkDirection.MobileStation:
                        emuInput.LinkDirection = ChannelLinkDirection.Uplink;
                        break;
                }

                // BeamForming_MIMO maps to beamforming for MobileWiMax but to no correlation for
                // LTE.
                switch (settings.CorrelationType)
                {
                    case FadingCorrelationType.BeamForming_MIMO:
                        emuInput.MobileWiMaxCorrelationType = MobileWiMaxCorrelationType.BeamformingMode;
                        emuInput.LteCorrelationType = LteCorrelationType.None;
                        break;
                    case FadingCorrelationType.High:
                        emuInput.MobileWiMaxCorrelationType = MobileWiMaxCorrelationType.High;
                        emuInput.LteCorrelationType = LteCorrelationType.High;
                        break;
                    case FadingCorrelationType.Low:
                        emuInput.MobileWiMaxCorrelationType = MobileWiMaxCorrelationType.Low;
                        emuInput.LteCorrelationType = LteCorrelationType.Low;
                        break;
                    case FadingCorrelationType.Medium:
                        emuInput.MobileWiMaxCorrelationType = MobileWiMaxCorrelationType.Medium;
                        emuInput.LteCorrelationType = LteCorrelationType.Medium;
                        break;
                }

                // Outside a 2x2 setup, High, Medium and None switch the MobileWiMax correlation
                // off while the LTE value stays. For example, 4x2 with High gives MobileWiMax None
                // and LTE High. Low and BeamForming_MIMO keep their MobileWiMax mapping.
                if (settings.AntennaConfiguration.NumberOfRxAntennas != 2 ||
                    settings.AntennaConfiguration.NumberOfTxAntennas != 2)
                {
                    if (settings.CorrelationType == FadingCorrelationType.High ||
                        settings.CorrelationType == FadingCorrelationType.Medium ||
                        settings.CorrelationType == FadingCorrelationType.None)
                    {
                        emuInput.MobileWiMaxCorrelationType = MobileWiMaxCorrelationType.None;
                    }
                }

                // MobileWiMax, LTE and DVB scenario fields are all filled whatever MIMOTechnology
                // is; Model, set further down, names the technology.
                switch (settings.MobileWiMaxSettings.Scenario)
                {
                    case MobileWiMaxScenarios.ITUPedestrianB:
                        emuInput.MobileWiMaxScenario = MobileWiMaxScenario.PedB;
                        break;
                    case MobileWiMaxScenarios.ITUVehicularA:
                        emuInput.MobileWiMaxScenario = MobileWiMaxScenario.VecA;
                        break;
                    case MobileWiMaxScenarios.ITUVehicularAHighSpeed:
                        emuInput.MobileWiMaxScenario = MobileWiMaxScenario.VecAHighSpd;
                        break;
                }

                // This switch runs after the correlation mapping, so every scenario except EPA,
                // EVA, ETU and MPETU overrides LteCorrelationType with NotApplicable.
                switch (settings.LTESettings.Scenario)
                {
                    case LTEScenarios.EPA:
                        emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.EmbeddedPedA;
                        break;
                    case LTEScenarios.EVA:
                        emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.EmbeddedVehA;
                        break;
                    case LTEScenarios.ETU:
                    // MPETU shares the ETU model scenario and keeps the correlation type set
                    // above.
                    case LTEScenarios.MPETU:
                        emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.EmbeddedTypU;
                        break;
                    case LTEScenarios.ModifiedSCMEMicro:
                        // Speeds other than Low and Middle leave LteScenario unassigned but still
                        // mark the correlation NotApplicable.
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.ModSCME3GPPMicroLowSpeed;
                                break;
                            case LTESpeed.Middle:
                                emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.ModSCME3GPPMicroMidSpeed;
                                break;
                        }

                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                    case LTEScenarios.ModifiedWINNER:
                        emuInput.LteScenario = MimoChannelModel.LteScenario.ModWINNERII_C2_NLOS_6deg_20Mhz;
                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                    case LTEScenarios.SCMEMacro:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.SCME3GPPMacroLowSpeed;
                                break;
                            case LTESpeed.Middle:
                                emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.SCME3GPPMacroMidSpeed;
                                break;
                        }

                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                    case LTEScenarios.SCMEMicro:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.SCME3GPPMicroLowSpeed;
                                break;
                            case LTESpeed.Middle:
                                emuInput.LteScenario = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.LteScenario.SCME3GPPMicroMidSpeed;
                                break;
                        }

                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                    case LTEScenarios.SingleClusterEPA:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                emuInput.LteScenario = MimoChannelModel.LteScenario.SingleClusterEpaLO;
                                break;
                            case LTESpeed.Middle:
                                emuInput.LteScenario = MimoChannelModel.LteScenario.SingleClusterEpaMID;
                                break;
                        }

                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                    case LTEScenarios.SingleClusterSCME:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                // This scenario is chosen by both speed and angle-of-arrival
                                // spread, giving four combinations.
                                switch (settings.LTESettings.ASAoASpread)
                                {
                                    case LTEASAoASpread.Narrow:
                                        emuInput.LteScenario = MimoChannelModel.LteScenario.SingleClusterSCME_LO_NA;
                                        break;
                                    case LTEASAoASpread.Wide:
                                        emuInput.LteScenario = MimoChannelModel.LteScenario.SingleClusterSCME_LO_WI;
                                        break;
                                }

                                break;
                            case LTESpeed.Middle:
                                switch (settings.LTESettings.ASAoASpread)
                                {
                                    case LTEASAoASpread.Narrow:
                                        emuInput.LteScenario = MimoChannelModel.LteScenario.SingleClusterSCME_MID_NA;
                                        break;
                                    case LTEASAoASpread.Wide:
                                        emuInput.LteScenario = MimoChannelModel.LteScenario.SingleClusterSCME_MID_WI;
                                        break;
                                }

                                break;
                        }

                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                    case LTEScenarios.TwoDUniform:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                emuInput.LteScenario = MimoChannelModel.LteScenario.TwoDUniformLO;
                                break;
                            case LTESpeed.Middle:
                                emuInput.LteScenario = MimoChannelModel.LteScenario.TwoDUniformMID;
                                break;
                        }

                        emuInput.LteCorrelationType = LteCorrelationType.NotApplicable;
                        break;
                }

                switch (settings.LTESettings.LTEDopplerFrequency)
                {
                    case LTEDoppler.Low:
                        emuInput.LteDopplerType = LteDopplerType.Low;
                        break;
                    case LTEDoppler.High:
                        emuInput.LteDopplerType = LteDopplerType.High;
                        break;
                    case LTEDoppler.Medium:
                        emuInput.LteDopplerType = LteDopplerType.Medium;
                        break;
                }

                switch (settings.DVBSettings.Scenario)
                {
                    case DVBScenario.DVBHMobileSFN:
                        emuInput.DvbScenario = MimoChannelModel.DvbScenario.DVBHMobileSFN;
                        break;
                    case DVBScenario.DVBHPI:
                        emuInput.DvbScenario = MimoChannelModel.DvbScenario.DVBHPI;
                        break;
                    case DVBScenario.DVBHPO:
                        emuInput.DvbScenario = MimoChannelModel.DvbScenario.DVBHPO;
                        break;
                    case DVBScenario.DVBTMobileTU6:
                        emuInput.DvbScenario = MimoChannelModel.DvbScenario.DVBTMobileTU6;
                        break;
                    case DVBScenario.DVBTP16:
                        emuInput.DvbScenario = MimoChannelModel.DvbScenario.DVBTP16;
                        break;
                }

                emuInput.EchoDelay = settings.DVBSettings.EchoDelay;
                // EchoLoss is sent negated, so a settings value of 10 becomes -10.
                emuInput.EchoLoss = -settings.DVBSettings.EchoLoss;

                switch (settings.CorrelationSource)
                {
                    case CorrelationSource.AntennaSetup:
                        emuInput.CorrelationSource = MimoChannelModel.CorrelationSource.AntennaSetup;
                        break;
                    case CorrelationSource.CorrelationMatrix:
                        emuInput.CorrelationSource = MimoChannelModel.CorrelationSource.CorrelationMatrix;
                        break;
                    case CorrelationSource.Standard:
                        emuInput.CorrelationSource = MimoChannelModel.CorrelationSource.Standard;
                        break;
                }

                switch (settings.PathConfigSource)
                {
                    case PathConfigSource.Custom:
                        emuInput.PathConfigurationSource = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PathConfigurationSource.User;
                        break;
                    case PathConfigSource.Standard:
                        emuInput.PathConfigurationSource = MimoChannelModel.PathConfigurationSource.Standard;
                        break;
                }

                switch (settings.MIMOTechnology)
                {
                    case FadingMIMOTechnology.LTE:
                        emuInput.Model = ChannelFadingModel.LTE;
                        break;
                    case FadingMIMOTechnology.MobileWiMax:
                        emuInput.Model = ChannelFadingModel.MobileWiMAX;
                        break;
                    case FadingMIMOTechnology.None:
                        emuInput.Model = ChannelFadingModel.None;
                        break;
                    case FadingMIMOTechnology.DVB:
                        emuInput.Model = ChannelFadingModel.DVB;
                        break;
                    // Unknown technologies are sent as ChannelFadingModel.None.
                    default:
                        emuInput.Model = ChannelFadingModel.None;
                        break;
                }

                switch (settings.PowerAzimuthSpectrumRx)
                {
                    case FadingPowerAzimuthSpectrum.Gaussian:
                        emuInput.PASRx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Gaussian;
                        break;
                    case FadingPowerAzimuthSpectrum.Laplacian:
                        emuInput.PASRx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Laplacian;
                        break;
                    case FadingPowerAzimuthSpectrum.Uniform:
                        emuInput.PASRx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Uniform;
                        break;
                }

                switch (settings.PowerAzimuthSpectrumTx)
                {
                    case FadingPowerAzimuthSpectrum.Gaussian:
                        emuInput.PASTx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Gaussian;
                        break;
                    case FadingPowerAzimuthSpectrum.Laplacian:
                        emuInput.PASTx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Laplacian;
                        break;
                    case FadingPowerAzimuthSpectrum.Uniform:
                        emuInput.PASTx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Uniform;
                        break;
                }

                // The line-of-sight angles are emulator-wide values taken from channel 0, path 0.
                // The guard leaves them at their defaults when there is no channel or no path.
                if (settings.Channels != null && 
                    settings.Channels.Length > 0 &&
                    settings.Channels[0].Paths != null &&
                    settings.Channels[0].Paths.Length > 0)
                {
                    emuInput.LOSComponentAoA = settings.Channels[0].Paths[0].LOSComponentAoA;
                    emuInput.LOSComponentAoD = settings.Channels[0].Paths[0].LOSComponentAoD;
                }

                emuInput.NumberofRx = numRx;
                emuInput.NumberofTx = numTx;
                return emuInput;
            }
        }

        /// <summary>
        /// Copies model values back into settings. One group of overloads takes input-block types
        /// and reads the input block after the pre-define load in ApplyModel. The other takes
        /// output-block types and reads the results of a model run in CalculateCorrelation. The two
        /// groups differ in sign handling and in which fields they copy.
        /// </summary>
        internal static class FadingDataTranslatorOutputHelpers
        {
            /// <summary>
            /// Skipped emulators are counted in offset, so the i-th settings emulator reads
            /// input.Emulators[i - offset]. With [disabled, MIMO, MIMO], the second and third
            /// emulators read slots 0 and 1.
            /// </summary>
            public static void CreateFadingSettings(FadingModelInputBlock input, Common.FadingSettings settings)
            {
                int offset = 0;
                for (int i = 0; i < settings.ChannelEmulators.Length; i++)
                {
                    if (!settings.ChannelEmulators[i].Enabled || !settings.ChannelEmulators[i].IsConfigurationMIMO || settings.ChannelEmulators[i].LTESettings.MultiprobeState == true)
                    {
                        offset++;
                    }
                    else
                    {
                        CreateEmulatorOutput(input.Emulators[i - offset], settings.ChannelEmulators[i]);
                    }
                }
            }

            /// <summary>
            /// Per-channel values are copied only when the input block has Channels. The power
            /// azimuth spectra and the antenna setup are copied back only for the Standard
            /// correlation source.
            /// </summary>
            internal static void CreateEmulatorOutput(FadingModelInputEmulator input, FadingChannelEmulatorSettings settings)
            {
                if (input.Channels != null)
                {
                    // Input channels are [rx, tx], so dimension 1 is the Tx count; the flat index
                    // uses the same rx * numTx + tx order as CreateEmulatorInput.
                    int numTx = input.Channels.GetLength(1);
                    for (int rx = 0; rx < input.Channels.GetLength(0); rx++)
                    {
                        for (int tx = 0; tx < numTx; tx++)
                        {
                            int index = (rx * numTx) + tx;
                            CreateChannelOutput(input.Channels[rx, tx], settings.Channels[index], (rx * numTx) + tx, settings.CorrelationSource, settings.PathConfigSource);
                        }
                    }
                }

                if (settings.CorrelationSource == CorrelationSource.Standard)
                {
                    switch (input.PASRx)
                    {
                        case MimoChannelModel.PowerAngularSpectrum.Gaussian:
                            settings.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Gaussian;
                            break;
                        case MimoChannelModel.PowerAngularSpectrum.Laplacian:
                            settings.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Laplacian;
                            break;
                        case MimoChannelModel.PowerAngularSpectrum.Uniform:
                            settings.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Uniform;
                            break;
                    }

                    switch (input.PASTx)
                    {
                        case MimoChannelModel.PowerAngularSpectrum.Gaussian:
                            settings.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Gaussian;
                            break;
                        case MimoChannelModel.PowerAngularSpectrum.Laplacian:
                            settings.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Laplacian;
                            break;
                        case MimoChannelModel.PowerAngularSpectrum.Uniform:
                            settings.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Uniform;
                            break;
                    }
                }

                if (settings.CorrelationSource == CorrelationSource.Standard)
                {
                    CreateAntennaConfigurationOutput(input.AntennaConfiguration, settings.AntennaConfiguration, settings.MIMOTechnology);
                }
            }

            /// <summary>
            /// With a Standard path configuration, every settings path is disabled first and
            /// CreatePathOutput then enables those the model returns, so paths beyond input.Paths
            /// stay off. The channel is marked enabled in every case.
            /// </summary>
            internal static void CreateChannelOutput(FadingModelInputChannel input, FadingChannelSettings settings, int index, CorrelationSource cs, PathConfigSource ps)
            {
                if (ps == PathConfigSource.Standard)
                {
                    for (int i = 0; i < settings.Paths.Length; i++)
                    {
                        settings.Paths[i].Enabled = false;
                    }
                }

                // settings.Paths must hold at least as many entries as input.Paths.
                if (input.Paths != null)
                {
                    for (int p = 0; p < input.Paths.Length; p++)
                    {
                        CreatePathOutput(input.Paths[p], settings.Paths[p], index, cs, ps);
                    }
                }

                settings.ChannelEnabled = true;
            }

            /// <summary>
            /// Reads row index of the correlation table, where index is the flat channel index.
            /// Copies skip null cells and are rounded to six decimals. With a CorrelationMatrix
            /// source the user's coefficients are kept. Path parameters are copied only for a
            /// Standard path source.
            /// </summary>
            internal static void CreatePathOutput(FadingModelInputPath input, FadingPathSettings settings, int index, CorrelationSource cs, PathConfigSource ps)
            {
                int numTx = input.CorrelationCoefficients.GetLength(1);
                if (cs != CorrelationSource.CorrelationMatrix)
                {
                    for (int tx = 0; tx < numTx; tx++)
                    {
                        MimoChannelModel.Complex correlation = input.CorrelationCoefficients[index, tx];
                        if (correlation != null)
                        {
                            settings.CorrelationCoefficients[tx].Real = Math.Round(correlation.dReal, 6);
                            settings.CorrelationCoefficients[tx].Imaginary = Math.Round(correlation.dImag, 6);
                        }
                    }
                }

                if (ps == PathConfigSource.Standard)
                {
                    settings.DecorrelationLength = input.DecorrelationLength;
                    settings.Delay = input.Delay;
                    settings.DopplerFrequency = input.DopplerFrequency;

                    switch (input.FadingType)
                    {
                        case Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.None:
                            settings.FadingType = Common.FadingType.None;
                            break;
                        case Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Rayleigh:
                            settings.FadingType = Common.FadingType.Rayleigh;
                            break;
                        case Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Rician:
                            settings.FadingType = Common.FadingType.Rician;
                            break;
                        case Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Suzuki:
                            settings.FadingType = Common.FadingType.Suzuki;
                            break;
                    }

                    settings.AngleOfArrival = input.AverageAoA;
                    settings.AngleOfDeparture = input.AverageAoD;
                    settings.LOSAOA = input.LOSAoA;
                    // Angular spreads are raised to the smallest value the settings allow, so a
                    // model spread below that limit is stored as the limit.
                    settings.ASAOA = Math.Max(input.PathASofAoA, FadingSettingHelpers.PathASAoA.Minimum);
                    settings.ASAOD = Math.Max(input.PathASofAoD, FadingSettingHelpers.PathASAoD.Minimum);
                    // Loss and XPR are negated back. A settings loss of -3 was sent as 3 and is
                    // stored as -3 again; an XPR of 8 was sent as -8 and returns as 8.
                    settings.Loss = -input.Loss;
                    settings.PhaseShift = input.PhaseShift;
                    settings.PowerLineFrequency = input.PowerLineFrequency;

                    switch (input.RayleighGenerationMethod)
                    {
                        case MimoChannelModel.RayleighGenerationMethod.Classical3dB:
                            settings.SpectralShape = RayleighGenerationMethod.Classical3dB;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Classical6dB:
                            settings.SpectralShape = RayleighGenerationMethod.Classical6dB;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Flat:
                            settings.SpectralShape = RayleighGenerationMethod.Flat;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.JakesClassical:
                            settings.SpectralShape = RayleighGenerationMethod.JakesClassical;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.JakesRounded:
                            settings.SpectralShape = RayleighGenerationMethod.JakesRounded;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Rounded:
                            settings.SpectralShape = RayleighGenerationMethod.Rounded;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Gaussian:
                            settings.SpectralShape = RayleighGenerationMethod.Gaussian;
                            break;
                    }

                    settings.RicianKFactor = input.RicianFactor;
                    settings.StandardDeviation = input.StandardDeviation;
                    settings.UseLogNormal = input.UseLogNormal;
                    settings.VehicleSpeed = input.VehicleSpeed;
                    // Each path returned for a Standard source is enabled, matching the disabling
                    // done first in CreateChannelOutput.
                    settings.Enabled = true;

                    settings.StandardDeviationOfGaussian = input.GaussianDeviation;
                    settings.XPR = -input.XPR;

                    // Subpaths are copied by position, so settings.Subpaths must be at least as
                    // long as the model's list.
                    if (input.Subpaths != null)
                    {
                        for (int sp = 0; sp < input.Subpaths.Length; sp++)
                        {
                            CreateSubpathOutput(input.Subpaths[sp], settings.Subpaths[sp]);
                        }
                    }
                }
            }

            /// <summary>
            /// Reverse of CreateSubpathInput: angles and SubpathPower go back into the settings
            /// subpath.
            /// </summary>
            internal static void CreateSubpathOutput(FadingModelInputSubpath input, FadingSubpathSettings settings)
            {
                settings.AoA = input.AoA;
                settings.AoD = input.AoD;
                settings.Power = input.SubpathPower;
            }

            /// <summary>
            /// Writes the model's antenna setup back into settings. Configuration and pattern enums
            /// are restored only for MobileWiMax; for other technologies only antenna positions,
            /// polarizations and the rotation search count change. MobileWiMax configurations other
            /// than beamforming come back as ULA. Patterns other than omnidirectional and the two
            /// sector values leave the setting unchanged.
            /// </summary>
            internal static void CreateAntennaConfigurationOutput(FadingInputModelInputAntennaConfiguration input, FadingAntennaSetupSettings settings, FadingMIMOTechnology model)
            {
                settings.AntennaRotationSearchNum = input.AntennaRotationSearchNum;

                if (model == FadingMIMOTechnology.MobileWiMax)
                {
                    switch (input.MobileWiMaxRxAntennaConfiguration)
                    {
                        case MobileWiMaxAntennaConfiguration.Beamforming:
                            settings.RxAntennaConfiguration = AntennaConfiguration.Beamforming;
                            break;
                        case MobileWiMaxAntennaConfiguration.UniformLinearArray:
                            settings.RxAntennaConfiguration = AntennaConfiguration.ULA;
                            break;
                        default:
                            settings.RxAntennaConfiguration = AntennaConfiguration.ULA;
                            break;
                    }

                    switch (input.MobileWiMaxTxAntennaConfiguration)
                    {
                        case MobileWiMaxAntennaConfiguration.Beamforming:
                            settings.TxAntennaConfiguration = AntennaConfiguration.Beamforming;
                            break;
                        case MobileWiMaxAntennaConfiguration.UniformLinearArray:
                            settings.TxAntennaConfiguration = AntennaConfiguration.ULA;
                            break;
                        default:
                            settings.TxAntennaConfiguration = AntennaConfiguration.ULA;
                            break;
                    }

                    switch (input.MobileWiMaxRxAntennaPattern)
                    {
                        case MobileWiMaxAntennaPattern.Omnidirectional:
                            settings.RxAntennaPattern = AntennaPattern.OmniDirectional;
                            break;
                        case MobileWiMaxAntennaPattern.Sector6:
                            settings.RxAntennaPattern = AntennaPattern.SixSector;
                            break;
                        case MobileWiMaxAntennaPattern.Sector3:
                            settings.RxAntennaPattern = AntennaPattern.ThreeSector;
                            break;
                    }

                    switch (input.MobileWiMaxTxAntennaPattern)
                    {
                        case MobileWiMaxAntennaPattern.Omnidirectional:
                            settings.TxAntennaPattern = AntennaPattern.OmniDirectional;
                            break;
                        case MobileWiMaxAntennaPattern.Sector6:
                            settings.TxAntennaPattern = AntennaPattern.SixSector;
                            break;
                        case MobileWiMaxAntennaPattern.Sector3:
                            settings.TxAntennaPattern = AntennaPattern.ThreeSector;
                            break;
                    }
                }

                if (input.RxAntennas != null)
                {
                    // The settings array is replaced only when it is missing or shorter than
                    // NumberOfRxAntennas. The copy then runs over every model antenna.
                    if (settings.RxAntennas == null || settings.RxAntennas.Length < settings.NumberOfRxAntennas)
                    {
                        settings.RxAntennas = new FadingAntennaSettings[settings.NumberOfRxAntennas];
                    }

                    for (int i = 0; i < input.RxAntennas.Length; i++)
                    {
                        CreateAntennaOutput(input.RxAntennas[i], settings.RxAntennas[i]);
                    }
                }

                if (input.TxAntennas != null)
                {
                    // Same replacement rule for transmitters, based on NumberOfTxAntennas.
                    if (settings.TxAntennas == null || settings.TxAntennas.Length < settings.NumberOfTxAntennas)
                    {
                        settings.TxAntennas = new FadingAntennaSettings[settings.NumberOfTxAntennas];
                    }

                    for (int i = 0; i < input.TxAntennas.Length; i++)
                    {
                        CreateAntennaOutput(input.TxAntennas[i], settings.TxAntennas[i]);
                    }
                }

                settings.AntennaRotationSearchNum = input.AntennaRotationSearchNum;
            }

            /// <summary>
            /// Inverse of CreateAntenna: copies coordinates and polarization into an existing
            /// settings antenna, which must not be null.
            /// </summary>
            public static void CreateAntennaOutput(FadingModelInputAntenna input, FadingAntennaSettings settings)
            {
                settings.XCoordinate = input.XCoordinate;
                settings.YCoordinate = input.YCoordinate;
                settings.Polarization = input.Polarization;
            }

            /// <summary>
            /// Unlike the input-block overload, multiprobe emulators are not skipped, so a
            /// multiprobe emulator 0 is mapped from output.ChannelEmulators[0]. normalizePathLoss
            /// is passed through to every channel.
            /// </summary>
            public static void CreateFadingSettings(FadingModelOutputBlock output, Common.FadingSettings settings, bool overwriteAntennaGainSettings, bool normalizePathLoss)
            {
                int offset = 0;
                for (int i = 0; i < settings.ChannelEmulators.Length; i++)
                {
                    if (!settings.ChannelEmulators[i].Enabled || !settings.ChannelEmulators[i].IsConfigurationMIMO)
                    {
                        offset++;
                    }
                    else
                    {
                        CreateEmulatorOutput(output.ChannelEmulators[i - offset], settings.ChannelEmulators[i], overwriteAntennaGainSettings, normalizePathLoss);
                    }
                }
            }

            /// <summary>
            /// Output channels are [tx, rx], the transpose of the input layout, so dimension 0 is
            /// the Tx count, while the settings index is still rx * numTx + tx. Each channel also
            /// receives the emulator-wide antenna gains after its path values.
            /// </summary>
            internal static void CreateEmulatorOutput(FadingModelOutputEmulator output, FadingChannelEmulatorSettings settings, bool overwriteAntennaGainSettings, bool normalizePathLoss)
            {
                int numTx = output.Channels.GetLength(0);
                int numRx = output.Channels.GetLength(1);
                for (int tx = 0; tx < numTx; tx++)
                {
                    for (int rx = 0; rx < numRx; rx++)
                    {
                        int index = (rx * numTx) + tx;
                        CreateChannelOutput(output.Channels[tx, rx], settings.Channels[index], index, settings.CorrelationSource, settings.PathConfigSource, normalizePathLoss);
                        FadingChannelSettings channel = settings.Channels[index];
                        CopyAntennaGains(output, channel, overwriteAntennaGainSettings);
                    }
                }

                // Without weight factors, the cluster weights become an empty array with zero rows
                // and numTx columns rather than null.
                if (output.WeightFactor == null)
                {
                    settings.ClusterWeights = new double[0, numTx];
                }
                else
                {
                    settings.ClusterWeights = new double[output.WeightFactor.GetLength(0), output.WeightFactor.GetLength(1)];
                    // Array.Copy walks both same-shaped two-dimensional arrays in row-major order,
                    // so each [i, j] keeps its position. The values are then rounded to four
                    // decimals.
                    Array.Copy(output.WeightFactor, settings.ClusterWeights, output.WeightFactor.Length);
                    for (int i = 0; i < settings.ClusterWeights.GetLength(0); ++i)
                    {
                        for (int j = 0; j < settings.ClusterWeights.GetLength(1); ++j)
                        {
                            settings.ClusterWeights[i, j] = Math.Round(settings.ClusterWeights[i, j], 4);
                        }
                    }
                }
            }

            /// <summary>
            /// Stores the square root of each model gain, so a model value of 0.25 becomes 0.5. The
            /// current gain is always updated; maximum, minimum and reference gains only when
            /// overwriteAntennaGainSettings is true.
            /// </summary>
            public static void CopyAntennaGains(FadingModelOutputEmulator output, FadingChannelSettings channel, bool overwriteAntennaGainSettings)
            {
                channel.AntennaGain = Math.Sqrt(output.MIMOAntennaGain);
                if (overwriteAntennaGainSettings)
                {
                    channel.MaxAntennaGain = Math.Sqrt(output.MaxMIMOAntennaGain);
                    channel.MinAntennaGain = Math.Sqrt(output.MinMIMOAntennaGain);
                    channel.ReferenceAntennaGain = Math.Sqrt(output.ReferenceMIMOAntennaGain);
                }
            }

            /// <summary>
            /// Paths are copied first, so the normalisation below works on the losses just written.
            /// </summary>
            internal static void CreateChannelOutput(FadingModelOutputChannel output, FadingChannelSettings settings, int index, CorrelationSource cs, PathConfigSource ps, bool normalizePathLoss)
            {
                for (int p = 0; p < output.Paths.Length; p++)
                {
                    CreatePathOutput(output.Paths[p], settings.Paths[p], index, cs, ps);
                }

                if (normalizePathLoss)
                {
                    // Shifts the enabled paths' losses so the smallest becomes 0 and caps each at
                    // PathLoss.Maximum; maxPathLoss holds that smallest value. For example, losses
                    // 3, 7 and 12 become 0, 4 and 9 when under the cap. Disabled paths keep their
                    // loss. With no enabled path, Min throws InvalidOperationException.
                    var enabledPaths = settings.Paths.Where(path => path.Enabled).ToList();
                    var pathLosses = enabledPaths.Select(path => path.Loss).ToList();
                    double maxPathLoss = pathLosses.Min();
                    for (int i = 0; i < pathLosses.Count; ++i)
                    {
                        enabledPaths[i].Loss = Math.Min(pathLosses[i] - maxPathLoss, FadingSettingHelpers.PathLoss.Maximum);
                    }
                }

                settings.ChannelPowerGain = output.ChannelPowerGain;
            }

            /// <summary>
            /// Normalises row index of the model's correlation table by the diagonal. Each entry is
            /// multiplied by 1 / sqrt(mag of its row's diagonal) and by 1 / sqrt(mag of its
            /// column's diagonal). If mag gives 4 for [0,0] and 1 for [1,1], the weights are 0.5
            /// and 1, so entry [0,1] is scaled by 0.5. index is the flat channel index and must be
            /// below numTx.
            /// </summary>
            internal static void CreatePathOutput(FadingModelOutputPath output, FadingPathSettings settings, int index, CorrelationSource cs, PathConfigSource ps)
            {
                int numTx = output.CorrelationCoefficients.GetLength(1);
                double[] correlationWeights = new double[numTx];

                if (cs != CorrelationSource.CorrelationMatrix)
                {
                    for (int i = 0; i < numTx; ++i)
                    {
                        correlationWeights[i] = Math.Sqrt(MimoChannelModel.Complex.mag(output.CorrelationCoefficients[i, i]));
                        // If mag returns 0 for a diagonal, the weight is infinite, because double
                        // division does not throw.
                        correlationWeights[i] = 1.0 / correlationWeights[i];
                    }

                    for (int tx = 0; tx < numTx; tx++)
                    {
                        MimoChannelModel.Complex correlation = output.CorrelationCoefficients[index, tx];
                        double weight = correlationWeights[tx] * correlationWeights[index];
                        settings.CorrelationCoefficients[tx].Real = Math.Round(correlation.dReal * weight, 6);
                        settings.CorrelationCoefficients[tx].Imaginary = Math.Round(correlation.dImag * weight, 6);
                    }

                    // Power imbalance values, like the coefficients, are copied only when the
                    // correlation source is not CorrelationMatrix, and are rounded to six
                    // decimals.
                    settings.PowerImbalanceLOSCoefficient = Math.Round(output.LOSPowerImbalance, 6);
                    settings.PowerImbalanceNLOSCoefficient = Math.Round(output.NLOSPowerImbalance, 6);
                    // The search arrays are assigned, not copied, so the rounding below also
                    // changes the arrays held by output.
                    settings.LosPowerImbalanceSearch = output.LOSPowerImbalanceSearch;
                    for (int i = 0; settings.LosPowerImbalanceSearch != null && i < settings.LosPowerImbalanceSearch.Length; ++i)
                    {
                        settings.LosPowerImbalanceSearch[i] = Math.Round(settings.LosPowerImbalanceSearch[i], 6);
                    }

                    settings.NlosPowerImbalanceSearch = output.NLOSPowerImbalanceSearch;
                    for (int i = 0; settings.NlosPowerImbalanceSearch != null && i < settings.NlosPowerImbalanceSearch.Length; ++i)
                    {
                        settings.NlosPowerImbalanceSearch[i] = Math.Round(settings.NlosPowerImbalanceSearch[i], 6);
                    }
                }

                // Only a Standard path source takes the model's path parameters. Here Loss keeps
                // its sign, and XPR and Enabled are not touched, unlike in the input-block
                // overload.
                if (ps == PathConfigSource.Standard)
                {
                    settings.DecorrelationLength = Math.Max(output.DecorrelationLength, FadingSettingHelpers.PathDecorrelationLength.Minimum);
                    settings.Delay = output.Delay;
                    settings.DopplerFrequency = output.DopplerFrequency;

                    switch (output.FadingType)
                    {
                        case MimoChannelModel.FadingType.None:
                            settings.FadingType = Common.FadingType.None;
                            break;
                        case MimoChannelModel.FadingType.Rayleigh:
                            settings.FadingType = Common.FadingType.Rayleigh;
                            break;
                        case MimoChannelModel.FadingType.Rician:
                            settings.FadingType = Common.FadingType.Rician;
                            break;
                        case MimoChannelModel.FadingType.Suzuki:
                            settings.FadingType = Common.FadingType.Suzuki;
                            break;
                    }

                    settings.AngleOfArrival = output.AverageAoA;
                    settings.AngleOfDeparture = output.AverageAoD;
                    settings.LOSAOA = output.LOSAoA;
                    settings.ASAOA = Math.Max(output.PathASofAoA, FadingSettingHelpers.PathASAoA.Minimum);
                    settings.ASAOD = Math.Max(output.PathASofAoD, FadingSettingHelpers.PathASAoD.Minimum);
                    settings.Loss = output.Loss;
                    settings.PhaseShift = output.PhaseShift;
                    // Negative phase shifts are raised by whole turns: -90 becomes 270, and -450
                    // becomes 270 after two steps. Values of 360 or more are left as they are.
                    while (settings.PhaseShift < 0)
                    {
                        settings.PhaseShift += 360;
                    }

                    settings.PowerLineFrequency = output.PowerLineFrequency;

                    switch (output.RayleighGenerationMethod)
                    {
                        case MimoChannelModel.RayleighGenerationMethod.Classical3dB:
                            settings.SpectralShape = RayleighGenerationMethod.Classical3dB;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Classical6dB:
                            settings.SpectralShape = RayleighGenerationMethod.Classical6dB;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Flat:
                            settings.SpectralShape = RayleighGenerationMethod.Flat;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.JakesClassical:
                            settings.SpectralShape = RayleighGenerationMethod.JakesClassical;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.JakesRounded:
                            settings.SpectralShape = RayleighGenerationMethod.JakesRounded;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Rounded:
                            settings.SpectralShape = RayleighGenerationMethod.Rounded;
                            break;
                        case MimoChannelModel.RayleighGenerationMethod.Gaussian:
                            settings.SpectralShape = RayleighGenerationMethod.Gaussian;
                            break;
                    }

                    settings.RicianKFactor = output.RicianFactor;
                    settings.StandardDeviation = output.StandardDeviation;
                    settings.UseLogNormal = output.UseLogNormal;
                    settings.VehicleSpeed = output.VehicleSpeed;
                    settings.StandardDeviationOfGaussian = output.GaussianDeviation;
                }
            }
        }

        /// <summary>
        /// Handles the multiprobe over-the-air route in both directions. The model receives only
        /// channel 0's path data and an identity transmit correlation. On the way back, that one
        /// model channel is copied into every settings channel.
        /// </summary>
        internal static class FadingDataTranslatorMultiprobeHelpers
        {
            /// <summary>
            /// Builds the OTA input. The path scan matches CreateEmulatorInput, but maxPaths stays
            /// the highest enabled index here: the channel receives maxPaths + 1 paths, while the
            /// antenna configuration receives the index itself.
            /// </summary>
            public static FadingModelInputMIMOOTAEmulator CreateMultiprobeInputEmulator(FadingChannelEmulatorSettings settings, bool channel)
            {
                FadingModelInputMIMOOTAEmulator input = new FadingModelInputMIMOOTAEmulator();
                // The device antenna spacing is fixed at 0.5 for every multiprobe input; no
                // setting feeds it.
                input.DUTAntennaSpacing = 0.5;

                int maxPaths = 0;
                for (int c = 0; c < settings.Channels.Length; c++)
                {
                    for (int p = 0; p < settings.Channels[c].Paths.Length; p++)
                    {
                        if (p > maxPaths && settings.Channels[c].Paths[p].Enabled)
                        {
                            maxPaths = p;
                        }
                    }
                }

                if (channel)
                {
                    // Only channel 0 is sent, so path data from other channels never reaches the
                    // OTA model.
                    input.MIMOOTAChannel = CreateMultiprobeInputChannel(settings.Channels[0], maxPaths + 1, settings.AntennaConfiguration.NumberOfRxAntennas, settings.AntennaConfiguration.NumberOfTxAntennas);
                }
                else
                {
                    input.ChannelFrequency = settings.Channels[0].CarrierFrequency;
                }

                // Scenarios without a case, including EPA, ETU and EVA, leave MIMOOTAScenario at
                // its default.
                switch (settings.LTESettings.Scenario)
                {
                    case LTEScenarios.SingleClusterEPA:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                input.MIMOOTAScenario = MIMOOTAScenario.SingleClusterEPA_LO;
                                break;
                            case LTESpeed.Middle:
                                input.MIMOOTAScenario = MIMOOTAScenario.SingleClusterEPA_MID;
                                break;
                        }

                        break;

                    case LTEScenarios.ModifiedSCMEMicro:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                input.MIMOOTAScenario = MIMOOTAScenario.MOD_SCME_MIC_LO;
                                break;
                            case LTESpeed.Middle:
                                input.MIMOOTAScenario = MIMOOTAScenario.MOD_SCME_MIC_MID;
                                break;
                        }

                        break;
                    case LTEScenarios.ModifiedWINNER:
                        input.MIMOOTAScenario = MIMOOTAScenario.MOD_WINNER_C2_NLOS_6DEG_20MHZ;
                        break;
                    case LTEScenarios.SCMEMacro:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                input.MIMOOTAScenario = MIMOOTAScenario.SCME_MAC_LO;
                                break;
                            case LTESpeed.Middle:
                                input.MIMOOTAScenario = MIMOOTAScenario.SCME_MAC_MID;
                                break;
                        }

                        break;
                    case LTEScenarios.SCMEMicro:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                input.MIMOOTAScenario = MIMOOTAScenario.SCME_MIC_LO;
                                break;
                            case LTESpeed.Middle:
                                input.MIMOOTAScenario = MIMOOTAScenario.SCME_MIC_MID;
                                break;
                        }

                        break;
                    case LTEScenarios.SingleClusterSCME:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                switch (settings.LTESettings.ASAoASpread)
                                {
                                    case LTEASAoASpread.Narrow:
                                        input.MIMOOTAScenario = MIMOOTAScenario.SingleClusterSCME_LO_NA;
                                        break;
                                    case LTEASAoASpread.Wide:
                                        input.MIMOOTAScenario = MIMOOTAScenario.SingleClusterSCME_LO_WI;
                                        break;
                                }

                                break;
                            case LTESpeed.Middle:
                                switch (settings.LTESettings.ASAoASpread)
                                {
                                    case LTEASAoASpread.Narrow:
                                        input.MIMOOTAScenario = MIMOOTAScenario.SingleClusterSCME_MID_NA;
                                        break;
                                    case LTEASAoASpread.Wide:
                                        input.MIMOOTAScenario = MIMOOTAScenario.SingleClusterSCME_MID_WI;
                                        break;
                                }

                                break;
                        }

                        break;
                    case LTEScenarios.TwoDUniform:
                        switch (settings.LTESettings.LTESpeed)
                        {
                            case LTESpeed.Low:
                                input.MIMOOTAScenario = MIMOOTAScenario.TwoDUniformLO;
                                break;
                            case LTESpeed.Middle:
                                input.MIMOOTAScenario = MIMOOTAScenario.TwoDUniformMID;
                                break;
                        }

                        break;
                }

                input.Model = ChannelFadingModel.LTEMIMOOTA;
                input.MultipleProbeAntennaConfiguration = CreateMultiprobeInputAntennaConfiguration(settings, maxPaths);
                input.NumberofRx = settings.AntennaConfiguration.NumberOfRxAntennas;
                input.NumberofTx = settings.AntennaConfiguration.NumberOfTxAntennas;

                switch (settings.PowerAzimuthSpectrumRx)
                {
                    case FadingPowerAzimuthSpectrum.Gaussian:
                        input.PASRx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Gaussian;
                        break;
                    case FadingPowerAzimuthSpectrum.Laplacian:
                        input.PASRx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Laplacian;
                        break;
                    case FadingPowerAzimuthSpectrum.Uniform:
                        input.PASRx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Uniform;
                        break;
                }

                switch (settings.PowerAzimuthSpectrumTx)
                {
                    case FadingPowerAzimuthSpectrum.Gaussian:
                        input.PASTx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Gaussian;
                        break;
                    case FadingPowerAzimuthSpectrum.Laplacian:
                        input.PASTx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Laplacian;
                        break;
                    case FadingPowerAzimuthSpectrum.Uniform:
                        input.PASTx = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PowerAngularSpectrum.Uniform;
                        break;
                }

                switch (settings.PathConfigSource)
                {
                    case PathConfigSource.Custom:
                        input.PathConfigurationSource = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PathConfigurationSource.User;
                        break;
                    case PathConfigSource.Standard:
                        input.PathConfigurationSource = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.PathConfigurationSource.Standard;
                        break;
                }

                // The correlation source goes to TxCorrelationSource; no receive-side source is
                // set here.
                switch (settings.CorrelationSource)
                {
                    case CorrelationSource.AntennaSetup:
                        input.TxCorrelationSource = MimoChannelModel.CorrelationSource.AntennaSetup;
                        break;
                    case CorrelationSource.CorrelationMatrix:
                        input.TxCorrelationSource = MimoChannelModel.CorrelationSource.CorrelationMatrix;
                        break;
                    case CorrelationSource.Standard:
                        input.TxCorrelationSource = MimoChannelModel.CorrelationSource.Standard;
                        break;
                }

                return input;
            }

            /// <summary>
            /// Copies paths 0 to maxPaths - 1 of the channel, so settings.Paths must be at least
            /// that long.
            /// </summary>
            internal static FadingModelInputMIMOOTAChannel CreateMultiprobeInputChannel(FadingChannelSettings settings, int maxPaths, int numRx, int numTx)
            {
                FadingModelInputMIMOOTAChannel input = new FadingModelInputMIMOOTAChannel();
                input.MIMOOTAPaths = new FadingModelInputMIMOOTAPath[maxPaths];
                input.Frequency = settings.CarrierFrequency;

                for (int i = 0; i < maxPaths; ++i)
                {
                    input.MIMOOTAPaths[i] = CreateMultiprobeInputPath(settings.Paths[i], numRx, numTx);
                }

                return input;
            }

            /// <summary>
            /// Direction of travel is taken from the path's LOSAOA. As in CreatePathInput, loss is
            /// sent as its magnitude and XPR negated. The user's correlation coefficients are not
            /// sent; an identity matrix is used instead.
            /// </summary>
            internal static FadingModelInputMIMOOTAPath CreateMultiprobeInputPath(FadingPathSettings settings, int numRx, int numTx)
            {
                FadingModelInputMIMOOTAPath input = new FadingModelInputMIMOOTAPath();

                input.AverageAoA = settings.AngleOfArrival;
                input.AverageAoD = settings.AngleOfDeparture;
                input.Delay = settings.Delay;
                input.DirectionofTravel = settings.LOSAOA;
                input.DopplerFrequency = settings.DopplerFrequency;

                switch (settings.FadingType)
                {
                    case Common.FadingType.None:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.None;
                        break;
                    case Common.FadingType.Rayleigh:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Rayleigh;
                        break;
                    case Common.FadingType.Rician:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Rician;
                        break;
                    case Common.FadingType.Suzuki:
                        input.FadingType = Agilent.WelvoTix.Apps.Fading.MimoChannelModel.FadingType.Suzuki;
                        break;
                }

                input.Loss = Math.Abs(settings.Loss);
                input.PathASofAoA = settings.ASAOA;
                input.PathASofAoD = settings.ASAOD;
                input.PathEnable = settings.Enabled;

                switch (settings.SpectralShape)
                {
                    case RayleighGenerationMethod.Classical3dB:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.Classical3dB;
                        break;
                    case RayleighGenerationMethod.Classical6dB:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.Classical6dB;
                        break;
                    case RayleighGenerationMethod.Flat:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.Flat;
                        break;
                    case RayleighGenerationMethod.JakesClassical:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.JakesClassical;
                        break;
                    case RayleighGenerationMethod.JakesRounded:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.JakesRounded;
                        break;
                    case RayleighGenerationMethod.Rounded:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.Rounded;
                        break;
                    case RayleighGenerationMethod.Gaussian:
                        input.RayleighGenerationMethod = MimoChannelModel.RayleighGenerationMethod.Gaussian;
                        break;
                }

                input.VehicleSpeed = settings.VehicleSpeed;
                input.XPR = -settings.XPR;

                // Transmit correlation starts as the numTx by numTx identity; with 2 Tx it is [[1,
                // 0], [0, 1]].
                input.TxCorrelationCoefficients = new MimoChannelModel.Complex[numTx, numTx];
                for (int i = 0; i < numTx; ++i)
                {
                    for (int j = 0; j < numTx; ++j)
                    {
                        input.TxCorrelationCoefficients[i, j] = new MimoChannelModel.Complex(
                            i == j ? 1 : 0, // For identity matrix
                            0);
                    }
                }

                return input;
            }

            /// <summary>
            /// Creates an empty probe antenna; CreateMultiprobeInputAntennaConfiguration sets its
            /// position right after.
            /// </summary>
            internal static FadingModelInputMultipleProbeAntenna CreateMultiprobeInputAntenna(FadingAntennaSettings settings)
            {
                return new FadingModelInputMultipleProbeAntenna();
            }

            /// <summary>
            /// Builds the multiprobe antenna block. Transmit antennas come from the configured Tx
            /// antennas. Each entry in RxAntennas becomes one probe, positioned from
            /// MultiprobePositions at the same index, so that array must be at least as long as
            /// RxAntennas.
            /// </summary>
            internal static FadingModelInputMultipleProbeAntennaConfiguration CreateMultiprobeInputAntennaConfiguration(FadingChannelEmulatorSettings emulator, int numPaths)
            {
                FadingAntennaSetupSettings settings = emulator.AntennaConfiguration;
                FadingModelInputMultipleProbeAntennaConfiguration input = new FadingModelInputMultipleProbeAntennaConfiguration();

                // Sized from TxAntennas.Length, so every stored Tx antenna is sent.
                input.TxAntennas = new FadingModelInputAntenna[settings.TxAntennas.Length];
                for (int i = 0; i < settings.TxAntennas.Length; i++)
                {
                    input.TxAntennas[i] = FadingDataTranslatorInputHelpers.CreateAntenna(settings.TxAntennas[i]);
                }

                input.TxAntennaRotationAngle = settings.TxRotationAngle;
                input.TxPhaseCenterFlag = settings.TxUseSharedPhaseCenter;
                input.TxReferenceRotationAngle = settings.TxReferenceRotationAngle;

                switch (settings.TxAntennaPattern)
                {
                    case AntennaPattern.OmniDirectional:
                        input.MIMOOTATxAntennaPattern = MIMOOTAAntennaPattern.Omnidirectional;
                        break;
                    case AntennaPattern.SixSector:
                        input.MIMOOTATxAntennaPattern = MIMOOTAAntennaPattern.Sector6;
                        break;
                    case AntennaPattern.ThreeSector:
                        input.MIMOOTATxAntennaPattern = MIMOOTAAntennaPattern.Sector3;
                        break;
                    case AntennaPattern.Uncorrelated:
                        input.MIMOOTATxAntennaPattern = MIMOOTAAntennaPattern.Uncorrelated;
                        break;
                    case AntennaPattern.User:
                        input.MIMOOTATxAntennaPattern = MIMOOTAAntennaPattern.User;
                        break;
                }

                // None maps to receiver rotation, the same as Rx.
                switch (emulator.AntennaRotationMode)
                {
                    case AntennaRotationMode.Rx:
                    case AntennaRotationMode.None:
                        input.AntRotationMode = MIMOOTAAntennaRotationMode.RxRotation;
                        break;
                    case AntennaRotationMode.Tx:
                        input.AntRotationMode = MIMOOTAAntennaRotationMode.TxRotation;
                        break;
                }

                input.NumberofProbeAntenna = settings.RxAntennas.Length;
                input.ProbeAntennas = new FadingModelInputMultipleProbeAntenna[settings.RxAntennas.Length];
                for (int i = 0; i < settings.RxAntennas.Length; i++)
                {
                    input.ProbeAntennas[i] = CreateMultiprobeInputAntenna(settings.RxAntennas[i]);
                    input.ProbeAntennas[i].ProbeAntennaPosition = settings.MultiprobePositions[i];
                }

                input.AntennaRotationSearchNum = settings.AntennaRotationSearchNum;

                // Constellation and polarization values without a case leave the model's defaults.
                switch (emulator.LTESettings.MultiprobeConstellation)
                {
                    case MultiprobeConstellation.Automatic:
                    input.ProbeAntennaPositionType = MIMOOTAMultipleProbeAntennaPositionType.Auto;
                    break;
                case MultiprobeConstellation.Custom:
                    input.ProbeAntennaPositionType = MIMOOTAMultipleProbeAntennaPositionType.Custom;
                    break;
                case MultiprobeConstellation.FullCircle:
                    input.ProbeAntennaPositionType = MIMOOTAMultipleProbeAntennaPositionType.FullCircle;
                    break;
                }

                switch (emulator.LTESettings.MultiprobePolarization)
                {
                    case MultiprobePolarization.Double:
                    input.ProbeAntennaPolarizationType = MIMOOTAMultipleProbeAntennaPolarizationType.Dual;
                    break;
                case MultiprobePolarization.Single:
                    input.ProbeAntennaPolarizationType = MIMOOTAMultipleProbeAntennaPolarizationType.Single;
                    break;
                }

                return input;
            }

            /// <summary>
            /// Writes the OTA block back. The single model channel is copied into every settings
            /// channel, each with its own index c so it reads its own row of the transmit
            /// correlation table. Then the power azimuth spectra and the probe antenna data are
            /// copied.
            /// </summary>
            public static void CreateFadingSettings(FadingModelInputMIMOOTAEmulator em, FadingChannelEmulatorSettings settings)
            {
                for (int c = 0; c < settings.Channels.Length; c++)
                {
                    CreateFadingChannelSettings(em.MIMOOTAChannel, settings.Channels[c], c);
                }

                switch (em.PASRx)
                {
                    case MimoChannelModel.PowerAngularSpectrum.Gaussian:
                        settings.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Gaussian;
                        break;
                    case MimoChannelModel.PowerAngularSpectrum.Laplacian:
                        settings.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Laplacian;
                        break;
                    case MimoChannelModel.PowerAngularSpectrum.Uniform:
                        settings.PowerAzimuthSpectrumRx = FadingPowerAzimuthSpectrum.Uniform;
                        break;
                }

                switch (em.PASTx)
                {
                    case MimoChannelModel.PowerAngularSpectrum.Gaussian:
                        settings.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Gaussian;
                        break;
                    case MimoChannelModel.PowerAngularSpectrum.Laplacian:
                        settings.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Laplacian;
                        break;
                    case MimoChannelModel.PowerAngularSpectrum.Uniform:
                        settings.PowerAzimuthSpectrumTx = FadingPowerAzimuthSpectrum.Uniform;
                        break;
                }

                CreateFadingAntennaConfigurationSettings(em.MultipleProbeAntennaConfiguration, settings.AntennaConfiguration);
            }

            internal static void CreateFadingChannelSettings(FadingModelInputMIMOOTAChannel channel, FadingChannelSettings settings, int index)
            {
                // A zero or negative model frequency keeps the current carrier frequency.
                if (channel.Frequency > 0)
                {
                    settings.CarrierFrequency = channel.Frequency;
                }

                // Paths present on both sides are copied, and settings paths beyond the model's
                // list are disabled. With three model paths and six settings paths, paths 3 to 5
                // are switched off.
                for (int p = 0; p < channel.MIMOOTAPaths.Length && p < settings.Paths.Length; p++)
                {
                    CreateFadingPathSettings(channel.MIMOOTAPaths[p], settings.Paths[p], index);
                }

                for (int p = channel.MIMOOTAPaths.Length; p < settings.Paths.Length; p++)
                {
                    settings.Paths[p].Enabled = false;
                }
            }

            /// <summary>
            /// Unlike the output-block copy, this one writes Enabled, stores loss as a positive
            /// value with Math.Abs, and negates XPR back.
            /// </summary>
            internal static void CreateFadingPathSettings(FadingModelInputMIMOOTAPath path, FadingPathSettings settings, int index)
            {
                settings.AngleOfArrival = path.AverageAoA;
                settings.AngleOfDeparture = path.AverageAoD;
                settings.ASAOA = path.PathASofAoA;
                settings.ASAOD = path.PathASofAoD;
                settings.Delay = path.Delay;
                settings.DirectionOfTravel = path.DirectionofTravel;
                settings.DopplerFrequency = path.DopplerFrequency;
                settings.Enabled = path.PathEnable;

                switch (path.FadingType)
                {
                    case MimoChannelModel.FadingType.None:
                        settings.FadingType = Common.FadingType.None;
                        break;
                    case MimoChannelModel.FadingType.Rayleigh:
                        settings.FadingType = Common.FadingType.Rayleigh;
                        break;
                    case MimoChannelModel.FadingType.Rician:
                        settings.FadingType = Common.FadingType.Rician;
                        break;
                    case MimoChannelModel.FadingType.Suzuki:
                        settings.FadingType = Common.FadingType.Suzuki;
                        break;
                }

                settings.Loss = Math.Abs(path.Loss);

                switch (path.RayleighGenerationMethod)
                {
                    case MimoChannelModel.RayleighGenerationMethod.Classical3dB:
                        settings.SpectralShape = RayleighGenerationMethod.Classical3dB;
                        break;
                    case MimoChannelModel.RayleighGenerationMethod.Classical6dB:
                        settings.SpectralShape = RayleighGenerationMethod.Classical6dB;
                        break;
                    case MimoChannelModel.RayleighGenerationMethod.Flat:
                        settings.SpectralShape = RayleighGenerationMethod.Flat;
                        break;
                    case MimoChannelModel.RayleighGenerationMethod.Gaussian:
                        settings.SpectralShape = RayleighGenerationMethod.Gaussian;
                        break;
                    case MimoChannelModel.RayleighGenerationMethod.JakesClassical:
                        settings.SpectralShape = RayleighGenerationMethod.JakesClassical;
                        break;
                    case MimoChannelModel.RayleighGenerationMethod.JakesRounded:
                        settings.SpectralShape = RayleighGenerationMethod.JakesRounded;
                        break;
                    case MimoChannelModel.RayleighGenerationMethod.Rounded:
                        settings.SpectralShape = RayleighGenerationMethod.Rounded;
                        break;
                }

                settings.VehicleSpeed = path.VehicleSpeed;
                settings.XPR = -path.XPR;

                // Reads row index of the transmit correlation table and does not run when index
                // has no row, so channels at index numTx or above keep their coefficients. Each
                // entry is normalised by its row and column diagonals, as in the output-block
                // CreatePathOutput. For the identity sent in, [1, 1] stays 1 and [1, 0] stays 0.
                for (int t = 0; t < path.TxCorrelationCoefficients.GetLength(1) && index < path.TxCorrelationCoefficients.GetLength(0); ++t)
                {
                    MimoChannelModel.Complex corr = path.TxCorrelationCoefficients[index, t];
                    if (corr != null)
                    {
                        double weight = (1 / Math.Sqrt(MimoChannelModel.Complex.mag(path.TxCorrelationCoefficients[index, index]))) *
                            (1 / Math.Sqrt(MimoChannelModel.Complex.mag(path.TxCorrelationCoefficients[t, t])));
                        settings.TxCorrelationCoefficients[t].Imaginary =
                            Math.Round(corr.dImag * weight, 6);
                        settings.TxCorrelationCoefficients[t].Real =
                            Math.Round(corr.dReal * weight, 6);
                    }
                }
            }

            internal static void CreateFadingAntennaConfigurationSettings(FadingModelInputMultipleProbeAntennaConfiguration configuration, FadingAntennaSetupSettings settings)
            {
                for (int i = 0; i < configuration.ProbeAntennas.Length && i < settings.RxAntennas.Length; i++)
                {
                    CreateFadingAntennaSettings(configuration.ProbeAntennas[i], settings.RxAntennas[i]);
                    // Wraps probe positions toward the range -180 to 180: 270 becomes -90 and 180
                    // becomes -180. C# % keeps the dividend's sign, so a value below -180, such as
                    // -200, comes back unchanged. MultiprobePositions must be at least as long as
                    // the loop runs.
                    settings.MultiprobePositions[i] = ((configuration.ProbeAntennas[i].ProbeAntennaPosition + 180) % 360) - 180;
                }

                settings.AntennaRotationSearchNum = configuration.AntennaRotationSearchNum;
            }

            /// <summary>
            /// The body is empty, so only probe positions and the rotation search count reach the
            /// settings antennas.
            /// </summary>
            internal static void CreateFadingAntennaSettings(FadingModelInputMultipleProbeAntenna antenna, FadingAntennaSettings settings)
            {
            }
        }
    }
}
