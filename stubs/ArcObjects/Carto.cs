// Stand-in for ArcObjects (ArcGIS can't be had here): the map, its layers and the active view.
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; }
    }

    public interface IRasterRenderer
    {
    }

    public interface IRasterLayer : ILayer
    {
        void CreateFromDataset(IRasterDataset rasterDataset);
        string FilePath { get; }
        IRaster Raster { get; }
        IRasterRenderer Renderer { get; set; }
    }

    public class RasterLayerClass : IRasterLayer
    {
        RasterDataset _dataset;

        public void CreateFromDataset(IRasterDataset rasterDataset)
        {
            _dataset = (RasterDataset)rasterDataset;
        }

        public string FilePath { get { return _dataset.FilePath; } }
        public string Name { get { return Path.GetFileName(_dataset.FilePath); } }
        public IRaster Raster { get { return _dataset.CreateDefaultRaster(); } }
        public IRasterRenderer Renderer { get; set; }
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; }
    }

    public interface IEnumLayer
    {
        void Reset();
        ILayer Next();
    }

    public interface IMap
    {
        IEnumLayer get_Layers(UID uid, bool recursive);
        void AddLayer(ILayer layer);
    }

    public interface IActiveView
    {
        IMap FocusMap { get; }
    }

    /// <summary>
    /// The layers of a map, in the order they were added; get_Layers lists those of the layer type named by the UID.
    /// </summary>
    public class Map : IMap
    {
        public const string RasterLayerUID = "{D02371C7-35F7-11D2-B1F2-00C04F8EDEFF}";
        public const string FeatureLayerUID = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
        public readonly List<ILayer> Layers = new List<ILayer>();

        public void AddLayer(ILayer layer)
        {
            Layers.Add(layer);
        }

        /// <summary>
        /// The UID value must match one of the two strings above exactly, letter case included, and
        /// any other value throws here, while ArcObjects compares interface IDs as GUIDs and
        /// accepts other layer interfaces.
        /// </summary>
        public IEnumLayer get_Layers(UID uid, bool recursive)
        {
            Type type = uid == null ? typeof(ILayer) : uid.Value == RasterLayerUID ? typeof(IRasterLayer) :
                uid.Value == FeatureLayerUID ? typeof(IFeatureLayer) : null;
            if (type == null) throw new ArgumentException("Unknown layer type " + uid.Value);
            return new EnumLayer(Layers.FindAll(type.IsInstanceOfType));
        }

        class EnumLayer : IEnumLayer
        {
            readonly List<ILayer> _layers;
            int _next;

            public EnumLayer(List<ILayer> layers)
            {
                _layers = layers;
            }

            public void Reset()
            {
                _next = 0;
            }

            public ILayer Next()
            {
                return _next < _layers.Count ? _layers[_next++] : null;
            }
        }
    }
}
