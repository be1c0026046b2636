/*
 * Declares a COM event interface with three callbacks, each passing a new setting value: a bool
 * for ground-to-grid use, a double for the angular correction offset and a double for the distance
 * correction factor. Each callback is mirrored by a delegate hidden from COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[Guid("99C99D75-78AB-4473-AD87-38A3F0B30E04")]
	public interface IEditEvents4
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnUseGroundToGridChanged([In] bool g2g);
		/// <summary>
		/// The double arguments are passed by value with [In], so a handler's changes to them never
		/// reach the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAngularCorrectionOffsetChanged([In] double angOffset);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnDistanceCorrectionFactorChanged([In] double distFactor);
	}

	[ComVisible(false)]
	public delegate void IEditEvents4_OnAngularCorrectionOffsetChangedEventHandler([In] double angOffset);
	[ComVisible(false)]
	public delegate void IEditEvents4_OnDistanceCorrectionFactorChangedEventHandler([In] double distFactor);
	[ComVisible(false)]
	public delegate void IEditEvents4_OnUseGroundToGridChangedEventHandler([In] bool g2g);
}
