// Stand-in for ArcObjects (ArcGIS can't be had here): geometry members that the add-in calls.
using System.IO;
using System.Text.RegularExpressions;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType
    {
        esriGeometryPoint,
        esriGeometryPolyline
    }

    public interface ISpatialReference
    {
        string Name { get; }
    }

    /// <summary>
    /// Coordinate system given by the WKT of the .prj file beside a dataset; Name is the WKT's name.
    /// </summary>
    public class PrjSpatialReference : ISpatialReference
    {
        public string Wkt;

        public PrjSpatialReference(string wkt)
        {
            Wkt = wkt ?? "";
        }

        public string Name
        {
            get
            {
                Match m = Regex.Match(Wkt, "^\\s*\\w+\\[\\s*\"([^\"]*)\"");
                return m.Success ? m.Groups[1].Value : "Unknown";
            }
        }

        /// <summary>
        /// The .prj beside datasetPath, or an unknown system when there is none.
        /// </summary>
        public static PrjSpatialReference Beside(string datasetPath)
        {
            string prj = Path.ChangeExtension(datasetPath, ".prj");
            return new PrjSpatialReference(File.Exists(prj) ? File.ReadAllText(prj).Trim() : "");
        }

        public void WriteBeside(string datasetPath)
        {
            if (Wkt.Length > 0) File.WriteAllText(Path.ChangeExtension(datasetPath, ".prj"), Wkt);
        }
    }

    public interface IGeometry
    {
        ISpatialReference SpatialReference { get; set; }
        void Project(ISpatialReference newReferenceSystem);
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        void PutCoords(double x, double y);
        void QueryCoords(out double x, out double y);
    }

    public class PointClass : IPoint
    {
        /// <summary>
        /// A new point holds 0, 0 here, while a new ArcObjects point is empty, with NaN
        /// coordinates.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public ISpatialReference SpatialReference { get; set; }

        public void PutCoords(double x, double y)
        {
            X = x; Y = y;
        }

        public void QueryCoords(out double x, out double y)
        {
            x = X; y = Y;
        }

        /// <summary>
        /// Converts the coordinates from the point's coordinate system to newReferenceSystem (both .prj WKT) with ProjNET.
        /// </summary>
        public void Project(ISpatialReference newReferenceSystem)
        {
            // A point with no coordinate system, with a reference of another class, or with an
            // empty WKT throws here, while ArcObjects leaves a point without a spatial reference
            // unprojected.
            CoordinateSystemFactory factory = new CoordinateSystemFactory();
            ICoordinateTransformation transformation = new CoordinateTransformationFactory().CreateFromCoordinateSystems(
                factory.CreateFromWkt(((PrjSpatialReference)SpatialReference).Wkt),
                factory.CreateFromWkt(((PrjSpatialReference)newReferenceSystem).Wkt));
            double x = X, y = Y;
            transformation.MathTransform.Transform(ref x, ref y);
            PutCoords(x, y);
            SpatialReference = newReferenceSystem;
        }
    }

    public interface IEnvelope
    {
        double XMin { get; set; }
        double YMin { get; set; }
        double XMax { get; set; }
        double YMax { get; set; }
    }

    public class EnvelopeClass : IEnvelope
    {
        public double XMin { get; set; }
        public double YMin { get; set; }
        public double XMax { get; set; }
        public double YMax { get; set; }
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
    }
}

namespace ESRI.ArcGIS.Geodatabase
{
    using ESRI.ArcGIS.Geometry;

    public interface IWorkspace
    {
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }

    public interface IQueryFilter
    {
    }

    public class QueryFilterClass : IQueryFilter
    {
    }

    public interface IGeometryDef
    {
        ISpatialReference SpatialReference { get; }
    }

    public interface IField
    {
        IGeometryDef GeometryDef { get; }
    }

    public interface IFields
    {
        IField get_Field(int index);
        int FindField(string name);
    }

    public interface IFeature
    {
        IEnvelope Extent { get; }
        IGeometry Shape { get; }
    }

    public interface IEnumFeature
    {
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
    }

    public interface IFeatureClass
    {
        int FeatureCount(IQueryFilter queryFilter);
        IFeatureCursor Search(IQueryFilter filter, bool recycling);
        IFields Fields { get; }
        string ShapeFieldName { get; }
        esriGeometryType ShapeType { get; }
    }
}
