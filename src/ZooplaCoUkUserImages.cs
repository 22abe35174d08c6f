/*
 * Holds one image record as mutable properties backed by debugger-hidden fields, with no checks on
 * any value.
 */
using Newtonsoft.Json;
using System.Diagnostics;

namespace Obsalin
{
	public class ZooplaCoUkUserImages
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _external_id;
		public string external_id { get => _external_id; set => _external_id = value; }

		/// <summary>
		/// Unset numeric fields read as zero, which cannot be told apart from a real zero height or
		/// id.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		int _height;
		public int height { get => _height; set => _height = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long _id;
		public long id { get => _id; set => _id = value; }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		string _url;
		public string url { get => _url; set => _url = value; }
	}
}
