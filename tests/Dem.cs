// Test helper: writes and reads [x, y] elevation grids as GeoTIFF rasters through the raster stand-in.
using System.IO;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geometry;

static class Dem
{
    /// <summary>
    /// Grids are indexed [x, y], so z.GetLength(0) is the width and z.GetLength(1) the height; a
    /// 3×2 grid gives a raster 3 cells wide and 2 high, with square cells of cellSize. The origin
    /// is fixed at (500000, 4000000). The method returns the full path, which Read and Props take.
    /// </summary>
    public static string Write(string folder, string name, float[,] z, float noData, double cellSize = 10)
    {
        IRasterWorkspace2 workspace = (IRasterWorkspace2)new RasterWorkspaceFactoryClass().OpenFromFile(folder, 0);
        IPoint origin = new PointClass();
        origin.PutCoords(500000, 4000000);
        IRasterDataset dataset = workspace.CreateRasterDataset(name, "TIFF", origin, z.GetLength(0), z.GetLength(1),
            cellSize, cellSize, 1, rstPixelType.PT_FLOAT, null, true);
        ((IRasterProps)((IRasterBandCollection)dataset).Item(0)).NoDataValue = noData;
        IRaster raster = dataset.CreateDefaultRaster();
        IPnt size = new PntClass();
        size.SetCoords(z.GetLength(0), z.GetLength(1));
        IPixelBlock3 block = (IPixelBlock3)raster.CreatePixelBlock(size);
        block.set_PixelData(0, z);
        ((IRasterEdit)raster).Write(new PntClass(), (IPixelBlock)block);
        return Path.Combine(folder, name);
    }

    /// <summary>
    /// The block is sized to the raster's full Width × Height, so one Read brings the whole grid
    /// back as [x, y].
    /// </summary>
    public static float[,] Read(string path)
    {
        IRaster raster = Open(path);
        IRasterProps props = (IRasterProps)raster;
        IPnt size = new PntClass();
        size.SetCoords(props.Width, props.Height);
        IPixelBlock block = raster.CreatePixelBlock(size);
        raster.Read(new PntClass(), block);
        return (float[,])((IPixelBlock3)block).get_PixelData(0);
    }

    public static IRasterProps Props(string path)
    {
        return (IRasterProps)Open(path);
    }

    static IRaster Open(string path)
    {
        return ((IRasterWorkspace)new RasterWorkspaceFactoryClass().OpenFromFile(Path.GetDirectoryName(path), 0))
            .OpenRasterDataset(Path.GetFileName(path)).CreateDefaultRaster();
    }

    /// <summary>
    /// True when every cell off the border and away from no-data has a lower neighbour, so that water leaves it.
    /// </summary>
    public static bool Drains(float[,] we, float noData)
    {
        // Only interior cells are tested, so a grid narrower than 3 in either direction always
        // drains. The 3×3 scan includes the cell itself, which never counts because the test is
        // strict. A 3×3 grid of all 5s fails; lowering any edge cell to 4 makes it pass. A
        // neighbour equal to noData also counts as an outlet.
        int nX = we.GetLength(0), nY = we.GetLength(1);
        for (int x = 1; x < nX - 1; x++)
            for (int y = 1; y < nY - 1; y++)
            {
                bool lower = false;
                for (int i = -1; i <= 1; i++)
                    for (int j = -1; j <= 1; j++)
                        lower |= we[x + i, y + j] == noData || we[x + i, y + j] < we[x, y];
                // A no-data cell is scanned like the others, but its result is not used.
                if (we[x, y] != noData && !lower) return false;
            }
        return true;
    }
}
