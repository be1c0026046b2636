// Stand-in for ArcObjects (ArcGIS can't be had here): point and polyline shapefiles as feature classes and
// feature layers, read with NetTopologySuite.IO.Esri.Shapefile; features in file order.
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// The features of a point or polyline shapefile; its one field is the shape, whose coordinate system is
    /// the .prj beside the file.
    /// </summary>
    public class ShapefileFeatureClass : IFeatureClass, IFields, IField, IGeometryDef
    {
        readonly string _path;
        readonly NtsGeometry[] _geometries;

        public ShapefileFeatureClass(string path)
        {
            ShapeType shapeType = Shapefile.GetShapeType(path);
            if (!shapeType.IsPoint() && !shapeType.IsPolyLine())
                throw new NotSupportedException("Only point and polyline shapefiles: " + path);
            _path = path;
            ShapeType = shapeType.IsPoint() ? esriGeometryType.esriGeometryPoint : esriGeometryType.esriGeometryPolyline;
            _geometries = Shapefile.ReadAllGeometries(path);
        }

        public esriGeometryType ShapeType { get; private set; }
        public string ShapeFieldName { get { return "Shape"; } }
        public IFields Fields { get { return this; } }
        public IGeometryDef GeometryDef { get { return this; } }
        public ISpatialReference SpatialReference { get { return PrjSpatialReference.Beside(_path); } }

        /// <summary>
        /// The filter is ignored and every feature is counted, unlike ArcObjects, where a query
        /// filter limits the count to the features that meet it.
        /// </summary>
        public int FeatureCount(IQueryFilter queryFilter)
        {
            return _geometries.Length;
        }

        /// <summary>
        /// Every feature in file order; the cursor gives null after the last.
        /// </summary>
        public IFeatureCursor Search(IQueryFilter filter, bool recycling)
        {
            // The filter and the recycling flag are both ignored, unlike ArcObjects, where Search
            // returns only the features that meet the filter.
            return new ShapefileFeatureCursor(_geometries.Select(g => (IFeature)new ShapefileFeature(g, SpatialReference)).GetEnumerator());
        }

        /// <summary>
        /// Any index gives the shape field, unlike ArcObjects, where each index gives its own field
        /// of the class.
        /// </summary>
        public IField get_Field(int index)
        {
            return this;
        }

        public int FindField(string name)
        {
            return name == ShapeFieldName ? 0 : -1;
        }
    }

    class ShapefileFeatureCursor : IFeatureCursor
    {
        readonly System.Collections.Generic.IEnumerator<IFeature> _features;

        public ShapefileFeatureCursor(System.Collections.Generic.IEnumerator<IFeature> features)
        {
            _features = features;
        }

        public IFeature NextFeature()
        {
            return _features.MoveNext() ? _features.Current : null;
        }
    }

    class ShapefileFeature : IFeature
    {
        readonly NtsGeometry _geometry;
        readonly ISpatialReference _spatialReference;

        public ShapefileFeature(NtsGeometry geometry, ISpatialReference spatialReference)
        {
            _geometry = geometry;
            _spatialReference = spatialReference;
        }

        public IEnvelope Extent
        {
            get
            {
                NetTopologySuite.Geometries.Envelope e = _geometry.EnvelopeInternal;
                return new EnvelopeClass { XMin = e.MinX, YMin = e.MinY, XMax = e.MaxX, YMax = e.MaxY };
            }
        }

        /// <summary>
        /// A point, or for a polyline the collection of the vertices of all its parts.
        /// </summary>
        public IGeometry Shape
        {
            get
            {
                IPoint[] points = _geometry.Coordinates.Select(c =>
                {
                    IPoint p = new PointClass { SpatialReference = _spatialReference };
                    p.PutCoords(c.X, c.Y);
                    return p;
                }).ToArray();
                return points.Length == 1 && _geometry.Dimension == NetTopologySuite.Geometries.Dimension.Point ? (IGeometry)points[0]
                    : new PolylineClass(points, _spatialReference);
            }
        }
    }
}

namespace ESRI.ArcGIS.Geometry
{
    public class PolylineClass : IGeometry, IPointCollection
    {
        readonly IPoint[] _points;

        public PolylineClass(IPoint[] points, ISpatialReference spatialReference)
        {
            _points = points;
            SpatialReference = spatialReference;
        }

        public ISpatialReference SpatialReference { get; set; }
        public int PointCount { get { return _points.Length; } }

        public IPoint get_Point(int i)
        {
            return _points[i];
        }

        public void Project(ISpatialReference newReferenceSystem)
        {
            foreach (IPoint p in _points) p.Project(newReferenceSystem);
            SpatialReference = newReferenceSystem;
        }
    }
}

namespace ESRI.ArcGIS.Carto
{
    public class FeatureLayerClass : IFeatureLayer
    {
        public IFeatureClass FeatureClass { get; set; }
        public string Name { get; set; }
    }
}
