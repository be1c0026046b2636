#pragma warning disable 1591

namespace ESRI.ArcGIS.Editor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.SystemUI;


    /// <summary>
    /// Wraps the COM object whose CLSID is in this Guid; ClassInterfaceType.None means no extra
    /// class interface is generated, so callers work through the declared interfaces, and each
    /// public extern member below also serves as the implicit implementation of the same-named
    /// ICommand member.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("3FC9A697-11BA-4739-BE6A-31F30EE28123"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SketchEndPointArcCommandClass : SketchEndPointArcCommand, ICommand
    {
        /// <summary>
        /// Like every extern accessor here, this getter is InternalCall, so reading it calls into
        /// the COM object, and any failing HRESULT comes back as a managed exception.
        /// </summary>
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The string comes back as a BSTR, which the marshaler turns into a managed string; the
        /// other string properties in this class are marshalled the same way.
        /// </summary>
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The return value is an integer handle; ComAliasName records that the type library types
        /// it as OLE_HANDLE, so the int should be treated as a handle, not a count.
        /// </summary>
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        /// <summary>
        /// Hook is passed to COM as an IDispatch pointer, so the object handed in must be reachable
        /// through IDispatch for the marshaler to pass it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        /// <summary>
        /// Takes no arguments and returns nothing, so any failure shows only as an exception thrown
        /// from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }

    /// <summary>
    /// Has the same member layout as the end-point arc command; only the CLSID and the coclass
    /// interface it derives from differ.
    /// </summary>
    [ComImport, Guid("B1C602D6-0DB3-453C-B516-7BCEBF7A82AD"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class SketchIntersectionCommandClass : SketchIntersectionCommand, ICommand
    {
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        /// <summary>
        /// Hook crosses to COM as IDispatch, as in the other command wrappers here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }

    /// <summary>
    /// Follows the same ICommand wrapper pattern again, bound to its own CLSID.
    /// </summary>
    [ComImport, Guid("2076F45A-D01F-4F14-B2C3-E2E62C536013"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SketchMidpointCommandClass : SketchMidpointCommand, ICommand
    {
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }

    /// <summary>
    /// Unlike the command wrappers, this class implements three operation interfaces: public
    /// members serve calls made on the class or by name, while the explicitly implemented members
    /// below answer only when the object is used through IOperation or ISketchOperation2.
    /// </summary>
    [ComImport, Guid("6D3A6F60-9115-11D1-8461-0000F875B9C6"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SketchOperationClass : SketchOperation, ISketchOperation, IOperation, ISketchOperation2
    {
        /// <summary>
        /// This public Do is a separate member from the explicit IOperation.Do further down; which
        /// one runs depends on the static type of the reference used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Do();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Undo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Redo();
        /// <summary>
        /// The editor is passed as a plain interface pointer, not as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Start([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        /// <summary>
        /// invalEnv crosses as an IEnvelope interface pointer; the overload further down adds an
        /// operation type and a data value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Finish([In, MarshalAs(UnmanagedType.Interface)] IEnvelope invalEnv);
        /// <summary>
        /// MenuString, CanUndo and CanRedo are explicit implementations, so code holding a
        /// SketchOperationClass reference must cast to IOperation before reading them.
        /// </summary>
        extern string IOperation.MenuString { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IOperation.CanUndo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern bool IOperation.CanRedo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Calls made through an IOperation reference land on these explicit Do, Undo and Redo
        /// members, not on the public ones above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IOperation.Do();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IOperation.Undo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IOperation.Redo();
        /// <summary>
        /// The property has only a setter here, so through ISketchOperation2 the menu text can be
        /// assigned but not read; reading it goes through IOperation.MenuString.
        /// </summary>
        extern string ISketchOperation2.MenuString { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Only a call made through an ISketchOperation2 reference reaches this Start; a direct
        /// call on the class binds to the public Start above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISketchOperation2.Start([In, MarshalAs(UnmanagedType.Interface)] IEditor Editor);
        /// <summary>
        /// data is marshalled as a VARIANT, so any value that can be held in a VARIANT can be
        /// passed, and opType is passed as the esriSketchOperationType enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Finish([In, MarshalAs(UnmanagedType.Interface)] IEnvelope invalEnv, [In] esriSketchOperationType opType, [In, MarshalAs(UnmanagedType.Struct)] object data);
    }

    /// <summary>
    /// Uses the same ICommand wrapper layout, bound to its own CLSID.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("67E44603-D2D6-46A5-A941-F311C71690B1")]
    public class SketchPointCommandClass : SketchPointCommand, ICommand
    {
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This is a handle typed OLE_HANDLE in the type library, just as in the other command
        /// wrappers.
        /// </summary>
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }

    /// <summary>
    /// Unlike the other classes in this file it carries no TypeLibType FCanCreate flag, and it
    /// implements ISketchPropertiesWindow together with IExtension rather than ICommand.
    /// </summary>
    [ComImport, Guid("9195DE79-0699-460F-BA0C-29647F878828"), ClassInterface(ClassInterfaceType.None)]
    public class SketchPropertiesWindowClass : SketchPropertiesWindow, ISketchPropertiesWindow, ESRI.ArcGIS.esriSystem.IExtension
    {
        /// <summary>
        /// Name is the only IExtension property declared here and comes back as a BSTR converted to
        /// a managed string.
        /// </summary>
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// initializationData is passed by reference as a VARIANT, so the COM side can replace the
        /// value and the caller sees the change after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Startup([In, MarshalAs(UnmanagedType.Struct)] ref object initializationData);
        /// <summary>
        /// Shutdown takes no arguments and is the counterpart to Startup in the IExtension members
        /// of this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shutdown();
    }

    /// <summary>
    /// Uses the same ICommand wrapper layout, bound to its own CLSID.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("99DE13F8-6B85-47CE-85B7-056EDF688648"), ClassInterface(ClassInterfaceType.None)]
    public class SketchRightAngleCommandClass : SketchRightAngleCommand, ICommand
    {
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This int is again a handle typed OLE_HANDLE in the type library, not a numeric value.
        /// </summary>
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }

    /// <summary>
    /// This last command wrapper repeats the same ICommand layout with its own CLSID.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("69DAD63E-3B9B-401D-84AE-27A84F720BB2"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SketchStraightCommandClass : SketchStraightCommand, ICommand
    {
        public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This int holds a handle typed OLE_HANDLE, as in the other command wrappers.
        /// </summary>
        public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)] [return: ComAliasName("esriSystem.OLE_HANDLE")] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        /// <summary>
        /// Like the other OnClick members, it has no arguments and forwards straight to the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
    }
}

#pragma warning restore 1591
