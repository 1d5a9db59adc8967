// Stand-in for the baseband board's real-time DSP: the TigerSHARC device driver
// (Agilent.WelvoTix.Platform.DeviceDrivers.TigerSharc), the platform's real-time DSP component that owns it
// (Agilent.SS.Hardware.Component.RealtimeDspComponentBase) and the fading data generator application that the
// fading feature loads on it. The application keeps everything the host sends it over RAPID (enable state,
// configuration, path settings, birth-death and high-speed-train settings, dynamic-fading tables, link-port gains,
// diagnostic mode) and answers the host's queries from that state; it streams path descriptors to the fading
// FPGA over its link port while it is enabled, and latches an underflow when it stops streaming while the FPGA
// still reads the link. It does not compute fading coefficients, and it refuses the commands it does not keep
// (structure-layout queries, cycle statistics, diagnostic captures) with an error reply.
namespace Agilent.WelvoTix.Platform.DeviceDrivers
{
    using Agilent.WelvoTix.Platform.Hardware;
    using RAPID_Framework;

    /// <summary>A TigerSHARC DSP on a baseband board, running one application, reached through its RAPID port.</summary>
    public class TigerSharc
    {
        public TigerSharc(Server application)
        {
            Application = application;
            Port = new Port(application);
            LinkPort = new LinkPort();
            (application as Agilent.SS.Hardware.Component.FadingDataGeneratorApplication)?.Attach(LinkPort);
        }

        /// <summary>The application loaded on the DSP.</summary>
        public Server Application { get; }

        /// <summary>The RAPID port to the DSP's application.</summary>
        public Port Port { get; }

        /// <summary>The DSP's data link to the FPGA of its board channel.</summary>
        public LinkPort LinkPort { get; }
    }
}

namespace Agilent.SS.Hardware.Component
{
    using System;
    using System.Collections.Generic;
    using Agilent.WelvoTix.Platform.DeviceDrivers;
    using Agilent.WelvoTix.Platform.Hardware;
    using RAPID_Framework;

    /// <summary>The platform component of a real-time DSP: gives its users the DSP's RAPID port.</summary>
    public class RealtimeDspComponentBase
    {
        public RealtimeDspComponentBase(TigerSharc dsp)
        {
            Dsp = dsp ?? throw new ArgumentNullException("dsp");
        }

        /// <summary>The DSP this component drives.</summary>
        public TigerSharc Dsp { get; }

        /// <summary>The RAPID port to the DSP's application.</summary>
        public Port Port => Dsp.Port;
    }

    /// <summary>
    /// The fading data generator application on the DSP (version 2.2.0 of its RAPID interface): it receives the
    /// path settings of up to <see cref="MaxPaths"/> paths in up to <see cref="MaxLogicalChannels"/> logical
    /// channels and, once enabled, streams path descriptors to the fading engine. It keeps what it is sent and
    /// answers from it.
    /// </summary>
    public sealed class FadingDataGeneratorApplication : Server
    {
        /// <summary>Paths the application can generate (all logical channels together).</summary>
        public const int MaxPaths = 48;

        /// <summary>Logical channels the application can generate.</summary>
        public const int MaxLogicalChannels = 2;

        private readonly Dictionary<int, int[]> m_staticPathSettings = new Dictionary<int, int[]>();
        private readonly Dictionary<int, int[]> m_dynamicPathSettings = new Dictionary<int, int[]>();
        private readonly Dictionary<int, int[]> m_birthDeathSettings = new Dictionary<int, int[]>();
        private readonly Dictionary<int, int[]> m_highSpeedTrainSettings = new Dictionary<int, int[]>();
        private readonly List<KeyValuePair<int, int[]>>[] m_dynamicFadingTables = new List<KeyValuePair<int, int[]>>[MaxLogicalChannels];
        private readonly int[] m_dynamicFadingElementsPerRow = new int[MaxLogicalChannels];
        private readonly bool[] m_dynamicFadingDownloading = new bool[MaxLogicalChannels];
        private LinkPort m_linkPort;
        private bool m_underflow;

        public FadingDataGeneratorApplication()
            : base("FadingDataGenerator", "2.2.0")
        {
            for (int i = 0; i < MaxLogicalChannels; i++)
            {
                m_dynamicFadingTables[i] = new List<KeyValuePair<int, int[]>>();
            }
        }

        /// <summary>True while the application streams path descriptors.</summary>
        public bool Enabled { get; private set; }

        /// <summary>Paths per logical channel of the last accepted configuration (0 before any).</summary>
        public int PathsPerLogicalChannel { get; private set; }

        /// <summary>Logical channels of the last accepted configuration (0 before any).</summary>
        public int LogicalChannelsCount { get; private set; }

        /// <summary>The diagnostic capture mode last set.</summary>
        public int DiagnosticCaptureMode { get; private set; }

        /// <summary>The link-port gains of the fading engine's two ports, as last set.</summary>
        public float[] LinkPortGains { get; } = new float[2];

        /// <summary>True between BeginParameterUpdate and EndParameterUpdate.</summary>
        public bool UpdatingParameters { get; private set; }

        /// <summary>Run-time parameter updates completed.</summary>
        public int ParameterUpdatesCompleted { get; private set; }

        /// <summary>The marshaled StaticPathSettings words of each path index received.</summary>
        public IReadOnlyDictionary<int, int[]> StaticPathSettings => m_staticPathSettings;

        /// <summary>The marshaled DynamicPathSettings words of each path index received.</summary>
        public IReadOnlyDictionary<int, int[]> DynamicPathSettings => m_dynamicPathSettings;

        /// <summary>The marshaled BirthDeathSettings words of each logical channel.</summary>
        public IReadOnlyDictionary<int, int[]> BirthDeathSettings => m_birthDeathSettings;

        /// <summary>The marshaled HighSpeedTrainSettings words of each logical channel.</summary>
        public IReadOnlyDictionary<int, int[]> HighSpeedTrainSettings => m_highSpeedTrainSettings;

        /// <summary>The dynamic-fading table of a logical channel: dwell time (in 1/400 s) and row words.</summary>
        public IReadOnlyList<KeyValuePair<int, int[]>> GetDynamicFadingTable(int logicalChannel) =>
            m_dynamicFadingTables[logicalChannel];

        internal void Attach(LinkPort linkPort)
        {
            m_linkPort = linkPort;
            linkPort.IsProducing = () => Enabled;
        }

        internal override bool Dispatch(int command, Request arguments, Response results)
        {
            switch (command)
            {
                case 100: // GetByteAddressingMode: the TigerSHARC addresses 32-bit words
                    results.write(false);
                    return true;
                case 137: // SetDiagnosticCaptureMode
                    DiagnosticCaptureMode = arguments.readint();
                    return true;
                case 138: // Reconfigure
                    results.write(Reconfigure(arguments.readint(), arguments.readint()));
                    return true;
                case 139: // WriteBirthDeathSettings
                    StoreChannelRecords(m_birthDeathSettings, arguments);
                    return true;
                case 140: // WriteHighSpeedTrainSettings
                    StoreChannelRecords(m_highSpeedTrainSettings, arguments);
                    return true;
                case 141: // SetFadingEngineLinkPortGains
                    LinkPortGains[0] = arguments.readfloat();
                    LinkPortGains[1] = arguments.readfloat();
                    return true;
                case 142: // IsIdling
                    results.write(!Enabled);
                    return true;
                case 143: // GetEnabled
                    results.write(Enabled);
                    return true;
                case 144: // SetEnabled
                    SetEnabled(arguments.readbool());
                    return true;
                case 145: // GetUnderflowStatus
                    {
                        bool reset = arguments.readbool();
                        results.write(m_underflow);
                        if (reset)
                        {
                            m_underflow = false;
                        }
                        return true;
                    }
                case 152: // SetStaticPathSettings
                    StorePathRecords(m_staticPathSettings, arguments, false);
                    return true;
                case 153: // SetDynamicPathSettings
                    StorePathRecords(m_dynamicPathSettings, arguments, true);
                    return true;
                case 154: // AddDynamicFadingRow
                    AddDynamicFadingRow(arguments);
                    return true;
                case 155: // BeginDynamicFadingDownload
                    {
                        int channel = CheckLogicalChannel(arguments.readint());
                        int elementsPerRow = arguments.readint();
                        if (elementsPerRow < 1 || elementsPerRow > MaxPaths)
                        {
                            throw new ArgumentOutOfRangeException("elementsPerRow");
                        }
                        m_dynamicFadingTables[channel].Clear();
                        m_dynamicFadingElementsPerRow[channel] = elementsPerRow;
                        m_dynamicFadingDownloading[channel] = true;
                        return true;
                    }
                case 156: // ClearDynamicFadingTable
                    {
                        int channel = CheckLogicalChannel(arguments.readint());
                        m_dynamicFadingTables[channel].Clear();
                        m_dynamicFadingDownloading[channel] = false;
                        return true;
                    }
                case 159: // BeginParameterUpdate
                    UpdatingParameters = true;
                    return true;
                case 160: // EndParameterUpdate
                    if (!UpdatingParameters)
                    {
                        throw new InvalidOperationException("No parameter update in progress.");
                    }
                    UpdatingParameters = false;
                    ParameterUpdatesCompleted++;
                    return true;
                default:
                    return false;
            }
        }

        private bool Reconfigure(int pathsPerLogicalChannel, int logicalChannelsCount)
        {
            if (pathsPerLogicalChannel < 1 || logicalChannelsCount < 1 || logicalChannelsCount > MaxLogicalChannels
                || pathsPerLogicalChannel * logicalChannelsCount > MaxPaths)
            {
                return false;
            }
            PathsPerLogicalChannel = pathsPerLogicalChannel;
            LogicalChannelsCount = logicalChannelsCount;
            m_staticPathSettings.Clear();
            m_dynamicPathSettings.Clear();
            return true;
        }

        private void SetEnabled(bool enabled)
        {
            if (Enabled && !enabled && m_linkPort != null && m_linkPort.IsConsuming())
            {
                // the FPGA still reads the link when the descriptors stop coming
                m_underflow = true;
            }
            Enabled = enabled;
        }

        private static int CheckLogicalChannel(int channel)
        {
            if (channel < 0 || channel >= MaxLogicalChannels)
            {
                throw new ArgumentOutOfRangeException("logicalChannelIndex", channel, "No such logical channel.");
            }
            return channel;
        }

        // (index, count, length, words...): count records of length/count words from index on.
        private static void StoreChannelRecords(Dictionary<int, int[]> store, Request arguments)
        {
            int index = CheckLogicalChannel(arguments.readint());
            int count = arguments.readint();
            int[] words = arguments.readints(arguments.readint());
            if (count < 1 || index + count > MaxLogicalChannels || words.Length % count != 0)
            {
                throw new ArgumentException("The channel records do not fit the logical channels.");
            }
            SplitRecords(store, words, index, count, words.Length / count);
        }

        // (length, words..., index, count): the static records are sent one structure per count; the dynamic array
        // always holds MaxPaths structures of which count are used.
        private static void StorePathRecords(Dictionary<int, int[]> store, Request arguments, bool wholeArray)
        {
            int[] words = arguments.readints(arguments.readint());
            int index = arguments.readint();
            int count = arguments.readint();
            int structures = wholeArray ? MaxPaths : count;
            if (count < 0 || structures < 1 || index < 0 || index + count > MaxPaths || words.Length % structures != 0)
            {
                throw new ArgumentException("The path records do not fit the generator's paths.");
            }
            int recordWords = words.Length / structures;
            var records = new int[count * recordWords];
            Array.Copy(words, wholeArray ? index * recordWords : 0, records, 0, records.Length);
            SplitRecords(store, records, index, count, recordWords);
        }

        private static void SplitRecords(Dictionary<int, int[]> store, int[] words, int index, int count, int recordWords)
        {
            for (int i = 0; i < count; i++)
            {
                var record = new int[recordWords];
                Array.Copy(words, i * recordWords, record, 0, recordWords);
                store[index + i] = record;
            }
        }

        private void AddDynamicFadingRow(Request arguments)
        {
            int channel = CheckLogicalChannel(arguments.readint());
            int dwellTime = arguments.readint();
            int[] row = arguments.readints(arguments.readint());
            if (!m_dynamicFadingDownloading[channel])
            {
                throw new InvalidOperationException("No dynamic-fading download begun on this channel.");
            }
            if (row.Length % m_dynamicFadingElementsPerRow[channel] != 0 || dwellTime <= 0)
            {
                throw new ArgumentException("The row does not match the table's paths.");
            }
            m_dynamicFadingTables[channel].Add(new KeyValuePair<int, int[]>(dwellTime, row));
        }
    }
}
