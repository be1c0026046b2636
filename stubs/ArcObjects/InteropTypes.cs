// Stand-in declarations (ArcGIS can't be had here) of ArcObjects types that the interop declarations of 002 and 004 use
// and no file holds, written from what those files say of them: only the members they implement or call.

using System;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// These types are empty here, so none of the members of the ArcObjects types of the same names
    /// can be called on them.
    /// </summary>
    public interface IActiveViewEvents { }
    public interface IAnnotationFeature { }
    public interface IDimensionFeature { }
    public interface IDimensionStyle { }
    public interface IDimensionStyles { }
    public interface IEditTemplate { }
    public interface IEnumDimensionStyle { }
    public interface ISelectionEvents
    {
        void SelectionChanged();
    }
    /// <summary>
    /// This enum and esriDrawPhase below have no values here, unlike ArcObjects, which names each
    /// draw phase.
    /// </summary>
    public enum esriViewDrawPhase { }
}

namespace ESRI.ArcGIS.Display
{
    public interface IAnchorPoint { }
    public interface IConnectionPoint { }
    public interface IConnectionPointContainer { }
    public interface IDisplay { }
    public interface IDisplayFeedback { }
    public interface IEnumConnectionPoints { }
    public interface IFillSymbol { }
    public interface ILineSymbol { }
    public interface IMarkerSymbol { }
    public interface ISymbol { }
}

namespace ESRI.ArcGIS.Framework
{
    public interface AppRef { }
    public interface IComPropertyPage
    {
        void Deactivate();
        void Apply();
        bool IsPageDirty { get; }
        void Cancel();
    }
    public interface IComPropertyPage2
    {
        string Title { get; set; }
        int Priority { get; set; }
        int Width { get; }
        int Height { get; }
        ESRI.ArcGIS.Framework.IComPropertyPageSite PageSite { set; }
        bool IsPageDirty { get; }
        string HelpFile { get; }
        int get_HelpContextID(int controlID);
        int Activate();
        void Deactivate();
        bool Applies(ESRI.ArcGIS.esriSystem.ISet objects);
        void SetObjects(ESRI.ArcGIS.esriSystem.ISet objects);
        void Show();
        void Hide();
        void Apply();
        void Cancel();
    }
    public interface IComPropertyPageSite { }
    public interface IPropertyPage { }
    public interface IPropertyPageContext
    {
        int Priority { get; }
        void Cancel();
    }
    public interface IPropertyPageSite { }
    public struct _RemotableHandle { }
    public struct tagMSG { }
    public struct tagPROPPAGEINFO { }
}

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IConflictClass { }
    public interface IEnumIDs { }
    public interface IFeatureConstruction { }
    public interface IObject { }
    public interface IObjectClass { }
    public interface IObjectClassEvents { }
    public interface IRow { }
    public interface ITable { }
}

namespace ESRI.ArcGIS.Geometry
{
    public interface ILinearUnit { }
}

namespace ESRI.ArcGIS.SystemUI
{
    public interface ICommand { }
    public interface ITool { }
}

namespace ESRI.ArcGIS.esriSystem
{
    public interface IArray { }
    public interface IExtensionAccelerators { }
    public interface IExtensionManager { }
    public interface IPersist { }
    public interface IPersistStream
    {
        void GetClassID(out Guid pClassID);
    }
    public interface ISet { }
    public interface IStream { }
    public interface ISupportErrorInfo { }
    public struct _ULARGE_INTEGER { }
    public enum esriDrawPhase { }
    public struct tagRECT { }
}

namespace stdole
{
    public interface IFont { }
    public interface IFontDisp { }
}
