// The host's part, as ArcMap does it: a map with a layer for each file named on the command line
// (.tif rasters, .shp point and polyline shapefiles), an edit session when --edit is given, then the add-in command is created,
// OnCreate with the application and, if enabled, OnClick; at the end the map's layers are printed.
using System;
using System.IO;
using ArcMapStandIn;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using EvnoMex;

public static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        ArcMapApplication application = Start(args);
        Console.WriteLine("Layers in the map:");
        foreach (ILayer layer in application.MxDocument.Map.Layers)
            Console.WriteLine("  " + layer.Name + (layer is IRasterLayer raster ? "  " + raster.FilePath : ""));
        return 0;
    }

    public static ArcMapApplication Start(string[] args)
    {
        ArcMapApplication application = new ArcMapApplication();
        foreach (string arg in args)
        {
            string path = Path.GetFullPath(arg);
            if (arg == "--edit")
                application.Editor.StartEditing(null);
            else if (path.EndsWith(".tif", StringComparison.OrdinalIgnoreCase))
            {
                IRasterWorkspace workspace = (IRasterWorkspace)new RasterWorkspaceFactoryClass().OpenFromFile(Path.GetDirectoryName(path), 0);
                IRasterLayer layer = new RasterLayerClass();
                layer.CreateFromDataset(workspace.OpenRasterDataset(Path.GetFileName(path)));
                application.MxDocument.Map.AddLayer(layer);
            }
            else if (path.EndsWith(".shp", StringComparison.OrdinalIgnoreCase))
                application.MxDocument.Map.AddLayer(new FeatureLayerClass
                {
                    FeatureClass = new ShapefileFeatureClass(path),
                    Name = Path.GetFileNameWithoutExtension(path)
                });
            else
                throw new ArgumentException("Not a layer file (.tif or .shp): " + arg);
        }
        // ArcMap runs from its install folder: the tool's folder (under Program Files, empty here) is found below it
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        CommandFillSinksPlusArcMap10p4 command = new CommandFillSinksPlusArcMap10p4();
        command.OnCreate(application);
        if (command.Enabled) command.OnClick();
        return application;
    }
}
