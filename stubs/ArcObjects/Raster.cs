// Stand-in for ArcObjects (ArcGIS can't be had here): raster workspaces (folders) and raster datasets
// (single-band GeoTIFF files, read and written with LibTiff.NET).
using System;
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    public enum rstPixelType
    {
        PT_UCHAR,
        PT_FLOAT
    }

    public interface IPnt
    {
        double X { get; set; }
        double Y { get; set; }
        void SetCoords(double x, double y);
    }

    public class PntClass : IPnt
    {
        public double X { get; set; }
        public double Y { get; set; }

        public void SetCoords(double x, double y)
        {
            X = x; Y = y;
        }
    }

    public interface IPixelBlock
    {
    }

    public interface IPixelBlock3 : IPixelBlock
    {
        object get_PixelData(int plane);
        void set_PixelData(int plane, object value);
    }

    /// <summary>
    /// A block of pixels of the raster's type, held as an [x, y] array.
    /// </summary>
    public class PixelBlock : IPixelBlock3
    {
        Array _data;

        public PixelBlock(Type pixelType, int width, int height)
        {
            _data = Array.CreateInstance(pixelType, width, height);
        }

        /// <summary>
        /// Every plane gives the same single array here, while ArcObjects keeps one array for each
        /// band.
        /// </summary>
        public object get_PixelData(int plane)
        {
            return _data;
        }

        public void set_PixelData(int plane, object value)
        {
            _data = (Array)value;
        }
    }

    public interface IRasterProps
    {
        int Width { get; }
        int Height { get; }
        IEnvelope Extent { get; }
        ISpatialReference SpatialReference { get; }
        object NoDataValue { get; set; }
        IPnt MeanCellSize();
    }

    public interface IRaster
    {
        IPixelBlock CreatePixelBlock(IPnt size);
        void Read(IPnt topLeftCorner, IPixelBlock pixelBlock);
    }

    public interface IRasterEdit
    {
        void Write(IPnt topLeftCorner, IPixelBlock pixelBlock);
    }

    public interface IRasterBand
    {
        void ComputeStatsAndHist();
    }

    public interface IRasterBandCollection
    {
        int Count { get; }
        IRasterBand Item(int index);
    }

    public interface IRasterDataset
    {
        IRaster CreateDefaultRaster();
        void PrecalculateStats(object index);
    }

    public interface IRasterDataset2 : IRasterDataset
    {
        IRaster CreateFullRaster();
    }

    public interface IRasterWorkspace
    {
        IRasterDataset OpenRasterDataset(string name);
    }

    public interface IRasterWorkspace2 : IRasterWorkspace
    {
        IRasterDataset CreateRasterDataset(string name, string format, IPoint origin, int columnCount, int rowCount,
            double cellsizeX, double cellsizeY, int numBands, rstPixelType pixelType, ISpatialReference spatialReference,
            bool permanent);
    }

    public class RasterWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (!Directory.Exists(fileName)) throw new DirectoryNotFoundException(fileName);
            return new RasterWorkspace(fileName);
        }
    }

    /// <summary>
    /// A folder of GeoTIFF files.
    /// </summary>
    public class RasterWorkspace : IWorkspace, IRasterWorkspace2
    {
        readonly string _folder;

        public RasterWorkspace(string folder)
        {
            _folder = folder;
        }

        public IRasterDataset OpenRasterDataset(string name)
        {
            return new RasterDataset(Path.Combine(_folder, name));
        }

        /// <summary>
        /// Writes a new GeoTIFF whose lower-left corner is origin, and the .prj of its coordinate system beside it.
        /// </summary>
        public IRasterDataset CreateRasterDataset(string name, string format, IPoint origin, int columnCount, int rowCount,
            double cellsizeX, double cellsizeY, int numBands, rstPixelType pixelType, ISpatialReference spatialReference,
            bool permanent)
        {
            string path = Path.Combine(_folder, name);
            // Format, numBands and permanent are ignored, so a one-band GeoTIFF is written
            // whatever is asked, and every pixel type but PT_FLOAT gives bytes, while ArcGIS keeps
            // to the requested format, band count and type.
            Type type = pixelType == rstPixelType.PT_FLOAT ? typeof(float) : typeof(byte);
            GeoTiff tiff = new GeoTiff(path, columnCount, rowCount, type, cellsizeX, cellsizeY,
                origin.X, origin.Y + rowCount * cellsizeY);
            tiff.Save(Array.CreateInstance(type, columnCount, rowCount));
            PrjSpatialReference prj = spatialReference as PrjSpatialReference;
            if (prj != null) prj.WriteBeside(path);
            return new RasterDataset(path);
        }
    }

    /// <summary>
    /// A single GeoTIFF file, its one band and its rasters all read and write the file itself.
    /// </summary>
    public class RasterDataset : IRasterDataset2, IRasterBandCollection, IRasterBand, IRaster, IRasterEdit, IRasterProps
    {
        public readonly string FilePath;

        public RasterDataset(string filePath)
        {
            FilePath = filePath;
            GeoTiff.Open(filePath);
        }

        public IRaster CreateDefaultRaster()
        {
            return this;
        }

        public IRaster CreateFullRaster()
        {
            return this;
        }

        /// <summary>
        /// Nothing is computed here, nor in ComputeStatsAndHist, while ArcGIS calculates the
        /// statistics of the bands.
        /// </summary>
        public void PrecalculateStats(object index)
        {
        }

        public int Count { get { return GeoTiff.Open(FilePath).Bands; } }

        public IRasterBand Item(int index)
        {
            return this;
        }

        public void ComputeStatsAndHist()
        {
        }

        public int Width { get { return GeoTiff.Open(FilePath).Width; } }
        public int Height { get { return GeoTiff.Open(FilePath).Height; } }

        public IEnvelope Extent
        {
            get
            {
                GeoTiff t = GeoTiff.Open(FilePath);
                return new EnvelopeClass
                {
                    XMin = t.Left, XMax = t.Left + t.Width * t.CellSizeX,
                    YMax = t.Top, YMin = t.Top - t.Height * t.CellSizeY
                };
            }
        }

        public IPnt MeanCellSize()
        {
            GeoTiff t = GeoTiff.Open(FilePath);
            return new PntClass { X = t.CellSizeX, Y = t.CellSizeY };
        }

        public ISpatialReference SpatialReference { get { return PrjSpatialReference.Beside(FilePath); } }

        /// <summary>
        /// One value a band (null without a no-data value); a value set is written to the file.
        /// </summary>
        public object NoDataValue
        {
            get
            {
                GeoTiff t = GeoTiff.Open(FilePath);
                return t.NoData == null ? null : new double[] { double.Parse(t.NoData, System.Globalization.CultureInfo.InvariantCulture) };
            }
            set
            {
                GeoTiff t = GeoTiff.Open(FilePath);
                Array data = t.Load();
                t.NoData = Convert.ToDouble(value).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
                t.Save(data);
            }
        }

        public IPixelBlock CreatePixelBlock(IPnt size)
        {
            return new PixelBlock(GeoTiff.Open(FilePath).PixelType, (int)size.X, (int)size.Y);
        }

        public void Read(IPnt topLeftCorner, IPixelBlock pixelBlock)
        {
            Array block = (Array)((IPixelBlock3)pixelBlock).get_PixelData(0);
            GeoTiff.Open(FilePath).Read((int)topLeftCorner.X, (int)topLeftCorner.Y, block);
        }

        public void Write(IPnt topLeftCorner, IPixelBlock pixelBlock)
        {
            GeoTiff t = GeoTiff.Open(FilePath);
            Array data = t.Load();
            Array block = (Array)((IPixelBlock3)pixelBlock).get_PixelData(0);
            int x0 = (int)topLeftCorner.X, y0 = (int)topLeftCorner.Y;
            for (int x = 0; x < block.GetLength(0); x++)
                for (int y = 0; y < block.GetLength(1); y++)
                    data.SetValue(Convert.ChangeType(block.GetValue(x, y), t.PixelType), x0 + x, y0 + y);
            t.Save(data);
        }
    }
}
