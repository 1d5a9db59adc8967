/*
 * Maps the per-antenna and per-side (Rx or Tx) antenna settings onto each emulator's antenna
 * configuration. AntennaSubSettings creates the setting objects, and RxSettings and TxSettings
 * wire each one to a writer and a reader over that emulator's configuration, with lambdas taking
 * an emulator index and, for per-antenna values, an antenna index. Most writers store the value
 * and then call AntennaSetupValueChanged for that emulator. Pattern files are parsed at the side's
 * slice elevation angle into the configuration's real and imaginary element arrays. Changing that
 * angle re-reads every pattern file on the side.
 */
namespace Agilent.WelvoTix.Apps.Fading.Feature
{
    using System;

    using Agilent.WelvoTix.Apps.Fading.Common;
    using Agilent.WelvoTix.Apps.Fading.MimoChannelModel;

    using AntennaPattern = Agilent.WelvoTix.Apps.Fading.Common.AntennaPattern;
    using System.IO;
    public partial class FadingSettings
    {
        public partial class AntennaSettings : SubSettings
        {
            #region Antenna Coordinate
            /// <summary>
            /// Reads one coordinate straight from the stored antenna element: x picks X over Y and
            /// rx picks the Rx list over the Tx list. An antennaIndex past the end of the array
            /// throws IndexOutOfRangeException, because nothing here checks the range.
            /// </summary>
            protected double GetAntennaCoordinate(bool x, bool rx, int emulatorIndex, int antennaIndex)
            {
                FadingAntennaSetupSettings setup = Fading.GetEmulator(emulatorIndex).AntennaConfiguration;
                FadingAntennaSettings antenna = rx ?
                    setup.RxAntennas[antennaIndex] :
                    setup.TxAntennas[antennaIndex];
                return x ? antenna.XCoordinate : antenna.YCoordinate;
            }
            #endregion

            #region Antenna Pattern
            /// <summary>
            /// Parses the file before recording its name, so a stored filename always has element
            /// data read from it. A false result or an exception leaves the old filename in place
            /// and skips the setup-change call.
            /// </summary>
            protected void PatternFilenameChanged(string filename, bool rx, int emulatorIndex, int antennaIndex)
            {
                try
                {
                    if (!ReadAntennaPatternFile(filename, rx, emulatorIndex, antennaIndex))
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {

                    // Parser failures are already caught inside ReadAntennaPatternFile, so this
                    // mostly catches errors from the copy loop, such as parsed data with fewer
                    // rows or columns than the target arrays.
                    FadingMessageManager.Error("Invalid Antenna Pattern File. " + ex.Message);
                    return;
                } 
                if (rx)
                {
                    Fading.GetEmulator(emulatorIndex).AntennaConfiguration.RxPatternFilenames[antennaIndex] = filename;
                }
                else
                {
                    Fading.GetEmulator(emulatorIndex).AntennaConfiguration.TxPatternFilenames[antennaIndex] = filename;
                }
                // Reached only after a successful read.
                AntennaSetupValueChanged(emulatorIndex);
            }
            /// <summary>
            /// Parses the file at the side's current slice elevation angle and copies the values
            /// into the existing element arrays for one antenna. Returns false only when the parser
            /// throws; that error is reported here, so callers return quietly. The copy is bounded
            /// by the target array's size, not the parsed data's. For a 4-by-8 target, 32 values
            /// are copied, and any extra parsed values are ignored.
            /// </summary>
            public bool ReadAntennaPatternFile(string filename, bool rx, int emulatorIndex, int antennaIndex)
            {
                var set = Fading.GetEmulator(emulatorIndex).AntennaConfiguration;
                double elevation = rx ? set.RxSliceElevationAngle : set.TxSliceElevationAngle;
                Complex[,] data = new Complex[0, 0];
                try
                {
                    data = AntennaPatternParser.GetPatternData(filename, elevation);
                }
                catch
                {
                    FadingMessageManager.Error(string.Format("Couldn't open antenna pattern file {0}.", filename));
                    return false;
                }
                // These are references to the arrays held in the configuration, so the loop below
                // updates the stored pattern in place rather than replacing the arrays.
                double[,] real = rx ?
                    set.RxPatternElementsReal[antennaIndex] :
                    set.TxPatternElementsReal[antennaIndex];
                double[,] imag = rx ?
                    set.RxPatternElementsImag[antennaIndex] :
                    set.TxPatternElementsImag[antennaIndex];

                for (int i = 0; i < real.GetLength(0); i++)
                {
                    for (int j = 0; j < real.GetLength(1); j++)
                    {
                        imag[i, j] = data[i, j].dImag;
                        real[i, j] = data[i, j].dReal;
                    }
                }
                return true;
            }
            #endregion

            #region Antenna Rotation Angle
            /// <summary>
            /// Stores the side's rotation angle, then takes one of two update paths depending on
            /// whether the system is running.
            /// </summary>
            public void AntennaRotationAngleChanged(double angle, bool rx, int emulatorIndex)
            {
                var emu = Fading.GetEmulator(emulatorIndex);
                if (rx)
                {
                    emu.AntennaConfiguration.RxRotationAngle = angle;
                }
                else
                {
                    emu.AntennaConfiguration.TxRotationAngle = angle;
                }
                // While the system runs, the change goes out through UpdateRuntimeSetting instead
                // of the setup-change path used when it is stopped.
                if (Fading.Application.IsSystemRunning)
                {
                    Fading.UpdateRuntimeSetting();
                }
                else
                {
                    AntennaSetupValueChanged(emulatorIndex);
                }
            }
            #endregion

            #region Slice Elevation Angle
            /// <summary>
            /// The angle must be stored before the loop, because ReadAntennaPatternFile reads the
            /// elevation from the configuration, not from this argument. Each antenna's stored
            /// pattern file is then re-parsed so its element data matches the new slice.
            /// </summary>
            public void SliceElevationAngleChanged(double angle, bool rx, int emulatorIndex)
            {
                FadingAntennaSetupSettings setup = Fading.GetEmulator(emulatorIndex).AntennaConfiguration;
                if (rx)
                {
                    setup.RxSliceElevationAngle = angle;
                }
                else
                {
                    setup.TxSliceElevationAngle = angle;
                }
                // The loop runs once per antenna in the side's antenna array, so the filename
                // array must be at least that long. Each successful re-read triggers its own
                // setup-change call: four antennas give up to four calls. A failed re-read reports
                // an error and keeps the old filename.
                for (int i = 0; i < (rx ? setup.RxAntennas.Length : setup.TxAntennas.Length); i++)
                {
                    PatternFilenameChanged(rx ? setup.RxPatternFilenames[i] : setup.TxPatternFilenames[i], rx, emulatorIndex, i);
                }

            }
            #endregion

            #region Antenna SubSettings
            /// <summary>
            /// Base for the Rx and Tx groups. It creates every shared setting with its defaults and
            /// limits, but registers none of them. A new shared setting must be created here and
            /// registered in both subclasses.
            /// </summary>
            public class AntennaSubSettings : SubSettings
            {
                #region Class Maintenance
                public AntennaSubSettings(AntennaSettings antenna) : base(antenna.Fading)
                {
                    Antenna = new FadingSetting<Feature.Antenna>(new Feature.Antenna());
                    Configuration = new FadingSetting<AntennaConfiguration>(AntennaConfiguration.ULA);
                    Pattern = new FadingSetting<AntennaPattern>(AntennaPattern.OmniDirectional);
                    X = new FadingSetting<double>(0, double.NegativeInfinity, double.PositiveInfinity, 0.01, 2);
                    Y = new FadingSetting<double>(0, double.NegativeInfinity, double.PositiveInfinity, 0.01, 2);
                    Polarization = new FadingSetting<double>(0, -90, 90, 0.01, 2);
                    // The default pattern filename is the full path that GetFadingFileFullPath
                    // resolves for "antenna.txt".
                    PatternFilename = new FadingSetting<string>(FadingCommomToolsUtility.GetFadingFileFullPath("antenna.txt"));
                    RotationAngle = new FadingSetting<double>(0, 0, 360, 0.01, 2);
                    ReferenceRotationAngle = new FadingSetting<double>(0, 0, 360, 0.01, 2);
                    SliceElevationAngle = new FadingSetting<double>(90, 0, 180, 0.01, 2);
                    UseSharedPhaseCenter = new FadingSetting<bool>(true);
                    NumberOfAntennas = new FadingSetting<int>(0, 0, 8);
                }
                #endregion

                #region Antenna
                public FadingSetting<Feature.Antenna> Antenna { get; protected set; }
                #endregion

                #region Configuration
                public FadingSetting<AntennaConfiguration> Configuration { get; protected set; }
                #endregion

                #region Pattern
                public FadingSetting<AntennaPattern> Pattern { get; protected set; }
                #endregion


                #region X
                public FadingSetting<double> X { get; protected set; }
                #endregion

                #region Y
                public FadingSetting<double> Y { get; protected set; }
                #endregion

                #region Polarization
                public FadingSetting<double> Polarization { get; protected set; }
                #endregion

                #region PatternFilename
                public FadingSetting<string> PatternFilename { get; protected set; }
                #endregion

                #region RotationAngle
                public FadingSetting<double> RotationAngle { get; protected set; }
                #endregion

                #region ReferenceRotationAngle
                public FadingSetting<double> ReferenceRotationAngle { get; protected set; }
                #endregion

                #region SliceElevationAngle
                public FadingSetting<double> SliceElevationAngle { get; protected set; }
                #endregion

                #region UseSharedPhaseCenter
                public FadingSetting<bool> UseSharedPhaseCenter { get; protected set; }
                #endregion

                #region NumberOfAntennas
                public FadingSetting<int> NumberOfAntennas { get; protected set; }
                #endregion

                #region IsRx
                /// <summary>
                /// Set by each subclass constructor. The registered lambdas capture this object and
                /// read IsRx when they are invoked, so they always see the subclass's value.
                /// </summary>
                protected bool IsRx { get; set; }
                #endregion

                #region SettingChanged
                /// <summary>
                /// Adapts a command over emulator settings into an index-based callback. The
                /// callback looks up emulator i, runs the command, and then calls
                /// AntennaSetupValueChanged(i), so the command always runs before the setup notice.
                /// </summary>
                protected override Action<T, int> SettingChanged<T>(Action<T, FadingChannelEmulatorSettings> command)
                {
                    return new Action<T, int>(
                        delegate(T t, int i)
                    {
                        command(t, Fading.GetEmulator(i));
                        Fading.Antenna.AntennaSetupValueChanged(i);
                    }
                    );
                }
                #endregion
            }
            #endregion

            #region RxSettings
            /// <summary>
            /// Wires the shared settings to the Rx fields of the configuration and adds
            /// MultiprobePosition, a setting only the Rx side has.
            /// </summary>
            public class RxSettings : AntennaSubSettings
            {
                #region Class Maintenance
                public RxSettings(AntennaSettings antenna) : base(antenna)
                {
                    MultiprobePosition = new FadingSetting<double>(0, -180, 180, 0.01, 2);

                    IsRx = true;

                    // Configuration and Pattern are registered through the outer settings object,
                    // with lambdas over the antenna configuration rather than index-based ones.
                    antenna.Register(
                        Configuration,
                        (c, a) => a.RxAntennaConfiguration = c,
                        a => a.RxAntennaConfiguration);



                    antenna.Register(
                        Pattern,
                        (c, a) => a.RxAntennaPattern = c,
                        a => a.RxAntennaPattern);

                    // The true argument selects the X coordinate; the Y registration below passes
                    // false for the same methods.
                    X.Register(
                        (t, i, j) => antenna.CoordinateChanged(t, true, IsRx, i, j),
                        (i, j) => antenna.GetAntennaCoordinate(true, IsRx, i, j));


                    Y.Register(
                        (t, i, j) => antenna.CoordinateChanged(t, false, IsRx, i, j),
                        (i, j) => antenna.GetAntennaCoordinate(false, IsRx, i, j));


                    // Polarization is written directly into the stored Rx antenna element,
                    // followed by the setup-change call.
                    Polarization.Register(
                        (t, i, j) =>
                        {
                            Fading.GetEmulator(i).AntennaConfiguration.RxAntennas[j].Polarization = t;
                            antenna.AntennaSetupValueChanged(i);
                        },
                        (i, j) => Fading.GetEmulator(i).AntennaConfiguration.RxAntennas[j].Polarization);

                    // Goes through PatternFilenameChanged, so a bad file is reported and the
                    // stored name stays unchanged.
                    PatternFilename.Register(
                        (t, i, j) => antenna.PatternFilenameChanged(t, IsRx, i, j),                      
                        (i, j) => antenna.Fading.GetEmulator(i).AntennaConfiguration.RxPatternFilenames[j]);

                    // Rotation uses AntennaRotationAngleChanged, which picks the runtime update
                    // while the system runs.
                    RotationAngle.Register(
                        (t, i) => antenna.AntennaRotationAngleChanged(t, IsRx, i),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.RxRotationAngle);


                    // The SettingChanged wrapper stores the value and then calls
                    // AntennaSetupValueChanged for that emulator.
                    ReferenceRotationAngle.Register(
                        SettingChanged<double>((t, e) => e.AntennaConfiguration.RxReferenceRotationAngle = t),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.RxReferenceRotationAngle);


                    // Changing the slice angle re-parses every Rx pattern file through
                    // SliceElevationAngleChanged.
                    SliceElevationAngle.Register(
                        (t, i) => antenna.SliceElevationAngleChanged(t, IsRx, i),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.RxSliceElevationAngle);


                    UseSharedPhaseCenter.Register(
                        SettingChanged<bool>((t, e) => e.AntennaConfiguration.RxUseSharedPhaseCenter = t),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.RxUseSharedPhaseCenter);


                    // The null writer leaves the count readable only; its value comes from
                    // GetNumberOfAntennas.
                    NumberOfAntennas.Register(null, GetNumberOfAntennas);
                    // The reader builds a new Feature.Antenna from the stored element, and the
                    // writer is AntennaChanged.
                    this.Antenna.Register(
                        AntennaChanged,
                        (i, j) => new Feature.Antenna(Fading.GetEmulator(i).AntennaConfiguration.RxAntennas[j]));

                    // Positions are indexed by antenna into MultiprobePositions.
                    MultiprobePosition.Register(
                        AntennaProbePositionChanged,
                        (i, j) => Fading.GetEmulator(i).AntennaConfiguration.MultiprobePositions[j]);


                    this.Antenna.AddCoupling(Configuration);
                    Polarization.AddCoupling(Configuration);
                    X.AddCoupling(Configuration);
                    Y.AddCoupling(Configuration);
                }
                #endregion

                #region MultiprobePosition
                /// <summary>
                /// Stores the probe position, then calls FadingProfiles.Populate for that emulator
                /// instead of the setup-change call the other writers use.
                /// </summary>
                protected void AntennaProbePositionChanged(double position, int emulatorIndex, int antennaIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    emulator.AntennaConfiguration.MultiprobePositions[antennaIndex] = position;
                    FadingProfiles.Populate(emulator);
                }
                public FadingSetting<double> MultiprobePosition { get; protected set; }
                #endregion

                #region GetNumberOfAntennas
                /// <summary>
                /// With multiprobe on and double polarization, the reported count is half the
                /// stored Rx antenna count. Integer division rounds down: 8 gives 4, and 7 gives 3.
                /// In every other case the stored count is returned unchanged.
                /// </summary>
                protected int GetNumberOfAntennas(int emulatorIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    if(emulator.LTESettings.MultiprobeState && emulator.LTESettings.MultiprobePolarization == MultiprobePolarization.Double)
                    {
                        return emulator.AntennaConfiguration.NumberOfRxAntennas / 2;
                    }
                    else
                    {
                        return emulator.AntennaConfiguration.NumberOfRxAntennas;
                    }
                }
                #endregion

                #region AntennaChanged
                /// <summary>
                /// Marks the Rx layout as UserSpecified before replacing the element, so an edited
                /// antenna switches the configuration away from any preset layout. It then calls
                /// the setup change for that emulator.
                /// </summary>
                protected void AntennaChanged(Feature.Antenna antenna, int emulatorIndex, int antennaIndex)
                {
                    var emu = Fading.GetEmulator(emulatorIndex);
                    emu.AntennaConfiguration.RxAntennaConfiguration = AntennaConfiguration.UserSpecified;
                    emu.AntennaConfiguration.RxAntennas[antennaIndex] = antenna;
                    Fading.Antenna.AntennaSetupValueChanged(emulatorIndex);
                }
                #endregion
            }
            #endregion

            #region TxSettings
            /// <summary>
            /// Mirrors RxSettings over the Tx fields, without a multiprobe position.
            /// </summary>
            public class TxSettings : AntennaSubSettings
            {
                #region Class Maintenance
                public TxSettings(AntennaSettings antenna) : base(antenna)
                {
                    IsRx = false;

                    antenna.Register(
                        Configuration,
                        (c, a) => a.TxAntennaConfiguration = c,
                        a => a.TxAntennaConfiguration);



                    antenna.Register(
                        Pattern,
                        (c, a) => a.TxAntennaPattern = c,
                        a => a.TxAntennaPattern);

                    X.Register(
                        (t, i, j) => antenna.CoordinateChanged(t, true, IsRx, i, j),
                        (i, j) => antenna.GetAntennaCoordinate(true, IsRx, i, j));


                    Y.Register(
                        (t, i, j) => antenna.CoordinateChanged(t, false, IsRx, i, j),
                        (i, j) => antenna.GetAntennaCoordinate(false, IsRx, i, j));

                    Polarization.Register(
                        (t, i, j) =>
                        {
                            Fading.GetEmulator(i).AntennaConfiguration.TxAntennas[j].Polarization = t;
                            antenna.AntennaSetupValueChanged(i);
                        },
                        (i, j) => Fading.GetEmulator(i).AntennaConfiguration.TxAntennas[j].Polarization);

                    PatternFilename.Register(
                        (t, i, j) => antenna.PatternFilenameChanged(t, IsRx, i, j),
                        (i, j) => antenna.Fading.GetEmulator(i).AntennaConfiguration.TxPatternFilenames[j]);

                    RotationAngle.Register(
                        (t, i) => antenna.AntennaRotationAngleChanged(t, IsRx, i),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.TxRotationAngle);


                    ReferenceRotationAngle.Register(
                        SettingChanged<double>((t, e) => e.AntennaConfiguration.TxReferenceRotationAngle = t),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.TxReferenceRotationAngle);


                    SliceElevationAngle.Register(
                        (t, i) => antenna.SliceElevationAngleChanged(t, IsRx, i),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.TxSliceElevationAngle);


                    UseSharedPhaseCenter.Register(
                        SettingChanged<bool>((t, e) => e.AntennaConfiguration.TxUseSharedPhaseCenter = t),
                        i => antenna.Fading.GetEmulator(i).AntennaConfiguration.TxUseSharedPhaseCenter);


                    // The Tx count is read straight from NumberOfTxAntennas, with no halving for
                    // multiprobe polarization.
                    NumberOfAntennas.Register(null, i => Fading.GetEmulator(i).AntennaConfiguration.NumberOfTxAntennas);
                    
                    this.Antenna.Register(
                        AntennaChanged,
                        (i, j) => new Feature.Antenna(Fading.GetEmulator(i).AntennaConfiguration.TxAntennas[j]));

                    this.Antenna.AddCoupling(Configuration);
                    Polarization.AddCoupling(Configuration);
                    X.AddCoupling(Configuration);
                    Y.AddCoupling(Configuration);
                }
                #endregion

                #region AntennaChanged
                /// <summary>
                /// Marks the Tx layout as UserSpecified, replaces the element at the antenna index,
                /// and then calls the setup change for that emulator.
                /// </summary>
                protected void AntennaChanged(Feature.Antenna antenna, int emulatorIndex, int antennaIndex)
                {
                    FadingChannelEmulatorSettings emulator = Fading.GetEmulator(emulatorIndex);
                    emulator.AntennaConfiguration.TxAntennaConfiguration = AntennaConfiguration.UserSpecified;
                    emulator.AntennaConfiguration.TxAntennas[antennaIndex] = antenna;
                    Fading.Antenna.AntennaSetupValueChanged(emulatorIndex);
                }
                #endregion
            }
            #endregion

        }
    }
}
