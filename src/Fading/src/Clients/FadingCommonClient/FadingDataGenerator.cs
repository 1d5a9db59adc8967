/*
 * Converts fading channel settings into fixed-layout marshaled structures and sends them over the
 * client port to a signal-processing device. It also seeds the noise generator registers, runs the
 * enable and disable handshakes, and can stream diagnostic captures to binary files. Initialize
 * must come first: it supplies the emulator and channel index pairs that define each logical
 * channel, and every later method reads them. ApplyFadingSettings validates path counts, then
 * either seeds and reconfigures (system stopped) or brackets the writes in a parameter update
 * (system running). It then writes the birth-death, high-speed-train, static and dynamic path
 * settings and the dynamic fading tables. The preallocated settings arrays and payload buffers are
 * reused on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RAPID_Framework;
using Agilent.WelvoTix.Apps.Fading.Common;
using Agilent.WelvoTix.Platform.Common;
using Agilent.WelvoTix.Platform.Common.Properties;
using Agilent.WelvoTix.Platform.DeviceDrivers;
using Agilent.WelvoTix.Platform.Hardware;
using Agilent.SS.Hardware.Component;

namespace Agilent.WelvoTix.Apps.Fading.Hardware
{
	internal sealed partial class FadingDataGenerator : Client, IFadingDataGenerator
	{
		#region Compile-time Defines
		public readonly String ClientName = "FadingDataGenerator";
		public readonly String ClientVersion = "2.2.0";
		public readonly String ClientDate = "21-Oct-2014";
		#endregion Compile-time Defines

		#region Constants
		/// <summary>
		/// Equals 1/3.6, so 36 km/h becomes 10 m/s; ApplyFadingSettings uses it to rescale each
		/// path's VehicleSpeed.
		/// </summary>
		private const Double KmphToMps = 0.2777777777777778;
		private const Double f1 = 20000.0;
		/// <summary>
		/// Period of f1, 50 microseconds; passed as a time step to the static and dynamic path
		/// Apply calls.
		/// </summary>
		private const Double t1 = 1.0 / f1;
		private const Double fout = 160000.0;
		/// <summary>
		/// Period of fout, 6.25 microseconds; passed to the static, birth-death and
		/// high-speed-train Apply calls.
		/// </summary>
		private const Double tout = 1.0 / fout;
		internal const Double OutputSampleRate = fout;
		/// <summary>
		/// Sizes the static and dynamic path arrays; ApplyFadingSettings rejects an engine path
		/// count above it.
		/// </summary>
		internal const Int32 MAX_PATHS = 48;
		/// <summary>
		/// Sizes the birth-death and high-speed-train arrays and bounds the loop that clears unused
		/// dynamic fading tables.
		/// </summary>
		internal const Int32 MAX_CHANNELS = 2;
		/// <summary>
		/// Modes passed to SetDiagnosticCaptureMode; capture is always switched back to OFF after
		/// each capture routine.
		/// </summary>
		internal const Int32 DIAGNOSTIC_CAPTURE_OFF = 0;
		internal const Int32 DIAGNOSTIC_CAPTURE_NORMAL = 1;
		internal const Int32 DIAGNOSTIC_CAPTURE_COEFFS_ONLY = 2;
		internal const Int32 DIAGNOSTIC_CAPTURE_NOISE = 3;
		#endregion Constants

		#region Fields
		/// <summary>
		/// Seed register bitfields taken from the register map; written only when settings are
		/// applied to a stopped system.
		/// </summary>
		private readonly Bitfield CWGN_SEED_L;
		private readonly Bitfield CWGN_SEED_M;
		private readonly Bitfield CWGN_SEED_H;
		/// <summary>
		/// Word buffers that receive marshaled bytes; each is sized to the structure byte count
		/// divided by 4.
		/// </summary>
		private readonly Int32[] staticPathSettingsPayloadBuffer;
		private readonly Int32[] dynamicPathSettingsArrayPayloadBuffer;
		private readonly Int32[] birthDeathSettingsArrayPayloadBuffer;
		private readonly Int32[] highSpeedTrainSettingsArrayPayloadBuffer;
		private readonly StaticPathSettings[] staticPathSettingsArray;
		/// <summary>
		/// One opaque state slot per global path index, passed by ref to StaticPathSettings.Apply
		/// and ApplyDefaults so it persists between applies.
		/// </summary>
		private readonly Object[] staticPathSettingsNonMarshaledStates;
		private readonly DynamicPathSettings[] dynamicPathSettingsArray;
		private readonly BirthDeathSettings[] birthDeathSettingsArray;
		private readonly HighSpeedTrainSettings[] highSpeedTrainSettingsArray;
		/// <summary>
		/// Kept from the last ApplyFadingSettings call so the path-setting helpers can read it.
		/// </summary>
		private Double delaySampleRate;
		private FadingNodeConfig fadingNodeConfig;
		/// <summary>
		/// Parallel to channelIndices: entry i gives the emulator that logical channel i comes
		/// from.
		/// </summary>
		private Int32[] emulatorIndices;
		private Int32[] channelIndices;
		/// <summary>
		/// Layout fixed by the last apply on a stopped system; while running, new settings must fit
		/// within it.
		/// </summary>
		private Int32 pathsPerLogicalChannel;
		private Int32 logicalChannelsCount;
		private readonly Byte[] diagnosticCaptureBuffer = new Byte[4096];
		#endregion Fields

		#region Constructors and Destructors

		/// <summary>
		/// Reads the three seed bitfields and checks that the port is not in byte-addressing mode,
		/// since every payload here is built as 32-bit words. It preallocates one settings object
		/// per path or channel slot. Each payload buffer gets one Int32 per 4 marshaled bytes; for
		/// example, a 40-byte structure gives a 10-word buffer. Each size is asserted to be a
		/// multiple of 4 so that the shift by 2 loses no bytes.
		/// </summary>
		public FadingDataGenerator(TigerSharc tigerSharc, IDictionary<String, Bitfield> sxRegisterMap)
			: base(tigerSharc.Port)
		{
			CWGN_SEED_L = sxRegisterMap["CWGN_SEED_L"];
			CWGN_SEED_M = sxRegisterMap["CWGN_SEED_M"];
			CWGN_SEED_H = sxRegisterMap["CWGN_SEED_H"];

			AssertIsFalse(GetByteAddressingMode(), "Not expecting TigerSHARC to be using byte-addressing mode.");

			StaticPathSettings[] staticPathSettingsArray = new StaticPathSettings[MAX_PATHS];

			for (Int32 i = 0; i < staticPathSettingsArray.Length; i++)
			{
				staticPathSettingsArray[i] = new StaticPathSettings();
			}

			this.staticPathSettingsArray = staticPathSettingsArray;
			this.staticPathSettingsNonMarshaledStates = new Object[MAX_PATHS];

			var staticPathSettingsSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StaticPathSettings));
			// A non-zero result of the & 3 test means the byte size has a remainder modulo 4.
			AssertAreEqual(0, staticPathSettingsSize & 3, "Expected size of StaticPathSettings to be an integer multiple of 4 bytes.");
			this.staticPathSettingsPayloadBuffer = new Int32[staticPathSettingsSize >> 2];

			DynamicPathSettings[] dynamicPathSettingsArray = new DynamicPathSettings[MAX_PATHS];

			for (Int32 i = 0; i < dynamicPathSettingsArray.Length; i++)
			{
				dynamicPathSettingsArray[i] = new DynamicPathSettings();
			}

			this.dynamicPathSettingsArray = dynamicPathSettingsArray;

			// Only the total for all MAX_PATHS entries must be a multiple of 4, because the whole
			// array is marshaled as one block.
			var dynamicPathSettingsArraySize = MAX_PATHS * System.Runtime.InteropServices.Marshal.SizeOf(typeof(DynamicPathSettings));
			AssertAreEqual(0, dynamicPathSettingsArraySize & 3, "Expected size of DynamicPathSettings to be an integer multiple of 4 bytes.");
			this.dynamicPathSettingsArrayPayloadBuffer = new Int32[dynamicPathSettingsArraySize >> 2];

			BirthDeathSettings[] birthDeathSettingsArray = new BirthDeathSettings[MAX_CHANNELS];

			for (Int32 i = 0; i < birthDeathSettingsArray.Length; i++)
			{
				birthDeathSettingsArray[i] = new BirthDeathSettings();
			}

			this.birthDeathSettingsArray = birthDeathSettingsArray;

			var birthDeathSettingsArraySize = MAX_CHANNELS * System.Runtime.InteropServices.Marshal.SizeOf(typeof(BirthDeathSettings));
			AssertAreEqual(0, birthDeathSettingsArraySize & 3, "Expected size of BirthDeathSettings to be an integer multiple of 4 bytes.");
			this.birthDeathSettingsArrayPayloadBuffer = new Int32[birthDeathSettingsArraySize >> 2];

			HighSpeedTrainSettings[] highSpeedTrainSettingsArray = new HighSpeedTrainSettings[MAX_CHANNELS];

			for (Int32 i = 0; i < highSpeedTrainSettingsArray.Length; i++)
			{
				highSpeedTrainSettingsArray[i] = new HighSpeedTrainSettings();
			}

			this.highSpeedTrainSettingsArray = highSpeedTrainSettingsArray;

			var highSpeedTrainSettingsArraySize = MAX_CHANNELS * System.Runtime.InteropServices.Marshal.SizeOf(typeof(HighSpeedTrainSettings));
			AssertAreEqual(0, highSpeedTrainSettingsArraySize & 3, "Expected size of HighSpeedTrainSettings to be an integer multiple of 4 bytes.");
			this.highSpeedTrainSettingsArrayPayloadBuffer = new Int32[highSpeedTrainSettingsArraySize >> 2];
		}

		/// <summary>
		/// Runs the same setup as the other constructor, using the port of a realtime DSP
		/// component.
		/// </summary>
		public FadingDataGenerator(RealtimeDspComponentBase rtDsp, IDictionary<String, Bitfield> sxRegisterMap)
			: base(rtDsp.Port)
		{
			CWGN_SEED_L = sxRegisterMap["CWGN_SEED_L"];
			CWGN_SEED_M = sxRegisterMap["CWGN_SEED_M"];
			CWGN_SEED_H = sxRegisterMap["CWGN_SEED_H"];

			AssertIsFalse(GetByteAddressingMode(), "Not expecting TigerSHARC to be using byte-addressing mode.");

			StaticPathSettings[] staticPathSettingsArray = new StaticPathSettings[MAX_PATHS];

			for (Int32 i = 0; i < staticPathSettingsArray.Length; i++)
			{
				staticPathSettingsArray[i] = new StaticPathSettings();
			}

			this.staticPathSettingsArray = staticPathSettingsArray;
			this.staticPathSettingsNonMarshaledStates = new Object[MAX_PATHS];

			var staticPathSettingsSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(StaticPathSettings));
			AssertAreEqual(0, staticPathSettingsSize & 3, "Expected size of StaticPathSettings to be an integer multiple of 4 bytes.");
			this.staticPathSettingsPayloadBuffer = new Int32[staticPathSettingsSize >> 2];

			DynamicPathSettings[] dynamicPathSettingsArray = new DynamicPathSettings[MAX_PATHS];

			for (Int32 i = 0; i < dynamicPathSettingsArray.Length; i++)
			{
				dynamicPathSettingsArray[i] = new DynamicPathSettings();
			}

			this.dynamicPathSettingsArray = dynamicPathSettingsArray;

			var dynamicPathSettingsArraySize = MAX_PATHS * System.Runtime.InteropServices.Marshal.SizeOf(typeof(DynamicPathSettings));
			AssertAreEqual(0, dynamicPathSettingsArraySize & 3, "Expected size of DynamicPathSettings to be an integer multiple of 4 bytes.");
			this.dynamicPathSettingsArrayPayloadBuffer = new Int32[dynamicPathSettingsArraySize >> 2];

			BirthDeathSettings[] birthDeathSettingsArray = new BirthDeathSettings[MAX_CHANNELS];

			for (Int32 i = 0; i < birthDeathSettingsArray.Length; i++)
			{
				birthDeathSettingsArray[i] = new BirthDeathSettings();
			}

			this.birthDeathSettingsArray = birthDeathSettingsArray;

			var birthDeathSettingsArraySize = MAX_CHANNELS * System.Runtime.InteropServices.Marshal.SizeOf(typeof(BirthDeathSettings));
			AssertAreEqual(0, birthDeathSettingsArraySize & 3, "Expected size of BirthDeathSettings to be an integer multiple of 4 bytes.");
			this.birthDeathSettingsArrayPayloadBuffer = new Int32[birthDeathSettingsArraySize >> 2];

			HighSpeedTrainSettings[] highSpeedTrainSettingsArray = new HighSpeedTrainSettings[MAX_CHANNELS];

			for (Int32 i = 0; i < highSpeedTrainSettingsArray.Length; i++)
			{
				highSpeedTrainSettingsArray[i] = new HighSpeedTrainSettings();
			}

			this.highSpeedTrainSettingsArray = highSpeedTrainSettingsArray;

			var highSpeedTrainSettingsArraySize = MAX_CHANNELS * System.Runtime.InteropServices.Marshal.SizeOf(typeof(HighSpeedTrainSettings));
			AssertAreEqual(0, highSpeedTrainSettingsArraySize & 3, "Expected size of HighSpeedTrainSettings to be an integer multiple of 4 bytes.");
			this.highSpeedTrainSettingsArrayPayloadBuffer = new Int32[highSpeedTrainSettingsArraySize >> 2];
		}
		#endregion    // Constructors and Destructors

		#region User Methods

		/// <summary>
		/// Stores the arrays by reference. channelIndices.Length sets the logical channel count,
		/// and emulatorIndices must have at least that many entries because both arrays are read at
		/// the same i.
		/// </summary>
		public void Initialize(FadingNodeConfig fadingNodeConfig, int[] emulatorIndices, int[] channelIndices)
		{
			this.fadingNodeConfig = fadingNodeConfig;
			this.emulatorIndices = emulatorIndices;
			this.channelIndices = channelIndices;
		}

		/// <summary>
		/// Polls up to 75 times at 20 ms intervals (about 1.5 s). It enables once the device
		/// reports idle and returns at once if the device is already enabled. If neither happens in
		/// time, it throws through AssertFail.
		/// </summary>
		public void Enable()
		{
			const int TRIES = 75;
			const int DURATION = 20;

			for (int i = 0; i < TRIES; i++)
			{
				if (IsIdling())
				{
					SetEnabled(true);
					return;
				}
				else if (GetEnabled())
				{
					// Already enabled.
					return;
				}

				// Not currently idling: try again in a short while.
				System.Threading.Thread.Sleep(DURATION);
			}

			AssertFail("FadingDataGenerator in unknown state. Aborting Idling->Enabled state transition.");
		}

		/// <summary>
		/// Clears the enable, waits 10 ms, then polls for idle up to 75 times at 20 ms. It returns
		/// silently even if idle is never seen.
		/// </summary>
		public void Disable()
		{
			SetEnabled(false);
			System.Threading.Thread.Sleep(10);

			const int TRIES = 75;
			const int DURATION = 20;

			for (int i = 0; i < TRIES; i++)
			{
				if (IsIdling())
				{
					return;
				}
				// Not yet idle: try again in a short while.
				System.Threading.Thread.Sleep(DURATION);
			}
		}

		#region Internal Methods

		/// <summary>
		/// Throws a WelvoTixMessage with error code UnknownError, so this never returns normally;
		/// the Assert helpers below rely on that.
		/// </summary>
		internal static void AssertFail(string message)
		{
			throw new Agilent.WelvoTix.Platform.Common.WelvoTixMessage(
				Agilent.WelvoTix.Platform.Common.Properties.CommonCustomErrors.UnknownError,
				message,
				Agilent.WelvoTix.Platform.Common.MessageType.Error);
		}

		/// <summary>
		/// Same as the single-message overload, but builds the text with string.Format, so the
		/// placeholders in format must match args.
		/// </summary>
		internal static void AssertFail(string format, params object[] args)
		{
			throw new Agilent.WelvoTix.Platform.Common.WelvoTixMessage(
				Agilent.WelvoTix.Platform.Common.Properties.CommonCustomErrors.UnknownError,
				string.Format(format, args),
				Agilent.WelvoTix.Platform.Common.MessageType.Error);
		}

		internal static void AssertIsTrue(bool condition, string message)
		{
			if (!condition)
			{
				AssertFail(message);
			}
		}

		internal static void AssertIsFalse(bool condition, string message)
		{
			if (condition)
			{
				AssertFail(message);
			}
		}

		/// <summary>
		/// The message is the only text thrown; the compared values are not added to it.
		/// </summary>
		internal static void AssertAreEqual(int expected, int actual, string message)
		{
			if (actual != expected)
			{
				AssertFail(message);
			}
		}

		/// <summary>
		/// Calls to this method are removed in non-DEBUG builds by the Conditional attribute. By
		/// reflection it finds methods named GetSizeOf plus the type name, and GetOffsetOf plus
		/// type and field name. Their results are in 4-byte units, so each is multiplied by 4
		/// before being compared with the marshaler's byte size and field offsets. A missing method
		/// makes GetMethod return null, and the Invoke call then throws.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		void AssertIdenticalLayouts(System.Type t)
		{
			System.String tName = t.Name;
			System.Type devSideStructAccessorsType = this.GetType();
			Int32 sizeInBytes = System.Runtime.InteropServices.Marshal.SizeOf(t);
			Int32 sizeFromDevSideInQuadBytes = (Int32)devSideStructAccessorsType.GetMethod("GetSizeOf" + tName).Invoke(this, null);
			AssertAreEqual(sizeInBytes, sizeFromDevSideInQuadBytes * 4, string.Format("Assertion failed for {0} sizeof comparison.", tName));

			foreach (var f in t.GetFields())
			{
				String name = f.Name;
				Int32 offsetFromDevSideInQuadBytes = (Int32)devSideStructAccessorsType.GetMethod("GetOffsetOf" + tName + name).Invoke(this, null);
				Int32 expectedOffset = System.Runtime.InteropServices.Marshal.OffsetOf(t, name).ToInt32();
				Int32 offsetFromDevSideInBytes = offsetFromDevSideInQuadBytes * 4;
				AssertAreEqual(expectedOffset, offsetFromDevSideInBytes, string.Format("Assertion failed for {0}.{1} offsetof comparison.", tName, name));
			}
		}

		/// <summary>
		/// fadingEnginePathsCount is split evenly across the logical channels. While the system is
		/// stopped, the seeds are written and the device is reconfigured for the new layout. While
		/// it runs, the layout must stay within the stored one. Setting writes and table downloads
		/// follow. Path speeds are converted in place on the caller's path objects.
		/// </summary>
		public void ApplyFadingSettings(FadingSettings fadingSettings, Double delaySampleRate, Int32 fadingEnginePathsCount)
		{
			if (fadingEnginePathsCount > MAX_PATHS)
			{
				AssertFail("Number of paths '{0}' exceeds the maximum of '{1}' per Fading Data Generator.",
					fadingEnginePathsCount, MAX_PATHS);
			}

			var channelEmulatorsSet = fadingSettings.ChannelEmulators;

			// Pre-process settings.
			Int32 logicalChannelsCount = this.channelIndices.Length;
			FadingChannelSettings[] channels = new FadingChannelSettings[logicalChannelsCount];
			// Integer division: 48 paths over 2 channels gives 24 per channel, and 47 gives 23. An
			// empty channelIndices makes this divide by zero.
			Int32 maxPathsWithinLogicalChannel = fadingEnginePathsCount / channels.Length;

			for (Int32 i = 0; i < channels.Length; ++i)
			{
				Int32 emuInd = this.emulatorIndices[i];
				FadingChannelEmulatorSettings cem = channelEmulatorsSet[emuInd];

				Int32 chanInd = this.channelIndices[i];
				FadingChannelSettings channel = cem.Channels[chanInd];
				channels[i] = channel;

				FadingPathSettings[] paths = channel.Paths;
				if (paths.Length > maxPathsWithinLogicalChannel)
				{
					AssertFail("Number of paths '{0}' exceeds the maximum of '{1}' per channel.",
						paths.Length, maxPathsWithinLogicalChannel);
				}
			}

			this.delaySampleRate = delaySampleRate;

			// Seeds and layout can change only while the system is stopped.
			if (!fadingSettings.SystemIsRunning)
			{
				Int32 channelEmulatorInd = this.emulatorIndices[0];
				// A single seed set is written, so every logical channel must come from the same
				// emulator.
				for (Int32 i = 1; i < this.emulatorIndices.Length; ++i)
				{
					AssertAreEqual(channelEmulatorInd, emulatorIndices[i],
						"2x1 sub-matrix of Multi-user MIMO configuration not currently supported.");
				}

				FadingChannelEmulatorSettings channelEmulator = channelEmulatorsSet[channelEmulatorInd];
				UInt32 seed0 = channelEmulator.Seed0;
				UInt32 seed1 = channelEmulator.Seed1;
				// Only the low 25 bits of Seed2 are kept, and the high register then gets bit 25
				// set. For example, Seed2 0xFFFFFFFF is masked to 0x01FFFFFF and written as
				// 0x03FFFFFF. The all-zero check uses the masked values, so a Seed2 of 0x02000000
				// with zero Seed0 and Seed1 is rejected.
				UInt32 seed2 = channelEmulator.Seed2 & 0x01ffffff;

				if (seed0 == 0 && seed1 == 0 && seed2 == 0)
				{
					AssertFail("Invalid seed value, 0x00000000000000000000000.");
				}

				CWGN_SEED_L.Value = seed0;
				CWGN_SEED_M.Value = seed1;
				CWGN_SEED_H.Value = seed2 | 0x02000000;

				// Stores the layout that later applies on a running system are checked against.
				this.pathsPerLogicalChannel = maxPathsWithinLogicalChannel;
				this.logicalChannelsCount = channels.Length;
				Reconfigure(this.pathsPerLogicalChannel, this.logicalChannelsCount);
			}
			else
			{
				// Opens the parameter-update bracket that EndParameterUpdate closes, either at the
				// end of this method or on an abort during a table download.
				BeginParameterUpdate();

				if (this.pathsPerLogicalChannel < maxPathsWithinLogicalChannel)
				{
					AssertFail("Cannot enable additional paths while fader is enabled.");
				}
				else
				{
					for (Int32 i = 0; i < channels.Length; i++)
					{
						if (this.pathsPerLogicalChannel < channels[i].Paths.Length)
						{
							AssertFail("Cannot enable additional paths while fader is enabled.");
						}
					}
				}

				if (this.logicalChannelsCount != channels.Length)
				{
					AssertFail("Cannot change logical channel count while fader is enabled.");
				}
			}

			// These two calls run before the speed conversion below, so they receive VehicleSpeed
			// exactly as the caller passed it.
			SetBirthDeathParameters(channels);
			SetHighSpeedTrainParameters(channels);

			// Unit conversion.
			for (Int32 i = 0; i < channels.Length; i++)
			{
				foreach (var path in channels[i].Paths)
				{
					// In-place conversion, for example 120 km/h to about 33.3 m/s; the static and
					// dynamic path settings below read the converted value.
					path.VehicleSpeed *= KmphToMps;
				}
			}

			// Static settings are sent one path at a time. Dynamic settings for the first
			// fadingEnginePathsCount global slots are marshaled into one buffer and sent in a
			// single write.
			DownloadStaticPathSettings(fadingSettings);
			SetDynamicPathSettings(channels, this.dynamicPathSettingsArray);
			MarshalStructuresToArray(
				this.dynamicPathSettingsArray,
				0,
				this.dynamicPathSettingsArrayPayloadBuffer,
				0,
				fadingEnginePathsCount,
				false);
			SetDynamicPathSettings(this.dynamicPathSettingsArrayPayloadBuffer, 0, fadingEnginePathsCount);

			for (Int32 ch = 0; ch < channels.Length; ch++)
			{
				FadingChannelSettings channel = channels[ch];
				FadingPathSettings[] paths = channel.Paths;
				Boolean enableDynamicFading = channel.DynamicFadingEnabled;
				Boolean dynamicFadingTableOutOfDate = channel.DynamicFadingTableOutOfDate;
				// Cases: dynamic fading disabled clears the table; enabled and out of date clears
				// it and downloads it again; enabled and current leaves it untouched.
				Boolean downloadDynamicFadingTable = enableDynamicFading && dynamicFadingTableOutOfDate;

				if (!enableDynamicFading || dynamicFadingTableOutOfDate)
				{
					ClearDynamicFadingTable(ch);
				}

				if (downloadDynamicFadingTable)
				{
					BeginDynamicFadingDownload(ch, paths.Length);
					var dpwm = new DynamicPathSettings[paths.Length];

					for (Int32 i = 0; i < dpwm.Length; i++)
					{
						dpwm[i] = new DynamicPathSettings();
					}

					// One row's payload: paths.Length dynamic structures expressed as 32-bit
					// words.
					var workBuffer = new Int32[(dpwm.Length * System.Runtime.InteropServices.Marshal.SizeOf(typeof(DynamicPathSettings))) >> 2];

					// A one-channel array makes SetDynamicPathSettings place this channel's paths
					// at indices 0, 1, 2, and so on, which matches dpwm's length, so no default
					// entries are written.
					var dummyChannel = new FadingChannelSettings[] { channel };
					DynamicFadingTable dft = channel.DynamicFadingTable;
					// With no table, the download is still begun but no rows are added.
					var dwellTimes = (dft != null)
						? dft.GetDwellTimes()
						: new Double[0];

					for (Int32 i = 0; i < dwellTimes.Length; i++)
					{
						// An abort is checked before each row. Returning here skips the remaining
						// tables and the diagnostic capture, and closes the update bracket only
						// when the system is running.
						if (fadingSettings.ShouldAbortApply)
						{
							if (fadingSettings.SystemIsRunning)
							{
								EndParameterUpdate();
							}
							return;
						}
						dft.ApplyRowToPathSettings(i, paths);
						SetDynamicPathSettings(dummyChannel, dpwm);
						MarshalStructuresToArray(dpwm, 0, workBuffer, 0, dpwm.Length, false);
						// The dwell time is scaled by 400 and truncated by the cast: 0.5 becomes
						// 200, and 0.0049 becomes 1.
						AddDynamicFadingRow(ch, (Int32)(dwellTimes[i] * 400.0), workBuffer);
					}
				}
			}

			// Clears tables for channel slots beyond the logical count; with one logical channel,
			// slot 1 is cleared.
			for (Int32 ch = channels.Length; ch < MAX_CHANNELS; ch++)
			{
				ClearDynamicFadingTable(ch);
			}

			// Diagnostic capture runs only after an apply on a stopped system; on a running system
			// the update bracket is closed instead.
			if (!fadingSettings.SystemIsRunning)
			{
				PerformDiagnosticCapture(fadingSettings, fadingEnginePathsCount);
			}
			else
			{
				EndParameterUpdate();
			}
		}

		/// <summary>
		/// Places path j of logical channel i at global index i + j × logicalChannelsCount. With 2
		/// channels, channel 0 uses 0, 2, 4 and channel 1 uses 1, 3, 5. Each path is marshaled
		/// alone into the one-structure buffer and written at its own index.
		/// </summary>
		void DownloadStaticPathSettings(FadingSettings fadingSettings)
		{
			Int32 index = 0;
			var staticPathSettingsArray = this.staticPathSettingsArray;
			var channelIndices = this.channelIndices;
			var emulatorIndices = this.emulatorIndices;
			Int32 logicalChannelsCount = channelIndices.Length;
			var channelEmulators = fadingSettings.ChannelEmulators;

			for (Int32 i = 0; i < channelIndices.Length; i++)
			{
				Int32 emuInd = emulatorIndices[i];
				FadingChannelEmulatorSettings cem = channelEmulators[emuInd];

				Int32 chanInd = channelIndices[i];
				FadingChannelSettings channel = cem.Channels[chanInd];
				FadingPathSettings[] paths = channel.Paths;
				index = i;

				for (Int32 j = 0; j < paths.Length; j++)
				{
					StaticPathSettings staticPathSettings = staticPathSettingsArray[index];

					staticPathSettings.Apply(
						cem,
						chanInd,
						paths[j],
						t1,
						tout,
						this.delaySampleRate,
						ref this.staticPathSettingsNonMarshaledStates[index]);
					MarshalStructureToArray(staticPathSettings, this.staticPathSettingsPayloadBuffer, 0, false);
					this.SetStaticPathSettings(this.staticPathSettingsPayloadBuffer, index, 1);

					index += logicalChannelsCount;
				}
			}

			// Moves index back from one stride past the last channel's final path. With 2 channels
			// of 3 paths each, index ends at 7 and becomes 6, so slots 6 to 47 get defaults. These
			// defaults change only the host-side objects; nothing is written to the device here.
			index -= logicalChannelsCount - 1;

			for (; index < staticPathSettingsArray.Length; index++)
			{
				staticPathSettingsArray[index].ApplyDefaults(ref this.staticPathSettingsNonMarshaledStates[index]);
			}
		}

		/// <summary>
		/// Uses the same interleaved numbering as DownloadStaticPathSettings: path i of source
		/// channel c goes to dst[c + i × src.Length], using that channel's carrier frequency.
		/// Trailing slots get defaults, so every entry of dst is rewritten on each call.
		/// </summary>
		void SetDynamicPathSettings(FadingChannelSettings[] src, DynamicPathSettings[] dst)
		{
			Int32 index = 0;
			Int32 logicalChannelsCount = src.Length;

			for (Int32 c = 0; c < src.Length; c++)
			{
				var channel = src[c];
				var paths = channel.Paths;
				// Transform target path numbering from local per-channel to global path numbering.
				index = c;
				var relativeCarrierFrequency = channel.CarrierFrequency;

				for (Int32 i = 0; i < paths.Length; i++)
				{
					dst[index].Apply(paths[i], t1, this.delaySampleRate, relativeCarrierFrequency);
					index += logicalChannelsCount;
				}
			}

			// With 2 channels of 3 paths, index ends at 7 and becomes 6, and dst[6] onward are
			// defaulted.
			index -= logicalChannelsCount - 1;

			for (Int32 i = index; i < dst.Length; i++)
			{
				dst[i].ApplyDefaults();
			}
		}

		/// <summary>
		/// Raises the port timeout to 10 s for both captures. The finally block restores the
		/// original timeout and turns capture off, even when a capture throws.
		/// </summary>
		void PerformDiagnosticCapture(FadingSettings fadingSettings, Int32 fadingEnginePathsCount)
		{
			var originalTimeoutMs = timeoutMs;

			try
			{
				timeoutMs = 10000;
				RunNoiseLinkPortDiagnosticCapture(fadingSettings);
				RunPathDescriptorDiagnosticCapture(fadingSettings, fadingEnginePathsCount);
			}
			catch
			{
				throw;
			}
			finally
			{
				timeoutMs = originalTimeoutMs;
				SetDiagnosticCaptureMode(FadingDataGenerator.DIAGNOSTIC_CAPTURE_OFF);
			}
		}

		/// <summary>
		/// The file name joins 1-based emulator and channel numbers for each logical channel;
		/// emulator 0 with channels 0 and 1 gives E1C1E1C2ComplexInt32Noise.bin. The file is
		/// created or overwritten. A quadWords value of zero or less only turns capture off.
		/// </summary>
		void RunNoiseLinkPortDiagnosticCapture(FadingSettings fadingSettings)
		{
			var quadWords = fadingSettings.DiagnosticCaptureNoiseLinkPortQuadWords;
			var outputDir = fadingSettings.DiagnosticCaptureOutputDirectory;

			if (quadWords <= 0)
			{
				SetDiagnosticCaptureMode(FadingDataGenerator.DIAGNOSTIC_CAPTURE_OFF);
				return;
			}

			var fileName = "";
			for (int i = 0; i < this.channelIndices.Length; i++)
			{
				var ci = this.channelIndices[i];
				var ei = this.emulatorIndices[i];
				fileName += String.Format("E{0}C{1}", ei + 1, ci + 1);
			}
			fileName += "ComplexInt32Noise.bin";

			fileName = System.IO.Path.Combine(outputDir, fileName);
			var fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);
			var writer = new System.IO.BinaryWriter(fs);

			this.SetDiagnosticCaptureMode(FadingDataGenerator.DIAGNOSTIC_CAPTURE_NOISE);

			// The read fragment is (recordSize − 16) bytes as Int32 words, rounded down to a
			// multiple of 4. For example, 1046 bytes gives 1030 >> 2 = 257, then 256.
			var fragmentSize = this.recordSize - 16;
			fragmentSize >>= 2;
			fragmentSize &= ~0x03;
			var rxd = new Int32[fragmentSize];
			// The number of Int32 values to write: 100 quad words gives 400.
			var quads = quadWords << 2;
			while (quads > 0)
			{
				System.Threading.Thread.Sleep(1);
				this.GetNoiseLinkPortData(ref rxd);
				System.Threading.Thread.Sleep(1);

				// The last fragment may be only partly written, because the loop stops as soon as
				// the count reaches zero.
				for (Int32 i = 0; i < rxd.Length; i++)
				{
					writer.Write(rxd[i]);
					--quads;
					if (quads <= 0)
					{
						break;
					}
				}
				writer.Flush();
			}

			this.SetDiagnosticCaptureMode(FadingDataGenerator.DIAGNOSTIC_CAPTURE_OFF);

			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Opens one descriptor file and one delay file per used path, at the same interleaved
		/// global index as the path settings, named from 1-based emulator, channel and path.Index
		/// numbers. In coefficients-only mode, delay output goes to Stream.Null. A sample count of
		/// zero or less only turns capture off.
		/// </summary>
		void RunPathDescriptorDiagnosticCapture(FadingSettings fadingSettings, Int32 fadingEnginePathsCount)
		{
			var maximumCaptureSampleCount = fadingSettings.DiagnosticCaptureSampleCount;
			var outputDir = fadingSettings.DiagnosticCaptureOutputDirectory;
			var diagnosticCaptureCoeffcientsOnly = fadingSettings.DiagnosticCaptureCoeffcientsOnly;

			if (maximumCaptureSampleCount <= 0)
			{
				this.SetDiagnosticCaptureMode(FadingDataGenerator.DIAGNOSTIC_CAPTURE_OFF);
				return;
			}

			var channelEmulatorsSet = fadingSettings.ChannelEmulators;
			var logicalChannelsCount = this.channelIndices.Length;


			var sampleRatesFileNames = new String[logicalChannelsCount];
			var pathDescriptorStreamsToFile = new System.IO.BinaryWriter[fadingEnginePathsCount];
			var pathDelayStreamsToFile = new System.IO.BinaryWriter[fadingEnginePathsCount];

			#region Open capture file streams and create associated Writers.
			for (int i = 0; i < this.channelIndices.Length; i++)
			{
				var cemIndex = this.emulatorIndices[i];
				var chIndex = this.channelIndices[i];
				var channelEmulator = channelEmulatorsSet[cemIndex];
				var channelEmulatorChannels = channelEmulator.Channels;
				var channel = channelEmulatorChannels[chIndex];
				var paths = channel.Paths;

				sampleRatesFileNames[i] = String.Format("E{0}C{1}SampleRate.txt", cemIndex + 1, chIndex + 1);

				var globalPathIndex = i;
				for (Int32 j = 0; j < paths.Length; ++j)
				{
					var path = paths[j];
					var baseName = String.Format("E{0}C{1}P{2}", cemIndex + 1, chIndex + 1, path.Index + 1);
					var fileNamePathDescriptors = System.IO.Path.Combine(outputDir, baseName + ".bin");
					var fileNamePathDelay = System.IO.Path.Combine(outputDir, baseName + "Delay.bin");
					pathDescriptorStreamsToFile[globalPathIndex] = new System.IO.BinaryWriter(new System.IO.FileStream(fileNamePathDescriptors, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read));
					if (diagnosticCaptureCoeffcientsOnly)
					{
						pathDelayStreamsToFile[globalPathIndex] = new System.IO.BinaryWriter(System.IO.Stream.Null);
					}
					else
					{
						pathDelayStreamsToFile[globalPathIndex] = new System.IO.BinaryWriter(new System.IO.FileStream(fileNamePathDelay, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read));
					}

					globalPathIndex += logicalChannelsCount;
				}
			}

			// Unused paths need null-stream Writers, for convenience of processing.
			for (Int32 i = 0; i < fadingEnginePathsCount; i++)
			{
				if (pathDescriptorStreamsToFile[i] == null)
				{
					pathDescriptorStreamsToFile[i] = new System.IO.BinaryWriter(System.IO.Stream.Null);
				}
				if (pathDelayStreamsToFile[i] == null)
				{
					pathDelayStreamsToFile[i] = new System.IO.BinaryWriter(System.IO.Stream.Null);
				}
			}
			#endregion Open capture file streams and create associated Writers.

			// Each sample frame holds two floats per path, plus a delay float unless
			// coefficients-only mode is set; 48 paths in normal mode gives 144 floats.
			var fragmentSize = fadingEnginePathsCount * ((diagnosticCaptureCoeffcientsOnly) ? 2 : 3);

			this.SetDiagnosticCaptureMode(diagnosticCaptureCoeffcientsOnly ? FadingDataGenerator.DIAGNOSTIC_CAPTURE_COEFFS_ONLY : FadingDataGenerator.DIAGNOSTIC_CAPTURE_NORMAL);

			// The record length in floats: (recordSize − 16) bytes divided by 4.
			var recordSize = this.recordSize - 16;
			recordSize >>= 2;

			var rxd = new Single[recordSize];

			while (maximumCaptureSampleCount > 0)
			{
				System.Threading.Thread.Sleep(1);
				this.GetDiagnosticCaptureSamples(ref rxd);
				System.Threading.Thread.Sleep(1);

				// Demuxing coefficients and pathDelays.
				var ixRxd = 0;

				// ix marks the end of the next frame, so a frame is read only if it ends before
				// recordSize. With recordSize 300 and a frame size of 144, two frames are read
				// (288 floats) and the remaining 12 are ignored.
				for (var ix = fragmentSize; ix < recordSize; ix += fragmentSize)
				{
					for (Int32 i = 0; i < fadingEnginePathsCount; i++)
					{
						var rxdPath = rxd[ixRxd++];
						var coefficientI = rxd[ixRxd++];
						pathDescriptorStreamsToFile[i].Write(rxdPath);
						pathDescriptorStreamsToFile[i].Write(coefficientI);

						if (!diagnosticCaptureCoeffcientsOnly)
						{
							var pathDelay = rxd[ixRxd++];
							pathDelayStreamsToFile[i].Write(pathDelay);
						}
					}

					// Each frame counts as one sample toward DiagnosticCaptureSampleCount, so
					// capture can stop part way through a record.
					--maximumCaptureSampleCount;

					if (maximumCaptureSampleCount <= 0)
					{
						break;
					}
				}
			}

			this.SetDiagnosticCaptureMode(FadingDataGenerator.DIAGNOSTIC_CAPTURE_OFF);

			// Closes every writer, including the null-stream ones, after capture is turned off.
			for (Int32 i = 0; i < fadingEnginePathsCount; i++)
			{
				pathDescriptorStreamsToFile[i].Close();
				pathDelayStreamsToFile[i].Close();
			}
		}

		/// <summary>
		/// Fills one structure per logical channel using the output period, gives the remaining
		/// MAX_CHANNELS slots defaults, then marshals and writes the whole block from slot 0, so
		/// unused slots are also sent.
		/// </summary>
		void SetBirthDeathParameters(FadingChannelSettings[] channels)
		{
			for (Int32 i = 0; i < channels.Length; i++)
			{
				this.birthDeathSettingsArray[i].Apply(channels[i], tout, this.delaySampleRate);
			}

			for (Int32 i = channels.Length; i < this.birthDeathSettingsArray.Length; i++)
			{
				this.birthDeathSettingsArray[i].ApplyDefaults();
			}

			MarshalStructuresToArray(
				this.birthDeathSettingsArray,
				0,
				this.birthDeathSettingsArrayPayloadBuffer,
				0,
				this.birthDeathSettingsArray.Length,
				false);

			this.WriteBirthDeathSettings(0, this.birthDeathSettingsArray.Length, this.birthDeathSettingsArrayPayloadBuffer);
		}

		/// <summary>
		/// Same pattern as SetBirthDeathParameters. It runs before the km/h to m/s conversion, so
		/// Apply sees the caller's original speeds.
		/// </summary>
		void SetHighSpeedTrainParameters(FadingChannelSettings[] channels)
		{
			for (Int32 i = 0; i < channels.Length; i++)
			{
				this.highSpeedTrainSettingsArray[i].Apply(channels[i], tout);
			}

			for (Int32 i = channels.Length; i < this.highSpeedTrainSettingsArray.Length; i++)
			{
				this.highSpeedTrainSettingsArray[i].ApplyDefaults();
			}

			MarshalStructuresToArray(
				this.highSpeedTrainSettingsArray,
				0,
				this.highSpeedTrainSettingsArrayPayloadBuffer,
				0,
				this.highSpeedTrainSettingsArray.Length,
				false);

			this.WriteHighSpeedTrainSettings(0, this.highSpeedTrainSettingsArray.Length, this.highSpeedTrainSettingsArrayPayloadBuffer);
		}

		/// <summary>
		/// Convenience overload that passes false for fDeleteOld.
		/// </summary>
		public static void MarshalStructureToArray<TSrc, TDst>(TSrc o, TDst[] destinationArray, int destinationIndex) where TDst : struct
		{
			MarshalStructureToArray<TSrc, TDst>(o, destinationArray, destinationIndex, false);
		}

		/// <summary>
		/// Pins the destination so the garbage collector cannot move it while StructureToPtr writes
		/// through a raw address. The structure goes at byte offset destinationIndex × element
		/// size. The space check is in bytes: a 40-byte structure fits an Int32[10] at index 0 (40
		/// bytes left) but not at index 1 (36). The handle is freed in finally, even on failure.
		/// </summary>
		public static void MarshalStructureToArray<TSrc, TDst>(TSrc o, TDst[] destinationArray, int destinationIndex, bool fDeleteOld) where TDst : struct
		{
			if (o == null)
			{
				throw new ArgumentNullException("o");
			}

			if (destinationArray == null)
			{
				throw new ArgumentNullException("destinationArray");
			}

			if (destinationIndex < destinationArray.GetLowerBound(0))
			{
				throw new ArgumentOutOfRangeException(
					"destinationIndex:" + destinationIndex,
					"The destinationIndex must be greater than or equal to the lower bound of the first dimension of destinationArray.");
			}

			int cbSrc = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TSrc));
			int cbDst = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TDst));
			int elementsToEnd = (destinationArray.GetUpperBound(0) - destinationIndex) + 1;
			int cbElementsToEnd = elementsToEnd * cbDst;
			if (cbSrc > cbElementsToEnd)
			{
				throw new ArgumentException("The size of the number of elements from destinationIndex to the end of destinationArray must be greater than or equal to the size of the formatted object to be copied.");
			}

			System.Runtime.InteropServices.GCHandle gch = new System.Runtime.InteropServices.GCHandle();
			try
			{
				gch = System.Runtime.InteropServices.GCHandle.Alloc(destinationArray, System.Runtime.InteropServices.GCHandleType.Pinned);
				System.IntPtr ptrToDst = gch.AddrOfPinnedObject();
				// The offset is computed in 64 bits from the pinned base, which follows from the
				// index and the destination element size.
				ptrToDst = new IntPtr(ptrToDst.ToInt64() + (destinationIndex * cbDst));

				System.Runtime.InteropServices.Marshal.StructureToPtr(o, ptrToDst, fDeleteOld);
			}
			finally
			{
				if (gch.IsAllocated)
				{
					gch.Free();
				}
			}
		}

		/// <summary>
		/// Copies the whole source array starting at index 0 of both arrays, with fDeleteOld false.
		/// </summary>
		public static void MarshalStructuresToArray<TSrc, TDst>(TSrc[] sourceArray, TDst[] destinationArray) where TDst : struct
		{
			MarshalStructuresToArray(sourceArray, 0, destinationArray, 0, sourceArray.Length, false);
		}

		/// <summary>
		/// Writes each source structure to consecutive destination elements, each structure taking
		/// cbSrc / cbDst elements. For example, 24-byte structures into Int32s take 6 words each,
		/// so 3 structures start at indices 0, 6 and 12. The total byte count is checked against
		/// the room left after destinationIndex, and the source size must divide evenly by the
		/// destination element size.
		/// </summary>
		public static void MarshalStructuresToArray<TSrc, TDst>(TSrc[] sourceArray, int sourceIndex, TDst[] destinationArray, int destinationIndex, int sourceElementsToCopy, bool fDeleteOld) where TDst : struct
		{
			if (sourceArray == null)
			{
				throw new ArgumentNullException("sourceArray");
			}

			if (sourceIndex < sourceArray.GetLowerBound(0))
			{
				throw new ArgumentOutOfRangeException(
					"sourceIndex:" + sourceIndex,
					"The sourceIndex must be greater than or equal to the lower bound of the first dimension of sourceArray.");
			}

			if (sourceElementsToCopy > (sourceArray.GetUpperBound(0) - sourceIndex) + 1)
			{
				throw new ArgumentException("The sourceArray is not long enough.");
			}

			if (destinationArray == null)
			{
				throw new ArgumentNullException("destinationArray");
			}

			if (destinationIndex < destinationArray.GetLowerBound(0))
			{
				throw new ArgumentOutOfRangeException(
					"destinationIndex:" + destinationIndex,
					"The destinationIndex must be greater than or equal to the lower bound of the first dimension of destinationArray.");
			}

			int cbSrc = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TSrc));
			int cbDst = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TDst));
			int cbSourceElementsToCopy = sourceElementsToCopy * cbSrc;
			int elementsToEnd = (destinationArray.GetUpperBound(0) - destinationIndex) + 1;
			int cbElementsToEnd = elementsToEnd * cbDst;
			if (cbSourceElementsToCopy > cbElementsToEnd)
			{
				throw new ArgumentException("The size of the number of elements from destinationIndex to the end of destinationArray must be greater than or equal to the size of the formatted objects to be copied.");
			}

			if (cbSrc % cbDst != 0)
			{
				throw new ArgumentException("The source element size must be an integer multiple of the destination element size.");
			}

			System.Runtime.InteropServices.GCHandle gch = new System.Runtime.InteropServices.GCHandle();
			try
			{
				gch = System.Runtime.InteropServices.GCHandle.Alloc(destinationArray, System.Runtime.InteropServices.GCHandleType.Pinned);

				int numCopiesOfSrcToDst = cbSrc / cbDst;
				for (int i = 0; i < sourceElementsToCopy; i++)
				{
					// The address is rebuilt from the pinned base each time, because
					// destinationIndex advances by numCopiesOfSrcToDst per structure.
					System.IntPtr ptrToDst = gch.AddrOfPinnedObject();
					ptrToDst = new IntPtr(ptrToDst.ToInt64() + (destinationIndex * cbDst));

					System.Runtime.InteropServices.Marshal.StructureToPtr(sourceArray[sourceIndex], ptrToDst, fDeleteOld);
					sourceIndex++;

					destinationIndex += numCopiesOfSrcToDst;
				}
			}
			finally
			{
				if (gch.IsAllocated)
				{
					gch.Free();
				}
			}
		}
		#endregion Internal Methods

		#endregion User Methods
	}
}
