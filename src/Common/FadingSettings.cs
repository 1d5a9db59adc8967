/*
 * Exposes a fading emulator's path correlation values (overall, Rx, Tx and derived spatial),
 * power-imbalance coefficients and cluster weights as registered FadingSetting objects. Each
 * setting is registered with an optional command (setter) and a query (getter); both receive an
 * index array laid out as emulator, fader, path, coefficient, and reach the data through the
 * owning FadingSettings. Writes to a correlation component pass through CorrelationValueChanged,
 * which parses the value as text and mirrors it into the transposed matrix entry as its conjugate.
 * Spatial values and cluster weights are read only and computed on each query.
 */
namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    using System;
    using System.Linq;

    using Common;
    using Agilent.WelvoTix.Platform.Common;
    using MimoChannelModel;

    public partial class FadingSettings
    {
        /// <summary>
        /// Groups the correlation-related settings of one FadingSettings instance; the constructor
        /// builds and registers every setting, and the registered lambdas read Fading lazily at
        /// call time.
        /// </summary>
        public class CorrelationSettings
        {
            #region Public properties

            public FadingSetting<double> Real { get; protected set; }
            public FadingSetting<double> Imaginary { get; protected set; }
            public FadingSetting<string> Complex { get; protected set; }
            public FadingSetting<double> PowerImbalanceLos { get; protected set; }
            public FadingSetting<double> PowerImbalanceNlos { get; protected set; }
            public FadingSetting<double> ClusterWeighting { get; protected set; }
            public FadingSetting<double> RxReal { get; protected set; }
            public FadingSetting<double> RxImaginary { get; protected set; }
            public FadingSetting<string> RxComplex { get; protected set; }
            public FadingSetting<double> TxReal { get; protected set; }
            public FadingSetting<double> TxImaginary { get; protected set; }
            public FadingSetting<string> TxComplex { get; protected set; }
            public FadingSetting<double> SpatialReal { get; protected set; }
            public FadingSetting<double> SpatialImaginary { get; protected set; }
            public FadingSetting<string> SpatialComplex { get; protected set; }
            /// <summary>
            /// Back-reference to the owning settings; every getter, setter and computation resolves
            /// emulators, faders and paths through it.
            /// </summary>
            protected internal FadingSettings Fading { get; protected set; }

            #endregion

            #region Constructors

            public CorrelationSettings(FadingSettings fading)
            {
                Fading = fading;

                #region Setting init

                // The Real and Imaginary parts of every correlation kind share the same
                // constructor arguments, while the Complex forms take a text default.
                Real = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                Imaginary = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                Complex = new FadingSetting<string>("0");
                RxReal = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                RxImaginary = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                RxComplex = new FadingSetting<string>("0");
                TxReal = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                TxImaginary = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                TxComplex = new FadingSetting<string>("0");
                // The power-imbalance settings pass Double.PositiveInfinity where the correlation
                // parts pass 1.
                PowerImbalanceLos = new FadingSetting<double>(1 , 0, Double.PositiveInfinity, 0.01, 2);
                PowerImbalanceNlos = new FadingSetting<double>(1 , 0, Double.PositiveInfinity, 0.01, 2);
                ClusterWeighting = new FadingSetting<double>(1 , 0, 1, 0.0001, 4);
                SpatialReal = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                SpatialImaginary = new FadingSetting<double>(0, -1, 1, 0.01, 2);
                SpatialComplex = new FadingSetting<string>("0");

                #endregion

                #region Setting registration (getter/setter)

                // The setter keeps the stored imaginary part and replaces only the real part, e.g.
                // writing 0.5 over 0.2+0.3j produces the text for 0.5+0.3j, which is then parsed
                // and applied like a typed complex value.
                Real.Register(
                    GetAction<double>(
                        p => p.CorrelationCoefficients,
                        (t, c) => new ComplexSetting(t, c.Imaginary).ToString()),
                        (i => Fading.GetPath(i[0], i[1], i[2]).
                            CorrelationCoefficients[i[3]].Real));

                // Mirror of Real: keeps the stored real part and swaps in the new imaginary part
                // before the same text round trip.
                Imaginary.Register(
                    GetAction<double>(
                        p => p.CorrelationCoefficients,
                        (t, c) => new ComplexSetting(c.Real, t).ToString()),
                        i => Fading.GetPath(i[0], i[1], i[2]).
                            CorrelationCoefficients[i[3]].Imaginary);

                // The complex form hands the typed string straight to CorrelationValueChanged; the
                // getter concatenates with an empty string to obtain the element's text form.
                Complex.Register(
                    GetAction<string>(
                        p => p.CorrelationCoefficients,
                        (t, c) => t),
                        (i => Fading.GetPath(i[0], i[1], i[2]).
                            CorrelationCoefficients[i[3]] + ""
                             ));

                RxReal.Register(
                    GetAction<double>(
                        p => p.RxCorrelationCoefficients,
                        (t, c) => new ComplexSetting(t, c.Imaginary).ToString()),
                        (i => Fading.GetPath(i[0], i[1], i[2]).
                            RxCorrelationCoefficients[i[3]].Real));

                RxImaginary.Register(
                    GetAction<double>(
                        p => p.RxCorrelationCoefficients,
                        (t, c) => new ComplexSetting(c.Real, t).ToString()),
                        i => Fading.GetPath(i[0], i[1], i[2]).
                            RxCorrelationCoefficients[i[3]].Imaginary);

                RxComplex.Register(
                    GetAction<string>(
                        p => p.RxCorrelationCoefficients,
                        (t, c) => t),
                        (i => Fading.GetPath(i[0], i[1], i[2]).
                            RxCorrelationCoefficients[i[3]] + ""
                             ));

                TxReal.Register(
                    GetAction<double>(
                        p => p.TxCorrelationCoefficients,
                        (t, c) => new ComplexSetting(t, c.Imaginary).ToString()),
                        (i => Fading.GetPath(i[0], i[1], i[2]).
                            TxCorrelationCoefficients[i[3]].Real));

                TxImaginary.Register(
                    GetAction<double>(
                        p => p.TxCorrelationCoefficients,
                        (t, c) => new ComplexSetting(c.Real, t).ToString()),
                        i => Fading.GetPath(i[0], i[1], i[2]).
                            TxCorrelationCoefficients[i[3]].Imaginary);

                TxComplex.Register(
                    GetAction<string>(
                        p => p.TxCorrelationCoefficients,
                        (t, c) => t),
                          (i => Fading.GetPath(i[0], i[1], i[2]).
                              TxCorrelationCoefficients[i[3]] + ""
                               ));

                // Read only
                SpatialComplex.Register(
                    command: null, query: (i => GetSpatialCorrelationCoefficient(i).ToString()));

                // Read only
                SpatialReal.Register(
                    command: null, query: (i => GetSpatialCorrelationCoefficient(i).dReal));

                // Read only
                SpatialImaginary.Register(
                    command: null, query: (i => GetSpatialCorrelationCoefficient(i).dImag));

                // Unlike the correlation setters, this writes the coefficient directly with no
                // parsing or mirroring, then marks the emulator's dynamic fading file invalid.
                PowerImbalanceLos.Register(
                    GetDfAction<double>(
                        (p, t) => p.PowerImbalanceLOSCoefficient = t),
                        (i => Fading.GetPath(i[0], i[1], i[2]).PowerImbalanceLOSCoefficient));

                PowerImbalanceNlos.Register(
                    GetDfAction<double>(
                        (p, t) => p.PowerImbalanceNLOSCoefficient = t),
                        (i => Fading.GetPath(i[0], i[1], i[2]).PowerImbalanceNLOSCoefficient));

                // Uses the three-argument query form (emulator, cluster, Rx index) rather than the
                // index array.
                ClusterWeighting.Register(
                    command: null, query: (e, c, r) => GetClusterWeighting(e, c, r));

                #endregion
            }

            #endregion

            #region Public methods

            /// <summary>
            /// Resets the overall, Rx and Tx correlation matrices to identity, and does nothing
            /// when the emulator is disabled. For channel 2 with four coefficients per path, each
            /// path's row becomes 0, 0, 1, 0. Each coefficient array must hold more entries than
            /// the channel index, or the diagonal write goes out of range.
            /// </summary>
            public void Reset(int emulatorIndex)
            {
                var em = Fading.GetEmulator(emulatorIndex);
                if (em.Enabled)
                {
                    for (int c = 0; c < em.Channels.Length; c++)
                    {
                        for (int p = 0; p < em.Channels[c].Paths.Length; p++)
                        {
                            for (int i = 0; i < em.Channels[c].Paths[p].CorrelationCoefficients.Length; i++)
                            {
                                em.Channels[c].Paths[p].CorrelationCoefficients[i].Real = 0;
                                em.Channels[c].Paths[p].CorrelationCoefficients[i].Imaginary = 0;
                            }

                            em.Channels[c].Paths[p].CorrelationCoefficients[c].Real = 1;
                            em.Channels[c].Paths[p].CorrelationCoefficients[c].Imaginary = 0;
                        }
                    }

                    // The Rx pass visits only the first NumberOfRxAntennas channels, using the
                    // antenna index as both channel and diagonal index.
                    for (int rx = 0; rx < em.AntennaConfiguration.NumberOfRxAntennas; rx++)
                    {
                        for (int p = 0; p < em.Channels[rx].Paths.Length; p++)
                        {
                            for (int i = 0; i < em.Channels[rx].Paths[p].RxCorrelationCoefficients.Length; i++)
                            {
                                em.Channels[rx].Paths[p].RxCorrelationCoefficients[i].Real = 0;
                                em.Channels[rx].Paths[p].RxCorrelationCoefficients[i].Imaginary = 0;
                            }

                            em.Channels[rx].Paths[p].RxCorrelationCoefficients[rx].Real = 1;
                            em.Channels[rx].Paths[p].RxCorrelationCoefficients[rx].Imaginary = 0;
                        }
                    }

                    // The Tx pass works the same way over the first NumberOfTxAntennas channels.
                    for (int tx = 0; tx < em.AntennaConfiguration.NumberOfTxAntennas; tx++)
                    {
                        for (int p = 0; p < em.Channels[tx].Paths.Length; p++)
                        {
                            for (int i = 0; i < em.Channels[tx].Paths[p].TxCorrelationCoefficients.Length; i++)
                            {
                                em.Channels[tx].Paths[p].TxCorrelationCoefficients[i].Real = 0;
                                em.Channels[tx].Paths[p].TxCorrelationCoefficients[i].Imaginary = 0;
                            }

                            em.Channels[tx].Paths[p].TxCorrelationCoefficients[tx].Real = 1;
                            em.Channels[tx].Paths[p].TxCorrelationCoefficients[tx].Imaginary = 0;
                        }
                    }
                }
            }

            /// <summary>
            /// Common write path for every editable correlation component. It parses the text,
            /// rejects it on a parse error, and otherwise writes the value to entry (fader,
            /// correlationIndex) and its conjugate to entry (correlationIndex, fader) of the same
            /// path.
            /// </summary>
            public void CorrelationValueChanged(
                string correlation,
                Func<FadingPathSettings, ComplexSetting[]> getCorrelation,
                int emulatorIndex,
                int faderIndex,
                int pathIndex,
                int correlationIndex)
            {
                var newComplex = new ComplexSetting();
                // ConvertFrom returns a new object, so the default instance only serves to reach
                // the parser.
                newComplex = (ComplexSetting)newComplex.ConvertFrom(correlation);

                // On an error the warning is shown and neither matrix entry is touched; a mere
                // warning is shown and the value is still applied.
                if (newComplex.GetError())
                {
                    FadingMessageManager.Warning(newComplex.GetMessage());
                    return;
                }
                else if (newComplex.GetWarning())
                {
                    FadingMessageManager.Warning(newComplex.GetMessage());
                }

                var complexFrom = getCorrelation(Fading.GetPath(emulatorIndex, faderIndex, pathIndex))[correlationIndex];
                // The transposed entry lives on another fader: the correlation index becomes the
                // fader index and the fader index becomes the coefficient index.
                var complexTo = getCorrelation(Fading.GetPath(emulatorIndex, correlationIndex, pathIndex))[faderIndex];

                complexFrom.Imaginary = newComplex.Imaginary;
                complexFrom.Real = newComplex.Real;

                // These calculations yield a symmetrical correlation matrix (|from to| == |to from|)
                complexTo.Imaginary = -newComplex.Imaginary;
                // Example: setting fader 0, coefficient 1 to 0.3+0.4j stores 0.3-0.4j at fader 1,
                // coefficient 0.
                complexTo.Real = newComplex.Real;
            }

            #endregion

            /// <summary>
            /// Combines each enabled path's correlation into one coefficient for the fader at
            /// indices[0], indices[1], weighting paths by linear power. With a single enabled path,
            /// the factor sqrt(a*b) in the numerator equals sqrt(denominatorRx*denominatorTx), so
            /// the result equals that path's coefficient.
            /// </summary>
            protected Complex GetSpatialCorrelationCoefficient(int[] indices)
            {
                var fader = Fading.GetFader(indices[0], indices[1]);

                Complex result = new Complex(0, 0);
                double denominatorRx = 0;
                double denominatorTx = 0;

                // Converts the first path's XPR from dB to linear and adds 1; the same factor
                // scales every path.
                double X = (1 + Math.Pow(10, fader.Paths[0].XPR / 10));
                // Sums the linear power of the enabled paths, 10^(-Loss/10), so the contribution
                // factors over those paths add up to 1. Two enabled paths at 0 dB and 3 dB loss
                // weigh about 0.67 and 0.33.
                double linearLossSum = fader.Paths.Sum(p => p.Enabled ? Math.Pow(10, -p.Loss / 10.0) : 0);
                for (int i = 0; i < fader.Paths.Length; i++)
                {
                    var path = fader.Paths[i];
                    if (path.Enabled)
                    {
                        // The coefficient index from the query doubles as the channel whose path
                        // supplies the second imbalance term.
                        int txIndex = indices[3];
                        var correlationSetting = new Complex(
                                path.CorrelationCoefficients[txIndex].Real,
                                path.CorrelationCoefficients[txIndex].Imaginary);

                        double imbalanceRx = path.PowerImbalanceNLOSCoefficient * X;
                        // Reads the NLOS imbalance of path i on channel txIndex of the same
                        // emulator, so that channel needs at least as many paths as this fader.
                        double residualImbalanceRx = Fading.GetEmulator(indices[0]).Channels[txIndex].Paths[i].PowerImbalanceNLOSCoefficient * X;
                        // Scales the correlation by the geometric mean of the two imbalance terms
                        // before weighting.
                        var residualResult = correlationSetting * Math.Sqrt(imbalanceRx * residualImbalanceRx);
                        var contributionFactor = Math.Pow(10, -path.Loss / 10.0) / linearLossSum;

                        result += residualResult * contributionFactor;
                        denominatorRx += imbalanceRx * contributionFactor;
                        denominatorTx += residualImbalanceRx * contributionFactor;
                    }
                }

                // Normalises by the geometric mean of the weighted imbalance sums, so that equal
                // imbalances reduce the result to a power-weighted average of the correlations.
                Complex spatial = result / Math.Sqrt(denominatorRx * denominatorTx);

                // Rounds both parts to six decimals before the value is returned to the read-only
                // getters.
                spatial.dImag = Math.Round(spatial.dImag, 6);
                spatial.dReal = Math.Round(spatial.dReal, 6);

                return spatial;
            }

            /// <summary>
            /// Returns 0 instead of throwing when the cluster or Rx index lies past either
            /// dimension of ClusterWeights.
            /// </summary>
            protected double GetClusterWeighting(int emulatorIndex, int clusterIndex, int rxIndex)
            {
                var em = Fading.GetEmulator(emulatorIndex);

                if (em.ClusterWeights.GetLength(0) > clusterIndex &&
                    em.ClusterWeights.GetLength(1) > rxIndex)
                {
                    return em.ClusterWeights[clusterIndex, rxIndex];
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Builds a setter that reads the current array element when invoked, merges the new
            /// part via getCorrelationValue into a string, and forwards that string with the same
            /// indices to CorrelationValueChanged.
            /// </summary>
            protected Action<T, int[]> GetAction<T>(
                    Func<FadingPathSettings, ComplexSetting[]> getCorrelationArray,
                    Func<T, ComplexSetting, string> getCorrelationValue)
            {
                return (t, i) => CorrelationValueChanged(
                    getCorrelationValue(t, getCorrelationArray(Fading.GetPath(i[0], i[1], i[2]))[i[3]]),
                    getCorrelationArray,
                    i[0], i[1], i[2], i[3]);
            }

            /// <summary>
            /// Builds a setter that applies the command to the addressed path and then invalidates
            /// the dynamic fading file of emulator i[0], once per write.
            /// </summary>
            protected Action<T, int[]> GetDfAction<T>(Action<FadingPathSettings, T> command)
            {
                return (t, i) =>
                {
                    command(Fading.GetPath(i[0], i[1], i[2]), t);
                    Fading.Emulator.InvalidateDynamicFadingFile(i[0]);
                };
            }
        }
    }
}
