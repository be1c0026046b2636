/*
 * Wraps a COM conflicts window that exposes several interfaces over one native object. The
 * IConflictsWindow members are public virtual, while the IConflictsWindow2 and IConflictsWindow3
 * members are implemented explicitly. Visible, CurrentRow, CurrentClass, ClassCount and the
 * indexer can therefore be reached only after a cast to one of those interfaces. IConflictDisplay
 * contributes symbol getters and setters keyed by esriVersion, and IExtension contributes Name,
 * Startup and Shutdown. No member has a managed body, and every call is forwarded by the runtime.
 */
namespace ESRI.ArcGIS.Editor
{
	using ESRI.ArcGIS.Display;
	using ESRI.ArcGIS.esriSystem;
	using ESRI.ArcGIS.Geodatabase;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("11725780-F274-11D2-9F2B-00C04F6BC979")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ConflictsWindowClass : ConflictsWindow, IConflictsWindow, IConflictsWindow2, IConflictsWindow3, IConflictDisplay, IExtension
	{
		//
		// Public methods
		//

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasConflicts();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ITable FindTable([In][MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass, [In] esriVersion vers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveClass([In][MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass);

		/// <summary>
		/// get_IDs is a COM property that takes an argument, so C# exposes it as a method. The
		/// conflictClass pointer chooses which ID enumeration comes back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumIDs get_IDs([In][MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass);

		/// <summary>
		/// This is an explicit implementation with no public counterpart, so reading or setting
		/// Visible needs a cast to IConflictsWindow2. The setter's value is passed in only.
		/// </summary>
		extern bool IConflictsWindow2.Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// It repeats the public HasConflicts under IConflictsWindow2. Each interface slot is bound
		/// separately, and all of them forward to the same COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool IConflictsWindow2.HasConflicts();

		extern int IConflictsWindow2.CurrentRow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern IConflictClass IConflictsWindow2.CurrentClass
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern int IConflictsWindow2.ClassCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The index is passed to native code unchecked. ClassCount on the same interface gives the
		/// count it is meant to stay within.
		/// </summary>
		extern IConflictClass IConflictsWindow2.this[[In] int index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConflictsWindow2.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ITable IConflictsWindow2.FindTable([In][MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass, [In] esriVersion vers);

		/// <summary>
		/// IConflictsWindow3 redeclares the IConflictsWindow2 members explicitly and also adds
		/// RemoveClass, so a caller holding only that interface needs no other cast.
		/// </summary>
		extern bool IConflictsWindow3.Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern bool IConflictsWindow3.HasConflicts();

		extern int IConflictsWindow3.CurrentRow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern IConflictClass IConflictsWindow3.CurrentClass
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		extern int IConflictsWindow3.ClassCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		extern IConflictClass IConflictsWindow3.this[[In] int index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConflictsWindow3.Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ITable IConflictsWindow3.FindTable([In][MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass, [In] esriVersion vers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConflictsWindow3.RemoveClass([In][MarshalAs(UnmanagedType.Interface)] IConflictClass conflictClass);

		/// <summary>
		/// The marker, line and fill symbols each appear as a get_/set_ method pair keyed by
		/// esriVersion, because a COM property with an argument cannot be a plain C# property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMarkerSymbol get_MarkerSymbol([In] esriVersion vers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_MarkerSymbol([In] esriVersion vers, [In][MarshalAs(UnmanagedType.Interface)] IMarkerSymbol symbol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ILineSymbol get_LineSymbol([In] esriVersion vers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_LineSymbol([In] esriVersion vers, [In][MarshalAs(UnmanagedType.Interface)] ILineSymbol symbol);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFillSymbol get_FillSymbol([In] esriVersion vers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_FillSymbol([In] esriVersion vers, [In][MarshalAs(UnmanagedType.Interface)] IFillSymbol symbol);

		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// initializationData is a by-ref object marshalled as a VARIANT, so the COM side may write
		/// a new value back, and the caller then sees that value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In][MarshalAs(UnmanagedType.Struct)] ref object initializationData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();
	}
}
