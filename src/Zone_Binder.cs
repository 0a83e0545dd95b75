using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;

namespace WSN_O_Track
{
	/// <summary>
	/// Zone_Binder - lets a zone file build only the types that a zone holds; any other type
	/// in the file is refused.
	/// </summary>
	public class Zone_Binder : SerializationBinder
	{
		private static Type[] zone_types = { typeof(Zone), typeof(Node), typeof(ImagePoint), typeof(ArrayList), typeof(Point) };

		public override Type BindToType(string assemblyName, string typeName)
		{
			foreach (Type t in zone_types)
			{
				if (t.FullName == typeName)
					return t;
			}
			throw new SerializationException("Not a zone file: " + typeName);
		}
	}
}
