/*
 * Wraps the native digitizer tablet extension, which the host starts and shuts down as an
 * extension. The extension keeps a list of control points, and each point pairs a digitizer-space
 * x,y with a map-space x,y.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.Editor
{
  [ComImport]
  [Guid("58122E60-D89C-11D2-9F25-00C04F6BC979")]
  [ClassInterface(ClassInterfaceType.None)]
  public class DigitizerExtensionClass : DigitizerExtension, ESRI.ArcGIS.esriSystem.IExtension, IDigitizerSetup, IDigitizerButtons
  {
		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Startup([In] [MarshalAs(UnmanagedType.Struct)] ref object initializationData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearControlPoints();

		/// <summary>
		/// Reads back the pair stored at index through four out doubles, in the same order that
		/// AddControlPoint takes them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetControlPoint([In] int index, out double xDigitizer, out double yDigitizer, out double xMap, out double yMap);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddControlPoint([In] double xDigitizer, [In] double yDigitizer, [In] double xMap, [In] double yMap);
  }
}
