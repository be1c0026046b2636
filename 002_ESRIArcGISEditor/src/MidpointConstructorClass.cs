/*
 * Makes the midpoint shape constructor available to .NET. Managed editor code can create it and
 * call its IShapeConstructor members, each of which forwards to the registered COM object.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
	[ComImport, Guid("C845A90E-E40A-4065-B77E-BCF46E2604F3"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class MidpointConstructorClass : MidpointConstructor, IShapeConstructor
	{
		#region IShapeConstructor Members
		/// <summary>
		/// The editor is passed as a COM interface pointer.
		/// </summary>
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] IEditor pEditor);

		public virtual extern void Activate();

		public virtual extern void Deactivate();

		public virtual extern void OnMouseDown([In] int Button, [In] int shift, [In] int X, [In] int Y);

		public virtual extern void OnMouseMove([In] int Button, [In] int shift, [In] int X, [In] int Y);

		public virtual extern void OnMouseUp([In] int Button, [In] int shift, [In] int X, [In] int Y);

		public virtual extern void OnKeyDown([In] int keyState, [In] int shift);

		public virtual extern void OnKeyUp([In] int keyState, [In] int shift);

		public virtual extern bool OnContextMenu([In] int X, [In] int Y);

		/// <summary>
		/// hdc is a device context handle that crosses as a 32-bit int through the OLE_HANDLE
		/// alias.
		/// </summary>
		public virtual extern void Refresh([ComAliasName("esriSystem.OLE_HANDLE"), In] int hdc);

		/// <summary>
		/// With no MarshalAs, Clone and allowUndo use the COM interop default for bool, which is
		/// VARIANT_BOOL.
		/// </summary>
		public virtual extern void AddPoint([MarshalAs(UnmanagedType.Interface), In] IPoint point, [In] bool Clone, [In] bool allowUndo);

		public virtual extern void SketchModified();
		#endregion
	}
}
