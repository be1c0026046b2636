/*
 * Receives editor event calls through the IEditEvents interface and forwards each one to a
 * matching delegate field, passing any argument on unchanged. The internal constructor sets every
 * field to null, and code that holds the instance assigns the delegates it wants. An event whose
 * delegate is still null is ignored. The int field m_dwCookie sits beside the delegates and is
 * only set to zero here.
 */
using System.Runtime.InteropServices;
namespace ESRI.ArcGIS.Editor
{
   /// <summary>
   /// FHidden marks the class as hidden in the exported type library, and ClassInterfaceType.None
   /// stops a class interface from being generated, so COM sees the class only through IEditEvents.
   /// </summary>
   [TypeLibType(TypeLibTypeFlags.FHidden)]
   [ClassInterface(ClassInterfaceType.None)]
   public sealed class IEditEvents_SinkHelper : IEditEvents
   {
      /// <summary>
      /// There is one public delegate per event method, and each may be null; assigning a different
      /// delegate changes which handler later calls reach.
      /// </summary>
      public IEditEvents_OnSelectionChangedEventHandler m_OnSelectionChangedDelegate;
      public IEditEvents_OnCurrentLayerChangedEventHandler m_OnCurrentLayerChangedDelegate;
      public IEditEvents_OnCurrentTaskChangedEventHandler m_OnCurrentTaskChangedDelegate;
      public IEditEvents_OnSketchModifiedEventHandler m_OnSketchModifiedDelegate;
      public IEditEvents_OnSketchFinishedEventHandler m_OnSketchFinishedDelegate;
      public IEditEvents_AfterDrawSketchEventHandler m_AfterDrawSketchDelegate;
      public IEditEvents_OnStartEditingEventHandler m_OnStartEditingDelegate;
      public IEditEvents_OnStopEditingEventHandler m_OnStopEditingDelegate;
      public IEditEvents_OnConflictsDetectedEventHandler m_OnConflictsDetectedDelegate;
      public IEditEvents_OnUndoEventHandler m_OnUndoDelegate;
      public IEditEvents_OnRedoEventHandler m_OnRedoDelegate;
      public IEditEvents_OnCreateFeatureEventHandler m_OnCreateFeatureDelegate;
      public IEditEvents_OnChangeFeatureEventHandler m_OnChangeFeatureDelegate;
      public IEditEvents_OnDeleteFeatureEventHandler m_OnDeleteFeatureDelegate;
      /// <summary>
      /// The constructor sets this to 0, and nothing in this class reads it.
      /// </summary>
      public int m_dwCookie;
      #region "IEditEvents Implementation"
      /// <summary>
      /// Each handler checks its delegate for null first, so an unassigned event does nothing; the
      /// return after the call ends the method early, though it would end there anyway.
      /// </summary>
      public void OnSelectionChanged()
      {
         if (m_OnSelectionChangedDelegate != null)
         {
            m_OnSelectionChangedDelegate();
            return ;
         }
      }
      public void OnCurrentLayerChanged()
      {
         if (m_OnCurrentLayerChangedDelegate != null)
         {
            m_OnCurrentLayerChangedDelegate();
            return ;
         }
      }
      public void OnCurrentTaskChanged()
      {
         if (m_OnCurrentTaskChangedDelegate != null)
         {
            m_OnCurrentTaskChangedDelegate();
            return ;
         }
      }
      public void OnSketchModified()
      {
         if (m_OnSketchModifiedDelegate != null)
         {
            m_OnSketchModifiedDelegate();
            return ;
         }
      }
      public void OnSketchFinished()
      {
         if (m_OnSketchFinishedDelegate != null)
         {
            m_OnSketchFinishedDelegate();
            return ;
         }
      }
      /// <summary>
      /// A_1 goes to the delegate as received; this method neither checks it for null nor keeps it.
      /// </summary>
      public void AfterDrawSketch(ESRI.ArcGIS.Display.IDisplay A_1)
      {
         if (m_AfterDrawSketchDelegate != null)
         {
            m_AfterDrawSketchDelegate(A_1);
            return ;
         }
      }
      public void OnStartEditing()
      {
         if (m_OnStartEditingDelegate != null)
         {
            m_OnStartEditingDelegate();
            return ;
         }
      }
      /// <summary>
      /// The bool A_1 passes straight through, and what it means is left to the handler.
      /// </summary>
      public void OnStopEditing(bool A_1)
      {
         if (m_OnStopEditingDelegate != null)
         {
            m_OnStopEditingDelegate(A_1);
            return ;
         }
      }
      public void OnConflictsDetected()
      {
         if (m_OnConflictsDetectedDelegate != null)
         {
            m_OnConflictsDetectedDelegate();
            return ;
         }
      }
      public void OnUndo()
      {
         if (m_OnUndoDelegate != null)
         {
            m_OnUndoDelegate();
            return ;
         }
      }
      public void OnRedo()
      {
         if (m_OnRedoDelegate != null)
         {
            m_OnRedoDelegate();
            return ;
         }
      }
      /// <summary>
      /// The create, change and delete handlers forward the same way, and the IObject reaches the
      /// delegate unchanged.
      /// </summary>
      public void OnCreateFeature(ESRI.ArcGIS.Geodatabase.IObject A_1)
      {
         if (m_OnCreateFeatureDelegate != null)
         {
            m_OnCreateFeatureDelegate(A_1);
            return ;
         }
      }
      public void OnChangeFeature(ESRI.ArcGIS.Geodatabase.IObject A_1)
      {
         if (m_OnChangeFeatureDelegate != null)
         {
            m_OnChangeFeatureDelegate(A_1);
            return ;
         }
      }
      public void OnDeleteFeature(ESRI.ArcGIS.Geodatabase.IObject A_1)
      {
         if (m_OnDeleteFeatureDelegate != null)
         {
            m_OnDeleteFeatureDelegate(A_1);
            return ;
         }
      }
      #endregion
      /// <summary>
      /// Because the constructor is internal, only code in this assembly can create the sink; every
      /// delegate starts null, so no event has any effect until a handler is assigned.
      /// </summary>
      internal IEditEvents_SinkHelper()
      {
         m_dwCookie = 0;
         m_OnSelectionChangedDelegate = null;
         m_OnCurrentLayerChangedDelegate = null;
         m_OnCurrentTaskChangedDelegate = null;
         m_OnSketchModifiedDelegate = null;
         m_OnSketchFinishedDelegate = null;
         m_AfterDrawSketchDelegate = null;
         m_OnStartEditingDelegate = null;
         m_OnStopEditingDelegate = null;
         m_OnConflictsDetectedDelegate = null;
         m_OnUndoDelegate = null;
         m_OnRedoDelegate = null;
         m_OnCreateFeatureDelegate = null;
         m_OnChangeFeatureDelegate = null;
         m_OnDeleteFeatureDelegate = null;
      }
   }
}
