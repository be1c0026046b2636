/*
 * Declares a COM event interface with fourteen callbacks. They cover selection, the current layer
 * and task, sketch changes and drawing, the start and stop of editing, conflicts, undo and redo,
 * and the creation, change and deletion of objects. Each callback is mirrored by a
 * ComVisible(false) delegate with the same parameters. The delegates are listed alphabetically
 * while the interface keeps its slot order, and only the interface order affects binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// Each method is bound by slot position, so inserting, removing or reordering methods here
	/// would route calls to the wrong handler.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("44276913-98C1-11D1-8464-0000F875B9C6")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IEditEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnSelectionChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCurrentLayerChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCurrentTaskChanged();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnSketchModified();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnSketchFinished();
		/// <summary>
		/// AfterDrawSketch is the only callback in this interface that receives the display, passed
		/// as a marshalled interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AfterDrawSketch([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnStartEditing();
		/// <summary>
		/// OnStopEditing is the only callback here that takes a value-type argument. The others
		/// take an interface or nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnStopEditing([In] bool save);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnConflictsDetected();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnUndo();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnRedo();
		/// <summary>
		/// OnCreateFeature, OnChangeFeature and OnDeleteFeature share one shape: a single IObject
		/// marshalled as an interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCreateFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnChangeFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnDeleteFeature([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
	}

	/// <summary>
	/// These delegates are hidden from COM. Each one copies the parameter list and marshalling
	/// attributes of the callback it is named after, so one managed method can match both.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEditEvents_AfterDrawSketchEventHandler([In, MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);
	[ComVisible(false)]
	public delegate void IEditEvents_OnChangeFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
	[ComVisible(false)]
	public delegate void IEditEvents_OnConflictsDetectedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnCreateFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
	[ComVisible(false)]
	public delegate void IEditEvents_OnCurrentLayerChangedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnCurrentTaskChangedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnDeleteFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] IObject obj);
	[ComVisible(false)]
	public delegate void IEditEvents_OnRedoEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnSelectionChangedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnSketchFinishedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnSketchModifiedEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnStartEditingEventHandler();
	[ComVisible(false)]
	public delegate void IEditEvents_OnStopEditingEventHandler([In] bool save);
	[ComVisible(false)]
	public delegate void IEditEvents_OnUndoEventHandler();
}
