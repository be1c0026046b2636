/*
 * Declares a COM event interface for edit templates and related editor state. It has one callback
 * for a new current template, one for a modified template, two for templates added or removed, and
 * argument-free callbacks for vertex selection and shape constructor changes. Each callback has a
 * ComVisible(false) delegate with the same parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[Guid("ACCCCEE1-1272-44CD-A484-555020B84878")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEditEvents5
	{
		/// <summary>
		/// This callback takes a single IEditTemplate, as OnTemplateModified does, whereas the
		/// added and removed callbacks take an IArray.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCurrentTemplateChanged([In, MarshalAs(UnmanagedType.Interface)] IEditTemplate editTemplate);
		/// <summary>
		/// Removed and added templates arrive together in one IArray rather than in one call per
		/// template, so a handler walks the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTemplatesRemoved([In, MarshalAs(UnmanagedType.Interface)] IArray editTemplates);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTemplatesAdded([In, MarshalAs(UnmanagedType.Interface)] IArray editTemplates);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTemplateModified([In, MarshalAs(UnmanagedType.Interface)] IEditTemplate editTemplate);
		/// <summary>
		/// OnVertexSelectionChanged and OnShapeConstructorChanged carry no arguments, so a handler
		/// must query the editor for the new state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnVertexSelectionChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnShapeConstructorChanged();
	}

	/// <summary>
	/// These delegates are not visible to COM and serve only managed code that subscribes to the
	/// callbacks above.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEditEvents5_OnCurrentTemplateChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEditTemplate editTemplate);
	[ComVisible(false)]
	public delegate void IEditEvents5_OnShapeConstructorChangedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents5_OnTemplateModifiedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IEditTemplate editTemplate);
	[ComVisible(false)]
	public delegate void IEditEvents5_OnTemplatesAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IArray editTemplates);
	[ComVisible(false)]
	public delegate void IEditEvents5_OnTemplatesRemovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IArray editTemplates);
	[ComVisible(false)]
	public delegate void IEditEvents5_OnVertexSelectionChangedEventHandler();
}
