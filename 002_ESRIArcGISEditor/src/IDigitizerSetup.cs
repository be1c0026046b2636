/*
 * Declares a COM interface whose control points each pair an (x, y) digitizer coordinate with an
 * (x, y) map coordinate. AddControlPoint passes the four values in, GetControlPoint returns them
 * by index through out parameters, and ClearControlPoints takes no arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS;

using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Editor
{

	/// <summary>
	/// Defines the signature to ClearControlPoints, GetControlPoint, AddControlPoint method.
	/// </summary>
	[ComImport]
	[Guid("D319724C-DB13-11D2-9F26-00C04F6BC979")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IDigitizerSetup
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearControlPoints();
		/// <summary>
		/// The out values come back in the same order that AddControlPoint takes them: digitizer x,
		/// digitizer y, map x, map y.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetControlPoint([In] int index, [Out] out double xDigitizer, [Out] out double yDigitizer, [Out] out double xMap, [Out] out double yMap);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddControlPoint([In] double xDigitizer, [In] double yDigitizer, [In] double xMap, [In] double yMap);
	}
}
