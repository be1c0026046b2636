/*
 * Wraps a creatable COM command that implements ICommand only, with no tool or mouse handling. Its
 * property getters return display text, help data, a bitmap handle and its state. OnCreate hands
 * the host object to native code as an IDispatch pointer, and OnClick runs the command. Every
 * member is extern and is forwarded by the runtime to the COM object selected by the Guid.
 */
namespace ESRI.ArcGIS.Editor
{
	using ESRI.ArcGIS.SystemUI;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("02DE1B8A-6C74-40B2-9C1B-AFA176E8CAB0")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class ConstructPointsCommandClass : ConstructPointsCommand, ICommand
	{
		//
		// Public Properties
		//

		public virtual extern bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool Checked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Caption
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Tooltip
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Message
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string HelpFile
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int HelpContextID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Bitmap is a native handle carried in an int under the OLE_HANDLE alias, not a pixel
		/// count.
		/// </summary>
		public virtual extern int Bitmap
		{
			[return: ComAliasName("esriSystem.OLE_HANDLE")]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Category
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		//
		// Public methods
		//

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In][MarshalAs(UnmanagedType.IDispatch)] object Hook);

		/// <summary>
		/// It takes no arguments and returns nothing, so anything the command does shows only
		/// through the host passed earlier to OnCreate.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
	}
}
