/*
 * Exposes a native polygon-cutting tool to .NET as a creatable COM class that has no managed
 * logic, so each member is an extern call the runtime forwards to the native object. The host uses
 * it in two roles. As a command, it hands over its hook through OnCreate and asks for its caption,
 * bitmap, category and enabled or checked state. As a tool, it passes on mouse, key, context-menu
 * and refresh input and ends with Deactivate. The managed side keeps no fields, so all state lives
 * in the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
  /// <summary>
  /// ComImport with ClassInterfaceType.None means there is no managed body and no class interface:
  /// new CutPolygonsToolClass() creates the native object named by the Guid, and each call
  /// dispatches through whichever implemented interface declares that member.
  /// </summary>
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("4E58D1FE-DC40-4770-A081-4D99335941ED")]
  public class CutPolygonsToolClass : CutPolygonsTool, ESRI.ArcGIS.SystemUI.ITool, ESRI.ArcGIS.SystemUI.ICommand, IShapeConstructorTool
	{
		/// <summary>
		/// The int is a native cursor handle, not a managed Cursor object, so it can only be handed
		/// to APIs that take a raw handle.
		/// </summary>
		[ComAliasName("esriSystem.OLE_HANDLE")]
		public virtual extern int Cursor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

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

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool OnContextMenu([In] int x, [In] int y);

		/// <summary>
		/// hdc is a native device-context handle carried as a plain int, so callers pass the raw
		/// handle value rather than a Graphics object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([In] [ComAliasName("esriSystem.OLE_HANDLE")] int hdc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Deactivate();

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

		/// <summary>
		/// The string getters are marked BStr, so the marshaler turns each returned BSTR into a
		/// managed string and frees the native copy.
		/// </summary>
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

		public virtual extern string Tooltip
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Message
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string HelpFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern int HelpContextID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[ComAliasName("esriSystem.OLE_HANDLE")]
		public virtual extern int Bitmap
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Category
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Hook is marshaled as IDispatch, so the object passed in must expose IDispatch for the
		/// call to go through.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.IDispatch)] object Hook);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
  }
}
