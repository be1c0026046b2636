/*
 * Declares managed COM-import wrappers for five editor components: a dimension property page, two
 * dimension style dialogs, a distance converter and a shape constructor. Each class carries
 * ComImport and a Guid, so creating one with new asks COM for the object registered under that
 * Guid. Every extern InternalCall member forwards its call to that COM object instead of running
 * managed code. The classes hold no managed fields, so all state lives in the COM object. Warning
 * 1591, for public members without XML comments, is turned off from here on, so these members
 * build without it.
 */
#pragma warning disable 1591

namespace ESRI.ArcGIS.Editor
{

	/// <summary>
	/// Wraps one COM object that answers through four interfaces: IPropertyPage, IComPropertyPage,
	/// IComPropertyPage2 and IPropertyPageContext. ClassInterfaceType.None means no class interface
	/// is generated, so COM callers reach the object only through those interfaces. Where two
	/// interfaces share a member name, one member is public and the others are explicit
	/// implementations, callable only after a cast to that interface. No member sets PreserveSig,
	/// so a failing HRESULT from the COM object surfaces as an exception rather than a return
	/// value.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("DD2E5BFD-FF3C-4DA3-BB5A-98526DE591DB")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImport()]
	public class DimensionPropertyPageClass : ESRI.ArcGIS.Editor.DimensionPropertyPage, ESRI.ArcGIS.Framework.IPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage2, ESRI.ArcGIS.Framework.IPropertyPageContext
	{
		#region Methods

		#region Methods ESRI.ArcGIS.Framework.IPropertyPage Members

		/// <summary>
		/// Gives the page the IPropertyPageSite it uses to talk back to its host, marshaled as an
		/// interface pointer; the OLE property page protocol hands over the site before activation.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetPageSite([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IPropertyPageSite pPageSite);

		/// <summary>
		/// OLE-style activation: the parent window handle and the rectangle are passed by
		/// reference, and bModal is an int used as a BOOL, nonzero for modal. The parameterless
		/// Activate further down belongs to IComPropertyPage and returns a handle instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Activate([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriFramework.wireHWND")] ref ESRI.ArcGIS.Framework._RemotableHandle hWndParent, [System.Runtime.InteropServices.In()] ref ESRI.ArcGIS.esriSystem.tagRECT pRect, [System.Runtime.InteropServices.In()] int bModal);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

		/// <summary>
		/// The PROPPAGEINFO struct is an out parameter, so the callee writes it and the caller need
		/// not initialize it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetPageInfo(out ESRI.ArcGIS.Framework.tagPROPPAGEINFO pPageInfo);

		/// <summary>
		/// OLE form of SetObjects: cObjects is the count and ppUnk is passed by reference and
		/// marshaled as IUnknown. The two arguments keep this overload apart from SetObjects(ISet)
		/// below, which takes a single argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects([System.Runtime.InteropServices.In()] uint cObjects, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] ref object ppUnk);

		/// <summary>
		/// nCmdShow is a Win32 show-window command value; the parameterless Show below serves
		/// IComPropertyPage.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Show([System.Runtime.InteropServices.In()] uint nCmdShow);

		/// <summary>
		/// The new rectangle is passed by reference, like pRect in Activate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Move([System.Runtime.InteropServices.In()] ref ESRI.ArcGIS.esriSystem.tagRECT pRect);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void IsPageDirty();

		/// <summary>
		/// This public Apply is the IPropertyPage one. IComPropertyPage.Apply and
		/// IComPropertyPage2.Apply are separate explicit members, so which one runs depends on the
		/// interface type of the reference the caller holds.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Apply();

		/// <summary>
		/// pszHelpDir crosses as a null-terminated UTF-16 pointer (LPWStr), not as a BSTR like the
		/// other strings in this class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Help([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string pszHelpDir);

		/// <summary>
		/// Passes one keyboard message to the page; the MSG struct goes by reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void TranslateAccelerator([System.Runtime.InteropServices.In()] ref ESRI.ArcGIS.Framework.tagMSG pMsg);

		#endregion

		#region Properties ESRI.ArcGIS.Framework.IComPropertyPage Members

		/// <summary>
		/// The IComPropertyPage properties (Title, Priority, Width, Height, PageSite, IsPageDirty,
		/// HelpFile and HelpContextID) are written as get_/set_ methods marked SpecialName, the
		/// metadata names of property accessors. Title crosses as a BSTR in both directions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern void set_Title([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Title);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_Title();

		/// <summary>
		/// Priority is a plain int with no range check on the managed side; any check is made by
		/// the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern void set_Priority([System.Runtime.InteropServices.In()] int Priority);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern int get_Priority();

		/// <summary>
		/// Width and Height have getters only, so the page reports its size and the caller cannot
		/// set it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern int get_Width();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern int get_Height();

		/// <summary>
		/// A_1 is the IComPropertyPageSite, marshaled as an interface pointer. No matching getter
		/// is declared, so the site can be handed in but not read back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern void set_PageSite([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IComPropertyPageSite A_1);

		/// <summary>
		/// Returns the dirty state as a bool, unlike the void IPropertyPage IsPageDirty above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern bool get_IsPageDirty();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string get_HelpFile();

		/// <summary>
		/// Maps a control id to an int help context; IComPropertyPage2.get_HelpContextID and
		/// IPropertyPageContext.GetHelpId have the same shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		public virtual extern int get_HelpContextID([System.Runtime.InteropServices.In()] int controlID);

		#endregion

		#region Methods ESRI.ArcGIS.Framework.IComPropertyPage Members

		/// <summary>
		/// IComPropertyPage activation takes no arguments and returns an OLE_HANDLE, a window
		/// handle carried as an int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")]
		public virtual extern int Activate();

		/// <summary>
		/// Explicit, so a plain Deactivate() call on the class binds to the public IPropertyPage
		/// one; this one is reached only through an IComPropertyPage reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Deactivate();

		/// <summary>
		/// Applies(ISet) is the IComPropertyPage overload and Applies(object) further down is the
		/// IPropertyPageContext one. The compiler picks by the argument's compile-time type: an
		/// ISet-typed value selects this overload, and a value typed object selects the VARIANT
		/// overload.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool Applies([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		/// <summary>
		/// Both SetObjects overloads are public and differ in arity: two arguments select the OLE
		/// form, a single ISet selects this one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		/// <summary>
		/// Show() and Hide() take no arguments, unlike Show(uint) above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Show();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Hide();

		/// <summary>
		/// Explicit IComPropertyPage.Apply; calling Apply() on the class reaches the IPropertyPage
		/// version instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage.Apply();

		/// <summary>
		/// The public Cancel implements IComPropertyPage.Cancel. IComPropertyPage2 and
		/// IPropertyPageContext each get their own explicit Cancel further down.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Cancel();

		#endregion

		#region Methods ESRI.ArcGIS.Framework.IPropertyPageContext Members

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so unkArray can
		/// carry an array or any other value that fits in a VARIANT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool Applies([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object unkArray);

		/// <summary>
		/// Both kind and the result travel as VARIANTs; the managed return value is whatever object
		/// the marshaler builds from the returned VARIANT.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object CreateCompatibleObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object kind);

		/// <summary>
		/// theObject goes in as a VARIANT and nothing comes back through this call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void QueryObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object theObject);

		/// <summary>
		/// Returns a BSTR help file name for one control id, whereas the HelpFile members elsewhere
		/// in this class take no control id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetHelpFile([System.Runtime.InteropServices.In()] int controlID);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int GetHelpId([System.Runtime.InteropServices.In()] int controlID);

		#endregion

		#region Properties and Methods ESRI.ArcGIS.Framework.IComPropertyPage2 Members

		/// <summary>
		/// Every IComPropertyPage2 member is explicit. These are written as real properties with
		/// extern accessors, and each accessor carries its own InternalCall and marshaling
		/// attributes, because those must sit on the accessor methods themselves.
		/// </summary>
		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.Title
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Priority for IComPropertyPage2 has both a getter and a setter, each marked InternalCall
		/// separately.
		/// </summary>
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Priority
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In()]
			set;
		}

		/// <summary>
		/// Width and Height for IComPropertyPage2 are getter-only, as they are for
		/// IComPropertyPage.
		/// </summary>
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Width
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Height
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Write-only: the page receives its site through this setter, but the site cannot be read
		/// back through IComPropertyPage2.
		/// </summary>
		extern ESRI.ArcGIS.Framework.IComPropertyPageSite ESRI.ArcGIS.Framework.IComPropertyPage2.PageSite
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: System.Runtime.InteropServices.In()]
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// The explicit IComPropertyPage.IsPageDirty property is reached only through an
		/// IComPropertyPage reference.
		/// </summary>
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage.IsPageDirty
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.IsPageDirty
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		extern string ESRI.ArcGIS.Framework.IComPropertyPage2.HelpFile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// HelpContextID takes a control id, and C# cannot declare a named property with
		/// parameters, so it appears as a get_ method with SpecialName.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.get_HelpContextID([System.Runtime.InteropServices.In()] int controlID);

		/// <summary>
		/// Same shape as the public Activate() above, returning a window handle as an int, but
		/// bound to the IComPropertyPage2 interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")]
		extern int ESRI.ArcGIS.Framework.IComPropertyPage2.Activate();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Deactivate();

		/// <summary>
		/// Applies for IComPropertyPage2 takes an ISet and is reached only through that interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern bool ESRI.ArcGIS.Framework.IComPropertyPage2.Applies([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.SetObjects([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Show();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Hide();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Apply();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IComPropertyPage2.Cancel();

		#endregion

		#region Properties and Methods ESRI.ArcGIS.Framework.IPropertyPageContext Members

		/// <summary>
		/// IPropertyPageContext exposes only a Priority getter, with no setter.
		/// </summary>
		extern int ESRI.ArcGIS.Framework.IPropertyPageContext.Priority
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// QueryCancel returns a bool and is public, while Cancel for this interface is explicit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool QueryCancel();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void ESRI.ArcGIS.Framework.IPropertyPageContext.Cancel();

		#endregion

		#endregion
	}

	/// <summary>
	/// Wraps a dialog COM object that is reached only through IDimensionStyleDialog, which has a
	/// single modal call returning a dimension style.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("19B5D741-A459-4461-B85F-BFF21990F8C9")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImport()]
	public class DimensionStyleDialogClass : ESRI.ArcGIS.Editor.DimensionStyleDialog, ESRI.ArcGIS.Editor.IDimensionStyleDialog
	{
		#region Methods

		#region Methods ESRI.ArcGIS.Editor.IDimensionStyleDialog Members

		/// <summary>
		/// Returns the IDimensionStyle the COM object hands back once the modal call ends. The
		/// inputs are a feature class, the style passed as copyStyle, and the owner window handle
		/// as an int OLE_HANDLE.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IDimensionStyle DoModal([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass FeatureClass, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyle copyStyle, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")] int hWndParent);

		#endregion

		#endregion
	}

	/// <summary>
	/// Wraps an import dialog with three calls. AddNameCheck takes a style collection, and
	/// DoModalImport and DoModalSelect each run modally over a source feature class. The first of
	/// these returns nothing and the second returns one style.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("41A037D4-CCFF-42D5-8C9A-7D2E3CC9F16F")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImport()]
	public class DimensionStyleImportDialogClass : ESRI.ArcGIS.Editor.DimensionStyleImportDialog, ESRI.ArcGIS.Editor.IDimensionStyleImportDialog
	{
		#region Methods

		#region Methods ESRI.ArcGIS.Editor.IDimensionStyleImportDialog Members

		/// <summary>
		/// Accepts an IDimensionStyles collection as an interface pointer and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddNameCheck([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyles nameCheckStyles);

		/// <summary>
		/// Modal call with a source feature class, a destination IDimensionStyles and the owner
		/// window as an int handle; it returns nothing to managed code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void DoModalImport([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass SourceClass, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IDimensionStyles destinationStyles, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")] int hWndParent);

		/// <summary>
		/// Unlike DoModalImport, this takes no destination collection, and the chosen
		/// IDimensionStyle comes back as the return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ESRI.ArcGIS.Carto.IDimensionStyle DoModalSelect([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass SourceClass, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")] int hWndParent);

		#endregion

		#endregion
	}

	/// <summary>
	/// Wraps a converter reached through IDistanceConverter2. Both calls take text and return a
	/// double and differ only in how the unit is given.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("8416E336-A7DF-45D9-9AD4-7E5D1B5EA92A")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImport()]
	public class DistanceConverterClass : ESRI.ArcGIS.Editor.DistanceConverter, ESRI.ArcGIS.Editor.IDistanceConverter2
	{
		#region Methods

		#region Methods ESRI.ArcGIS.Editor.IDistanceConverter2 Members

		/// <summary>
		/// val crosses as a BSTR and the unit comes from an ISpatialReference; the double is
		/// computed by the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double GetValue([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string val, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ISpatialReference pUnits);

		/// <summary>
		/// Same text input, but the unit is a single ILinearUnit instead of a spatial reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern double GetValueForLinearUnit([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string val, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.ILinearUnit pUnit);

		#endregion

		#endregion
	}

	/// <summary>
	/// Wraps a shape constructor that exposes only IShapeConstructor. Its members are Initialize
	/// with the editor, Activate and Deactivate, mouse and key handlers, a context-menu hook, a
	/// redraw call, AddPoint and SketchModified, and every call forwards to the COM object.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.Guid("BC8A083E-02B5-4DEA-8C8E-EA0B633CFF9F")]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImport()]
	public class DistanceDistanceConstructorClass : ESRI.ArcGIS.Editor.DistanceDistanceConstructor, ESRI.ArcGIS.Editor.IShapeConstructor
	{
		#region Methods

		#region Methods ESRI.ArcGIS.Editor.IShapeConstructor Members

		/// <summary>
		/// The IEditor is passed as an interface pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Activate();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

		/// <summary>
		/// Every mouse handler takes button, shift state and the X, Y position as four ints; down,
		/// move and up share this shape.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseDown([System.Runtime.InteropServices.In()] int Button, [System.Runtime.InteropServices.In()] int shift, [System.Runtime.InteropServices.In()] int X, [System.Runtime.InteropServices.In()] int Y);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseMove([System.Runtime.InteropServices.In()] int Button, [System.Runtime.InteropServices.In()] int shift, [System.Runtime.InteropServices.In()] int X, [System.Runtime.InteropServices.In()] int Y);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseUp([System.Runtime.InteropServices.In()] int Button, [System.Runtime.InteropServices.In()] int shift, [System.Runtime.InteropServices.In()] int X, [System.Runtime.InteropServices.In()] int Y);

		/// <summary>
		/// Key handlers take the key state and shift state as ints and return nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown([System.Runtime.InteropServices.In()] int keyState, [System.Runtime.InteropServices.In()] int shift);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp([System.Runtime.InteropServices.In()] int keyState, [System.Runtime.InteropServices.In()] int shift);

		/// <summary>
		/// Takes the X, Y position and returns a bool from the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool OnContextMenu([System.Runtime.InteropServices.In()] int X, [System.Runtime.InteropServices.In()] int Y);

		/// <summary>
		/// hdc is a device context handle carried as an int OLE_HANDLE.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.ComAliasName("esriSystem.OLE_HANDLE")] int hdc);

		/// <summary>
		/// The point is passed as an interface pointer. Clone and allowUndo are bools, which COM
		/// interop marshals by default as VARIANT_BOOL.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddPoint([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geometry.IPoint point, [System.Runtime.InteropServices.In()] bool Clone, [System.Runtime.InteropServices.In()] bool allowUndo);

		/// <summary>
		/// Takes no arguments and returns nothing; any effect happens inside the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SketchModified();

		#endregion

		#endregion
	}
}
