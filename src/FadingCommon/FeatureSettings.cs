using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Platform.Common;
using FadingChannelSettings = Agilent.WelvoTix.Apps.Fading.Common.FadingChannelSettings;
using Agilent.WelvoTix.Apps.Fading.MimoChannelModel;
using System.Globalization;

namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    /// <summary>
    /// This class defines all feature-specific settings that are unique to APIs supporting them
    /// </summary>
    public partial class FadingSettings
    {
        #region Emulator settings
        /// <summary>
        /// Contains all emulator-specific settings
        /// </summary>
        public partial class EmulatorSettings : SubSettings
        {
            #region Dvb settings
            /// <summary>
            /// Contains all settings specific to Dvb
            /// </summary>
            public partial class DvbSettings : SubSettings
            {
                #region ctor

                /// <summary>
                /// Initializes a new instance of the <see cref="DvbSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public DvbSettings(FadingSettings fading)
                    : base(fading)
                {
                    // These start values apply until the emulator's own values are read through
                    // the registered getters.
                    EchoType = new FadingSetting<DVBEcho>(DVBEcho.WeakLong);
                    Scenario = new FadingSetting<DVBScenario>(DVBScenario.DVBTP16);

                    EchoDelay = new FadingSetting<double>(0, 0, .001, 1e-10, 10);
                    EchoLoss = new FadingSetting<double>(0, 0, 20, .01, 2);
                    
                    // Each Register call pairs a change handler with a getter that reads the
                    // current value back from the emulator at the given index.
                    EchoType.Register(SettingChanged<DVBEcho>((t, e) => e.DVBSettings.EchoType = t), (i) => Fading.GetEmulator(i).DVBSettings.EchoType);
                    Scenario.Register(SettingChanged<DVBScenario>((t, e) => e.DVBSettings.Scenario = t), (i) => Fading.GetEmulator(i).DVBSettings.Scenario);
                    // Echo delay and loss register index-based handlers instead of SettingChanged.
                    // They need the emulator's previous echo value and its channels to shift the
                    // echo paths.
                    EchoDelay.Register(EchoDelayChanged, (i) => Fading.GetEmulator(i).DVBSettings.EchoDelay);
                    EchoLoss.Register(EchoLossChanged, (i) => Fading.GetEmulator(i).DVBSettings.EchoLoss);
                }

                #endregion

                /// <summary>
                /// Echos the loss changed.
                /// </summary>
                /// <param name="loss">The loss.</param>
                /// <param name="emulatorIndex">Index of the emulator.</param>
                public void EchoLossChanged(double loss, int emulatorIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    // Read the old echo loss before overwriting it. The path update below
                    // subtracts it, so reading it after the assignment would make the delta zero.
                    double prevLoss = emulator.DVBSettings.EchoLoss;
                    emulator.DVBSettings.EchoLoss = loss;
                    // For any other scenario the new echo loss is stored but no path changes.
                    // OnModelApplied is not raised in that case.
                    if (emulator.DVBSettings.Scenario != DVBScenario.DVBHMobileSFN)
                        return;
                    for (int i = 0; i < emulator.Channels.Length; i++)
                    {
                        // Only paths at indices 6 through 11 carry the echo. Every channel must
                        // have at least 12 paths, or the indexer throws.
                        for (int p = 6; p < 12; p++)
                        {
                            Common.FadingPathSettings path = emulator.Channels[i].Paths[p];
                            // Each path's loss is taken to hold its own loss plus the current echo
                            // loss, so only the change is applied. For example, a path loss of 5
                            // with an old echo of 2 and a new echo of 7 becomes 5 - 2 + 7 = 10.
                            double val = path.Loss - prevLoss + loss;  //remove prev echo loss and apply new echo loss
                            // A clipped path no longer equals its own loss plus the echo loss. A
                            // later change then starts from the clipped value and does not restore
                            // the earlier one.
                            if (val > Fading.Path.Loss.Maximum)
                            {
                                FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Loss for path {0} clipped to maximum from {1}", i + 1, val));
                                val = Fading.Path.Loss.Maximum;
                            }
                            if (val < Fading.Path.Loss.Minimum)
                            {
                                FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Loss for path {0} clipped to minimum from {1}", i + 1, val));
                                val = Fading.Path.Loss.Minimum;
                            }
                            path.Loss = val;
                        }
                    }
                    // Raised once, after every channel's paths are updated, not once per path.
                    Fading.Application.Events.OnModelApplied();
                }

                /// <summary>
                /// Echos the delay changed.
                /// </summary>
                /// <param name="delay">The delay.</param>
                /// <param name="emulatorIndex">Index of the emulator.</param>
                public void EchoDelayChanged(double delay, int emulatorIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    // As with the loss, the old echo delay must be read before the new one is
                    // stored, since the delta below depends on it.
                    double prevDelay = emulator.DVBSettings.EchoDelay;
                    emulator.DVBSettings.EchoDelay = delay;
                    // For scenarios other than DVBHMobileSFN only the stored echo delay changes.
                    if (emulator.DVBSettings.Scenario != DVBScenario.DVBHMobileSFN)
                        return;
                    for (int i = 0; i < emulator.Channels.Length; i++)
                    {
                        for (int p = 6; p < 12; p++)
                        {
                            Common.FadingPathSettings path = emulator.Channels[i].Paths[p];
                            // For example, a path delay of 1e-6 with an old echo of 2e-7 and a new
                            // echo of 5e-7 becomes 1.3e-6.
                            double val = path.Delay - prevDelay + delay;  //remove prev echo delay and apply new echo delay
                            if (val > Fading.Path.Delay.Maximum)
                            {
                                FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Delay for path {0} clipped to maximum from {1}", i + 1, val));
                                val = Fading.Path.Delay.Maximum;
                            }
                            // Paths with a fixed delay type may go down to 0. Other paths are held
                            // at the configured path delay minimum.
                            double min = path.DelayType == FadingPathDelayType.Fixed ? 0 : Fading.Path.Delay.Minimum;
                            if (val < min)
                            {
                                FadingMessageManager.Warning(String.Format(CultureInfo.CurrentCulture, "Delay for path {0} clipped to minimum from {1}", i + 1, val));
                                val = min;
                            }
                            path.Delay = val;
                        }
                    }
                    // Raised once after all channels are updated, and only on the DVBHMobileSFN
                    // branch.
                    Fading.Application.Events.OnModelApplied();
                }
            }
            #endregion

            #region Mobile Wimax
            /// <summary>
            /// Contains all settings specific to Mobile Wimax
            /// </summary>
            public class MobileWimaxSettings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<MobileWiMaxScenarios> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="MobileWimaxSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public MobileWimaxSettings(FadingSettings fading)
                    : base(fading)
                {
                    // Each scenario setting below follows the same pattern: a default, then a
                    // handler that writes the chosen value into the emulator's own settings
                    // object, and a getter that reads it back.
                    Scenario = new FadingSetting<MobileWiMaxScenarios>(MobileWiMaxScenarios.ITUPedestrianB);
                    Scenario.Register(SettingChanged<MobileWiMaxScenarios>((t, e) => e.MobileWiMaxSettings.Scenario = t), (i) => Fading.GetEmulator(i).MobileWiMaxSettings.Scenario);
                }
            }
            #endregion

            #region CDMA 2000

            /// <summary>
            /// Contains all settings specific to CDMA 2000
            /// </summary>
            public class Cdma2000Settings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<CDMA2000Scenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="Cdma2000Settings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public Cdma2000Settings(FadingSettings fading): base(fading)
                {
                    Scenario = new FadingSetting<CDMA2000Scenario>(CDMA2000Scenario.Case1);
                    Scenario.Register(SettingChanged<CDMA2000Scenario>((t, e) => e.CDMA2000Settings.Scenario = t), (i) => Fading.GetEmulator(i).CDMA2000Settings.Scenario); 
                }
            }
            #endregion

            #region WCDMA
            /// <summary>
            /// Contains all settings specific to WCDMA
            /// </summary>
            public class WcdmaSettings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<WCDMAScenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="WcdmaSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public WcdmaSettings(FadingSettings fading)
                    : base(fading)
                {
                    Scenario = new FadingSetting<WCDMAScenario>(WCDMAScenario.Case1);
                    Scenario.Register(SettingChanged<WCDMAScenario>((t, e) => e.WCDMASettings.Scenario = t), (i) => Fading.GetEmulator(i).WCDMASettings.Scenario);
                }
            }
            #endregion

            #region GSM EDGE
            /// <summary>
            /// Contains all settings specific to GSM EDGE
            /// </summary>
            public class GsmEdgeSettings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<GSMEDGEScenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="GsmEdgeSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public GsmEdgeSettings(FadingSettings fading) : base(fading)
                {
                    Scenario = new FadingSetting<GSMEDGEScenario>(GSMEDGEScenario.EQx);
                    Scenario.Register(SettingChanged<GSMEDGEScenario>((t, e) => e.GSMEDGESettings.Scenario = t), (i) => Fading.GetEmulator(i).GSMEDGESettings.Scenario);
                }
            }
            #endregion

            #region Cost259 settings
            /// <summary>
            /// Contains all settings specific to COST259
            /// </summary>
            public class Cost259Settings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<COST259Scenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="Cost259Settings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public Cost259Settings(FadingSettings fading) : base(fading)
                {
                    Scenario = new FadingSetting<COST259Scenario>(COST259Scenario.HTx20Tap);
                    Scenario.Register(SettingChanged<COST259Scenario>((t, e) => e.COST259Settings.Scenario = t), (i) => Fading.GetEmulator(i).COST259Settings.Scenario);
                }
            }
            #endregion

            #region EVDO settings
            /// <summary>
            /// Contains all settings specific to EVDO
            /// </summary>
            public class EvdoSettings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<EVDOScenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="EvdoSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public EvdoSettings(FadingSettings fading)
                    : base(fading)
                {
                    Scenario = new FadingSetting<EVDOScenario>(EVDOScenario.Config1);
                    Scenario.Register(SettingChanged<EVDOScenario>((t, e) => e.EVDOSettings.Scenario = t), (i) => Fading.GetEmulator(i).EVDOSettings.Scenario);     
                }
            }
            #endregion

            #region TDSCDMA
            /// <summary>
            /// Contains all settings specific to TDSCDMA
            /// </summary>
            public class TdscdmaSettings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<TDSCDMAScenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="TdscdmaSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public TdscdmaSettings(FadingSettings fading)
                    : base(fading)
                {
                    Scenario = new FadingSetting<TDSCDMAScenario>(TDSCDMAScenario.Case1);
                    Scenario.Register(SettingChanged<TDSCDMAScenario>((t, e) => e.TDSCDMASettings.Scenario = t), (i) => Fading.GetEmulator(i).TDSCDMASettings.Scenario);
                }
            }
            #endregion

            #region CdmaOne
            /// <summary>
            /// Contains all settings specific to CDMAone
            /// </summary>
            public class CdmaOneSettings : SubSettings
            {
                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<CDMAoneScenario> Scenario { get; protected set; }

                /// <summary>
                /// Initializes a new instance of the <see cref="CdmaOneSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public CdmaOneSettings(FadingSettings fading)
                    : base(fading)
                {
                    Scenario = new FadingSetting<CDMAoneScenario>(CDMAoneScenario.Case1);
                    Scenario.Register(SettingChanged<CDMAoneScenario>((t, e) => e.CDMAoneSettings.Scenario = t), (i) => Fading.GetEmulator(i).CDMAoneSettings.Scenario);
                }
            }
            #endregion

            #region HSPA settings
            /// <summary>
            /// Contains all settings specific to HSPA
            /// </summary>
            public partial class HspaSettings : SubSettings
            {
                #region Precoding matrix stuff
                /// <summary>
                /// This must stay declared above _matrices. Static initializers run in textual
                /// order, so moving it below would leave _matrices holding the unset default of
                /// _r2. The value is 1/√2, about 0.7071.
                /// </summary>
                internal static readonly ComplexSetting _r2 = ComplexSettings.Create(1 / Math.Sqrt(2), 0);
                

                /// <summary>
                /// Entries mix ComplexSetting values with plain ints and a negated _r2. This relies
                /// on ComplexSetting converting from int and supporting unary minus. The first
                /// index is the tx position and the second the rx position, as read in
                /// GetPrecodingMatrixValue.
                /// </summary>
                internal static readonly Dictionary<HspaPrecodingMatrix, ComplexSetting[,]> _matrices = new Dictionary<HspaPrecodingMatrix, ComplexSetting[,]>
                {
                    {HspaPrecodingMatrix.Wh1,new ComplexSetting[,]{
                        {_r2,-1},
                        {1,_r2}
                    }},
                    {HspaPrecodingMatrix.Wh2,new ComplexSetting[,]{
                        {_r2,1},
                        {_r2,-1}
                    }},
                    {HspaPrecodingMatrix.Wh3,new ComplexSetting[,]{
                        {_r2,-_r2},
                        {_r2,_r2}
                    }},
                    {HspaPrecodingMatrix.Wh4,new ComplexSetting[,]{
                        {1,0},
                        {0,1}
                    }},
                };
                #endregion

                /// <summary>
                /// Gets or sets the scenario.
                /// </summary>
                /// <value>The scenario.</value>
                public FadingSetting<HSPAScenario> Scenario { get; protected set; }

                /// <summary>
                /// Gets or sets the precoding matrix.
                /// </summary>
                /// <value>The precoding matrix.</value>
                public FadingSetting<HspaPrecodingMatrix> PrecodingMatrix { get; protected set; }

                /// <summary>
                /// Gets or sets the precoding matrix value.
                /// </summary>
                /// <value>The precoding matrix value.</value>
                public FadingSetting<string> PrecodingMatrixValue { get; protected set; }   //used for placing a coupled grayed out settings for matrix at tx, rx

                #region ctor
                /// <summary>
                /// Initializes a new instance of the <see cref="HspaSettings"/> class.
                /// </summary>
                /// <param name="fading">The fading.</param>
                public HspaSettings(FadingSettings fading) : base(fading)
                {
                    Scenario = new FadingSetting<HSPAScenario>(HSPAScenario.Case1);
                    PrecodingMatrix = new FadingSetting<HspaPrecodingMatrix>(HspaPrecodingMatrix.Wh1);
                    // Placeholder shown until values are read through the getter registered below.
                    PrecodingMatrixValue = new FadingSetting<string>("0");
                    Scenario.Register(SettingChanged<HSPAScenario>((t, e) => e.HSPASettings.Scenario = t), (i) => Fading.GetEmulator(i).HSPASettings.Scenario);
                    
                    // The matrix change goes through PrecodingMatrixChanged so that the emulator's
                    // element array is replaced along with the enum value.
                    PrecodingMatrix.Register(SettingChanged<HspaPrecodingMatrix>((t, e) => PrecodingMatrixChanged(t, e)), (i) => Fading.GetEmulator(i).HSPASettings.PrecodingMatrix);


                    // Coupling makes the per-tx/rx display values follow the selected matrix.
                    PrecodingMatrix.AddCoupling(PrecodingMatrixValue);
                    // The null handler leaves this setting read-only. Its value is only derived,
                    // per emulator, tx and rx.
                    PrecodingMatrixValue.Register(null, (e, tx, rx) => GetPrecodingMatrixValue(e, tx, rx));
                }
                #endregion
                /// <summary>
                /// Precodings the matrix changed.
                /// </summary>
                /// <param name="matrix">The matrix.</param>
                /// <param name="e">The e.</param>
                public void PrecodingMatrixChanged(HspaPrecodingMatrix matrix, FadingChannelEmulatorSettings e)
                {
                    Common.HSPASettings hspa = e.HSPASettings;
                    // The enum is stored before the element copy, so the getter below and the
                    // copied array refer to the same matrix.
                    hspa.PrecodingMatrix = matrix;
                    // Array.Copy treats both 2x2 arrays as flat row-major runs, so a length of 4
                    // copies every element. The target must also be rank 2 and hold at least 4
                    // elements, or Array.Copy throws. An enum value missing from _matrices throws
                    // KeyNotFoundException here.
                    Array.Copy(_matrices[matrix], hspa.PrecodingMatrixValues, 4);
                }

                /// <summary>
                /// Gets the precoding matrix value.
                /// </summary>
                /// <param name="emulatorIndex">Index of the emulator.</param>
                /// <param name="tx">The tx.</param>
                /// <param name="rx">The rx.</param>
                /// <returns></returns>
                public string GetPrecodingMatrixValue(int emulatorIndex, int tx, int rx)
                {
                    Common.HSPASettings hspa = Fading.GetEmulator(emulatorIndex).HSPASettings;
                    // Reads from the static table for the selected matrix, not from the emulator's
                    // copied array. tx and rx must each be 0 or 1, or the indexer throws.
                    return _matrices[hspa.PrecodingMatrix][tx, rx].ToString();
                }
            }
            #endregion
        }
        #endregion
    }
}
