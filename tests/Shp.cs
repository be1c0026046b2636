// Test helper: writes point and polyline shapefiles with NetTopologySuite.
using System.IO;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;

static class Shp
{
    /// <summary>
    /// One factory builds every point and line string that is written.
    /// </summary>
    static readonly GeometryFactory Factory = new GeometryFactory();

    public static string Points(string folder, string name, string prj, params double[] xy)
    {
        // xy holds x, y pairs; the integer division drops an odd last value.
        return Write(folder, name, prj, Enumerable.Range(0, xy.Length / 2)
            .Select(i => (Geometry)Factory.CreatePoint(new Coordinate(xy[2 * i], xy[2 * i + 1]))).ToArray());
    }

    public static string Lines(string folder, string name, string prj, params double[][] xy)
    {
        // Each array becomes one line string of its x, y pairs.
        return Write(folder, name, prj, xy.Select(l => (Geometry)Factory.CreateLineString(Enumerable.Range(0, l.Length / 2)
            .Select(i => new Coordinate(l[2 * i], l[2 * i + 1])).ToArray())).ToArray());
    }

    static string Write(string folder, string name, string prj, Geometry[] geometries)
    {
        string path = Path.Combine(folder, name + ".shp");
        // Each geometry becomes a feature whose id attribute is its index; a null prj passes no
        // projection text, otherwise the named file from tests/data is read.
        Shapefile.WriteAllFeatures(geometries.Select((g, i) => new Feature(g, new AttributesTable { { "id", i } })), path,
            prj == null ? null : File.ReadAllText(Path.Combine(Host.Root, "tests", "data", prj)));
        return path;
    }
}
