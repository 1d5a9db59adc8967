/*
 * Builds preset fading channel settings from per-path parameter lists, filling any parameter
 * passed as null with the matching value from a default Rayleigh path. Public factory methods call
 * the shorter CreateChannel overload, which forwards to the full one with null for frequency
 * offset and Gaussian standard deviation. The full overload resolves vehicle speed and Doppler
 * frequency against the carrier frequency, then builds each used path with CreateFadingPath. Every
 * remaining slot up to s_MaxPaths is filled by CreatePath with a default path. Each path object is
 * newly allocated, so no settings object is shared between paths.
 */
using Agilent.WelvoTix.Apps.Fading.Common;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    public static partial class FadingProfiles
    {
        /// <summary>
        /// Each read runs CreateFadingPath again and returns a new object, so callers may change
        /// the result freely. Because dopplerLocked is false, the default path's coupling is
        /// CarrierFrequencyCoupling.VehicleSpeed.
        /// </summary>
        private static FadingPathSettings DefaultPath
        {
            get
            {
                return CreateFadingPath(
                FadingType.Rayleigh,
                RayleighGenerationMethod.Classical6dB,
                0e-9,            // delay [s]
                0,              // loss [dB]
                0,              // vehicle speed [kph]
                0,              // doppler frequency [Hz]
                0.0,            // AOA [deg]
                0.0,            // AOD [deg]
                0.01,            // ASA AOA [deg]
                0.01,            // ASA AOD [deg]
                0.0,            // LOSAOA [deg]
                false,          // logNormalEnable
                1,              // standard dev (dB)
                20,             // decorrelation length (m)
                0,              // Rician K factor
                0,              // Phase Shift  (max 60)
                50,              // power line frequency (Hz)
                false,           // frequency coupling
                0.0,             // frequency offset (Hz) max 200 min -200
                0.1              // standard deviation of Gaussian distribution
                );
            }
        }

        /// <summary>
        /// Same as the full overload, but passes null for frequency offset and Gaussian standard
        /// deviation. Those then take the DefaultPath values, 0.0 Hz and 0.1.
        /// </summary>
        static FadingChannelSettings CreateChannel(int numPaths, double frequency,
                    ListOrSingle<FadingType> pathFadingType,
                    ListOrSingle<RayleighGenerationMethod> rgm,
                    ListOrSingle<double> delay,
                    ListOrSingle<double> loss,
                    ListOrSingle<double> vehicleSpeed,
                    ListOrSingle<double> dopplerFrequency,
                    ListOrSingle<double> aoa,
                    ListOrSingle<double> aod,
                    ListOrSingle<double> asaoa,
                    ListOrSingle<double> asaod,
                    ListOrSingle<double> losaoa,
                    ListOrSingle<bool> logNormal,
                    ListOrSingle<double> standardDeviation,
                    ListOrSingle<double> decorrelationLength,
                    ListOrSingle<double> ricianK,
                    ListOrSingle<double> phaseShift,
                    ListOrSingle<double> powerLineFrequency)
        {
            return CreateChannel(numPaths, frequency,
                pathFadingType,
                rgm,
                delay,
                loss,
                vehicleSpeed,
                dopplerFrequency,
                aoa,
                aod,
                asaoa,
                asaod,
                losaoa,
                logNormal,
                standardDeviation,
                decorrelationLength,
                ricianK,
                phaseShift,
                powerLineFrequency,
                null, // frequencyOffset,
                null // standardDeviationOfGaussian
                );
        }                    

        /// <summary>
        /// Every list is read at indices 0 to numPaths - 1, so a list must hold a value for each of
        /// those indices. A null list is replaced by the matching DefaultPath value before the path
        /// loop. Vehicle speed takes precedence over Doppler frequency: when a speed is given, the
        /// Doppler frequency is recomputed from it and the carrier frequency.
        /// </summary>
        static FadingChannelSettings CreateChannel(int numPaths, double frequency,
                    ListOrSingle<FadingType> pathFadingType,
                    ListOrSingle<RayleighGenerationMethod> rgm,
                    ListOrSingle<double> delay,
                    ListOrSingle<double> loss,
                    ListOrSingle<double> vehicleSpeed,
                    ListOrSingle<double> dopplerFrequency,
                    ListOrSingle<double> aoa,
                    ListOrSingle<double> aod,
                    ListOrSingle<double> asaoa,
                    ListOrSingle<double> asaod,
                    ListOrSingle<double> losaoa,
                    ListOrSingle<bool> logNormal,
                    ListOrSingle<double> standardDeviation,
                    ListOrSingle<double> decorrelationLength,
                    ListOrSingle<double> ricianK,
                    ListOrSingle<double> phaseShift,
                    ListOrSingle<double> powerLineFrequency,                    
                    ListOrSingle<double> frequencyOffset,                    
                    ListOrSingle<double> standardDeviationOfGaussian)
        {
            // The Paths array built by this constructor is replaced by a new array of s_MaxPaths
            // entries a few lines below.
            FadingChannelSettings channel = new FadingChannelSettings(FadingSettings.MaxPaths, FadingSettings.MaxSubpaths, 0, 0, 0);

            channel.CarrierFrequency = frequency;
            // This becomes the dopplerLocked argument of every used path. It is true only when no
            // vehicle speed was supplied, which sets the coupling to DopplerFrequency.
            bool boolParam = false;
            // The path bandwidth chosen next depends only on numPaths: 1 to 6 paths give 160E+6, 7
            // to 12 give 80E+6, and 13 or more give 40E+6. For example, the one-path HST presets
            // get 160E+6.
            channel.ChannelEnabled = true;

            // compute path bandwidth
            if (numPaths <= 6)
                channel.PathBandwidth = 160E+6;
            else
                if (numPaths <= 12)
                    channel.PathBandwidth = 80E+6;
                else
                    channel.PathBandwidth = 40E+6;

            // Both loops below index this array, so numPaths larger than s_MaxPaths would throw
            // IndexOutOfRangeException.
            channel.Paths = new FadingPathSettings[s_MaxPaths];

            // d supplies the fallback for each null list. Its single values are converted to
            // ListOrSingle by assignment.
            var d = DefaultPath; // Default values.
            if (pathFadingType == null)
            {
                pathFadingType = d.FadingType;
            }
            if (rgm == null)
            {
                rgm = d.SpectralShape;
            }
            if (delay == null)
            {
                delay = d.Delay;
            }
            if (loss == null)
            {
                loss = d.Loss;
            }
            // Without a speed, a given Doppler frequency is turned into a speed. When neither is
            // given, the default speed of 0 is used and the Doppler frequency falls back to 0
            // below.
            if (vehicleSpeed == null)
            {                
                if (dopplerFrequency != null)
                {
                    double[] vSpeed = new double[numPaths];
                    for (int i = 0; i < numPaths; i++)
                    {
                        // The 3.6 factor converts m/s to km/h. Dividing by frequency means a zero
                        // carrier frequency gives infinity or NaN.
                        vSpeed[i] = dopplerFrequency[i] * FadingConstantSettings.SpeedOfLight * 3.6 / frequency; // c / f.
                    }
                    vehicleSpeed = new ListOrSingle<double>(vSpeed);
                }
                else
                {
                    vehicleSpeed = d.VehicleSpeed;
                }
                // Set in both branches, including the case where neither speed nor Doppler was
                // given, as in CreateHstDefaultChannel.
                boolParam = true;
            }
            else
            {
                // Any Doppler frequency the caller passed is discarded here. For
                // CreateHstLeakyCableChannel, 4137135920.4 * 300 / 1.0792528488E+9 gives 1150,
                // which matches the value it passes.
                double[] dopp = new double[numPaths];
                for (int i = 0; i < numPaths; i++)
                {
                    dopp[i] = frequency * vehicleSpeed[i] / 1.0792528488E+9;
                }
                dopplerFrequency = new ListOrSingle<double>(dopp);
            }
            // Null here only when both speed and Doppler were null, because every other branch
            // assigns dopplerFrequency.
            if (dopplerFrequency == null)
            {
                dopplerFrequency = d.DopplerFrequency;
            }
            if (aoa == null)
            {
                aoa = d.AngleOfArrival;
            }
            if (aod == null)
            {
                aod = d.AngleOfDeparture;
            }
            if (asaoa == null)
            {
                asaoa = d.ASAOA;
            }
            if (asaod == null)
            {
                asaod = d.ASAOD;
            }
            if (losaoa == null)
            {
                losaoa = d.LOSAOA;
            }
            if (logNormal == null)
            {
                logNormal = d.UseLogNormal;
            }
            if (standardDeviation == null)
            {
                standardDeviation = d.StandardDeviation;
            }
            if (decorrelationLength == null)
            {
                decorrelationLength = d.DecorrelationLength;
            }
            if (ricianK == null)
            {
                ricianK = d.RicianKFactor;
            }
            if (phaseShift == null)
            {
                phaseShift = d.PhaseShift;
            }            
            if (powerLineFrequency == null)
            {
                powerLineFrequency = d.PowerLineFrequency;
            }
            // These two are null whenever the shorter overload was used.
            if (frequencyOffset == null)
            {
                frequencyOffset = d.FrequencyOffset;
            }
            if (standardDeviationOfGaussian == null)
            {
                standardDeviationOfGaussian = d.StandardDeviationOfGaussian;
            }
            // iterate over paths in profile
            for (int i = 0; i < numPaths; i++)
            {
                // The position in each list selects the path. boolParam is shared by all paths, so
                // every used path gets the same carrier frequency coupling.
                channel.Paths[i] = CreateFadingPath(
                    pathFadingType[i],
                    rgm[i],
                    delay[i],
                    loss[i],
                    vehicleSpeed[i],
                    dopplerFrequency[i],
                    aoa[i],
                    aod[i],
                    asaoa[i],
                    asaod[i],
                    losaoa[i],
                    logNormal[i],
                    standardDeviation[i],
                    decorrelationLength[i],
                    ricianK[i],
                    phaseShift[i],
                    powerLineFrequency[i],
                    boolParam,
                    frequencyOffset[i],
                    standardDeviationOfGaussian[i]);

                // Only used paths are enabled here. CreatePath does not set Enabled, so unused
                // paths keep whatever DefaultPath produces.
                channel.Paths[i].Enabled = true;
            }
            // iterate over unused paths and create them
            for (int i = numPaths; i < s_MaxPaths; i++)
            {
                // Runs after the used paths are built, so each call can read the finished path 0.
                CreatePath(channel, i);
            }
            return channel;
        }

        /// <summary>
        /// Puts a default path into slot i. Unless path 0 uses a Jakes spectral shape, it copies
        /// path 0's Doppler frequency, coupling and vehicle speed, so unused paths share path 0's
        /// mobility settings. When numPaths is 0, slot 0 is itself the default and copies onto
        /// itself.
        /// </summary>
        private static void CreatePath(FadingChannelSettings channel, int i)
        {
            channel.Paths[i] = DefaultPath;
            // JakesClassical and JakesRounded are the two shapes that stop the copy. Every other
            // shape, including the default Classical6dB, copies the values.
            if (channel.Paths[0] != null && channel.Paths[0].SpectralShape != RayleighGenerationMethod.JakesClassical && channel.Paths[0].SpectralShape != RayleighGenerationMethod.JakesRounded)
            {
                channel.Paths[i].DopplerFrequency = channel.Paths[0].DopplerFrequency;
                channel.Paths[i].CarrierFrequencyCoupling = channel.Paths[0].CarrierFrequencyCoupling;
                channel.Paths[i].VehicleSpeed = channel.Paths[0].VehicleSpeed;    
            }
        }

        /// <summary>
        /// Copies the scalar arguments onto a new FadingPathSettings and allocates every nested
        /// array and element it needs. DirectionOfTravel is always 0 and cannot be set by callers.
        /// </summary>
        private static FadingPathSettings CreateFadingPath(
                FadingType pathFadingType,
                RayleighGenerationMethod rgm,
                double delay,
                double loss,
                double vehicleSpeed,
                double dopplerFrequency,
                double aoa,
                double aod,
                double asaoa,
                double asaod,
                double losaoa,
                bool logNormal,
                double standardDeviation,
                double decorrelationLength,
                double ricianK,
                double phaseShift,
                double powerLineFrequency,
                bool dopplerLocked,
                double frequencyOffset,
                double standardDeviationOfGaussian)
        {
            FadingPathSettings pathSettings = new FadingPathSettings();

            pathSettings.AngleOfArrival = aoa;
            pathSettings.AngleOfDeparture = aod;
            pathSettings.ASAOA = asaoa;
            pathSettings.ASAOD = asaod;
            // Each path gets its own s_MaxChannels ComplexSetting instances for the plain, Rx and
            // Tx coefficients, so editing one path's coefficients never affects another path.
            pathSettings.CorrelationCoefficients = new Agilent.WelvoTix.Platform.Common.ComplexSetting[s_MaxChannels];
            for (int i = 0; i < s_MaxChannels; ++i)
            {
                pathSettings.CorrelationCoefficients[i] = new Agilent.WelvoTix.Platform.Common.ComplexSetting();
            }
            pathSettings.RxCorrelationCoefficients = new Agilent.WelvoTix.Platform.Common.ComplexSetting[s_MaxChannels];
            for (int i = 0; i < s_MaxChannels; ++i)
            {
                pathSettings.RxCorrelationCoefficients[i] = new Agilent.WelvoTix.Platform.Common.ComplexSetting();
            }
            pathSettings.TxCorrelationCoefficients = new Agilent.WelvoTix.Platform.Common.ComplexSetting[s_MaxChannels];
            for (int i = 0; i < s_MaxChannels; ++i)
            {
                pathSettings.TxCorrelationCoefficients[i] = new Agilent.WelvoTix.Platform.Common.ComplexSetting();
            }

            pathSettings.DecorrelationLength = decorrelationLength;
            pathSettings.DirectionOfTravel = 0;
            pathSettings.DopplerFrequency = dopplerFrequency;
            pathSettings.FadingType = pathFadingType;
            pathSettings.UseLogNormal = logNormal;
            pathSettings.LOSAOA = losaoa;
            pathSettings.Loss = loss;
            pathSettings.Delay = delay;
            // DelayBackup starts equal to Delay. This file does not read it again.
            pathSettings.DelayBackup = delay;
            pathSettings.PhaseShift = phaseShift;
            pathSettings.PowerLineFrequency = powerLineFrequency;
            pathSettings.SpectralShape = rgm;
            pathSettings.RicianKFactor = ricianK;
            pathSettings.StandardDeviation = standardDeviation;
            pathSettings.VehicleSpeed = vehicleSpeed;
            // One new FadingSubpathSettings is created for each of FadingSettings.MaxSubpaths
            // slots, matching the subpath count given to the channel constructor.
            pathSettings.Subpaths = new FadingSubpathSettings[FadingSettings.MaxSubpaths];
            for (int i = 0; i < FadingSettings.MaxSubpaths; i++)
            {
                pathSettings.Subpaths[i] = new FadingSubpathSettings();
            }

            // dopplerLocked true selects DopplerFrequency. False, as in DefaultPath and whenever a
            // speed was supplied, selects VehicleSpeed.
            pathSettings.CarrierFrequencyCoupling = dopplerLocked ? CarrierFrequencyCoupling.DopplerFrequency : CarrierFrequencyCoupling.VehicleSpeed;
            pathSettings.FrequencyOffset = frequencyOffset;
            pathSettings.StandardDeviationOfGaussian = standardDeviationOfGaussian;

            return pathSettings;
        }

        /// <summary>
        /// One Rician path with K factor 10 at a carrier of 4137135920.4 Hz and 300 kph. The speed
        /// takes precedence, so the stored Doppler frequency is the recomputed 1150 Hz, and the
        /// coupling is VehicleSpeed. Unused paths copy this path's speed, Doppler frequency and
        /// coupling because its shape is Classical6dB.
        /// </summary>
        public static FadingChannelSettings CreateHstLeakyCableChannel()
        {
            return CreateChannel(1,
                4137135920.4,
                FadingType.Rician,
                RayleighGenerationMethod.Classical6dB,
                0, //delay
                0, // loss,
                300,   // vehicle speed
                1150,  // doppler freq
                null, //aoa,
                null, //aod,
                null, //asaoa,
                null, //asaod,
                null, // losaoa,
                null, //logNormal
                null, //standardDeviation,
                null, //decorrelationLength,
                10,   // ricianK,
                null, //phaseShift,
                null//powerLineFrequency,
                );
        }

        /// <summary>
        /// One path with FadingType.None at 1 GHz, with every other value taken from DefaultPath.
        /// Speed and Doppler both fall back to 0, and the coupling is DopplerFrequency because no
        /// speed was given.
        /// </summary>
        public static FadingChannelSettings CreateHstDefaultChannel()
        {
            return CreateChannel(1,
                1000000000,
                FadingType.None,
                RayleighGenerationMethod.Classical6dB,
                null,
                null, // loss,
                null,
                null, // doppler frequency
                null, //aoa,
                null, //aod,
                null, //asaoa,
                null, //asaod,
                null, // losaoa,
                null, //logNormal
                null, //standardDeviation,
                null, //decorrelationLength,
                null, // ricianK,
                null, //phaseShift,
                null //powerLineFrequency,
                );
        }
    }
}
