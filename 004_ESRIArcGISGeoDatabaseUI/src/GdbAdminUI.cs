/*
 * Declares managed wrappers for three COM classes of the geodatabase UI library: a property page,
 * a factory whose methods each take a workspace or a dataset name, and a manager with one modal
 * call on a historical workspace. Each class is marked ComImport with a fixed GUID, so
 * constructing one with new makes the runtime create the registered COM object. Every member is
 * extern with no managed body, and each call is forwarded to the COM object through the interface
 * that declares it. The property page class implements several page interfaces whose members share
 * names, so it uses explicit interface members to keep them apart.
 */
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
    /// <summary>
    /// Represents the GNWeightsPropPage ESRI coclass object type.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("750D8191-E0B5-11D2-99BF-0000F80372B4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class GNWeightsPropPageClass : GNWeightsPropPage, IPropertyPage, IPropertyPageContext, IComPropertyPage, IComPropertyPage2
    {
        /// <summary>
        /// ClassInterfaceType.None means no automatic class interface is exposed to COM, so each
        /// member here maps to a slot of one of the implemented interfaces. The page site arrives
        /// as an input-only COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPageSite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] IPropertyPageSite pPageSite);
    
        /// <summary>
        /// The parent window arrives by reference as a _RemotableHandle aliased to wireHWND, and
        /// the rectangle by reference as tagRECT. bModal is an int used as a COM BOOL, so any
        /// nonzero value means true. The parameterless Activate further down is a separate overload
        /// that returns a handle instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Activate([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriFramework.wireHWND")] ref _RemotableHandle hWndParent, [System.Runtime.InteropServices.In()] ref tagRECT pRect, [System.Runtime.InteropServices.In()] int bModal);
    
        /// <summary>
        /// Calling Deactivate on a GNWeightsPropPageClass variable reaches this public member. The
        /// IComPropertyPage and IComPropertyPage2 versions are explicit implementations below, so a
        /// caller needs a cast to that interface to reach them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
    
        /// <summary>
        /// The page information comes back only through the out tagPROPPAGEINFO struct; the method
        /// itself returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetPageInfo(out tagPROPPAGEINFO pPageInfo);
    
        /// <summary>
        /// Takes a count plus one object, passed by reference and marshaled as IUnknown. The ISet
        /// overload further down has the same name, and C# picks between the two by argument type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([System.Runtime.InteropServices.In()] uint cObjects, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown), System.Runtime.InteropServices.In()] ref object ppUnk);
    
        /// <summary>
        /// nCmdShow is an unsigned show-window code. The parameterless Show below is a different
        /// overload and is paired with Hide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Show([System.Runtime.InteropServices.In()] uint nCmdShow);
    
        /// <summary>
        /// The new rectangle is passed by reference as a tagRECT, the same struct Activate takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Move([System.Runtime.InteropServices.In()] ref tagRECT pRect);
    
        /// <summary>
        /// This IsPageDirty is a method that returns nothing. The bool IsPageDirty properties
        /// further down are explicit interface members, because C# does not allow a method and a
        /// property with the same name on one class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsPageDirty();
    
        /// <summary>
        /// A call through a GNWeightsPropPageClass variable runs this public Apply.
        /// IComPropertyPage.Apply and IComPropertyPage2.Apply are separate explicit members, so
        /// which one runs depends on the static type used for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Apply();
    
        /// <summary>
        /// The help directory is marshaled as a null-terminated UTF-16 string (LPWStr), not as a
        /// BSTR like the other strings in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Help([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr), System.Runtime.InteropServices.In()] string pszHelpDir);
    
        /// <summary>
        /// The message is passed by reference as a tagMSG.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TranslateAccelerator([System.Runtime.InteropServices.In()] ref tagMSG pMsg);
    
        /// <summary>
        /// This public Priority and the explicit IComPropertyPage2.Priority below are separate
        /// members, and each has its own get and set.
        /// </summary>
        public virtual extern int Priority { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set; }
    
        /// <summary>
        /// The argument is marshaled as a VARIANT (UnmanagedType.Struct), so whatever array it
        /// holds crosses as one VARIANT. The overload taking ISet below receives an interface
        /// pointer instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] object unkArray);
    
        /// <summary>
        /// Both the kind argument and the returned object cross as VARIANTs, so the caller must
        /// cast the result to the type it expects.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CreateCompatibleObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] object kind);
    
        /// <summary>
        /// The object goes in as a VARIANT and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void QueryObject([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct), System.Runtime.InteropServices.In()] object theObject);
    
        /// <summary>
        /// The help file name comes back as a BSTR, which the marshaler converts to a managed
        /// string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetHelpFile([System.Runtime.InteropServices.In()] int controlID);
    
        /// <summary>
        /// Takes the same control id as GetHelpFile and returns the help id as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetHelpId([System.Runtime.InteropServices.In()] int controlID);
    
        /// <summary>
        /// Public Cancel. The IComPropertyPage and IComPropertyPage2 Cancel methods are explicit
        /// members further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();
    
        /// <summary>
        /// Title crosses as a BSTR in both directions. The IComPropertyPage2 Title below is an
        /// explicit, separate member.
        /// </summary>
        public virtual extern string Title { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In()]
            set; }
    
        /// <summary>
        /// Width and Height are read-only here and have no setter in any interface implemented by
        /// this class.
        /// </summary>
        public virtual extern int Width { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }
    
        public virtual extern int Height { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// PageSite is write-only, so a page site handed over here cannot be read back through this
        /// property.
        /// </summary>
        public virtual extern IComPropertyPageSite PageSite { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()]
            set; }

        /// <summary>
        /// Explicit bool form of IsPageDirty, reachable only through a reference typed as
        /// IComPropertyPage.
        /// </summary>
        extern bool IComPropertyPage.IsPageDirty { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// HelpFile is read-only and comes back as a BSTR.
        /// </summary>
        public virtual extern string HelpFile { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Kept as a get_ method rather than a property because it needs the controlID argument,
        /// and C# has no named properties with parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID([System.Runtime.InteropServices.In()] int controlID);
    
        /// <summary>
        /// This parameterless overload returns a window handle as an int, per its OLE_HANDLE alias,
        /// rather than taking a parent window like the IPropertyPage Activate above.
        /// </summary>
        [return: System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Activate();

        /// <summary>
        /// Explicit Deactivate for IComPropertyPage, separate from the public IPropertyPage one
        /// above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Deactivate();

        /// <summary>
        /// Overload that takes the selected objects as an ISet interface pointer and returns a
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] ISet objects);
    
        /// <summary>
        /// ISet overload of SetObjects, separate from the count and reference form above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] ISet objects);
    
        /// <summary>
        /// Show and Hide take no arguments, unlike the IPropertyPage Show that takes a show-window
        /// code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Show();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Hide();

        /// <summary>
        /// Explicit Apply and Cancel for IComPropertyPage, reachable only through a reference of
        /// that interface type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Apply();
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage.Cancel();

        /// <summary>
        /// The members from here through Cancel are all explicit IComPropertyPage2 implementations,
        /// so each needs a reference typed as IComPropertyPage2. The public members of the same
        /// name above serve the other interfaces.
        /// </summary>
        extern string IComPropertyPage2.Title { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In()]
            set; }
    
        extern int IComPropertyPage2.Priority { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set; }
    
        extern int IComPropertyPage2.Width { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }
    
        extern int IComPropertyPage2.Height { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }
    
        extern IComPropertyPageSite IComPropertyPage2.PageSite { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()]
            set; }
    
        extern bool IComPropertyPage2.IsPageDirty { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }
    
        extern string IComPropertyPage2.HelpFile { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get; }

        /// <summary>
        /// Explicit get_HelpContextID, kept as a method for the same reason as the public one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int IComPropertyPage2.get_HelpContextID([System.Runtime.InteropServices.In()] int controlID);

        /// <summary>
        /// Explicit parameterless Activate that returns a handle as an int.
        /// </summary>
        [return: System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int IComPropertyPage2.Activate();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Deactivate();

        /// <summary>
        /// Takes an ISet interface pointer and returns a bool, like the public ISet overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IComPropertyPage2.Applies([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] ISet objects);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.SetObjects([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] ISet objects);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Show();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Hide();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Apply();
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IComPropertyPage2.Cancel();
    
        /// <summary>
        /// QueryCancel is public and returns a bool. It has no explicit twin in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool QueryCancel();
    }

    /// <summary>
    /// Represents the GdbAdminWindowFactory ESRI coclass object type.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("D94954D3-FD95-4D12-9AAB-B6C08C433439")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class GdbAdminWindowFactoryClass : IGdbAdminWindowFactory, GdbAdminWindowFactory
    {
        /// <summary>
        /// Open and ShowConnectedUsers both take an input IWorkspace as a COM interface pointer.
        /// None of the three methods returns a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Open([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] IWorkspace workspace);
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowConnectedUsers([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] IWorkspace workspace);
    
        /// <summary>
        /// Takes an IDatasetName rather than a workspace, unlike the other two methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowDatasetLocks([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] IDatasetName dataset);
    }

    /// <summary>
    /// Represents the HistoricalMarkerManager ESRI coclass object type.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.Guid("281507BA-493D-4DEF-94A7-B0B5550D06FD")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImport()]
    public class HistoricalMarkerManagerClass : IHistoricalMarkerManager, HistoricalMarkerManager
    {
        /// <summary>
        /// Takes the historical workspace and a parent window handle passed as an int under the
        /// OLE_HANDLE alias. It returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DoModal([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In()] IHistoricalWorkspace historicalWorkspace, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")] int hParentWnd);
    }
}
