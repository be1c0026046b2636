/*
 * Declares managed wrappers for three COM classes of the editor library so .NET code can use them
 * through their interfaces. Every member is extern with InternalCall, so the runtime forwards each
 * call to the underlying COM object and no managed body runs. ClassInterfaceType.None means no
 * class interface is generated, so callers reach members through the listed interfaces. Each Guid
 * is the class id that ties the wrapper to its COM class. No fields exist, so all state lives in
 * the COM objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{

    /// <summary>
    /// Only this class carries TypeLibTypeFlags.FCanCreate; the other two omit it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("6B998EAE-871B-11D3-9F4F-00C04F6BC979")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class EditSelectionCacheClass : EditSelectionCache, IEditSelectionCache, IEditSelectionCache2, IEditSelectionCache3, IEditEvents
    {
        /// <summary>
        /// IEditSelectionCache takes an editor and a pixel size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In][MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HitTest([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc);
        /// <summary>
        /// Explicit implementation, so a call made through an IEditSelectionCache2 reference
        /// reaches that interface's own slot rather than the public HitTest.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IEditSelectionCache2.HitTest([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc);
        /// <summary>
        /// This overload adds one flag for IEditSelectionCache2, and the next adds another for
        /// IEditSelectionCache3; C# picks the overload by argument count, so a three-argument call
        /// goes here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In][MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels, [In] bool blockTopoFeatures);
        /// <summary>
        /// Like the IEditSelectionCache2 version, reachable only through an IEditSelectionCache3
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern bool IEditSelectionCache3.HitTest([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint loc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In][MarshalAs(UnmanagedType.Interface)] IEditor Editor, [In] int sizePixels, [In] bool blockTopoFeatures, [In] bool annoOnly);
        /// <summary>
        /// From here to the end of the class, the methods satisfy IEditEvents and take only what
        /// each event signature passes in.
        /// </summary>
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
        public virtual extern void AfterDrawSketch([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay pDpy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnStartEditing();
        /// <summary>
        /// The save flag is the only value this handler receives.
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
        /// The create, change and delete handlers each receive the affected row as a geodatabase
        /// IObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreateFeature([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnChangeFeature([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDeleteFeature([In][MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);
    }

    /// <summary>
    /// Implements two enumerator interfaces over the same COM object, one yielding features alone
    /// and one yielding features with their layers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CA38EAC6-90D4-11D4-A698-00508B4A4114")]
    [ComImport]
    public class EditSelectionClass : EditSelection, ESRI.ArcGIS.Geodatabase.IEnumFeature, IEnumMapFeature
    {
        /// <summary>
        /// Parameterless Next comes from IEnumFeature and returns the feature directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IFeature Next();
        /// <summary>
        /// One public Reset satisfies both interfaces' Reset members, because C# maps a matching
        /// public method to every interface that declares it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        /// <summary>
        /// The IEnumMapFeature form returns the feature and its layer through out parameters
        /// instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Next([MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Geodatabase.IFeature ppFeature, [MarshalAs(UnmanagedType.Interface)] out ESRI.ArcGIS.Carto.IFeatureLayer ppLayer);
    }

    /// <summary>
    /// Combines the tool and command contracts, so it handles mouse and key input as well as the
    /// button metadata below.
    /// </summary>
    [Guid("9EBF3A1E-D0C0-11D0-802D-0000F8037368")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class EditToolClass : EditTool, IEditTool, ESRI.ArcGIS.SystemUI.ITool, ESRI.ArcGIS.SystemUI.ICommand
    {
        /// <summary>
        /// The cursor handle is marshaled as a plain 32-bit int tagged as OLE_HANDLE, not as a
        /// managed handle type.
        /// </summary>
        public virtual extern int Cursor { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseDown([In] int button, [In] int shift, [In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseMove([In] int button, [In] int shift, [In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnMouseUp([In] int button, [In] int shift, [In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDblClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyDown([In] int keyCode, [In] int shift);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnKeyUp([In] int keyCode, [In] int shift);
        /// <summary>
        /// Unlike the other input handlers, this one returns a bool to its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnContextMenu([In] int x, [In] int y);
        /// <summary>
        /// The device context arrives as an int handle, in the same form as the cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh([In][ComAliasName("esriSystem.OLE_HANDLE")] int hdc);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Deactivate();
        /// <summary>
        /// From here on, the members belong to ICommand; each string is marshaled as a BSTR.
        /// </summary>
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Like Cursor, the bitmap is an OLE_HANDLE passed as an int.
        /// </summary>
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The hook is marshaled as IDispatch, so any automation object can be passed in as a plain
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In][MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }
}
