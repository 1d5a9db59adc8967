using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Agilent.WelvoTix.Platform.Common;
using System.Linq;
using System.Reflection;

namespace Agilent.WelvoTix.Apps.Fading.Common
{
	/// <summary>
	///     Fading antenna settings.
	/// </summary>
	/// <remarks>
	/// This class represents the settings associated with an a fading antenna array.  
	/// This is meant to have a 1:1 mapping with a specific signal solutions device object.
	/// No business logic should be meant to operate on this class.
	/// </remarks>
	[Serializable]
	[Obfuscation(Exclude = true)]
	public class FadingAntennaSetupSettings : ISerializable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSetupSettings"/> class.
		/// </summary>
		public FadingAntennaSetupSettings()
		{
			RxReferenceRotationAngle = FadingSettingHelpers.AntennaReferenceRotationAngle.Default;
			RxRotationAngle = FadingSettingHelpers.AntennaRotationAngle.Default;
			RxSliceElevationAngle = FadingSettingHelpers.AntennaSliceElevationAngle.Default;
			RxUseSharedPhaseCenter = FadingSettingHelpers.AntennaUsePhaseCenter.Default;

			TxReferenceRotationAngle = FadingSettingHelpers.AntennaReferenceRotationAngle.Default;
			TxRotationAngle = FadingSettingHelpers.AntennaRotationAngle.Default;
			TxSliceElevationAngle = FadingSettingHelpers.AntennaSliceElevationAngle.Default;
			TxUseSharedPhaseCenter = FadingSettingHelpers.AntennaUsePhaseCenter.Default;

			AntennaRotationSearchNum = 72;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSetupSettings"/> class.
		/// </summary>
		/// <param name="that">FadingAntennaSetupSettings to copy from </param>
		public FadingAntennaSetupSettings(FadingAntennaSetupSettings that)
		{
			NumberOfRxAntennas = that.NumberOfRxAntennas;
			NumberOfTxAntennas = that.NumberOfTxAntennas;
			RxAntennaConfiguration = that.RxAntennaConfiguration;
			RxAntennaPattern = that.RxAntennaPattern;

			RxAntennas = new FadingAntennaSettings[that.RxAntennas.Length];
			RxPatternFilenames = new string[that.RxPatternFilenames.Length];
			RxPatternElementsImag = new double[that.RxPatternElementsImag.Length][,];
			RxPatternElementsReal = new double[that.RxPatternElementsReal.Length][,];
			MultiprobePositions = new double[that.MultiprobePositions.Length];

			for (int i = 0; i < RxAntennas.Length; i++)
			{
				RxAntennas[i] = new FadingAntennaSettings(that.RxAntennas[i]);
				RxPatternFilenames[i] = string.Copy(that.RxPatternFilenames[i]);
				RxPatternElementsImag[i] = new double[that.RxPatternElementsImag[i].GetLength(0), that.RxPatternElementsImag[i].GetLength(1)];
				RxPatternElementsReal[i] = new double[that.RxPatternElementsReal[i].GetLength(0), that.RxPatternElementsReal[i].GetLength(1)];
				// Copy over antenna pattern elements
				for (int j = 0; j < that.RxPatternElementsReal[i].GetLength(0); j++)
				{
					for (int k = 0; k < that.RxPatternElementsReal[i].GetLength(1); k++)
					{
						RxPatternElementsReal[i][j, k] = that.RxPatternElementsReal[i][j, k];
					}
				}
				for (int j = 0; j < that.RxPatternElementsImag[i].GetLength(0); j++)
				{
					for (int k = 0; k < that.RxPatternElementsImag[i].GetLength(1); k++)
					{
						RxPatternElementsImag[i][j, k] = that.RxPatternElementsImag[i][j, k];
					}
				}

				MultiprobePositions[i] = that.MultiprobePositions[i];
			}

			TxAntennaConfiguration = that.TxAntennaConfiguration;
			TxAntennaPattern = that.TxAntennaPattern;

			TxAntennas = new FadingAntennaSettings[that.TxAntennas.Length];
			TxPatternFilenames = new string[that.TxPatternFilenames.Length];
			TxPatternElementsImag = new double[that.TxPatternElementsImag.Length][,];
			TxPatternElementsReal = new double[that.TxPatternElementsReal.Length][,];
			for (int i = 0; i < TxAntennas.Length; i++)
			{
				TxAntennas[i] = new FadingAntennaSettings(that.TxAntennas[i]);
				TxPatternFilenames[i] = string.Copy(that.TxPatternFilenames[i]);
				TxPatternElementsImag[i] = new double[that.TxPatternElementsImag[i].GetLength(0), that.TxPatternElementsImag[i].GetLength(1)];
				TxPatternElementsReal[i] = new double[that.TxPatternElementsReal[i].GetLength(0), that.TxPatternElementsReal[i].GetLength(1)];
				// Copy over antenna pattern elements
				for (int j = 0; j < that.TxPatternElementsReal[i].GetLength(0); j++)
				{
					for (int k = 0; k < that.TxPatternElementsReal[i].GetLength(1); k++)
					{
						TxPatternElementsReal[i][j, k] = that.TxPatternElementsReal[i][j, k];
					}
				}
				for (int j = 0; j < that.TxPatternElementsImag[i].GetLength(0); j++)
				{
					for (int k = 0; k < that.TxPatternElementsImag[i].GetLength(1); k++)
					{
						TxPatternElementsImag[i][j, k] = that.TxPatternElementsImag[i][j, k];
					}
				}
			}

			RxSliceElevationAngle = that.RxSliceElevationAngle;
			RxReferenceRotationAngle = that.RxReferenceRotationAngle;
			RxRotationAngle = that.RxRotationAngle;
			RxUseSharedPhaseCenter = that.RxUseSharedPhaseCenter;

			TxSliceElevationAngle = that.TxSliceElevationAngle;
			TxReferenceRotationAngle = that.TxReferenceRotationAngle;
			TxRotationAngle = that.TxRotationAngle;
			TxUseSharedPhaseCenter = that.TxUseSharedPhaseCenter;

			AntennaRotationSearchNum = that.AntennaRotationSearchNum;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSetupSettings"/> class.
		/// </summary>
		/// <param name="numRx">Number of Rx antennas</param>
		/// <param name="numTx">Number of Tx antennas</param>
		public FadingAntennaSetupSettings(int numRx, int numTx)
			: this()
		{
			NumberOfRxAntennas = numRx;
			NumberOfTxAntennas = numTx;

			RxAntennas = new FadingAntennaSettings[numRx];
			TxAntennas = new FadingAntennaSettings[numTx];
			RxPatternFilenames = new string[numRx];
			TxPatternFilenames = new string[numTx];
			RxPatternElementsReal = new double[numRx][,];
			TxPatternElementsReal = new double[numTx][,];
			RxPatternElementsImag = new double[numRx][,];
			TxPatternElementsImag = new double[numTx][,];
			MultiprobePositions = new double[numRx];
			for (int i = 0; i < numRx; i++)
			{
				RxAntennas[i] = new FadingAntennaSettings();
				RxPatternFilenames[i] = FadingSettingHelpers.AntennaPatternFilename.Default;
				RxPatternElementsReal[i] = new double[360, 2];
				RxPatternElementsImag[i] = new double[360, 2];
			}

			for (int i = 0; i < numTx; i++)
			{
				TxAntennas[i] = new FadingAntennaSettings();
				TxPatternFilenames[i] = FadingSettingHelpers.AntennaPatternFilename.Default;
				TxPatternElementsReal[i] = new double[360, 2];
				TxPatternElementsImag[i] = new double[360, 2];
			}
		}


		private static double[][,] CreatePatternElementsArray(int numX)
		{
			var pattern = new double[numX][,];
			for (int i = 0; i < numX; i++)
			{
				pattern[i] = new double[360, 2];
			}
			return pattern;
		}

		/// <summary>
		/// Gets or sets the number of RX antennas.
		/// </summary>
		/// <value>The number of RX antennas.</value>
		public int NumberOfRxAntennas { get; set; }

		/// <summary>
		/// Gets or sets the number of TX antennas.
		/// </summary>
		/// <value>The number of TX antennas.</value>
		public int NumberOfTxAntennas { get; set; }

		/// <summary>
		/// Gets or sets the Antenna settings array for each RX antenna
		/// </summary>
		/// <value>Antenna settings array for RX antennas.</value>
		public FadingAntennaSettings[] RxAntennas { get; set; }

		/// <summary>
		/// Gets or sets the Antenna settings array for each TX (AWGN) antenna
		/// </summary>
		/// <value>Antenna settings array for TX antennas.</value>
		public FadingAntennaSettings[] TxAntennas { get; set; }

		/// <summary>
		/// Gets or sets the antenna configuration for the RX array
		/// </summary>
		/// <value>Antenna configuration for the RX array.</value>
		public AntennaConfiguration RxAntennaConfiguration { get; set; }

		/// <summary>
		/// Gets or sets the antenna configuration for the TX array
		/// </summary>
		/// <value>Antenna configuration for the TX array.</value>
		public AntennaConfiguration TxAntennaConfiguration { get; set; }

		/// <summary>
		/// Gets or sets the RX antenna pattern type
		/// </summary>
		/// <value>Rx antenna pattern type.</value>
		public AntennaPattern RxAntennaPattern { get; set; }

		/// <summary>
		/// Gets or sets the TX antenna pattern type
		/// </summary>
		/// <value>TX antenna pattern type.</value>
		public AntennaPattern TxAntennaPattern { get; set; }

		/// <summary>
		/// Gets or sets the custom pattern rotation angle
		/// </summary>
		/// <value>Rx antenna pattern rotation angle.</value>
		public double RxRotationAngle { get; set; }

		/// <summary>
		/// Gets or sets the custom pattern rotation angle
		/// </summary>
		/// <value>Tx antenna pattern rotation angle.</value>
		public double TxRotationAngle { get; set; }

		/// <summary>
		/// Gets or sets the custom pattern reference rotation angle
		/// </summary>
		/// <value>Rx antenna pattern rotation reference angle.</value>
		public double RxReferenceRotationAngle { get; set; }

		/// <summary>
		/// Gets or sets the custom pattern reference rotation angle
		/// </summary>
		/// <value>Tx antenna pattern rotation reference angle.</value>
		public double TxReferenceRotationAngle { get; set; }

		/// <summary>
		/// Gets or sets the slice elevation angle
		/// </summary>
		/// <remarks>
		/// The slice elevation angle is used when auto-detecting 
		/// the spatial attributes of a custom antenna pattern. This
		/// value represents the angle above the horizonal of the horizonal
		/// slice to be used in identifying antenna boresight and polarization. 
		/// Subtending a slice above the horizonal plane allows for any isotropic
		/// components of the pattern to be ignored in calculating boresight and angle
		/// of polarization.
		/// </remarks>
		/// <value>Rx Slice elevation angle.</value>
		public double RxSliceElevationAngle { get; set; }

		/// <summary>
		/// Gets or sets the slice elevation angle
		/// </summary>
		/// <remarks>
		/// The slice elevation angle is used when auto-detecting 
		/// the spatial attributes of a custom antenna pattern. This
		/// value represents the angle above the horizonal of the horizonal
		/// slice to be used in identifying antenna boresight and polarization. 
		/// Subtending a slice above the horizonal plane allows for any isotropic
		/// components of the pattern to be ignored in calculating boresight and angle
		/// of polarization.
		/// </remarks>
		/// <value>Tx antenna pattern slice elevation angle.</value>
		public double TxSliceElevationAngle { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the phase center is to be shared
		/// by all elements of the Rx antenna.
		/// </summary>
		/// <remarks>
		/// Certain algorithms may require the array configuration
		/// to vary from element to element, in the group.  This setting is not always
		/// applicable as in the case of the native (user locatable - iDEN) antennas, but is
		/// important when supporting 'custom' patterns.
		/// </remarks>
		/// <value>The value true if shared phase center, false if elemental phase center is used.</value>
		public bool RxUseSharedPhaseCenter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if the phase center is to be shared
		/// by all elements of the Tx antenna.
		/// </summary>
		/// <remarks>
		/// Certain algorithms may require the array configuration
		/// to vary from element to element, in the group.  This setting is not always
		/// applicable as in the case of the native (user locatable - iDEN) antennas, but is
		/// important when supporting 'custom' patterns.
		/// </remarks>
		/// <value>The value true if shared phase center, false if elemental phase center is used.</value>
		public bool TxUseSharedPhaseCenter { get; set; }

		/// <summary>
		/// Gets or sets the RX pattern file names.
		/// </summary>
		/// <value>The file name for Rx pattern.</value>
		public string[] RxPatternFilenames { get; set; }

		/// <summary>
		/// Gets or sets the TX pattern filenames.
		/// </summary>
		/// <value>The file name for Tx pattern.</value>
		public string[] TxPatternFilenames { get; set; }

		/// <summary>
		/// The pre-loaded real components of the antennas
		/// </summary>
		public double[][,] RxPatternElementsReal { get; set; }

		/// <summary>
		/// The pre-loaded real components of the antennas
		/// </summary>
		public double[][,] TxPatternElementsReal { get; set; }

		/// <summary>
		/// The pre-loaded imaginary components of antenna
		/// </summary>
		public double[][,] RxPatternElementsImag { get; set; }
		/// <summary>
		/// The pre-loaded imaginary components of antenna
		/// </summary>
		public double[][,] TxPatternElementsImag { get; set; }

		/// <summary>
		/// The number of angles for custom antenna rotation calculation
		/// </summary>
		public int AntennaRotationSearchNum { get; set; }

		/// <summary>
		/// The 1D multiprobe positions of the Rx antennas
		/// </summary>
		public double[] MultiprobePositions { get; set; }

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSetupSettings"/> class.
		/// </summary>
		/// <param name="info"> Stores all of the data needed to deserialize.</param>
		/// <param name="context"> Context of the stream which contains the serialized data.</param>
		protected FadingAntennaSetupSettings(SerializationInfo info, StreamingContext context)
		{
			DeerializationHelper helper = new DeerializationHelper(info, context);
			NumberOfRxAntennas = helper.GetInt32(FadingSettingHelpers.NumberRxAntennas.Default, "NumberOfRxAntennas", "m_numberRxAntennas");
			NumberOfTxAntennas = helper.GetInt32(FadingSettingHelpers.NumberTxAntennas.Default, "NumberOfTxAntennas", "m_numberTxAntennas");
			RxAntennaConfiguration = helper.GetValue<AntennaConfiguration>(FadingSettingHelpers.RxAntennaConfiguration.Default, "RxAntennaConfiguration", "m_rxConfiguration");
			RxAntennaPattern = helper.GetValue<AntennaPattern>(FadingSettingHelpers.RxAntennaPattern.Default, "RxAntennaPattern", "m_rxPattern");
			RxAntennas = helper.GetValue<FadingAntennaSettings[]>(new FadingAntennaSettings[NumberOfRxAntennas], "RxAntennas", "m_rxAntennas");
			
			TxAntennaConfiguration = helper.GetValue<AntennaConfiguration>(FadingSettingHelpers.TxAntennaConfiguration.Default, "TxAntennaConfiguration", "m_txConfiguration");
			TxAntennaPattern = helper.GetValue<AntennaPattern>(FadingSettingHelpers.TxAntennaPattern.Default, "TxAntennaPattern", "m_txPattern");
			TxAntennas = helper.GetValue<FadingAntennaSettings[]>(new FadingAntennaSettings[NumberOfTxAntennas], "TxAntennas", "m_txAntennas");
			RxPatternFilenames = helper.GetValue<string[]>(RxAntennas.Select(r => FadingSettingHelpers.AntennaPatternFilename.Default).ToArray(),
				"RxPatternFilenames");
			RxReferenceRotationAngle = helper.GetDouble(FadingSettingHelpers.AntennaReferenceRotationAngle.Default, "RxReferenceRotationAngle");
			RxRotationAngle = helper.GetDouble(FadingSettingHelpers.AntennaRotationAngle.Default, "RxRotationAngle");
			RxSliceElevationAngle = helper.GetDouble(FadingSettingHelpers.AntennaSliceElevationAngle.Default, "RxSliceElevationAngle");
			RxUseSharedPhaseCenter = helper.GetBoolean(FadingSettingHelpers.AntennaUsePhaseCenter.Default, "RxUseSharedPhaseCenter");

			TxPatternFilenames = helper.GetValue<string[]>(TxAntennas.Select(r => FadingSettingHelpers.AntennaPatternFilename.Default).ToArray(),
				"TxPatternFilenames");
			TxReferenceRotationAngle = helper.GetDouble(FadingSettingHelpers.AntennaReferenceRotationAngle.Default, "TxReferenceRotationAngle");
			TxRotationAngle = helper.GetDouble(FadingSettingHelpers.AntennaRotationAngle.Default, "TxRotationAngle");
			TxSliceElevationAngle = helper.GetDouble(FadingSettingHelpers.AntennaSliceElevationAngle.Default, "TxSliceElevationAngle");
			TxUseSharedPhaseCenter = helper.GetBoolean(FadingSettingHelpers.AntennaUsePhaseCenter.Default, "TxUseSharedPhaseCenter");

			RxPatternElementsImag = helper.GetValue<double[][,]>(CreatePatternElementsArray(NumberOfRxAntennas), "RxPatternElementsImag");
			RxPatternElementsReal = helper.GetValue<double[][,]>(CreatePatternElementsArray(NumberOfRxAntennas), "RxPatternElementsReal");
			TxPatternElementsImag = helper.GetValue<double[][,]>(CreatePatternElementsArray(NumberOfTxAntennas), "TxPatternElementsImag");
			TxPatternElementsReal = helper.GetValue<double[][,]>(CreatePatternElementsArray(NumberOfTxAntennas), "TxPatternElementsReal");

			AntennaRotationSearchNum = helper.GetInt32(72, "AntennaRotationSearchNum");

			MultiprobePositions = helper.GetValue<double[]>(RxAntennas.Select(r => FadingSettingHelpers.AntennaMultiprobePosition.Default).ToArray(),
				"MultiprobePositions");
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("NumberOfRxAntennas", NumberOfRxAntennas);
			info.AddValue("NumberOfTxAntennas", NumberOfTxAntennas);
			info.AddValue("RxAntennaConfiguration", RxAntennaConfiguration);
			info.AddValue("RxAntennaPattern", RxAntennaPattern);
			info.AddValue("RxAntennas", RxAntennas);

			info.AddValue("TxAntennaConfiguration", TxAntennaConfiguration);
			info.AddValue("TxAntennaPattern", TxAntennaPattern);
			info.AddValue("TxAntennas", TxAntennas);
			info.AddValue("RxPatternFilenames", RxPatternFilenames);
			info.AddValue("RxReferenceRotationAngle", RxReferenceRotationAngle);
			info.AddValue("RxRotationAngle", RxRotationAngle);
			info.AddValue("RxSliceElevationAngle", RxSliceElevationAngle);
			info.AddValue("RxUseSharedPhaseCenter", RxUseSharedPhaseCenter);
			info.AddValue("TxPatternFilenames", TxPatternFilenames);
			info.AddValue("TxReferenceRotationAngle", TxReferenceRotationAngle);
			info.AddValue("TxRotationAngle", TxRotationAngle);
			info.AddValue("TxSliceElevationAngle", TxSliceElevationAngle);
			info.AddValue("TxUseSharedPhaseCenter", TxUseSharedPhaseCenter);

			info.AddValue("RxPatternElementsImag", RxPatternElementsImag);
			info.AddValue("RxPatternElementsReal", RxPatternElementsReal);
			info.AddValue("TxPatternElementsImag", TxPatternElementsImag);
			info.AddValue("TxPatternElementsReal", TxPatternElementsReal);

			info.AddValue("AntennaRotationSearchNum", AntennaRotationSearchNum);
			info.AddValue("MultiprobePositions", MultiprobePositions);
		}

		#endregion
	}
}
