/*
 * Declares a second COM event interface with ten callbacks. They cover a Z value change, vertex
 * moves, additions and deletions (each carrying an IPoint), a before-stop-editing notice with a
 * save flag, abort, the start, pre-stop and stop of an operation, and the saving of edits. Each
 * callback has a matching delegate hidden from COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// This interface does not derive from IEditEvents, so a sink that wants both sets of callbacks
	/// must implement each interface separately.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("910794B0-106F-4B0E-A102-0C47B8D0FDFC")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IEditEvents2
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCurrentZChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnVertexMoved([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnVertexAdded([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnVertexDeleted([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
		/// <summary>
		/// This callback carries the same bool save parameter as IEditEvents.OnStopEditing, but it
		/// is a separate callback on a separate interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeforeStopEditing([In] bool save);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAbort();
		/// <summary>
		/// OnStartOperation, BeforeStopOperation and OnStopOperation sit in that order in the slot
		/// layout, and none of them takes arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnStartOperation();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeforeStopOperation();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnStopOperation();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnSaveEdits();
	}

	/// <summary>
	/// The delegates are declared alphabetically, unlike the interface; their order has no effect
	/// on binding.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEditEvents2_BeforeStopEditingEventHandler([In] bool save);
	[ComVisible(false)]
	public delegate void IEditEvents2_BeforeStopOperationEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents2_OnAbortEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents2_OnCurrentZChangedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents2_OnSaveEditsEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents2_OnStartOperationEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents2_OnStopOperationEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents2_OnVertexAddedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
	[ComVisible(false)]
	public delegate void IEditEvents2_OnVertexDeletedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
	[ComVisible(false)]
	public delegate void IEditEvents2_OnVertexMovedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPoint point);
}
