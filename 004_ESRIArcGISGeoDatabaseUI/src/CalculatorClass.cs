/*
 * Wraps a COM calculator whose one call runs the calculation and returns an envelope as a COM
 * interface; no managed code runs here.
 */
namespace ESRI.ArcGIS.GeoDatabaseUI
{
    using ESRI.ArcGIS.Geometry;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D676066E-38CA-429A-B846-DA7A8446C52D"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CalculatorClass : Calculator, ICalculator
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IEnvelope Calculate();
    }
}
