/*
 * Wraps a creatable COM mini bar that is both an extension and a construction bar. The public
 * members cover IExtension and IConstructionMiniBar. IConstructionMiniBar2 repeats Show, Hide,
 * UpdateTransparency and ProcessKeyDown explicitly and adds IsVisible and a set-only Active, which
 * are reachable only after a cast. All calls go to native code.
 */
namespace ESRI.ArcGIS.Editor
{
	using ESRI.ArcGIS.esriSystem;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("6CE1AEA7-2C0B-4451-B7C2-6E8EDE7E2745")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class ConstructionMiniBarClass : ConstructionMiniBar, IExtension, IConstructionMiniBar, IConstructionMiniBar2
	{
		//
		// Public methods
		//

		public virtual extern string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In][MarshalAs(UnmanagedType.Struct)] ref object initializationData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

		/// <summary>
		/// xLoc and yLoc are by-value ints, and the wrapper does no range check on them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show([In] int xLoc, [In] int yLoc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Hide();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateTransparency([In] int xLoc, [In] int yLoc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ProcessKeyDown([In] int keyState, [In] int shift);

		/// <summary>
		/// Each of these explicit members has its own interface slot, so a call through
		/// IConstructionMiniBar2 does not go through the public virtual members above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConstructionMiniBar2.Show([In] int xLoc, [In] int yLoc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConstructionMiniBar2.Hide();

		extern bool IConstructionMiniBar2.IsVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConstructionMiniBar2.UpdateTransparency([In] int xLoc, [In] int yLoc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IConstructionMiniBar2.ProcessKeyDown([In] int keyState, [In] int shift);

		/// <summary>
		/// Active has only a setter, so its value cannot be read back through this interface.
		/// </summary>
		extern bool IConstructionMiniBar2.Active
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// ShowEx takes the same coordinates as Show plus an esriConstructionToolbarLocation value,
		/// which is passed through to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowEx([In] int xLoc, [In] int yLoc, [In] esriConstructionToolbarLocation Location);
	}
}
