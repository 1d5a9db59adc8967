using System;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;
using Agilent.WelvoTix.Platform.Common;

namespace Agilent.WelvoTix.Apps.Fading.Common
{
	/// <summary>
	/// Defines fading antenna settings
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true)]
	public class FadingAntennaSettings : WelvoTixExpandableObject, ISerializable
	{
		/// <summary>
		/// Gets or sets the polarization.
		/// </summary>
		/// <value>The polarization in degrees.</value>
		public double Polarization { get; set; }

		/// <summary>
		/// Gets or sets the X coordinate of the antenna.
		/// </summary>
		/// <value>The X coordinate of the antenna in lambda based, cartesian coordinates.</value>
		public double XCoordinate { get; set; }

		/// <summary>
		/// Gets or sets the Y coordinate of the antenna.
		/// </summary>
		/// <value> The Y coordinate of the antenna in lambda based, cartesian coordinates.</value>
		public double YCoordinate { get; set; }

		/// <summary>
		/// Defines the order that the properties for this class appear in the UI.
		/// </summary>
		private static string[] s_propertyOrder = { "Polarization", "XCoordinate", "YCoordinate" };

		/// <summary>
		/// Gets an array of Enumerable that specify the property order for this type.
		/// </summary>
		/// <returns>The object which specifies the order which properties appear on the UI.</returns>
		/// <remarks>
		/// Meant as a way to ensure that a class' properties maintain order across 
		///	a build.  
		/// </remarks>
		public override string[] GetPropertyOrder()
		{
			// The shared array itself is returned, so changing its contents reorders the
			// properties for every instance.
			return s_propertyOrder;
		}

		/// <summary>
		/// String representation of the class.
		/// </summary>
		/// <returns>The polarization followed by the antenna coordinates.</returns>
		public override string ToString()
		{
			// Invariant culture with two decimals keeps the text readable by ConvertFrom, but
			// values survive that round trip only to two decimal places.
			return string.Format(CultureInfo.InvariantCulture,
				"{0:f2}\u00B0 ({1:f2}, {2:f2})", Polarization, XCoordinate, YCoordinate);
		}

		/// <summary>
		/// Check for equality between 2 objects of the same type.
		/// </summary>
		/// <param name="obj"> The object with which to compare.</param>
		/// <returns>The value true if the objects are equal, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			var settingsobj = obj as FadingAntennaSettings;

			if (settingsobj != null)
			{
				// Exact comparison, so values that differ only past two decimals are unequal.
				return (settingsobj.Polarization == Polarization) &&
					   (settingsobj.XCoordinate == XCoordinate) &&
					   (settingsobj.YCoordinate == YCoordinate);
			}
			// Other types, and null, fall to the base comparison.
			return base.Equals(obj);
		}

		/// <summary>
		/// Calculates the hash code for this object.
		/// </summary>
		/// <returns> A calculated hash code for the object.</returns>
		public override int GetHashCode()
		{
			// XOR keeps equal objects at equal hashes. Swapping X and Y gives the same hash.
			return Polarization.GetHashCode() ^ XCoordinate.GetHashCode() ^ YCoordinate.GetHashCode();
		}

		/// <summary>
		/// Converts from a string representation.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The parsed settings, or null if the value could not be parsed.</returns>
		public override object ConvertFrom(object value)
		{
			string str = value as string;
			if (str != null)
			{
				// Creating through GetType keeps the runtime type of derived classes, which
				// therefore need a public parameterless constructor. Fields that are not parsed
				// keep its defaults.
				FadingAntennaSettings retval = (FadingAntennaSettings)Activator.CreateInstance(GetType());

				// The pattern accepts the ToString form, so "12.50° (1.00, -2.00)" gives 12.5, 1
				// and -2. It also accepts bare forms such as "12.5 1 -2". Only '.' is taken as a
				// decimal point, which matches the invariant culture used to parse. Each number
				// group may match empty.
				string pattern = @"(?<polarization>-?[0-9]*\.?[0-9]*)?\u00B0?((,\s*)|\s+)\(?(?<xcoordinate>-?[0-9]*\.?[0-9]*)((,\s*)|\s+)(?<ycoordinate>-?[0-9]*\.?[0-9]*)\)?";
				Regex regex = new Regex(pattern, RegexOptions.Compiled );
				Match match = regex.Match( str );

				if (!match.Success)
				{
					return null;
				}

				// An empty or malformed group makes Double.Parse throw, and the exception is
				// dropped. Fields set before it keep their parsed values, later ones keep the
				// defaults, and a settings object is still returned.
				try
				{
					retval.Polarization = Double.Parse(match.Groups["polarization"].Value, CultureInfo.InvariantCulture);
					retval.XCoordinate = Double.Parse(match.Groups["xcoordinate"].Value, CultureInfo.InvariantCulture);
					retval.YCoordinate = Double.Parse(match.Groups["ycoordinate"].Value, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
				}
				return retval;
			}
			return null;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSettings"/> class.
		/// </summary>
		public FadingAntennaSettings()
		{
			Polarization = FadingSettingHelpers.AntennaPolarization.Default;
			XCoordinate = FadingSettingHelpers.AntennaXCoordinate.Default;
			YCoordinate = FadingSettingHelpers.AntennaYCoordinate.Default;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="that">The settings to copy.</param>
		public FadingAntennaSettings(FadingAntennaSettings that)
		{
			// A null argument throws here.
			Polarization = that.Polarization;
			XCoordinate = that.XCoordinate;
			YCoordinate = that.YCoordinate;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSettings"/> class.
		/// </summary>
		/// <param name="polarization">polarization angle</param>
		/// <param name="xCoordinate">X coordinate value</param>
		/// <param name="yCoordinate">Y coordinate value</param>
		public FadingAntennaSettings(double polarization, double xCoordinate, double yCoordinate)
		{
			Polarization = polarization;
			XCoordinate = xCoordinate;
			YCoordinate = yCoordinate;
		}

		#region Serialization

		/// <summary>
		/// Initializes a new instance of the <see cref="FadingAntennaSettings"/> class.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">Context of the stream which contains the serialized data.</param>
		protected FadingAntennaSettings(SerializationInfo info, StreamingContext context)
		{
			// Keys must match those written in GetObjectData. A missing key makes GetDouble throw
			// rather than fall back to the defaults.
			Polarization = info.GetDouble("Polarization");
			XCoordinate = info.GetDouble("XCoordinate");
			YCoordinate = info.GetDouble("YCoordinate");
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Values are read back by name, so the order of these calls does not matter.
			info.AddValue("XCoordinate", XCoordinate);
			info.AddValue("YCoordinate", YCoordinate);
			info.AddValue("Polarization", Polarization);
		}

		#endregion

		/// <summary>
		/// Determines whether this instance can transition to the specified type. 
		/// </summary>
		/// <param name="to">To.</param>
		/// <returns>
		///   <c>true</c> if this instance can transition to the specified type; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanTransitionFrom(object to)
		{
			// Also true for derived types.
			return (to is FadingAntennaSettings);
		}
	}
}
