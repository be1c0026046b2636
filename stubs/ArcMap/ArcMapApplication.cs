// Stand-in for the ArcMap host (ArcGIS can't be had here): the application that loads the add-in, its
// document with one map, and the editor extension with an edit session that starts and stops.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ArcMapStandIn
{
    public class ArcMapApplication : IApplication, IMxApplication
    {
        public readonly MxDocument MxDocument = new MxDocument();
        public readonly EditorExtension Editor = new EditorExtension();

        public IDocument Document { get { return MxDocument; } }

        /// <summary>
        /// Only the ProgID string esriEditor.Editor finds the editor; every other UID gives null
        /// here, while ArcMap looks up any loaded extension.
        /// </summary>
        public IExtension FindExtensionByCLSID(UID extensionCLSID)
        {
            return extensionCLSID.Value == "esriEditor.Editor" ? Editor : null;
        }
    }

    public class MxDocument : IDocument, IMxDocument, IActiveView
    {
        public readonly Map Map = new Map();

        public IActiveView ActiveView { get { return this; } }

        public IMap FocusMap { get { return Map; } }
    }

    public class EditorExtension : IExtension, IEditor
    {
        public esriEditState EditState { get; private set; }

        /// <summary>
        /// True when the last session was stopped with its edits saved.
        /// </summary>
        public bool SavedChanges;

        /// <summary>
        /// The workspace is ignored and only the state changes, so no data is opened for editing
        /// here, unlike ArcMap's editor.
        /// </summary>
        public void StartEditing(IWorkspace workspace)
        {
            EditState = esriEditState.esriStateEditing;
        }

        public void StopEditing(bool saveChanges)
        {
            SavedChanges = saveChanges;
            EditState = esriEditState.esriStateNotEditing;
        }

        public string Name { get { throw new NotSupportedException(); } }
        public bool HasEdits() { throw new NotSupportedException(); }
        public void StartOperation() { throw new NotSupportedException(); }
        public void AbortOperation() { throw new NotSupportedException(); }
        public void StopOperation(string menuText) { throw new NotSupportedException(); }
        public void UndoOperation() { throw new NotSupportedException(); }
        public void RedoOperation() { throw new NotSupportedException(); }
        public void EnableUndoRedo(bool Enabled) { throw new NotSupportedException(); }
        public void DelayEvents(bool delay) { throw new NotSupportedException(); }
        public IExtension FindExtension(UID extensionID) { throw new NotSupportedException(); }
        public IGeometry CreateSearchShape(IPoint point) { throw new NotSupportedException(); }
        public IEnumFeature SearchSelection(IPoint point) { throw new NotSupportedException(); }
        public void InvertAgent(IPoint loc, int hdc) { throw new NotSupportedException(); }
    }
}
