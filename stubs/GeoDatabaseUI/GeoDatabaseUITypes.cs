// Stand-in declarations (ArcGIS can't be had here) of ArcObjects types that the interop declarations of 004 use
// and no file holds, written from what those files say of them: only the members they implement or call.

using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.GeoDatabaseUI
{
    public interface Calculator { }
    public interface CalculatorCallback { }
    public interface CalculatorUI { }
    public interface ExportOperation { }
    public interface GNWeightsPropPage { }
    public interface GdbAdminWindowFactory { }
    public interface HistoricalMarkerManager { }
    public interface ICalculatorUIJoinSettings { }
    /// <summary>
    /// IColor is empty here, unlike the ArcObjects IColor of ESRI.ArcGIS.Display, which carries the
    /// colour members.
    /// </summary>
    public interface IColor { }
    public interface IDETable { }
    public interface IDatasetName { }
    public interface IFeatureClassName { }
    public interface IFeatureProgress { }
    public interface IFieldInfo { }
    public interface IHistoricalWorkspace { }
    public interface ISelectionSet { }
    public interface ITableDataCallback { }
    public interface ITableViewEvents
    {
        void OnCellMove(IRow A_1, int A_2);
        void OnSelectToggle();
    }
    [ComEventInterface(typeof(ITableViewEvents), typeof(ITableViewEvents_EventProvider))]
    public interface ITableViewEvents_Event
    {
        event ITableViewEvents_OnCellMoveEventHandler OnCellMove;
        event ITableViewEvents_OnSelectToggleEventHandler OnSelectToggle;
    }
    public delegate void ITableViewEvents_OnCellMoveEventHandler(IRow A_1, int A_2);
    public delegate void ITableViewEvents_OnSelectToggleEventHandler();
    public interface IVersion { }
    public interface IVersionManagerEvents
    {
        void OnVersionCreated(IVersion A_1);
        void OnVersionDeleted(IVersion A_1);
        void OnVersionRenamed(IVersion A_1);
    }
    [ComEventInterface(typeof(IVersionManagerEvents), typeof(IVersionManagerEvents_EventProvider))]
    public interface IVersionManagerEvents_Event
    {
        event IVersionManagerEvents_OnVersionCreatedEventHandler OnVersionCreated;
        event IVersionManagerEvents_OnVersionDeletedEventHandler OnVersionDeleted;
        event IVersionManagerEvents_OnVersionRenamedEventHandler OnVersionRenamed;
    }
    public delegate void IVersionManagerEvents_OnVersionCreatedEventHandler(IVersion A_1);
    public delegate void IVersionManagerEvents_OnVersionDeletedEventHandler(IVersion A_1);
    public delegate void IVersionManagerEvents_OnVersionRenamedEventHandler(IVersion A_1);
    /// <summary>
    /// These enums have no constants, unlike ArcObjects, where each names its own values.
    /// </summary>
    public enum esriCalculatorErrorType { }
    public enum esriExportTableOptions { }
    public enum esriTVRowInsertPlacement { }
    public enum esriTableViewOptions { }
}
