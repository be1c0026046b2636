/*
 * Declares a hidden COM interface with a single read-write color property.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Display;

namespace ESRI.ArcGIS.GeoDatabaseUI 
{
	/// <summary>
	/// FHidden marks it hidden in type library browsers; it is IUnknown-based.
	/// </summary>
	[ComImport, Guid("4657D94F-5FFB-11D3-9F6C-00C04F6BC886"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FOleAutomation)]
	public interface IDefaultTableProperty
	{
		/// <summary>
		/// Read-write IColor, marshaled as an interface pointer in both directions.
		/// </summary>
		[DispId(1610678272)]
		IColor SelectionColor
		{ [return: MarshalAs(UnmanagedType.Interface)]
			get; 
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set; 
		}
	}
}
