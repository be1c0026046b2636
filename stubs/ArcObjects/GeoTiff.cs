// Stand-in for ArcObjects (ArcGIS can't be had here): a single-band GeoTIFF file read and written with LibTiff.NET,
// its georeference in the ModelPixelScale and ModelTiepoint tags and its no-data value in the GDAL_NODATA tag.
using System;
using System.Globalization;
using BitMiracle.LibTiff.Classic;

namespace ESRI.ArcGIS.DataSourcesRaster
{
    class GeoTiff
    {
        const TiffTag ModelPixelScale = (TiffTag)33550;
        const TiffTag ModelTiepoint = (TiffTag)33922;
        const TiffTag GdalNoData = (TiffTag)42113;
        static readonly Tiff.TiffExtendProc _parentExtender;

        public readonly string FilePath;
        public int Width, Height, Bands = 1;
        public Type PixelType;
        public double CellSizeX = 1, CellSizeY = 1, Left, Top;
        public string NoData;

        static GeoTiff()
        {
            Tiff.SetErrorHandler(new QuietWarnings());
            _parentExtender = Tiff.SetTagExtender(tif =>
            {
                tif.MergeFieldInfo(new TiffFieldInfo[]
                {
                    new TiffFieldInfo(ModelPixelScale, -1, -1, TiffType.DOUBLE, FieldBit.Custom, true, true, "ModelPixelScale"),
                    new TiffFieldInfo(ModelTiepoint, -1, -1, TiffType.DOUBLE, FieldBit.Custom, true, true, "ModelTiepoint"),
                    new TiffFieldInfo(GdalNoData, -1, -1, TiffType.ASCII, FieldBit.Custom, true, false, "GDAL_NODATA")
                }, 3);
                if (_parentExtender != null) _parentExtender(tif);
            });
        }

        /// <summary>
        /// Warnings (such as the GeoTIFF keys it doesn't know) are not printed; errors still are.
        /// </summary>
        class QuietWarnings : TiffErrorHandler
        {
            public override void WarningHandler(Tiff tif, string method, string format, params object[] args)
            {
            }

            public override void WarningHandlerExt(Tiff tif, object clientData, string method, string format, params object[] args)
            {
            }
        }

        public GeoTiff(string filePath, int width, int height, Type pixelType, double cellSizeX, double cellSizeY,
            double left, double top)
        {
            FilePath = filePath; Width = width; Height = height; PixelType = pixelType;
            CellSizeX = cellSizeX; CellSizeY = cellSizeY; Left = left; Top = top;
        }

        GeoTiff(string filePath)
        {
            FilePath = filePath;
        }

        /// <summary>
        /// Reads the header of the file; throws when it is no readable striped TIFF.
        /// </summary>
        public static GeoTiff Open(string filePath)
        {
            GeoTiff g = new GeoTiff(filePath);
            using (Tiff tif = OpenTiff(filePath, "r"))
            {
                g.Width = tif.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                g.Height = tif.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                FieldValue[] v = tif.GetField(TiffTag.SAMPLESPERPIXEL);
                if (v != null) g.Bands = v[0].ToInt();
                v = tif.GetField(TiffTag.BITSPERSAMPLE);
                int bits = v == null ? 1 : v[0].ToInt();
                v = tif.GetField(TiffTag.SAMPLEFORMAT);
                SampleFormat format = v == null ? SampleFormat.UINT : (SampleFormat)v[0].ToInt();
                g.PixelType = PixelTypeOf(format, bits);
                // Tiled TIFFs are refused here, while ArcGIS reads them.
                if (tif.IsTiled()) throw new NotSupportedException("Tiled TIFF " + filePath);
                // Only these two tags place the raster, so a file georeferenced by
                // ModelTransformation or by a world file opens here with cell size 1 and its
                // corner at 0, 0, while ArcGIS reads both.
                v = tif.GetField(ModelPixelScale);
                if (v != null)
                {
                    double[] scale = v[1].ToDoubleArray();
                    g.CellSizeX = scale[0]; g.CellSizeY = scale[1];
                }
                v = tif.GetField(ModelTiepoint);
                if (v != null)
                {
                    double[] tie = v[1].ToDoubleArray();
                    g.Left = tie[3] - tie[0] * g.CellSizeX;
                    g.Top = tie[4] + tie[1] * g.CellSizeY;
                }
                v = tif.GetField(GdalNoData);
                if (v != null) g.NoData = v[0].ToString().Trim('\0', ' ');
            }
            return g;
        }

        static Tiff OpenTiff(string filePath, string mode)
        {
            Tiff tif = Tiff.Open(filePath, mode);
            if (tif == null) throw new System.IO.IOException("Not a TIFF file: " + filePath);
            return tif;
        }

        static Type PixelTypeOf(SampleFormat format, int bits)
        {
            // Only 8 and 16 bits get their own types, so any other depth, such as 1 or 4 bits,
            // falls to a 32-bit type here, while ArcGIS reads 1-bit and 4-bit rasters as such.
            if (format == SampleFormat.IEEEFP) return bits == 64 ? typeof(double) : typeof(float);
            if (format == SampleFormat.INT) return bits == 8 ? typeof(sbyte) : bits == 16 ? typeof(short) : typeof(int);
            return bits == 8 ? typeof(byte) : bits == 16 ? typeof(ushort) : typeof(uint);
        }

        /// <summary>
        /// Fills block ([x, y] of the pixel type) from the file, starting at column x0 and row y0.
        /// </summary>
        public void Read(int x0, int y0, Array block)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(PixelType);
            byte[] scanline = new byte[Width * size * Bands];
            Array row = Array.CreateInstance(PixelType, Width * Bands);
            using (Tiff tif = OpenTiff(FilePath, "r"))
            {
                for (int y = 0; y < block.GetLength(1) && y0 + y < Height; y++)
                {
                    if (!tif.ReadScanline(scanline, y0 + y)) throw new System.IO.IOException("Read error at scanline " + (y0 + y) + " of " + FilePath);
                    Buffer.BlockCopy(scanline, 0, row, 0, scanline.Length);
                    // Only the first sample of each pixel is copied, so a multiband file gives its
                    // first band alone, where ArcGIS reads each band into its own plane.
                    for (int x = 0; x < block.GetLength(0) && x0 + x < Width; x++)
                        block.SetValue(row.GetValue((x0 + x) * Bands), x, y);
                }
            }
        }

        public Array Load()
        {
            Array data = Array.CreateInstance(PixelType, Width, Height);
            Read(0, 0, data);
            return data;
        }

        /// <summary>
        /// Writes the whole file anew from data ([x, y] of the pixel type), with its georeference and no-data tags.
        /// </summary>
        public void Save(Array data)
        {
            int size = System.Runtime.InteropServices.Marshal.SizeOf(PixelType);
            using (Tiff tif = OpenTiff(FilePath, "w"))
            {
                tif.SetField(TiffTag.IMAGEWIDTH, Width);
                tif.SetField(TiffTag.IMAGELENGTH, Height);
                tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                tif.SetField(TiffTag.BITSPERSAMPLE, size * 8);
                tif.SetField(TiffTag.SAMPLEFORMAT, PixelType == typeof(float) || PixelType == typeof(double) ? SampleFormat.IEEEFP :
                    PixelType == typeof(sbyte) || PixelType == typeof(short) || PixelType == typeof(int) ? SampleFormat.INT : SampleFormat.UINT);
                tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tif.SetField(TiffTag.COMPRESSION, Compression.NONE);
                tif.SetField(TiffTag.ROWSPERSTRIP, 1);
                tif.SetField(ModelPixelScale, 3, new double[] { CellSizeX, CellSizeY, 0 });
                tif.SetField(ModelTiepoint, 6, new double[] { 0, 0, 0, Left, Top, 0 });
                if (NoData != null) tif.SetField(GdalNoData, NoData);
                byte[] scanline = new byte[Width * size];
                Array row = Array.CreateInstance(PixelType, Width);
                for (int y = 0; y < Height; y++)
                {
                    for (int x = 0; x < Width; x++) row.SetValue(data.GetValue(x, y), x);
                    Buffer.BlockCopy(row, 0, scanline, 0, scanline.Length);
                    tif.WriteScanline(scanline, y);
                }
            }
        }
    }
}
