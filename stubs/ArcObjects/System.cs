// Stand-in for ArcObjects (ArcGIS can't be had here): esriSystem, ADF and Framework members that the add-in calls.
using System.Drawing;

namespace ESRI.ArcGIS.esriSystem
{
    public interface UID
    {
        string Value { get; set; }
    }

    public class UIDClass : UID
    {
        public string Value { get; set; }
    }

    public interface IClone
    {
        bool IsEqual(IClone other);
    }

    public interface IExtension
    {
        string Name { get; }
    }
}

namespace ESRI.ArcGIS.Framework
{
    using ESRI.ArcGIS.esriSystem;

    public interface IDocument
    {
    }

    public interface IApplication
    {
        IDocument Document { get; }
        IExtension FindExtensionByCLSID(UID extensionCLSID);
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    using ESRI.ArcGIS.Carto;

    public interface IMxApplication
    {
    }

    public interface IMxDocument
    {
        IActiveView ActiveView { get; }
    }
}

namespace ESRI.ArcGIS.ADF.BaseClasses
{
    /// <summary>
    /// Base of a command button: the host calls OnCreate with its application, then OnClick while Enabled.
    /// </summary>
    public abstract class BaseCommand
    {
        protected string m_category;
        protected string m_caption;
        protected string m_message;
        protected string m_toolTip;
        protected string m_name;
        protected Bitmap m_bitmap;
        protected bool m_enabled;

        public bool Enabled { get { return m_enabled; } }

        public abstract void OnCreate(object hook);

        public abstract void OnClick();
    }
}

namespace ESRI.ArcGIS.ADF.CATIDs
{
    /// <summary>
    /// Component category registration of commands: nothing reads it back here.
    /// </summary>
    public static class MxCommands
    {
        public static void Register(string regKey)
        {
        }

        public static void Unregister(string regKey)
        {
        }
    }
}

namespace ESRI.ArcGIS.Display
{
    public interface IScreenDisplay
    {
    }
}
