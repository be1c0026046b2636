/*
 * Declares a COM interface for modal dialogs over a source feature class's dimension styles.
 * DoModalImport works against a destination style collection, DoModalSelect returns a single
 * style, and AddNameCheck supplies a further style collection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("733466C0-3205-4C39-926D-B8D3D758FC1D")]
	public interface IDimensionStyleImportDialog
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddNameCheck([In, MarshalAs(UnmanagedType.Interface)] IDimensionStyles nameCheckStyles);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoModalImport([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass SourceClass, [In, MarshalAs(UnmanagedType.Interface)] IDimensionStyles destinationStyles, [In, ComAliasName("esriSystem.OLE_HANDLE")] int hWndParent);
		/// <summary>
		/// Unlike DoModalImport, this call takes no destination collection and returns one style
		/// instead. Both calls take the parent window as an int OLE_HANDLE.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		IDimensionStyle DoModalSelect([In, MarshalAs(UnmanagedType.Interface)] IFeatureClass SourceClass, [In, ComAliasName("esriSystem.OLE_HANDLE")] int hWndParent);
	}
}
