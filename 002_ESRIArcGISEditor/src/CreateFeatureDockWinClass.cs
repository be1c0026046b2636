/*
 * Wraps a creatable COM dockable window, and each extern member marked InternalCall forwards to
 * the native object. The window-definition, image and initial-placement members supply the
 * window's handle, name, caption, bitmap, size and docking position. Active-view and editor event
 * members are callbacks the COM object receives as the view or the edit session changes.
 * CheckAccelerator lets the window answer a key press. The managed class holds no fields, so any
 * state shared between these callbacks is kept inside the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS;
using esriSystem = ESRI.ArcGIS.esriSystem;
using esriSystemUI = ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{
	/// <summary>
	/// ClassInterfaceType.None means callers reach members only through the listed interfaces.
	/// FCanCreate allows the type to be instantiated.
	/// </summary>
	[ComImport]
	[Guid("EA61CE18-4B4F-4767-BA31-A11EC1C63DBB")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CreateFeatureDockWinClass : CreateFeatureDockWin, IDockableWindowDef, IDockableWindowImageDef, IDockableWindowInitialPlacement, IActiveViewEvents, IEditEvents, IEditEvents2, IAcceleratorHook
	{
		#region IDockableWindowDef Members

		/// <summary>
		/// The hook is marshalled as IDispatch, so the object passed must be reachable through a
		/// COM dispatch interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.IDispatch)] object hook);

		/// <summary>
		/// ChildHWND is typed as OLE_HANDLE, so the int is a native window handle, not a size or an
		/// index.
		/// </summary>
		public virtual extern int ChildHWND
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}

		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDestroy();

		/// <summary>
		/// UserData is marshalled as Struct, meaning a COM VARIANT, so it arrives as a boxed
		/// managed object of whatever type the variant held.
		/// </summary>
		public virtual extern object UserData
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		#endregion

		#region IDockableWindowImageDef Members

		/// <summary>
		/// The bitmap is returned as an OLE_HANDLE in an int and must be treated as a native
		/// handle.
		/// </summary>
		public virtual extern int Bitmap
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			get;
		}

		#endregion

		#region IDockableWindowInitialPlacement Members

		/// <summary>
		/// Height and Width are plain ints returned from the COM object. No unit or range is stated
		/// on this side.
		/// </summary>
		public virtual extern int Height
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern esriDockFlags DockPosition
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Neighbor comes back as a COM interface pointer to a UID object, not as a value type.
		/// </summary>
		public virtual extern esriSystem.UID Neighbor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		#endregion

		#region IActiveViewEvents Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsCleared();

		/// <summary>
		/// Item is a VARIANT marshalled to object, so its runtime type depends on what the COM side
		/// passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemAdded([In] [MarshalAs(UnmanagedType.Struct)] object Item);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemDeleted([In] [MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Alongside the VARIANT item, toIndex carries the destination position as a plain int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemReordered([In] [MarshalAs(UnmanagedType.Struct)] object Item, [In] int toIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();

		/// <summary>
		/// The Data argument is another VARIANT, while the view and envelope arrive as interface
		/// pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ViewRefreshed([In] [MarshalAs(UnmanagedType.Interface)] IActiveView View, [In] esriViewDrawPhase phase, [In] [MarshalAs(UnmanagedType.Struct)] object Data, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope envelope);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDraw([In] [MarshalAs(UnmanagedType.Interface)] IDisplay Display, [In] esriViewDrawPhase phase);

		/// <summary>
		/// This phase uses esriSystem.esriDrawPhase rather than the esriViewDrawPhase used by
		/// AfterDraw. It has no [In] attribute, but as a by-value enum it still only flows into the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterItemDraw([In] short Index, [In] [MarshalAs(UnmanagedType.Interface)] IDisplay Display, esriSystem.esriDrawPhase phase);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FocusMapChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SpatialReferenceChanged();

		#endregion

		#region IEditEvents Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSelectionChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentLayerChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentTaskChanged();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSketchModified();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSketchFinished();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDrawSketch([In] [MarshalAs(UnmanagedType.Interface)] IDisplay pDpy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStartEditing();

		/// <summary>
		/// The save flag is a plain bool passed by value into the native handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStopEditing([In] bool save);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnConflictsDetected();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnUndo();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnRedo();

		/// <summary>
		/// This handler and the change and delete handlers each receive the affected row as an
		/// IObject interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreateFeature([In] [MarshalAs(UnmanagedType.Interface)] IObject obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnChangeFeature([In] [MarshalAs(UnmanagedType.Interface)] IObject obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDeleteFeature([In] [MarshalAs(UnmanagedType.Interface)] IObject obj);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentZChanged();

		/// <summary>
		/// The vertex handlers each receive the affected point as an IPoint interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnVertexMoved([In] [MarshalAs(UnmanagedType.Interface)] IPoint point);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnVertexAdded([In] [MarshalAs(UnmanagedType.Interface)] IPoint point);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnVertexDeleted([In] [MarshalAs(UnmanagedType.Interface)] IPoint point);

		#endregion

		#region IEditEvents2 Members

		/// <summary>
		/// This takes the same by-value save flag as OnStopEditing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStopEditing([In] bool save);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnAbort();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStartOperation();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void BeforeStopOperation();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnStopOperation();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnSaveEdits();

		#endregion

		#region IAcceleratorHook Members

		/// <summary>
		/// The virtual key code is passed as an int, and the bool result is whatever the COM object
		/// returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool CheckAccelerator([In] int vkey);

		#endregion
	}
}
