/*
 * Wraps a creatable COM course object whose ICourse members all run in native code through
 * InternalCall. AddSegment takes a geometry, a distance factor and an angular offset and returns
 * an ISegment. Clone returns another ICourse. GetDescription returns a BSTR string for a given
 * IEditor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;
using esriSystem = ESRI.ArcGIS.esriSystem;
using esriSystemUI = ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("12A5D23E-E444-4439-982B-A4CA9A72C16C")]
	[ClassInterface(ClassInterfaceType.None)]
	public class CourseClass : Course, ICourse
	{
		#region ICourse Members

		/// <summary>
		/// Both numeric arguments are doubles passed by value, while the geometry travels as a COM
		/// interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ISegment AddSegment([In] [MarshalAs(UnmanagedType.Interface)] IGeometry geom, [In] double distanceFactor, [In] double angularOffset);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICourse Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetDescription([In] [MarshalAs(UnmanagedType.Interface)] IEditor Editor);

		#endregion
	}
}
