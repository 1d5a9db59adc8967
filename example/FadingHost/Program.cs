// The start: plays the instrument platform's part for the Fading feature. It sets up the platform's services
// (stand-ins from stubs/), loads the feature for a channel layout, then reads lines from standard input:
// SCPI lines go to the SCPI engine, a few host verbs do what the instrument's own buttons do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.Cdf.Api;
using Agilent.Cdf.Api.UI.Scpi;
using Agilent.SS.Api;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Apps.Fading.Feature;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Platform.Common.MessageHandling;
using Agilent.WelvoTix.Platform.Common.Procedure;

namespace FadingHost
{
    /// <summary>
    /// Runs a console loop that stands in for the instrument platform around the fading feature.
    /// Main first builds the channel list with Layout, then registers the SCPI engine, license
    /// manager and message publisher through SetUpPlatform, and only then loads the feature with
    /// Load. Each input line goes either to the SCPI engine or to Verb, which calls the feature the
    /// way the instrument's buttons would: play takes it through pre-arm, download and settings
    /// update into Running, and stop returns it to Configured. An error on one line is printed and
    /// the loop keeps reading. Save and recall use a binary formatter, and recall limits the types
    /// a file may name through SettingsBinder.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed to standard error, and Main returns 2, when a layout argument does not parse.
        /// </summary>
        private const string Usage =
            "usage: FadingHost [LAYOUT...]   one LAYOUT per emulator: N = N SISO channels, TxR = T x R MIMO (default: 2)";

        /// <summary>
        /// A single session id is passed with every SCPI line, so all commands run under the same
        /// remote session.
        /// </summary>
        private static readonly SessionId s_session = new RemoteSessionId("SCPI");

        /// <summary>The instrument's fading capability: the most channels one emulator can have.</summary>
        private const int MaxChannelsPerEmulator = 16;

        /// <summary>
        /// Returns 2 on a bad layout and 0 when input ends; errors on individual lines do not
        /// change the exit code.
        /// </summary>
        public static int Main(string[] args)
        {
            List<FadingChannelInfo> channels;
            try
            {
                // With no arguments the layout is one emulator with two SISO channels. Layout
                // throws FormatException on the first bad argument, so nothing has been registered
                // or loaded when Main exits with 2.
                channels = Layout(args.Length > 0 ? args : new[] { "2" });
            }
            catch (FormatException e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine(Usage);
                return 2;
            }

            // Published messages print straight to standard output, so they appear interleaved
            // with command replies.
            ScpiEngine engine = SetUpPlatform(Console.WriteLine);
            FadingFeatureControl feature = Load(channels);
            PrintLayout(feature);

            string line;
            // The loop ends at end of input (ReadLine returns null) or on quit/exit. Blank lines
            // and lines starting with # are skipped, so a script fed on standard input can carry
            // comments.
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                    continue;
                if (line == "quit" || line == "exit")
                    break;
                // Each command is echoed before its reply, which keeps replies paired with their
                // commands when output is redirected.
                Console.WriteLine("> " + line);
                try
                {
                    // The line is non-empty after the checks above, so reading its first character
                    // cannot fail. A ':' or '*' start marks SCPI; anything else is split on spaces
                    // and tabs into verb words.
                    if (line[0] == ':' || line[0] == '*')
                    {
                        // A null reply means the command gave no response, so only responses are
                        // printed.
                        string reply = engine.Execute(line, s_session);
                        if (reply != null)
                            Console.WriteLine(reply);
                    }
                    else
                    {
                        Verb(feature, engine, line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }
                catch (InstrumentException e)
                {
                    // Instrument errors print as a number followed by the quoted message.
                    Console.WriteLine("ERROR {0},\"{1}\"", e.ErrorNumber, e.Message);
                }
                catch (Exception e)
                {
                    // Any other exception prints with each inner message appended in order; a
                    // chain a→b→c prints as "ERROR: a (b) (c)".
                    var text = new System.Text.StringBuilder("ERROR: " + e.Message);
                    for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                        text.Append(" (" + inner.Message + ")");
                    Console.WriteLine(text);
                }
            }
            // Every line's exceptions are caught inside the loop, so this is reached after quit or
            // end of input even if earlier lines failed.
            feature.Dispose();
            return 0;
        }

        /// <summary>The platform's services that the feature asks for; published messages go to <paramref name="print"/>.</summary>
        public static ScpiEngine SetUpPlatform(Action<string> print)
        {
            var engine = new ScpiEngine();
            ServiceProvider.AddService(typeof(ScpiEngine), engine);
            ServiceProvider.AddService(typeof(ILicenseManager), new LicenseManager("N5106A"));
            var publisher = new MessagePublisher();
            // The type argument is cast to WelvoTixMessageType so the line shows that enum's name;
            // the format is MESSAGE [type] message: internal message.
            publisher.MessagePublished += (internalMessage, type, message, id) => print(string.Format(CultureInfo.InvariantCulture,
                "MESSAGE [{0}] {1}: {2}", (Agilent.SS.Framework.WelvoTixMessageType)type, message, internalMessage));
            ServiceProvider.AddService(typeof(MessagePublisher), publisher);
            return engine;
        }

        /// <summary>Loads the feature as the platform does: start-up, the channel layout, then the configured state.</summary>
        public static FadingFeatureControl Load(IEnumerable<FadingChannelInfo> channels)
        {
            var feature = new FadingFeatureControl();
            // Startup gets the per-emulator channel limit before Initialize receives the layout.
            feature.Startup(MaxChannelsPerEmulator);
            // The layout is copied to an array; the second argument is passed as null.
            feature.Initialize(channels.ToArray(), null);
            feature.SetSystemState(SystemState.Configured);
            return feature;
        }

        /// <summary>
        /// The channels of each emulator: a device (a fading board channel) runs two channels; each emulator
        /// starts on a device of its own.
        /// </summary>
        public static List<FadingChannelInfo> Layout(params string[] emulators)
        {
            var channels = new List<FadingChannelInfo>();
            int device = 0;
            for (int e = 0; e < emulators.Length; e++)
            {
                // Lowercasing lets "2X2" parse like "2x2". "3" gives one part (SISO), "2x2" gives
                // two (MIMO), and "2x2x2" gives three, which is rejected below.
                string[] parts = emulators[e].ToLowerInvariant().Split('x');
                bool mimo = parts.Length == 2;
                int tx = 0, rx = 0;
                // Rejects more than one 'x', non-numeric text (an empty part included) and any
                // count below 1.
                if (parts.Length > 2 || !int.TryParse(parts[0], out tx) || tx < 1 || (mimo && (!int.TryParse(parts[1], out rx) || rx < 1)))
                    throw new FormatException("bad layout '" + emulators[e] + "'");
                // SISO: N channels, each with its own Tx and Rx. MIMO: one channel per Tx–Rx pair,
                // so 2x3 gives 6 channels.
                int count = mimo ? tx * rx : tx;
                string group = "Emulator" + (e + 1);
                for (int c = 0; c < count; c++)
                {
                    // In MIMO, channel c pairs Tx c/rx with Rx c%rx, so Tx changes slowest; for
                    // 2x3, c=4 gives E1Tx2 and E1Rx2. In SISO, channel c uses Tx c+1 and Rx c+1.
                    string txName = string.Format(CultureInfo.InvariantCulture, "E{0}Tx{1}", e + 1, (mimo ? c / rx : c) + 1);
                    string rxName = string.Format(CultureInfo.InvariantCulture, "E{0}Rx{1}", e + 1, (mimo ? c % rx : c) + 1);
                    // Both channels of a filled device get SISO_x2, and a lone last channel gets
                    // SISO_x1. For count 3: c=0 and c=1 test 1<3 and get x2; c=2 tests 3<3 and
                    // gets x1.
                    FadingNodeConfig config = (c / 2) * 2 + 1 < count ? FadingNodeConfig.SISO_x2 : FadingNodeConfig.SISO_x1;
                    // The device is this emulator's first device plus c/2, and the subchannel is
                    // c%2. ChannelIndex counts across all emulators, not within one.
                    channels.Add(new FadingChannelInfo(device + c / 2, c % 2, config, group + "Ch" + (c + 1), group, rxName, txName)
                    {
                        ChannelIndex = channels.Count,
                        IsActive = true,
                    });
                }
                // Rounds up so the next emulator starts on a fresh device. With layouts "3 2",
                // emulator 1 uses devices 0–1 and emulator 2 starts on device 2.
                device += (count + 1) / 2;
            }
            return channels;
        }

        /// <summary>
        /// Prints each emulator's summary from the feature's settings, then every channel's device
        /// placement. Paths per channel are read from the first channel, or shown as 0 for an
        /// emulator with no channels.
        /// </summary>
        private static void PrintLayout(FadingFeatureControl feature)
        {
            var emulators = feature.Application.Settings.Settings.ChannelEmulators;
            for (int e = 0; e < emulators.Length; e++)
            {
                var em = emulators[e];
                Console.WriteLine("Emulator {0}: {1} channel(s), {2} Tx x {3} Rx, {4}, {5} paths per channel",
                    e + 1, em.Channels.Length, em.AntennaConfiguration.NumberOfTxAntennas, em.AntennaConfiguration.NumberOfRxAntennas,
                    em.IsConfigurationMIMO ? "MIMO" : "SISO", em.Channels.Length > 0 ? em.Channels[0].Paths.Length : 0);
            }
            foreach (FadingChannelInfo c in feature.Channels.OfType<FadingChannelInfo>())
                Console.WriteLine("  {0}: device {1} subchannel {2} ({3}), {4} -> {5}", c.Name, c.DeviceIndex, c.Subchannel, c.Config, c.Tx, c.Rx);
            Console.WriteLine("Ready: SCPI lines start with ':' or '*'; 'help' lists the host verbs.");
        }

        /// <summary>What the platform does on play: pre-arm, the arm procedure item, the settings update, running.</summary>
        public static void Play(FadingFeatureControl feature)
        {
            // Casting the feature to the arm procedure interface exposes DownloadRequired and
            // DownloadItem.
            IWelvoTixArmProcedureItem arm = feature;
            feature.ProcessPreArm();
            // The download runs only when the arm item reports that one is needed.
            if (arm.DownloadRequired)
                arm.DownloadItem.Start();
            feature.UpdateSettings();
            feature.SetSystemState(SystemState.Running);
        }

        private static void PrintGains(FadingFeatureControl feature)
        {
            FadingChannelInfo[] channels = feature.Channels.OfType<FadingChannelInfo>().ToArray();
            // The static GetPathGain fills each channel's PathGain in place, so it must run before
            // the values are printed.
            FadingFeatureControl.GetPathGain(channels);
            foreach (FadingChannelInfo c in channels)
                Console.WriteLine("  {0}: reference gain {1:G6}, output sample rate {2:G6} Sa/s", c.Name, c.PathGain,
                    feature.GetOutputSampleRate(c.DeviceIndex, c.Subchannel));
        }

        /// <summary>What the platform shows of the output power: each channel's output RMS for an input RMS.</summary>
        private static void PrintPower(FadingFeatureControl feature, double inputRms)
        {
            FadingChannelInfo[] channels = feature.Channels.OfType<FadingChannelInfo>().ToArray();
            // PathGain is filled first, then every channel gets the same input RMS before
            // GetOutputRMSPerChannel fills OutputRms. Verb passes 1.0 when no input RMS is given.
            FadingFeatureControl.GetPathGain(channels);
            foreach (FadingChannelInfo c in channels)
                c.InputRms = inputRms;
            feature.GetOutputRMSPerChannel(channels);
            foreach (FadingChannelInfo c in channels)
                Console.WriteLine("  {0}: path gain {1:G6}, input RMS {2:G6}, output RMS {3:G6}", c.Name, c.PathGain, c.InputRms, c.OutputRms);
        }

        /// <summary>The platform's overflow-avoidance control: the feature's override in manual mode with a value, or off.</summary>
        private static void Override(FadingFeatureControl feature, string[] words)
        {
            IOverflowAvoidanceControl control = feature;
            // Only the first override the feature offers is shown or changed.
            OverflowAvoidanceManualOverride scale = control.OverflowAvoidanceManualOverrides.FirstOrDefault();
            if (scale == null)
            {
                Console.WriteLine("no overflow-avoidance override offered");
                return;
            }
            // A bare "override" prints the current state without changing it.
            if (words.Length > 1)
            {
                // Any word other than "manual" (for example "off") turns the override off.
                bool manual = words[1].ToLowerInvariant() == "manual";
                // "manual" with no value keeps the previous manual value. A malformed number
                // throws, and Main reports the error.
                if (manual && words.Length > 2)
                    scale.ManualValue = double.Parse(words[2], CultureInfo.InvariantCulture);
                scale.Mode = manual ? ManualOverrideMode.ManualOverride : ManualOverrideMode.Off;
            }
            Console.WriteLine("{0} override: mode {1}, manual value {2:G6}, automatic value {3:G6}", scale.Name, scale.Mode, scale.ManualValue, scale.GetAutoValue());
        }

        private static void Verb(FadingFeatureControl feature, ScpiEngine engine, string[] words)
        {
            // Main never sends an empty line here and RemoveEmptyEntries drops blanks, so words[0]
            // always exists. A verb given without its argument throws on words[1], and Main's
            // handler prints the error.
            switch (words[0].ToLowerInvariant())
            {
                case "help":
                    Console.WriteLine("host verbs: commands [all] | play | stop | save FILE | recall FILE | copy N | paste N... | preset |");
                    Console.WriteLine("            power [INPUT_RMS] | rates | latency | override off|manual [VALUE] | quit");
                    break;
                case "save":
                    using (FileStream file = File.Create(words[1]))
                        feature.Application.Save(file, new BinaryFormatter());
                    Console.WriteLine("saved to " + words[1]);
                    break;
                case "recall":
                    using (FileStream file = File.OpenRead(words[1]))
                        feature.Application.Recall(file, new BinaryFormatter { Binder = new SettingsBinder() });
                    Console.WriteLine("recalled " + words[1]);
                    break;
                case "copy":
                    // Channels are numbered from 1 at the prompt and from 0 inside the feature, so
                    // "copy 1" copies index 0.
                    feature.Application.Copy(int.Parse(words[1], CultureInfo.InvariantCulture) - 1);
                    Console.WriteLine("copied channel " + words[1]);
                    break;
                case "paste":
                    // Accepts several targets: "paste 2 3" passes indices 1 and 2. With no
                    // targets, an empty array is passed.
                    feature.Application.Paste(words.Skip(1).Select(w => int.Parse(w, CultureInfo.InvariantCulture) - 1).ToArray());
                    Console.WriteLine("pasted onto channel(s) " + string.Join(", ", words.Skip(1)));
                    break;
                case "preset":
                    feature.Application.Reset();
                    Console.WriteLine("preset");
                    break;
                case "power":
                    PrintPower(feature, words.Length > 1 ? double.Parse(words[1], CultureInfo.InvariantCulture) : 1.0);
                    break;
                case "rates":
                    foreach (FadingChannelInfo c in feature.Channels.OfType<FadingChannelInfo>())
                        Console.WriteLine("  {0}: input {1:G6} Sa/s, output {2:G6} Sa/s, fader bandwidth {3:G6} Hz", c.Name,
                            feature.GetInputSampleRate(c.DeviceIndex, c.Subchannel), feature.GetOutputSampleRate(c.DeviceIndex, c.Subchannel),
                            feature.GetFaderBandwidth(c.DeviceIndex));
                    break;
                case "latency":
                    Action<Guid, object> show = (id, argument) => Console.WriteLine("  event {0}: {1}", id, argument);
                    // The event handler is attached only for the calibration. It is removed in
                    // finally even if a step throws, so later commands' events are not printed.
                    EventManager.EventFired += show;
                    try
                    {
                        Console.WriteLine("latency calibration needed: " + feature.SetupForLatencyCal());
                        feature.RunLatencyCal();
                        feature.EndLatencyCal();
                    }
                    finally
                    {
                        EventManager.EventFired -= show;
                    }
                    break;
                case "override":
                    Override(feature, words);
                    break;
                case "play":
                    Play(feature);
                    // Reference gains and output rates are printed right after the feature enters
                    // Running.
                    PrintGains(feature);
                    break;
                case "stop":
                    // Returns the feature to Configured without undoing any of the play steps.
                    feature.SetSystemState(SystemState.Configured);
                    Console.WriteLine("stopped");
                    break;
                case "commands":
                    // "commands all" passes true; any other second word, or none, lists the
                    // default set.
                    foreach (string command in engine.ListCommands(words.Length > 1 && words[1] == "all"))
                        Console.WriteLine(command);
                    break;
                default:
                    Console.WriteLine("ERROR: unknown verb '{0}' (help lists them)", words[0]);
                    break;
            }
        }

        /// <summary>
        /// Lets a recalled file name only the types that saved settings hold (the feature's and the platform's, and
        /// arrays of them or of numbers): the binary formatter would otherwise create any type that a file names.
        /// </summary>
        private sealed class SettingsBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve, and that case is
                // rejected below.
                Type type = Type.GetType(typeName + ", " + assemblyName), element = type;
                // Array types are unwrapped to their element type, so double[][] is checked as
                // double, which is primitive and allowed.
                while (element != null && element.HasElementType)
                    element = element.GetElementType();
                // Allowed element types are primitives, types from the feature's assembly and
                // types from ComplexSetting's assembly; any other type throws
                // SerializationException.
                if (element == null || !(element.IsPrimitive || element.Assembly == typeof(FadingFeatureControl).Assembly
                                         || element.Assembly == typeof(ComplexSetting).Assembly))
                    throw new System.Runtime.Serialization.SerializationException("A settings file holds no " + typeName + ".");
                return type;
            }
        }
    }
}
