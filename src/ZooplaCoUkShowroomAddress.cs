/*
 * Holds one address as mutable properties, each passing straight to a private field with no
 * validation. Under Json.NET defaults, keys bind by property name case-insensitively on read, and
 * are written back spelled as here, so Pincode keeps its capital.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace Obsalin
{
	public class ZooplaCoUkShowroomAddress
	{
		/// <summary>
		/// Hiding each backing field keeps the debugger from showing every value twice beside its
		/// property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _Pincode;
		public string Pincode { get => _Pincode; set => _Pincode = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _addressLine1;
		public string addressLine1 { get => _addressLine1; set => _addressLine1 = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _addressLine2;
		public string addressLine2 { get => _addressLine2; set => _addressLine2 = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _locality;
		public string locality { get => _locality; set => _locality = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _city;
		public string city { get => _city; set => _city = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _state;
		public string state { get => _state; set => _state = value; }

		/// <summary>
		/// Coordinates stay as text, so callers must parse them and handle null or malformed values
		/// themselves.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _latitude;
		public string latitude { get => _latitude; set => _latitude = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _longitude;
		public string longitude { get => _longitude; set => _longitude = value; }
	}
}
