/*
 * Fills depressions in a single-band DEM raster inside ArcMap, optionally after burning drain
 * points and culvert polylines into the DEM. OnClick drives the whole run: it lists the map's
 * raster and feature layers, shows a modeless form and polls it until the user runs or aborts,
 * then reads the DEM header and splits the grid into blocks. The block layout in _CGSe, the
 * no-data value _fdv, the log and the form are shared by every later step, so ReadRasterHeader and
 * createBlockArrays must run before burning, filling or fill-depth computation. Each step reads
 * and writes rasters block by block through ReadRasterBlock and WriteRasterBlock, writes a new
 * TIFF and adds it to the map as a layer.
 */
namespace EvnoMex
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ESRI.ArcGIS.ADF;
    using ESRI.ArcGIS.ADF.BaseClasses;
    using ESRI.ArcGIS.ADF.CATIDs;
    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.DataSourcesRaster;
    using ESRI.ArcGIS.Editor;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    /// <summary>
    /// Command that fills the sinks of a DEM raster in ArcMap.
    /// </summary>
    [Guid("aee5b609-be19-4dad-b178-0f43706fe5ce")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FillSinksPlus_ArcMap10p4.Command_FillSinksPlus_ArcMap10p4")]
    public sealed class CommandFillSinksPlusArcMap10p4 : BaseCommand
    {
        #region ArcGIS Component Category Registrar generated code
        /// <summary>
        /// Runs when the assembly is registered for COM and passes the type on to the ArcGIS
        /// category registration, which is what makes ArcMap list the command.
        /// </summary>
        [ComRegisterFunction, ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            ArcGISCategoryRegistration(registerType);
        }
        /// <summary>
        /// Runs when the assembly is unregistered for COM and removes the command from the same
        /// category it was added to at registration.
        /// </summary>
        [ComUnregisterFunction, ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            ArcGISCategoryUnregistration(registerType);
        }
        static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces in the format string produce literal braces, so the key is
            // HKEY_CLASSES_ROOT\CLSID\ followed by the class GUID in braces, the form
            // MxCommands.Register expects.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Register(regKey);
        }
        static void ArcGISCategoryUnregistration(Type registerType)
        {
            // Builds the same key as ArcGISCategoryRegistration so that unregistration removes
            // exactly the entry registration created.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);
        }
        #endregion
        #region Members
        /// <summary>
        /// Set in OnCreate from the hook object; OnClick uses it to reach the ArcMap document, and
        /// StopEditing uses it to find the editor extension.
        /// </summary>
        IApplication m_application;
        /// <summary>
        /// Captured at the start of each OnClick from the document; the layer helpers return empty
        /// lists or null when it is null, and every AddRasterLayer call adds its layer to this
        /// view's focus map.
        /// </summary>
        IActiveView _activeView;
        //
        // Version control 
        //
        private Registration _currentRegistration;
        /// <summary>
        /// Rebuilt on every click from the registration's first tool name and the install folder;
        /// its execution counter is only incremented and recorded when OnClick reaches its final
        /// success branch.
        /// </summary>
        private UsageTracking _UT;
        //
        // Debugging output
        //
        bool _okDebug;
        //
        // File for debugging, information, error and warning messages
        //
        private Log _logfile;
        //
        private FormFillSinksPlus _fillSinksPlusForm;
        //
        // Size of the main grid and of blocks within it (number of cells and memory-resident)
        //
        CoarseGrid _CGSe;
        //
        // No data values for single-type variables
        //
        float _fdv;
        //
        // Time measurement
        //
        System.DateTime _t0;
        //
        // Slope threshold to consider hydraulic connection for plane areas
        //
        float _slopeH;
        //
        // Maximum allowed depth for burning culverts (m)
        //
        float _maxBurnDepth;
        #endregion
        #region Constructors and destructors
        /// <summary>
        /// Constructor for Command class
        /// </summary>
        public CommandFillSinksPlusArcMap10p4()
        {
            m_category = "EvnoMex";  //localizable text
            m_caption = "Fill Sinks Plus";  //localizable text 
            m_message = "Improvement of the 'Fill Sinks' operation in 'Statial Analyst>Hydrology' and 'ArcHydro'." + Environment.NewLine +
                "It produces more realistic stream paths for cases of near-flat topography." + Environment.NewLine +
                "No Data values are considered as sinks.";  //localizable text 
            m_toolTip = "Fill Sinks Plus";  //localizable text
            m_name = "EvnoMex_FillSinksPlus";   //unique id, non-localizable (e.g. "MyCategory_MyCommand")

            // The toolbar bitmap is an embedded resource looked up by name relative to this type;
            // if it cannot be loaded the error goes to trace output and the command is still
            // created, only without an icon.
            try
            {
                string bitmapResourceName = "CommandFillSinksPlusArcMap10p4.bmp";
                m_bitmap = new Bitmap(GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
            // _slopeH and _maxBurnDepth only seed the first dialog; OnClick overwrites them with
            // the values the user confirmed, so each later click reopens the dialog with the
            // previous run's settings.
            _okDebug = false;
            _slopeH = -1;
            _maxBurnDepth = 5.0f;
        }
        #endregion
        #region Overriden Class Methods
        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            // Without a hook the method returns before touching the enabled flag; otherwise the
            // command is enabled only when the hook is an ArcMap application (IMxApplication).
            if (hook == null) return;
            m_application = hook as IApplication;

            //Disable if it is not ArcMap
            if (hook is IMxApplication)
                m_enabled = true;
            else
                m_enabled = false;
        }
        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            /////////////////////// begin Version control ///////////////////////
            string homeFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The x86 program folder is tried first; when its path comes back empty the plain
            // Program Files folder is used, and that folder ends up in FilePath[1], the install
            // folder.
            string programFilesx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            if (programFilesx86.Length == 0) programFilesx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // FilePath has three slots: 0 is a folder under the user's documents, 1 the install
            // folder, which is also handed to the usage tracker, and 2 is filled only after the
            // form returns with the DEM folder.
            _currentRegistration = new Registration("FillSinksPlus");
            _currentRegistration.FilePath = new string[3];
            _currentRegistration.FilePath[0] = Path.Combine(homeFolder, "FillSinksPlus");
            _currentRegistration.FilePath[1] = Path.Combine(programFilesx86, "EvnoMex", "FillSinksPlus_ArcMap10p4");
            _UT = new UsageTracking(_currentRegistration.MacAddress,
                _currentRegistration.ToolName[0],  //_UT is going to be recorded ONLY for the first item
                                                   //  that will be _currentRegistration.ToolName[0]
                                                   //  that will be "FillSinksPlus"
                _currentRegistration.FilePath[1]); //the second is the folder for the first item
            // Its boolean result is not used here; createBlockArrays and the fill loop later read
            // OkFullFunctionality from this same registration object.
            _currentRegistration.VerifyCodeInFile();
            /////////////////////// end Version control ///////////////////////
            //
            // get current ArcMap 
            //
            ESRI.ArcGIS.ArcMapUI.IMxDocument mxDocument = GetMxDocumentFromArcMap(m_application);
            // A null document means OnCreate received no IApplication hook; the command shows the
            // error and ends without touching any layer or file.
            if (mxDocument == null)
            {
                MessageBox.Show("mxDocument == null" + Environment.NewLine +
                    "Please ...", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                // The view must be set before the combo-box helpers run, because they enumerate
                // the layers of its focus map and would return empty lists without it.
                _activeView = mxDocument.ActiveView;
            }
            //
            // stop editing if there is an edits session active
            //  if there was one and 'cancel' was pressed, the tool is not run
            //
            if (StopEditing()) return;
            //
            // create collections of raster layer names
            //      for the ArcGIS ToC and another collection for the related paths
            //
            List<int> comboBox_RasterLayerIndex; // raster layer indexes
            // Each index list holds the position of a layer in the map's raster-layer enumeration
            // and runs parallel to the path list, so the pair can find the same layer again after
            // the dialog closes.
            List<string> comboBox_RasterLayerPaths; // raster paths
            // Start index 0 adds no empty first entry, so this list holds only real layers; a
            // count of zero means no raster layer in the map opened as a single-band raster, and
            // the command stops.
            getComboBox_Raster(out comboBox_RasterLayerIndex,
                out comboBox_RasterLayerPaths, 0);
            // only raster layers will be accepted for the DEM
            if (comboBox_RasterLayerIndex.Count == 0)
            {
                MessageBox.Show("No raster file found in the Table of Contents." + Environment.NewLine +
                    "Please add a raster file into ArcMap and try again.", "Error Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // raster layers are also accepted for the previous filled DEM
            List<int> comboBox_RasterLayerIndex1;
            List<string> comboBox_RasterLayerPaths1;
            // Start index 1 puts an empty placeholder with index -1 at position 0, so a form
            // selection of 0 means no previous filled DEM is used.
            getComboBox_Raster(out comboBox_RasterLayerIndex1,
                out comboBox_RasterLayerPaths1, 1);
            // create a collection of layer names for ArcGIS ToC
            //      capible of being converted into esriGeometryPoint layers
            List<int> comboBox_ShapeLayerIndex2;
            List<string> comboBox_ShapeLayerNames2;
            // Feature-layer lists always begin with the empty placeholder; only layers whose
            // feature class has exactly the point shape type are listed here, and exactly the
            // polyline shape type in the call below.
            getComboBox_Shape(out comboBox_ShapeLayerIndex2,
                out comboBox_ShapeLayerNames2, 1, esriGeometryType.esriGeometryPoint);
            // create a collection of layer names for ArcGIS ToC
            //      capible of being converted into esriGeometryPolyline layers
            List<int> comboBox_ShapeLayerIndex3;
            List<string> comboBox_ShapeLayerNames3;
            getComboBox_Shape(out comboBox_ShapeLayerIndex3,
                out comboBox_ShapeLayerNames3, 1, esriGeometryType.esriGeometryPolyline);
            //
            // show GUI dialog form
            //
            _fillSinksPlusForm = new
                FormFillSinksPlus(_currentRegistration,
                comboBox_RasterLayerPaths,
                comboBox_RasterLayerPaths1,
                comboBox_ShapeLayerNames2,
                comboBox_ShapeLayerNames3,
                _slopeH,
                _maxBurnDepth);
            // The form is shown modeless, so this method keeps running; the loop below pumps
            // window messages with DoEvents and sleeps 100 ms per pass so the form stays
            // responsive without spinning the CPU, and only the form's OkAborted or OkExecuted
            // flags end it.
            _fillSinksPlusForm.Show();
            //
            // software waits while ...
            //
            while (!_fillSinksPlusForm.OkAborted &&
                !_fillSinksPlusForm.OkExecuted)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            //
            // abort if required
            //
            if (_fillSinksPlusForm.OkAborted)
            {
                // On abort nothing has been written and no log exists yet, so closing the form is
                // the only cleanup needed.
                _fillSinksPlusForm.Close();
                return;
            }
            //
            // initial time
            //
            _t0 = System.DateTime.Now;
            //
            // get parameters from the form
            //
            string fileNameSe = _fillSinksPlusForm.fileNameSe;
            string filePathSe = _fillSinksPlusForm.filePathSe;
            // Set only now, because the output folder is known only after the user confirmed the
            // form.
            _currentRegistration.FilePath[2] = filePathSe; //the third is the folder to report problems
            string fileNameMod = _fillSinksPlusForm.fileNameMod;
            string fileNameWe = _fillSinksPlusForm.fileNameWe;
            string fileNameWd = _fillSinksPlusForm.fileNameWd;
            // Writing the form values back into the fields makes them visible to the fill engine
            // and reused as defaults at the next click.
            _slopeH = _fillSinksPlusForm.slopeH;
            _maxBurnDepth = _fillSinksPlusForm.maxBurnDepth;
            //
            // create file for debugging, information and error messages 
            //      at desired folder
            //
            _logfile = new Log();
            // The log is named after the filled output file without its extension and is created
            // in the DEM folder, where every output of the run is also written; each later failure
            // path closes it with false.
            _logfile.Open(filePathSe, Path.GetFileNameWithoutExtension(fileNameWe), "Log file created by FillSinksPlus");
            //
            // read raster header file 
            //
            _logfile.WriteLine("Reading header from the DEM raster file" + Environment.NewLine +
                filePathSe + Environment.NewLine + fileNameSe + " ...");
            IRaster rasterSe; IRasterProps rasterPropsSe;
            // On success _fdv holds the DEM's no-data value, or float.MinValue when the raster
            // declares none; every later block read, burn, fill and output header uses this value.
            if (!ReadRasterHeader(filePathSe, fileNameSe, out rasterSe, out rasterPropsSe, out _fdv))
            {
                _fillSinksPlusForm.Close();
                string errorStr = "Error while reading header from the file" + Environment.NewLine +
                    filePathSe + Environment.NewLine + fileNameSe;
                MessageBox.Show(errorStr, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logfile.WriteLine(errorStr);
                _logfile.Close(false);
                return;
            }
            else
            {
                _logfile.WriteLine("  No data value= " + _fdv.ToString());
                _logfile.WriteLine("  Raster size= " + rasterPropsSe.Width.ToString("0")
                    + "(W)," + rasterPropsSe.Height.ToString("0") + "(H)");
                // MeanCellSize supplies both X and Y cell sizes; the same call is used later to
                // turn map coordinates into cell indexes, so the logged sizes are the ones those
                // conversions use.
                IPnt cs = rasterPropsSe.MeanCellSize();
                _logfile.WriteLine("  Cell size= " + cs.X.ToString() + "," + cs.Y.ToString());
            }
            //
            // try to open previous filled DEM raster
            //  => if it is successful, rasterSePrev is the source of the 
            //  ripple algorithm and not rasterSe
            //
            IRaster rasterSePrev = null;
            IRasterProps rasterPropsSePrev = null;
            // Index 0 is the empty placeholder, so only a positive index means a previous filled
            // raster was chosen; on any problem the index is reset to 0, which ComputeFillSinkPlus
            // checks before reading the previous raster.
            if (_fillSinksPlusForm.indexPreviousFilledComboBox > 0)
            {
                _logfile.WriteLine("Reading header from the previous filled DEM raster file" +
                    Environment.NewLine + comboBox_RasterLayerPaths1[_fillSinksPlusForm.indexPreviousFilledComboBox] + " ...");
                // The layer is found again by its enumeration position and must still have the
                // same file path; null means the map changed while the dialog was open or the path
                // no longer matches, and the previous raster is then ignored with a message.
                IRasterLayer rasterLayerSePrev = getComboBox_Raster(
                    comboBox_RasterLayerIndex1[_fillSinksPlusForm.indexPreviousFilledComboBox],
                    comboBox_RasterLayerPaths1[_fillSinksPlusForm.indexPreviousFilledComboBox]);
                if (rasterLayerSePrev == null)
                {
                    string str1 = "Error while trying to use the raster layer" + Environment.NewLine +
                        comboBox_RasterLayerPaths1[_fillSinksPlusForm.indexPreviousFilledComboBox] +
                        Environment.NewLine + "=> previous filled DEM raster file ignored.";
                    MessageBox.Show(str1, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _logfile.WriteLine(str1);
                    _fillSinksPlusForm.indexPreviousFilledComboBox = 0;
                }
                else
                {
                    rasterSePrev = rasterLayerSePrev.Raster;
                    rasterPropsSePrev = (IRasterProps)rasterSePrev;
                    // Only width and height are compared; the previous raster is read with the
                    // same block offsets as the DEM, so a different size would make those offsets
                    // address the wrong cells.
                    if (rasterPropsSePrev.Width != rasterPropsSe.Width ||
                        rasterPropsSePrev.Height != rasterPropsSe.Height)
                    {
                        string str1 = "Error in the raster dimensions:" + Environment.NewLine + "DEM width x height = " +
                            rasterPropsSe.Width + " x " + rasterPropsSe.Height + Environment.NewLine + "Previous width x height = " +
                            rasterPropsSePrev.Width + " x " + rasterPropsSePrev.Height + Environment.NewLine +
                            "=> previous filled DEM raster file ignored.";
                        MessageBox.Show(str1, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logfile.WriteLine(str1);
                        _fillSinksPlusForm.indexPreviousFilledComboBox = 0;
                        rasterSePrev = null;
                        rasterPropsSePrev = null;
                    }
                }
            }
            else  _logfile.WriteLine("No previous filled DEM raster file used as starting point.");
            //
            // Create blocks
            //
            createBlockArrays(rasterPropsSe);
            //
            // read drain shapefile
            //
            IFeatureLayer pointLayer = null;
            // From here on _CGSe holds the block layout used by every block loop. Index 0 again
            // means no drain layer; a layer that can no longer be found only produces a warning
            // and the run continues without drains.
            if (_fillSinksPlusForm.indexDrainShpComboBox > 0)
            {
                // get point layer selected from ArcMap
                pointLayer = getComboBox_Shape(
                    comboBox_ShapeLayerIndex2[_fillSinksPlusForm.indexDrainShpComboBox],
                    comboBox_ShapeLayerNames2[_fillSinksPlusForm.indexDrainShpComboBox]);
                if (pointLayer == null)
                {
                    string str1 = "Point layer " + comboBox_ShapeLayerNames2[_fillSinksPlusForm.indexDrainShpComboBox] +
                        " was not found." + Environment.NewLine +
                        "Thus, drains will not be created at point locations.";
                    MessageBox.Show(str1, "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _logfile.WriteLine(str1);
                }
            }
            else  _logfile.WriteLine("No point shape file used to add drains.");
            //
            // read directly from a shape file fron ArcGis ToC
            //  coordinates of drain points
            //
            long[] kxR = new long[0]; long[] kyR = new long[0];
            // When no point layer is used, nR stays 0 and the index arrays stay empty, so every
            // later loop over drain cells does nothing.
            int nR = 0;
            // Option 0 burns the drain cells into a modified DEM as no-data before filling; option
            // 1 leaves the DEM alone and instead seeds the fill surface with the DEM elevation at
            // each drain cell.
            int optionDrainElevation = _fillSinksPlusForm.optionDrainElevation;
            if (pointLayer != null)
            {
                // The raster argument is not read inside the helper; only the properties are used,
                // for extent, cell size and spatial reference when turning points into column and
                // row indexes.
                nR = getCellIndexesPoints(rasterSe, rasterPropsSe, pointLayer, out kxR, out kyR);
                if (nR == 0) _logfile.WriteLine("No drain points considered in raster from the point shape file.");
                pointLayer = null;
            }
            //
            // Read the layer (polyline) that represent culverts or other similar features 
            //  at ArcGIS, get the coordinates df its component points and find in the grid
            //  the indexes that correspond to these coordinates
            //  culvert, bridge, or other structure
            //
            int nC = 0;
            // With no culvert layer these stay as empty jagged arrays and weCmin stays null;
            // burnDEM only indexes weCmin inside loops over kxC, so the null is never read in that
            // case.
            long[][] kxC = new long[0][]; long[][] kyC = new long[0][];
            float[] weCmin = null;
            IFeatureLayer polylineLayer = null;
            if (_fillSinksPlusForm.indexCulvertShpComboBox > 0)
            {
                // get polyline layer selected from ArcMap
                polylineLayer = getComboBox_Shape(
                    comboBox_ShapeLayerIndex3[_fillSinksPlusForm.indexCulvertShpComboBox],
                    comboBox_ShapeLayerNames3[_fillSinksPlusForm.indexCulvertShpComboBox]);
                if (polylineLayer == null)
                {
                    string str1 = "Polyline layer " + comboBox_ShapeLayerNames3[_fillSinksPlusForm.indexCulvertShpComboBox] +
                        " was not found." + Environment.NewLine +
                        "Thus, culverts will not be considered during the filling.";
                    MessageBox.Show(str1, "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _logfile.WriteLine(str1);
                }
                else
                {
                    //
                    // find cells along the culvert polylines
                    //      submitting paths in terms of point coordinates to do not miss the
                    //          possibility of jumping over a cell
                    //      nC number of culvert paths
                    //      kxC and kyC are the indexes of the cells along culvert paths
                    //
                    nC = getCellIndexesPoints(rasterSe, rasterPropsSe, polylineLayer, out kxC, out kyC);
                    //
                    // find minimum value along each culvert path, combining paths that are
                    //  connected to each other
                    //
                    if (nC == 0)
                        _logfile.WriteLine("No culverts added in raster from the polyline shape file.");
                    else
                    {
                        // weCmin receives one elevation per polyline, already lowered to the
                        // common minimum of all paths whose cells touch; on false the helper has
                        // already closed the form and logged the cause, so this method just ends.
                        if (!findCulvertMinElev(ref rasterSe, ref rasterPropsSe,
                            filePathSe, fileNameMod, kxC, kyC, out weCmin))
                        { _fillSinksPlusForm.Close(); _logfile.Close(false); return; }
                    }
                    polylineLayer = null;
                }
            }
            else  _logfile.WriteLine("No polyline shape file used to add culvets.");
            //
            // write a new raster setting cell values in these points to no data
            //
            if ((nR > 0 && optionDrainElevation == 0) || nC > 0)
            {
                // A modified DEM is written only when there is something to burn: drains under
                // option 0, or at least one culvert path. On success burnDEM swaps rasterSe and
                // rasterPropsSe for the new raster, so the fill and the fill depth below work on
                // the burned DEM, not the original.
                if (burnDEM(ref rasterSe, ref rasterPropsSe, filePathSe,
                    fileNameMod, kxR, kyR, (optionDrainElevation == 0), kxC, kyC, weCmin))
                { fileNameSe = fileNameMod; }
                else
                { _fillSinksPlusForm.Close(); _logfile.Close(false); return; }
                // Culvert cells are not needed after burning; the drain indexes are kept because
                // option 1 uses them when seeding the fill surface.
                kxC = null; kyC = null;
            }
            //
            // Fill DEM
            //
            // Raster rasterNoSink is created to receive the filled DEM
            IRaster rasterNoSink;
            // rasterSePrev is null unless a previous filled raster of matching size was accepted;
            // with one, ComputeFillSinkPlus starts from its values instead of a uniform start
            // value.
            if (!ComputeFillSinkPlus(rasterSe, rasterPropsSe, rasterSePrev,
                kxR, kyR, filePathSe, fileNameWe, out rasterNoSink, optionDrainElevation))
            {
                _fillSinksPlusForm.Close();
                _logfile.Close(false);
                return;
            }
            else
            {
                // Elapsed seconds are measured from _t0, which the fill loop moves forward by the
                // time spent in evaluation dialogs, so that waiting time is not counted.
                string str1 = "Fill Sink Plus operation completed in " +
                    System.DateTime.Now.Subtract(_t0).TotalSeconds.ToString("0") + " sec.";
                _logfile.WriteLine(str1);
            }
            //
            // compute fill depth = no sink - dem
            //
            if (_fillSinksPlusForm.OkWd && !ComputeFillDepth(rasterSe, rasterPropsSe,
                rasterNoSink, filePathSe, fileNameWd))
            {
                // Because of the short-circuit, an unchecked fill-depth option skips
                // ComputeFillDepth and falls through to the success branch; only a failed depth
                // computation ends here.
                _fillSinksPlusForm.Close();
                _logfile.Close(false);
                return;
            }
            else
            {
                // Reached whenever the run succeeded, with or without the depth raster; only here
                // is the log closed as successful and the execution counted and recorded.
                _logfile.Close(true);
                _fillSinksPlusForm.Close();
                //
                // Version control
                //
                _UT.nExecutions++;
                _UT.Record();
            }
        } // OnClik()
        /// <summary>
        /// Converts the features of a point layer into 0-based column and row indexes of raster
        /// cells. It returns the number of points inside the raster and, when some fall outside,
        /// trims the index arrays to that count with Math1D.Copy.
        /// </summary>
        private int getCellIndexesPoints(IRaster raster, IRasterProps rasterProps,
            IFeatureLayer featureLayer, out long[] kxR, out long[] kyR)
        {
            string str;
            str = "Extracting point coordinates from drain shape file ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            //
            // read total number of drain points at drain shape file
            //
            IQueryFilter queryFilter = new QueryFilterClass();
            // An empty query filter counts every feature of the class; the cursor loop below reads
            // exactly this many features, one per point.
            int n = featureLayer.FeatureClass.FeatureCount(queryFilter);
            _logfile.WriteLine("  Number of drain points in shape file= " + n.ToString("0"));
            //
            // read coordinates of drain points
            //
            double[] xR = new double[n]; double[] yR = new double[n];
            IFeatureCursor featureCursor = featureLayer.FeatureClass.Search(queryFilter, false);
            for (int i = 0; i < n; i++)
            {
                IFeature feature = featureCursor.NextFeature();
                // For a point feature the extent collapses to the point itself, so its XMax and
                // YMax are the point's coordinates.
                xR[i] = feature.Extent.XMax;
                yR[i] = feature.Extent.YMax;
            }
            //
            // get projection of the shape points
            //      assumed that spatial reference of all points are the same
            //
            _logfile.Flush();
            double[] xM = new double[n]; double[] yM = new double[n];
            IFields aFields = featureLayer.FeatureClass.Fields;
            ISpatialReference spatialReferenceM = aFields.get_Field(
                aFields.FindField(featureLayer.FeatureClass.ShapeFieldName))
                .GeometryDef.SpatialReference;
            ISpatialReference spatialReferenceR = rasterProps.SpatialReference;
            // Spatial references are compared by name only, ignoring case; equal names mean the
            // coordinates are used unprojected, and the arrays are shared rather than copied.
            if (spatialReferenceM.Name.Equals(spatialReferenceR.Name, StringComparison.OrdinalIgnoreCase))
            {
                xM = xR; yM = yR;
            }
            else
            {
                _logfile.WriteLine("Sink point shape file projection converted from "
                    + spatialReferenceM.Name + " to " + spatialReferenceR.Name);
                // One point object is reused for every projection: its coordinates are reset,
                // tagged with the layer's spatial reference, projected in place into the raster's
                // reference and then read back into xM and yM.
                IPoint point = new PointClass();
                for (int j = 0; j < n; j++)
                {
                    point.PutCoords(xR[j], yR[j]);
                    IGeometry geometry = (IGeometry)point;
                    geometry.SpatialReference = spatialReferenceM;
                    geometry.Project(spatialReferenceR);
                    point = geometry as IPoint;
                    point.QueryCoords(out xM[j], out yM[j]);
                }
            }
            //
            // find indexes (0 based) of drains inside raster area
            //
            IPnt cs = rasterProps.MeanCellSize(); // cell size
            kxR = new long[n]; kyR = new long[n];
            int ni = 0;
            for (int j = 0; j < n; j++)
            {
                // Columns count from the raster's left edge and rows from its top edge, hence YMax
                // minus y. Example: XMin 1000, YMax 5000, cell size 10 and a point at (1025, 4987)
                // give column floor(2.5)=2 and row floor(1.3)=1.
                kxR[ni] = (int)Math.Floor((xM[j] - rasterProps.Extent.XMin) / cs.X);
                kyR[ni] = (int)Math.Floor((rasterProps.Extent.YMax - yM[j]) / cs.Y);
                // Indexes are written at slot ni and ni only advances for a cell inside the
                // raster, so a point outside is overwritten by the next one and the first ni
                // entries stay packed; a point exactly on the right or bottom edge gives an index
                // equal to the width or height and is dropped.
                if (0 <= kxR[ni] && kxR[ni] < rasterProps.Width &&
                    0 <= kyR[ni] && kyR[ni] < rasterProps.Height)
                { ni++; }
            }
            _logfile.WriteLine("  Number of drain points inside raster area= " + ni.ToString("0"));
            if (ni < n)
            {
                n = ni;
                kxR = Math1D.Copy(kxR, 0, n - 1);
                kyR = Math1D.Copy(kyR, 0, n - 1);
            }
            _logfile.Flush();
            return n;
        }
        /// <summary>
        /// Turns each culvert polyline into the ordered list of raster cells it crosses, one pair
        /// of index arrays per polyline. The returned count is the number of polylines, including
        /// any whose cells all fall outside the raster.
        /// </summary>
        private int getCellIndexesPoints(IRaster raster, IRasterProps rasterProps,
            IFeatureLayer featureLayer, out long[][] kxR, out long[][] kyR)
        {
            string str;
            str = "Extracting point coordinates from culvert shape file ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            //
            // read total number of polylines at culvert shape file
            //
            IQueryFilter queryFilter = new QueryFilterClass();
            int n = featureLayer.FeatureClass.FeatureCount(queryFilter);
            _logfile.WriteLine("  Number of culvert polylines in shape file= " + n.ToString("0"));
            //
            // read coordinates of culvert lines
            //
            double[][] xR = new double[n][]; double[][] yR = new double[n][];
            IFeatureCursor featureCursor = featureLayer.FeatureClass.Search(queryFilter, false);
            for (int i = 0; i < n; i++)
            {
                // The feature's shape is read as a point collection, which yields the vertices of
                // all parts of a polyline in order; each vertex is copied into xR and yR.
                IPointCollection pointCollection = (IPointCollection)featureCursor.NextFeature().Shape;
                xR[i] = new double[pointCollection.PointCount];
                yR[i] = new double[pointCollection.PointCount];
                for (int j = 0; j < pointCollection.PointCount; j++)
                {
                    xR[i][j] = pointCollection.get_Point(j).X;
                    yR[i][j] = pointCollection.get_Point(j).Y;
                }
            }
            //
            // get projection of the shape polylines
            //      assumed that spatial reference of polyline points are the same
            //
            double[][] xM = new double[n][]; double[][] yM = new double[n][];
            IFields aFields = featureLayer.FeatureClass.Fields;
            ISpatialReference spatialReferenceM = aFields.get_Field(
                aFields.FindField(featureLayer.FeatureClass.ShapeFieldName))
                .GeometryDef.SpatialReference;
            ISpatialReference spatialReferenceR = rasterProps.SpatialReference;
            // Same name-based comparison as for drain points; when names differ every vertex is
            // projected one by one with the same reused point object.
            if (spatialReferenceM.Name.Equals(spatialReferenceR.Name, StringComparison.OrdinalIgnoreCase))
            {
                xM = xR; yM = yR;
            }
            else
            {
                _logfile.WriteLine("Culvert polyline shape file projection converted from "
                    + spatialReferenceM.Name + " to " + spatialReferenceR.Name);
                _logfile.Flush();
                IPoint point = new PointClass();
                for (int i = 0; i < n; i++)
                {
                    xM[i] = new double[xR[i].Length];
                    yM[i] = new double[yR[i].Length];
                    for (int j = 0; j < xR[i].Length; j++)
                    {
                        point.PutCoords(xR[i][j], yR[i][j]);
                        IGeometry geometry = (IGeometry)point;
                        geometry.SpatialReference = spatialReferenceM;
                        geometry.Project(spatialReferenceR);
                        point = geometry as IPoint;
                        point.QueryCoords(out xM[i][j], out yM[i][j]);
                    }
                }
            }
            //
            // find indexes (0 based) of culvert cells along polyline at raster domain
            //      this is the main reason to use xR and yR instead of original cell indexes at PointCollection
            //
            IPnt cs = rasterProps.MeanCellSize(); // cell size
            // The tolerance passed to PolylineL is 1% of the summed absolute X and Y cell sizes;
            // with 10 by 10 cells it is (10+10)*0.01 = 0.2 map units.
            double xMean = (Math.Abs(cs.X) + Math.Abs(cs.Y)) * 0.01; // tolerance from the mean cell size
            // The Y cell size is negated because rows grow downward from the top-left corner
            // (XMin, YMax), matching the row convention of the point overload.
            PointL cellSize = new PointL(cs.X, -cs.Y);
            PointL topleftCorner = new PointL(rasterProps.Extent.XMin, rasterProps.Extent.YMax);
            kxR = new long[n][];
            kyR = new long[n][];
            int[] kx = null, ky = null;
            for (int i = 0; i < n; i++)
            {
                PolylineL PL = new PolylineL(xM[i], yM[i], xMean);
                // kx and ky are reused across polylines; GetPointsAtGrid fills them by reference
                // with the grid cells along this polyline.
                PL.GetPointsAtGrid(topleftCorner, cellSize, ref kx, ref ky);
                kxR[i] = new long[kx.Length];
                kyR[i] = new long[ky.Length];
                int ni = 0;
                for (int j = 0; j < kx.Length; j++)
                {
                    kxR[i][ni] = kx[j]; kyR[i][ni] = ky[j];
                    // A cell is kept only when it lies inside the raster and differs from the last
                    // kept cell, so runs of the same cell collapse to one entry, while a path that
                    // later comes back to a cell keeps both visits.
                    if (0 <= kxR[i][ni] && kxR[i][ni] < rasterProps.Width &&
                        0 <= kyR[i][ni] && kyR[i][ni] < rasterProps.Height &&
                        (ni == 0 || kxR[i][ni] != kxR[i][ni - 1] || kyR[i][ni] != kyR[i][ni - 1]))
                    { ni++; }
                }
                if (ni < kx.Length)
                {
                    kxR[i] = Math1D.Copy(kxR[i], 0, ni - 1);
                    kyR[i] = Math1D.Copy(kyR[i], 0, ni - 1);
                }
            }
            _logfile.Flush();
            return n;
        }
        /// <summary>
        /// Builds the block layout for the DEM; the limit passed to CoarseGrid is 2000, or 800
        /// without full functionality, so the limited mode works with smaller blocks and more of
        /// them.
        /// </summary>
        void createBlockArrays(IRasterProps rasterPropsSe)
        {
            //
            // Limited block size if the registration is not for full functionality
            //
            int MAXNCELLS = 2000;
            if (!_currentRegistration.OkFullFunctionality) MAXNCELLS = 800;
            _CGSe = new CoarseGrid(rasterPropsSe.Width, rasterPropsSe.Height, 1, MAXNCELLS, 1, 1);
            _logfile.WriteLine("Image size= (" + rasterPropsSe.Width.ToString("0") + "," + rasterPropsSe.Height.ToString("0") + ") => " +
                _CGSe.nX.ToString("0") + " X " + _CGSe.nY.ToString("0") + " blocks.");
        }
        /// <summary>
        /// Finds for each culvert path the lowest valid DEM elevation among its cells, then gives
        /// paths whose cells touch the lowest minimum of their connected group. The ref raster
        /// arguments, folder and file name are not changed here.
        /// </summary>
        bool findCulvertMinElev(ref IRaster rasterSe, ref IRasterProps rasterPropsSe,
            string filePath, string fileNameMod, long[][] kxC, long[][] kyC, out float[] weCmin)
        {
            string sMessages;
            //
            // find minimum DEM value at cells along each culvert path
            //
            weCmin = Math1D.Uniform(kxC.Length, float.MaxValue);
            string str;
            str = "Finding min elevations along culvert paths ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            // nt is the number of blocks; the per-block log lines are written only when there is
            // more than one block.
            int nt = _CGSe.nX * _CGSe.nY;
            int nModified = 0;
            for (int iSe = 0; iSe < _CGSe.nX; iSe++)
            {
                for (int jSe = 0; jSe < _CGSe.nY; jSe++)
                {
                    //
                    // re-allocate arrays 
                    //
                    long mSe = (long)_CGSe.NX[iSe] * (long)_CGSe.NY[jSe];
                    //
                    // read blocks
                    //
                    float[] DEM = new float[mSe];
                    if (nt > 1)
                    { _logfile.WriteLine("Reading blocks (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ..."); }
                    bool okE = ReadRasterBlock(rasterSe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                        _CGSe.NX[iSe], _CGSe.NY[jSe], DEM, out sMessages);
                    if (sMessages.Length > 0) _logfile.WriteLine(sMessages);
                    //
                    // compute
                    //
                    if (okE)
                    {
                        for (int k = 0; k < kxC.Length; k++)
                        {
                            int nModifK = 0;
                            for (int l = 0; l < kxC[k].Length; l++)
                            {
                                // Global cell indexes are shifted into block-local ones; cells
                                // outside the current block are skipped here and picked up when
                                // their own block is read. Blocks are row-major, so local (k0, l0)
                                // sits at l0*NX + k0, the layout ReadRasterBlock produces.
                                long k0 = kxC[k][l] - _CGSe.KX0[iSe];
                                long l0 = kyC[k][l] - _CGSe.KY0[jSe];
                                if (0 <= k0 && k0 < _CGSe.NX[iSe] && 0 <= l0 && l0 < _CGSe.NY[jSe])
                                {
                                    long m0 = l0 * _CGSe.NX[iSe] + k0;
                                    // no data cells along the culvert path are skipped
                                    if (DEM[m0] != _fdv)
                                    {
                                        if (weCmin[k] > DEM[m0])
                                            weCmin[k] = DEM[m0];
                                        nModifK++;
                                    }
                                }
                            }
                            nModified += nModifK;
                        }
                    }
                    // A read failure in any block stops the whole step; the form and log are
                    // closed here, so the caller must not close them as if still open.
                    if (!okE)
                    {
                        _fillSinksPlusForm.Close();
                        MessageBox.Show("Error while reading and writting the files.", "Error Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logfile.WriteLine("   failed.");
                        _logfile.Close(false);
                        return false;
                    }
                }
            }
            //
            // combine path that are hydraulically connected due to overlapping
            //      do it iteratively
            //
            bool[,] connectedPaths = new bool[kxC.Length, kxC.Length];
            // Two paths count as connected when any cell of one equals or is orthogonally or
            // diagonally adjacent to any cell of the other. The matrix is kept symmetric, and the
            // search for a pair stops at the first such cell by pushing both loop counters to
            // their limits.
            for (int k = 0; k < kxC.Length - 1; k++)
            {
                connectedPaths[k, k] = true;
                for (int l = k + 1; l < kxC.Length; l++)
                {
                    connectedPaths[k, l] = false;
                    for (int k1 = 0; k1 < kxC[k].Length; k1++)
                    {
                        for (int l1 = 0; l1 < kxC[l].Length; l1++)
                        {
                            connectedPaths[k, l] = (Math.Abs(kxC[k][k1] - kxC[l][l1]) <= 1 && Math.Abs(kyC[k][k1] - kyC[l][l1]) <= 1);
                            if (connectedPaths[k, l])
                            {
                                k1 = kxC[k].Length; l1 = kxC[l].Length;
                            }
                        }
                    }
                    connectedPaths[l, k] = connectedPaths[k, l];
                }
            }
            bool okCombine = true;
            // Minima are spread across connected pairs until a whole pass changes nothing, which
            // gives every path the minimum of its connected group. Example: A=3, B=5, C=4 with A
            // touching B and B touching C; the first pass sets B to 3 and then C to 3, and the
            // second pass changes nothing and ends the loop.
            while (okCombine)
            {
                okCombine = false;
                for (int k = 0; k < kxC.Length - 1; k++)
                {
                    for (int l = k + 1; l < kxC.Length; l++)
                    {
                        if (weCmin[k] != weCmin[l] && connectedPaths[k, l])
                        {
                            if (weCmin[k] > weCmin[l]) weCmin[k] = weCmin[l];
                            else weCmin[l] = weCmin[k];
                            okCombine = true;
                        }
                    }
                }
            }
            // 
            // Log
            //
            if (_okDebug)
            {
                _logfile.WriteLine("Minimum elevation at culvert paths:");
                for (int k = 0; k < kxC.Length; k++)
                {
                    _logfile.WriteLine("Culvert index= " + k.ToString() +
                        "; Number of cells= " + kxC[k].Length.ToString() +
                        "; Min Elevation= " + weCmin[k].ToString());
                }
                _logfile.Flush();
            }
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes a modified copy of the DEM as a new TIFF: drain cells become no-data when
        /// okBurnDrain is set, and culvert cells are lowered toward their path minimum within
        /// _maxBurnDepth. On success it adds the new raster to the map and replaces the caller's
        /// raster and properties with it.
        /// </summary>
        bool burnDEM(ref IRaster rasterSe, ref IRasterProps rasterPropsSe,
            string filePath, string fileNameMod, long[] kxR, long[] kyR,
            bool okBurnDrain, long[][] kxC, long[][] kyC, float[] weCmin)
        {
            string sMessages;
            //
            // create a new raster setting cell values in the given cell lists as no data
            //
            string str;
            str = "Writting modified DEM raster file ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            //
            // write header of new raster
            //
            _logfile.WriteLine("Writting header for the file" + Environment.NewLine +
                filePath + Environment.NewLine + fileNameMod + " ...");
            IRaster rasterMod;
            IRasterBand rasterBandMod;
            IRasterProps rasterPropsMod;
            // The new raster copies the DEM's size, cell size and spatial reference and uses _fdv
            // as no-data, so burned drain cells read back as no-data.
            if (!WriteRasterHeader(filePath, fileNameMod, rasterPropsSe, _fdv, out rasterMod,
                out rasterBandMod, out rasterPropsMod))
            {
                _fillSinksPlusForm.Close();
                MessageBox.Show("Error while writting the header for the file" + Environment.NewLine +
                    filePath + Environment.NewLine + fileNameMod, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logfile.WriteLine("   failed.");
                return false;
            }
            //
            // write values and statistics in blocks, cell by cell
            //
            int nt = _CGSe.nX * _CGSe.nY;
            int nModified = 0;
            int nModifiedCulvert = 0;
            for (int iSe = 0; iSe < _CGSe.nX; iSe++)
            {
                for (int jSe = 0; jSe < _CGSe.nY; jSe++)
                {
                    //
                    // re-allocate arrays 
                    //
                    long mSe = (long)_CGSe.NX[iSe] * (long)_CGSe.NY[jSe];
                    //
                    // read blocks of grid data
                    //
                    float[] DEM = new float[mSe];
                    if (nt > 1)
                    { _logfile.WriteLine("Reading blocks (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ..."); }
                    bool okE = ReadRasterBlock(rasterSe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                        _CGSe.NX[iSe], _CGSe.NY[jSe], DEM, out sMessages);
                    if (sMessages.Length > 0) _logfile.WriteLine(sMessages);
                    //
                    // compute and write in blocks
                    //
                    if (okE)
                    {
                        if (okBurnDrain)
                        {
                            for (int i = 0; i < kxR.Length; i++)
                            {
                                long k0 = kxR[i] - _CGSe.KX0[iSe];
                                long l0 = kyR[i] - _CGSe.KY0[jSe];
                                if (0 <= k0 && k0 < _CGSe.NX[iSe] && 0 <= l0 && l0 < _CGSe.NY[jSe])
                                {
                                    long m0 = l0 * _CGSe.NX[iSe] + k0;
                                    // The command's message states that no-data cells are treated
                                    // as sinks, so writing _fdv here turns each drain cell into a
                                    // sink.
                                    DEM[m0] = _fdv;
                                    nModified++;
                                }
                            }
                        }
                        //
                        // overwrite values with the minimum culvert path elevation
                        //  limited by the maximum burn depth below the original elevation
                        //
                        if (kxC.Length > 0)
                        {
                            // DEMoriginal keeps the block as it was after drain burning, so the
                            // burn limit is measured from the unmodified elevation even when a
                            // cell lies on several culvert paths; drain cells carry _fdv and are
                            // skipped.
                            float[] DEMoriginal = Math1D.Copy(DEM);
                            for (int i = 0; i < kxC.Length; i++)
                            {
                                int nModifI = 0;
                                for (int j = 0; j < kxC[i].Length; j++)
                                {
                                    long k0 = kxC[i][j] - _CGSe.KX0[iSe];
                                    long l0 = kyC[i][j] - _CGSe.KY0[jSe];
                                    if (0 <= k0 && k0 < _CGSe.NX[iSe] && 0 <= l0 && l0 < _CGSe.NY[jSe])
                                    {
                                        long m0 = l0 * _CGSe.NX[iSe] + k0;
                                        // no data cells along the culvert path are skipped
                                        if (DEM[m0] != _fdv)
                                        {
                                            // A cell is set to the larger of its path minimum and
                                            // its original elevation less _maxBurnDepth, and only
                                            // while it is above that limit. Example: original 12.0
                                            // and depth 5.0 give a limit of 7.0; a path minimum of
                                            // 9.5 sets the cell to 9.5, a path minimum of 4.0 sets
                                            // it to 7.0.
                                            float valueLocalMax = DEMoriginal[m0] - _maxBurnDepth;
                                            if (DEM[m0] > valueLocalMax)
                                                DEM[m0] = weCmin[i] > valueLocalMax ? weCmin[i] : valueLocalMax;
                                            nModifI++;
                                        }
                                    }
                                }
                                nModifiedCulvert += nModifI;
                            }
                        }
                        //
                        // write values in blocks
                        //
                        if (nt > 1)
                        { _logfile.WriteLine("  Writting block (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ..."); }
                        // The block is written even if neither drains nor culverts touch it, so
                        // the new raster is a full copy of the DEM with the burned cells changed.
                        okE = WriteRasterBlock(rasterMod, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                            _CGSe.NX[iSe], _CGSe.NY[jSe], DEM, out sMessages);
                        if (sMessages.Length > 0) _logfile.WriteLine(sMessages);
                    }
                    if (!okE)
                    {
                        _fillSinksPlusForm.Close();
                        MessageBox.Show("Error while reading and writting the files.", "Error Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logfile.WriteLine("   failed.");
                        _logfile.Close(false);
                        return false;
                    }
                }
            }
            if (kxR.Length > 0 & okBurnDrain)
                _logfile.WriteLine("Total number of sink points burned as no-data values = " + nModified.ToString());
            if (kxC.Length > 0)
                _logfile.WriteLine("Total number of cells modified along culvert paths = " + nModifiedCulvert.ToString());
            _logfile.Flush();
            //
            // add layer
            //
            str = "Adding modified raster file as a layer ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            else
            {
                // Statistics and histogram are computed on the new band before the layer is added;
                // replacing rasterSe and rasterPropsSe afterwards is what makes the later steps
                // read the burned DEM.
                rasterBandMod.ComputeStatsAndHist();
                AddRasterLayer(_activeView, filePath, fileNameMod);
                _logfile.WriteLine("  Layer " + fileNameMod + " added.");
                _logfile.Flush();
                //
                // update files
                //
                rasterSe = rasterMod; rasterPropsSe = rasterPropsMod;
                return true;
            }
        }
        /// <summary>
        /// Creates the filled raster, seeds it block by block, then repeatedly runs the fill engine
        /// over active blocks until no block changes a border it shares with a neighbour. rasterWe
        /// is read back and rewritten in every pass, so it carries the state between blocks and
        /// between passes.
        /// </summary>
        bool ComputeFillSinkPlus(IRaster rasterSe, IRasterProps rasterPropsSe,
            IRaster rasterPrWe, long[] kxR, long[] kyR, string filePath, string fileNameWe, out IRaster rasterWe,
            int optionDrainElevation)
        {
            string str;
            str = "Computing Fill Sink Plus ...";
            _fillSinksPlusForm.Update(str);
            _logfile.WriteLine(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                // An output parameter must be assigned before returning, so the input DEM is
                // handed back on this early abort; the caller does not use it after a false
                // result.
                rasterWe = rasterSe;
                return false;
            }
            //
            // write header of new raster
            //
            _logfile.WriteLine("Writting header for the file" + Environment.NewLine +
                filePath + Environment.NewLine + fileNameWe + " ...");
            IRasterBand rasterBandWe;
            IRasterProps rasterPropsWe;
            if (!WriteRasterHeader(filePath, fileNameWe, rasterPropsSe, _fdv, out rasterWe,
                out rasterBandWe, out rasterPropsWe))
            {
                _fillSinksPlusForm.Close();
                MessageBox.Show("Error while writting the header for the file" + Environment.NewLine +
                    filePath + Environment.NewLine + fileNameWe, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logfile.WriteLine("   failed.");
                _logfile.Close(false);
                return false;
            }
            //
            // cell size
            //
            IPnt cellSize = rasterPropsWe.MeanCellSize();
            // 
            // No of blocks
            //
            int nt = _CGSe.nX * _CGSe.nY;
            // 
            // Activity flag for each block
            //
            bool[,] okActiveArray = new bool[_CGSe.nY, _CGSe.nX];
            // All blocks start active; a block is switched off after it is filled and switched on
            // again only when a neighbour changes their common border. The array is indexed [block
            // row, block column].
            for (int kSe = 0; kSe < _CGSe.nY; kSe++)
            {
                for (int iSe = 0; iSe < _CGSe.nX; iSe++)
                {
                    okActiveArray[kSe, iSe] = true;
                }
            }
            //
            // write initial values in blocks and set drains to their DEM elevation if required
            //
            str = nt > 1 ? "Writting initial blocks in filled file ..." :
                "Writting initial values in filled file ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            for (int iSe = 0; iSe < _CGSe.nX; iSe++)
            {
                for (int jSe = 0; jSe < _CGSe.nY; jSe++)
                {
                    //
                    // re-allocate arrays 
                    //
                    long mSe = (long)_CGSe.NX[iSe] * (long)_CGSe.NY[jSe];
                    //
                    // read block from the DEM raster
                    //
                    float[] dem = new float[mSe];
                    if (nt > 1)
                    {
                        _logfile.WriteLine("Reading block (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ...");
                        if (_okDebug)
                        {
                            _logfile.WriteLine("  topleftCorner= (" + _CGSe.KX0[iSe].ToString("0") + "," +
                                _CGSe.KY0[jSe].ToString("0") +
                                ");  rastersize= (" + _CGSe.NX[iSe].ToString("0") + "," +
                                _CGSe.NY[jSe].ToString("0") + ") =>  botrightCorner= (" +
                                (_CGSe.KX0[iSe] + _CGSe.NX[iSe] - 1).ToString("0") + "," +
                                (_CGSe.KY0[jSe] + _CGSe.NY[jSe] - 1).ToString("0") + ")");
                        }
                    }
                    bool okE = ReadRasterBlock(rasterSe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                        _CGSe.NX[iSe], _CGSe.NY[jSe], dem, out str);
                    if (str.Length > 0) _logfile.WriteLine(str);
                    //
                    // initial values of the filled raster
                    //
                    if (okE)
                    {
                        // Every cell of the starting surface is 1.0E6 unless a previous filled
                        // raster was accepted, in which case its block overwrites these values.
                        float[] wePrev = Math1D.Uniform(mSe, 1.0E6f);
                        if (_fillSinksPlusForm.indexPreviousFilledComboBox > 0)
                        {
                            str = "";
                            okE = ReadRasterBlock(rasterPrWe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                                _CGSe.NX[iSe], _CGSe.NY[jSe], wePrev, out str);
                            if (str.Length > 0) _logfile.WriteLine(str);
                            if (_okDebug) _logfile.WriteLine("   Initial values in Range = [" +
                                wePrev.Min().ToString() + "," + wePrev.Max().ToString() + "]");
                        }
                        //
                        // apply limited Fill (ripple) to sink drains if optionDrainElevation = 1
                        //
                        if (optionDrainElevation == 1 && kxR.Length > 0)
                        {
                            // With option 1 the drain cells start at their own DEM elevation
                            // instead of the uniform or previous value; with option 0 they were
                            // already burned to no-data in the DEM.
                            for (int i = 0; i < kxR.Length; i++)
                            {
                                long k0 = kxR[i] - _CGSe.KX0[iSe];
                                long l0 = kyR[i] - _CGSe.KY0[jSe];
                                if (0 <= k0 && k0 < _CGSe.NX[iSe] && 0 <= l0 && l0 < _CGSe.NY[jSe])
                                {
                                    long m0 = l0 * _CGSe.NX[iSe] + k0;
                                    wePrev[m0] = dem[m0];
                                }
                            }
                        }
                        //
                        // write initial values and drain sinks in successive fills
                        //
                        if (nt > 1)
                        { _logfile.WriteLine("  Writting block (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ..."); }
                        // The write is attempted only if reading the previous raster block also
                        // succeeded; either failure ends the step through the shared error branch.
                        if (okE) okE = WriteRasterBlock(rasterWe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                            _CGSe.NX[iSe], _CGSe.NY[jSe], wePrev, out str);
                        if (str.Length > 0) _logfile.WriteLine(str);
                    }
                    if (!okE)
                    {
                        _fillSinksPlusForm.Close();
                        MessageBox.Show("Error while reading and writting the files.", "Error Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logfile.WriteLine("   failed.");
                        _logfile.Close(false);
                        return false;
                    }
                }
            }
            _logfile.Flush();
            //
            // Converge
            //
            int nIterationM = 0;
            bool okChangedGlobal = true;
            // Each pass visits every block once, in the SearchP1 order on odd passes and the
            // SearchP2 order on even ones, and skips inactive blocks. The loop ends after a pass
            // in which no processed block reported a change on any of its borders.
            while (okChangedGlobal) // do it while any block have changed
            {
                okChangedGlobal = false;
                nIterationM++;
                //
                // work block by block to fill depressions
                //      activating neighbor blocks when their common border changes
                //
                for (int rc = 0; rc < nt; rc++)
                {
                    int iSe, jSe;
                    if (nIterationM % 2 == 1)
                    {
                        iSe = _CGSe.SearchP1[rc, 0];
                        jSe = _CGSe.SearchP1[rc, 1];
                    }
                    else
                    {
                        iSe = _CGSe.SearchP2[rc, 0];
                        jSe = _CGSe.SearchP2[rc, 1];
                    }
                    // Only active blocks are read and filled; an inactive block costs nothing but
                    // a log line.
                    if (okActiveArray[jSe, iSe])
                    {
                        //
                        // update progress dialog
                        //
                        if (nt == 1)
                        {
                            _fillSinksPlusForm.Update(System.DateTime.Now.Subtract(_t0).TotalSeconds, 0, 0);
                        }
                        else
                        {
                            _fillSinksPlusForm.Update(System.DateTime.Now.Subtract(_t0).TotalSeconds, nIterationM, iSe, jSe, 0, 0);
                        }
                        //
                        // check if Fill operation have been aborted by user
                        //
                        if (_fillSinksPlusForm.OkAborted)
                        {
                            _fillSinksPlusForm.Close();
                            _logfile.WriteLine("Fill operation aborted by user.");
                            _logfile.Close(false);
                            return false;
                        }
                        //
                        // re-allocate arrays 
                        //
                        long mSe = (long)_CGSe.NX[iSe] * (long)_CGSe.NY[jSe];
                        //
                        // read blocks from the DEM and the filled rasters
                        //
                        float[] dem = new float[mSe];
                        // Both the DEM block and the current filled block are read fresh from
                        // disk, so the engine sees any border values written by neighbours earlier
                        // in this pass.
                        float[] we = new float[mSe];
                        if (nt > 1)
                        {
                            _logfile.WriteLine("Reading block (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ...");
                            _logfile.Flush();
                        }
                        bool okE = ReadRasterBlock(rasterSe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                            _CGSe.NX[iSe], _CGSe.NY[jSe], dem, out str);
                        if (str.Length > 0) _logfile.WriteLine(str);
                        if (okE)
                        {
                            okE = ReadRasterBlock(rasterWe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                                _CGSe.NX[iSe], _CGSe.NY[jSe], we, out str);
                            if (str.Length > 0) _logfile.WriteLine(str);
                        }
                        //
                        // Filling
                        //
                        if (okE)
                        {
                            if (nt > 1)
                            {
                                _logfile.WriteLine("  Fill operation started for block (" +
                                    iSe.ToString("0") + "," + jSe.ToString("0") + ") ...");
                                _logfile.Flush();
                            }
                            // The four edge flags tell the engine which sides of the block lie on
                            // the raster boundary; the next three flags are true on the first
                            // pass, except the middle one, which is true for every block after the
                            // very first one.
                            FillRasterEngineFA engine = new FillRasterEngineFA(dem, we, _CGSe.NX[iSe], _CGSe.NY[jSe],
                                _fdv, cellSize.X, cellSize.Y, _slopeH, iSe == 0, iSe == _CGSe.nX - 1, jSe == 0, jSe == _CGSe.nY - 1,
                                nIterationM == 1, nIterationM > 1 || rc > 0, nIterationM == 1, _okDebug);
                            if (_okDebug) { _logfile.WriteLine(engine.LogLines); _logfile.Flush(); }
                            engine.LogLines = "";
                            // FillIterationFA is called until it returns false; between calls the
                            // form shows elapsed time and the engine's tries and iteration counts,
                            // and an abort stops the whole run.
                            while (engine.FillIterationFA(nIterationM == 1))
                            {
                                if (_okDebug) _logfile.WriteLine(engine.LogLines);
                                engine.LogLines = "";
                                //
                                // update progress dialog
                                //
                                if (nt == 1)
                                {
                                    _fillSinksPlusForm.Update(System.DateTime.Now.Subtract(_t0).TotalSeconds,
                                        engine.nTries, engine.nIteration);
                                }
                                else
                                {
                                    _fillSinksPlusForm.Update(System.DateTime.Now.Subtract(_t0).TotalSeconds, nIterationM, iSe, jSe,
                                        engine.nTries, engine.nIteration);
                                }
                                //
                                // check if Fill operation have been aborted by user
                                //
                                if (_fillSinksPlusForm.OkAborted)
                                {
                                    _fillSinksPlusForm.Close();
                                    _logfile.WriteLine("Fill operation aborted by user.");
                                    _logfile.Close(false);
                                    return false;
                                }
                            }
                            engine.LogLines = "";
                            //
                            // write WE raster block in output raster
                            //
                            if (nt > 1)
                            {
                                _logfile.WriteLine("  Fill operation engine finished for block (" + iSe.ToString("0") +
                                    "," + jSe.ToString("0") + ").");
                                _logfile.Flush();
                            }
                            // The engine's WE array replaces the block in the filled raster; a
                            // failed write ends the run, since neighbouring blocks would otherwise
                            // read stale values.
                            if (WriteRasterBlock(rasterWe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                                _CGSe.NX[iSe], _CGSe.NY[jSe], engine.WE, out str))
                            {
                                _logfile.WriteLine("  Block in file " + fileNameWe + " saved.");
                            }
                            else
                            {
                                _logfile.WriteLine("  Block in file " + fileNameWe + " NOT saved.");
                                if (str.Length > 0) _logfile.WriteLine(str);
                                _fillSinksPlusForm.Close();
                                MessageBox.Show("Error while reading and writting the files.", "Error Message",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                _logfile.Close(false);
                                return false;
                            }
                            if (str.Length > 0) _logfile.WriteLine(str); _logfile.Flush();
                            //
                            // indicate that this block was active to find depressions but should not be active in next iteration
                            //
                            okActiveArray[jSe, iSe] = false;
                            //
                            // check for changes at the border of neighbor blocks
                            //  and turn them active back
                            //
                            if (engine.okChangedBorderXm && iSe > 0)
                            { okActiveArray[jSe, iSe - 1] = true; }
                            // The block was just switched off; each neighbour on a side whose
                            // border changed, if one exists there, is switched back on so it is
                            // processed again in a later visit.
                            if (engine.okChangedBorderXp && iSe < _CGSe.nX - 1)
                            { okActiveArray[jSe, iSe + 1] = true; }
                            if (engine.okChangedBorderYm && jSe > 0)
                            { okActiveArray[jSe - 1, iSe] = true; }
                            if (engine.okChangedBorderYp && jSe < _CGSe.nY - 1)
                            { okActiveArray[jSe + 1, iSe] = true; }
                            //
                            // set global flag
                            //
                            okChangedGlobal = okChangedGlobal || engine.okChangedBorderXm ||
                                engine.okChangedBorderXp || engine.okChangedBorderYm || engine.okChangedBorderYp;
                            //
                            // Check trial evaluation
                            //
                            if (!_currentRegistration.OkFullFunctionality)
                            {
                                // In the limited mode, each filled block checks the registration
                                // again and may stop for a notice; Cancel opens the about form so
                                // a code can be entered, and the fill continues either way.
                                if (!_currentRegistration.VerifyCodeInFile())
                                {
                                    double timeElapsed1 = System.DateTime.Now.Subtract(_t0).TotalSeconds;
                                    DialogResult dResult = MessageBox.Show("This message is displayed because you are using an evaluation version." +
                                        Environment.NewLine + "Please press 'OK' to continue the Fill operation or" + Environment.NewLine +
                                        "press 'Cancel' to enter the registration code received by email.", "Trial version notification",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                                    if (dResult == DialogResult.Cancel)
                                    {
                                        FormAbout formAbout = new FormAbout(_currentRegistration, "Tool to perform Fill Sinks Plus operation");
                                        formAbout.ShowDialog();
                                    }
                                    // _t0 is moved so that the elapsed time equals what it was
                                    // before the notice, which removes the time spent in the
                                    // dialogs from the reported duration.
                                    _t0 = System.DateTime.Now.AddSeconds(-timeElapsed1);
                                }
                            }
                        }
                    }
                    else if (nt > 1)
                    {
                        // Skipped blocks are only logged when there is more than one block.
                        _logfile.WriteLine("  Fill operation skipped for block (" +
                                    iSe.ToString("0") + "," + jSe.ToString("0") + ") ...");
                        _logfile.Flush();
                    }
                }
            }
            //
            // add layer
            //
            str = "Adding filled file as a layer ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill operation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            else
            {
                // Statistics and histogram are computed before the filled raster is added to the
                // map as a layer.
                rasterBandWe.ComputeStatsAndHist();
                AddRasterLayer(_activeView, filePath, fileNameWe);
                _logfile.WriteLine("  Layer " + fileNameWe + " added.");
                return true;
            }
        }
        /// <summary>
        /// Writes a raster of per-cell differences between the filled surface and the DEM, computed
        /// block by block by Math1D.Diff with _fdv as no-data; rasterSe is the DEM that was filled,
        /// so after burning it is the burned copy.
        /// </summary>
        bool ComputeFillDepth(IRaster rasterSe, IRasterProps rasterPropsSe,
            IRaster rasterWe, string filePath, string fileNameWd)
        {
            //
            // compute DEPRESIONES = no depressions raster - corrected DEM raster
            //
            string str;
            str = "Computing fill depth and writting file ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Fill depth calculation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            //
            // write header of new raster
            //
            _logfile.WriteLine("Writting header for the file" + Environment.NewLine +
                filePath + Environment.NewLine + fileNameWd + " ...");
            IRaster rasterFD;
            IRasterBand rasterBandFD;
            IRasterProps rasterPropsFD;
            // The depth raster gets the DEM's size, cell size, spatial reference and no-data
            // value, so its blocks line up with both inputs.
            if (!WriteRasterHeader(filePath, fileNameWd, rasterPropsSe, _fdv, out rasterFD,
                out rasterBandFD, out rasterPropsFD))
            {
                _fillSinksPlusForm.Close();
                MessageBox.Show("Error while writting the header for the file" + Environment.NewLine +
                    filePath + Environment.NewLine + fileNameWd, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logfile.WriteLine("   failed.");
                return false;
            }
            //
            // compute and write cell by cell
            //
            int nt = _CGSe.nX * _CGSe.nY;
            for (int iSe = 0; iSe < _CGSe.nX; iSe++)
            {
                for (int jSe = 0; jSe < _CGSe.nY; jSe++)
                {
                    //
                    // re-allocate arrays 
                    //
                    long mSe = (long)_CGSe.NX[iSe] * (long)_CGSe.NY[jSe];
                    //
                    // read blocks of grid data
                    //
                    float[] DEM = new float[mSe];
                    if (nt > 1)
                    { _logfile.WriteLine("Reading blocks (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ..."); }
                    bool okE = ReadRasterBlock(rasterSe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                        _CGSe.NX[iSe], _CGSe.NY[jSe], DEM, out str);
                    if (str.Length > 0) _logfile.WriteLine(str);
                    if (okE)
                    {
                        float[] WE = new float[mSe];
                        okE = ReadRasterBlock(rasterWe, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                            _CGSe.NX[iSe], _CGSe.NY[jSe], WE, out str);
                        if (str.Length > 0) _logfile.WriteLine(str);
                        if (okE)
                        {
                            //
                            // compute
                            //
                            float[] FD = Math1D.Diff(WE, DEM, mSe, _fdv);
                            //
                            // write values in blocks
                            //
                            if (nt > 1)
                            { _logfile.WriteLine("  Writting block (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ..."); }
                            okE = WriteRasterBlock(rasterFD, _CGSe.KX0[iSe], _CGSe.KY0[jSe],
                                _CGSe.NX[iSe], _CGSe.NY[jSe], FD, out str);
                            if (str.Length > 0) _logfile.WriteLine(str);
                        }
                    }
                    if (!okE)
                    {
                        _fillSinksPlusForm.Close();
                        MessageBox.Show("Error while reading and writting the files.", "Error Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logfile.WriteLine("   failed.");
                        _logfile.Close(false);
                        return false;
                    }
                }
            }
            _logfile.Flush();
            str = "Adding fill depth file as a layer ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            rasterBandFD.ComputeStatsAndHist();
            AddRasterLayer(_activeView, filePath, fileNameWd);
            _logfile.WriteLine("  Layer " + fileNameWd + " added.");
            return true;
        }
        /// <summary>
        /// Reads the filled raster in blocks and writes a byte raster of flow directions, computed
        /// per block by FillRasterEngineFA.FlowDirection, with 0 as the output's no-data value.
        /// </summary>
        bool ComputeFlowDirection(IRaster rasterWe, IRasterProps rasterPropsSe,
            string filePath, string fileNameFd)
        {
            //
            // compute DIRECCION = flow direction from retouched DEM
            //
            string str;
            str = "Computing flow direction and writting file ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Flow direction calculation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            //
            // write header of new raster
            //
            _logfile.WriteLine("Writting header for the file" + Environment.NewLine +
                filePath + Environment.NewLine + fileNameFd + " ...");
            IRaster rasterFD;
            IRasterBand rasterBandFD;
            IRasterProps rasterPropsFD;
            byte directionBDV = 0;
            if (!WriteRasterHeader(filePath, fileNameFd, rasterPropsSe, directionBDV, out rasterFD,
                out rasterBandFD, out rasterPropsFD))
            {
                _fillSinksPlusForm.Close();
                MessageBox.Show("Error while writting the header for the file" + Environment.NewLine +
                    filePath + Environment.NewLine + fileNameFd, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _logfile.WriteLine("   failed.");
                return false;
            }
            //
            // compute and write cell by cell but do not allow too many cells in memory because flow direction engine requires more RAM
            //
            CoarseGrid CGSe = new CoarseGrid(rasterPropsSe.Width, rasterPropsSe.Height, 1, 10000, 2, 1);
            int nt = CGSe.nX * CGSe.nY;
            for (int iSe = 0; iSe < CGSe.nX; iSe++)
            {
                for (int jSe = 0; jSe < CGSe.nY; jSe++)
                {
                    long mSe = (long)CGSe.NX[iSe] * (long)CGSe.NY[jSe];
                    if (nt > 1)
                    {
                        _logfile.WriteLine("Reading blocks (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ...");
                    }
                    float[] WE = new float[mSe];
                    bool okE = ReadRasterBlock(rasterWe, CGSe.KX0[iSe], CGSe.KY0[jSe],
                        CGSe.NX[iSe], CGSe.NY[jSe], WE, out str);
                    if (str.Length > 0) _logfile.WriteLine(str);
                    if (okE)
                    {
                        // The four edge flags tell the direction routine which block sides lie on
                        // the raster boundary.
                        byte[] FD = FillRasterEngineFA.FlowDirection(WE, CGSe.NX[iSe], CGSe.NY[jSe],
                            _fdv, (iSe == 0), (iSe == CGSe.nX - 1), (jSe == 0), (jSe == CGSe.nY - 1));
                        if (nt > 1)
                        {
                            _logfile.WriteLine("  Writting block (" + iSe.ToString("0") + "," + jSe.ToString("0") + ") ...");
                        }
                        okE = WriteRasterBlock(rasterFD, CGSe.KX0[iSe], CGSe.KY0[jSe],
                            CGSe.NX[iSe], CGSe.NY[jSe], FD);
                    }
                    if (!okE)
                    {
                        _fillSinksPlusForm.Close();
                        MessageBox.Show("Error while reading and writting the files.", "Error Message",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        _logfile.WriteLine("   failed.");
                        _logfile.Close(false);
                        return false;
                    }
                }
            }
            _logfile.Flush();
            // 
            //add layer
            //
            str = "Adding fill depth file as a layer ...";
            _logfile.WriteLine(str);
            _fillSinksPlusForm.Update(str);
            if (_fillSinksPlusForm.OkAborted)
            {
                _fillSinksPlusForm.Close();
                _logfile.WriteLine("Flow direction calculation aborted by user.");
                _logfile.Close(false);
                return false;
            }
            else
            {
                rasterBandFD.ComputeStatsAndHist();
                AddRasterLayer(_activeView, filePath, fileNameFd);
                _logfile.WriteLine("  Layer " + fileNameFd + " added.");
                return true;
            }
        }
        /// <summary>
        /// Returns null only when no application is given; otherwise the document is cast
        /// explicitly, which throws if it is not an IMxDocument.
        /// </summary>
        public IMxDocument GetMxDocumentFromArcMap(IApplication application)
        {
            if (application == null)
                return null;

            IDocument doc = application.Document;
            IMxDocument mxDoc = (IMxDocument)doc;
            return mxDoc;
        }
        //
        // General functions
        //
        static bool checkRasterDataset(string path, string datasetName)
        {
            // Returns true only when the folder opens as a raster workspace, the dataset opens in
            // it and it has exactly one band; an exception while opening counts as failure.
            IRasterWorkspace RasterWorkspace = null;
            try
            {
                RasterWorkspace = (IRasterWorkspace)OpenWorkspace(path);
            }
            catch { }
            if (RasterWorkspace == null)
            {
                return false;
            }
            IRasterDataset2 RasterDataset = null;
            try
            {
                RasterDataset = (IRasterDataset2)RasterWorkspace.OpenRasterDataset(datasetName);
            }
            catch { }
            if (RasterDataset == null)
            {
                return false;
            }
            IRasterBandCollection RasterBands = RasterDataset as IRasterBandCollection;
            int nBands = RasterBands.Count;
            if (nBands != 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Performs the same three checks as checkRasterDataset, shows which one failed when
        /// okDisplay is true, and on success returns a full raster of the dataset.
        /// </summary>
        static IRaster OpenRasterDataset(string path, string datasetName, bool okDisplay)
        {
            IRasterWorkspace RasterWorkspace = null;
            try
            {
                RasterWorkspace = (IRasterWorkspace)OpenWorkspace(path);
            }
            catch { }
            if (RasterWorkspace == null)
            {
                if (okDisplay) MessageBox.Show("Unable to open folder " + Environment.NewLine + path + Environment.NewLine +
                    "Please consider that this tool only works with raster files and not with geodatabases.", "Error Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            IRasterDataset2 RasterDataset = null;
            try
            {
                RasterDataset = (IRasterDataset2)RasterWorkspace.OpenRasterDataset(datasetName);
            }
            catch { }
            if (RasterDataset == null)
            {
                if (okDisplay) MessageBox.Show("Unable to open file as raster " + Environment.NewLine + datasetName, "Error Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            IRasterBandCollection RasterBands = RasterDataset as IRasterBandCollection;
            int nBands = RasterBands.Count;
            if (nBands != 1)
            {
                if (okDisplay) MessageBox.Show("In raster " + Environment.NewLine + datasetName + Environment.NewLine +
                    "Number of bands= " + nBands.ToString("0") + Environment.NewLine +
                    "But only rasters with one band are allowed.", "Error Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return RasterDataset.CreateFullRaster();
        }
        /// <summary>
        /// Opens a folder as a raster workspace; exceptions are not caught here, so each caller
        /// decides how to treat them.
        /// </summary>
        static IWorkspace OpenWorkspace(string path)
        {
            IWorkspaceFactory Factory = new RasterWorkspaceFactoryClass();
            IWorkspace Workspace = Factory.OpenFromFile(path, 0);
            return Workspace;
        }
        /// <summary>
        /// Opens the dataset silently and reads its no-data value. The property is read as an array
        /// and its first element taken, which matches the single band that OpenRasterDataset
        /// requires; without a no-data value fdv stays float.MinValue.
        /// </summary>
        static bool ReadRasterHeader(string filePath, string fileName, out IRaster raster, out IRasterProps rasterProps, out float fdv)
        {
            fdv = float.MinValue;
            raster = OpenRasterDataset(filePath, fileName, false);
            if (raster == null)
            {
                rasterProps = null; return false;
            }
            try
            {
                rasterProps = (IRasterProps)raster;
                if (rasterProps.NoDataValue != null)
                {
                    Array o = (Array)rasterProps.NoDataValue;
                    fdv = (float)Convert.ToSingle(o.GetValue(0));
                }
                return true;
            }
            catch
            {
                rasterProps = null; return false;
            }
        }
        /// <summary>
        /// Reads an nX by nY window whose top-left pixel is column kX0, row kY0 into h in row-major
        /// order. Example: with nX 3, the pixel at column 2, row 1 of the window lands in h[1*3+2]
        /// = h[5]. Any failure is caught and described in sMessages.
        /// </summary>
        static bool ReadRasterBlock(IRaster raster, long kX0, long kY0, int nX, int nY, float[] h, out string sMessages)
        {
            sMessages = "";
            try
            {
                //
                // Create a pixel block to read data
                //
                IPnt topLeftCorner = new PntClass();
                topLeftCorner.SetCoords(kX0, kY0);
                IPnt pSize = new PntClass();
                pSize.SetCoords(nX, nY);
                IPixelBlock pixelBlock = raster.CreatePixelBlock(pSize);
                raster.Read(topLeftCorner, pixelBlock);
                //
                // read values
                //
                IPixelBlock3 pixelBlock3 = (IPixelBlock3)pixelBlock;
                // PixelData is indexed [column, row], so the inner loop runs along one row and k0
                // advances by one per pixel.
                Array elevs = (Array)pixelBlock3.get_PixelData(0);
                long k0 = 0;
                for (int l = 0; l < nY; l++)
                {
                    for (int k = 0; k < nX; k++)
                    {
                        h[k0] = (float)Convert.ToSingle(elevs.GetValue(k, l));
                        k0++;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                sMessages = "Error in ReadRasterBlock! -----------------------------------------------------------" + Environment.NewLine +
                    "  " + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Creates a single-band float TIFF with the template's width, height, cell size and
        /// spatial reference; the origin passed is its lower-left corner (XMin, YMin). Any failure
        /// leaves all three outputs null and returns false.
        /// </summary>
        static bool WriteRasterHeader(string path, string fileName, IRasterProps originalRasterProps,
            float fdv, out IRaster raster, out IRasterBand rasterBand, out IRasterProps rasterProps)
        {
            try
            {
                IRasterWorkspace2 RasterWorkspace = OpenRasterWorkspace2(path);
                IEnvelope env = originalRasterProps.Extent;
                IPoint origin = new PointClass();
                origin.PutCoords(env.XMin, env.YMin);
                IPnt cellSize = originalRasterProps.MeanCellSize();
                IRasterDataset rasterDataset = RasterWorkspace.CreateRasterDataset(fileName, "TIFF", origin,
                    originalRasterProps.Width, originalRasterProps.Height, cellSize.X, cellSize.Y, 1, rstPixelType.PT_FLOAT,
                    originalRasterProps.SpatialReference, true);
                IRasterBandCollection RasterBands = (IRasterBandCollection)rasterDataset;
                rasterBand = RasterBands.Item(0);
                rasterProps = (IRasterProps)rasterBand;
                // The no-data value is set on the band's properties, so cells written later with
                // this value read back as no-data.
                rasterProps.NoDataValue = fdv;
                raster = rasterDataset.CreateDefaultRaster();
                return true;
            }
            catch
            {
                raster = null;
                rasterBand = null;
                rasterProps = null;
                return false;
            }
        }
        /// <summary>
        /// Same as the float overload but creates an unsigned 8-bit band and uses the byte value as
        /// no-data.
        /// </summary>
        static bool WriteRasterHeader(string path, string fileName, IRasterProps originalRasterProps,
            byte bdv, out IRaster raster, out IRasterBand rasterBand, out IRasterProps rasterProps)
        {
            try
            {
                IRasterWorkspace2 RasterWorkspace = OpenRasterWorkspace2(path);
                IEnvelope env = originalRasterProps.Extent;
                IPoint origin = new PointClass();
                origin.PutCoords(env.XMin, env.YMin);
                IPnt cellSize = originalRasterProps.MeanCellSize();
                IRasterDataset rasterDataset = RasterWorkspace.CreateRasterDataset(fileName, "TIFF", origin,
                    originalRasterProps.Width, originalRasterProps.Height, cellSize.X, cellSize.Y, 1, rstPixelType.PT_UCHAR,
                    originalRasterProps.SpatialReference, true);
                IRasterBandCollection RasterBands = (IRasterBandCollection)rasterDataset;
                rasterBand = RasterBands.Item(0);
                rasterProps = (IRasterProps)rasterBand;
                rasterProps.NoDataValue = bdv;
                raster = rasterDataset.CreateDefaultRaster();
                return true;
            }
            catch
            {
                raster = null;
                rasterBand = null;
                rasterProps = null;
                return false;
            }
        }
        static IRasterWorkspace2 OpenRasterWorkspace2(string path)
        {
            IWorkspaceFactory Factory = new RasterWorkspaceFactoryClass();
            return (IRasterWorkspace2)Factory.OpenFromFile(path, 0);
        }
        /// <summary>
        /// Inverse of ReadRasterBlock: copies h, taken row-major, into a new pixel block of nX by
        /// nY and writes it with its top-left at column kX0, row kY0 through IRasterEdit; on
        /// failure a message is appended to sMessages.
        /// </summary>
        static bool WriteRasterBlock(IRaster raster, long kX0, long kY0, int nX, int nY, float[] h,
            out string sMessages)
        {
            sMessages = "";
            try
            {
                //
                // Create a pixel block to write data
                //
                IPnt pSize = new PntClass();
                pSize.SetCoords(nX, nY);
                IPixelBlock3 pixelBlock = (IPixelBlock3)raster.CreatePixelBlock(pSize);
                float[,] elevs = (float[,])pixelBlock.get_PixelData(0);
                long k0 = 0;
                for (int l = 0; l < nY; l++)
                {
                    for (int k = 0; k < nX; k++)
                    {
                        elevs[k, l] = (float)h[k0];
                        k0++;
                    }
                }
                pixelBlock.set_PixelData(0, elevs);
                IPnt topLeftCorner = new PntClass();
                topLeftCorner.SetCoords(kX0, kY0);
                IRasterEdit RasterEdit = (IRasterEdit)raster;
                RasterEdit.Write(topLeftCorner, (IPixelBlock)pixelBlock);
                return true;
            }
            catch (Exception e)
            {
                sMessages += "Error in WriteRasterBlock! -----------------------------------------------------------" +
                    Environment.NewLine + "  " + e.Message;
                return false;
            }
        }
        /// <summary>
        /// Byte counterpart of the float writer, with the same row-major layout; failures return
        /// false without any message.
        /// </summary>
        static bool WriteRasterBlock(IRaster raster, long kX0, long kY0, int nX, int nY, byte[] h)
        {
            try
            {
                //
                // Create a pixel block to write data
                //
                IPnt pSize = new PntClass();
                pSize.SetCoords(nX, nY);
                IPixelBlock3 pixelBlock = (IPixelBlock3)raster.CreatePixelBlock(pSize);
                byte[,] elevs = (byte[,])pixelBlock.get_PixelData(0);
                long k0 = 0;
                for (int l = 0; l < nY; l++)
                {
                    for (int k = 0; k < nX; k++)
                    {
                        elevs[k, l] = (byte)h[k0];
                        k0++;
                    }
                }
                pixelBlock.set_PixelData(0, elevs);
                IPnt topLeftCorner = new PntClass();
                topLeftCorner.SetCoords(kX0, kY0);
                IRasterEdit RasterEdit = (IRasterEdit)raster;
                RasterEdit.Write(topLeftCorner, (IPixelBlock)pixelBlock);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Adds a layer for an already open dataset to the focus map, applying the renderer only
        /// when one is given.
        /// </summary>
        static void AddRasterLayer(IActiveView activeView, IRasterDataset rasterDataset, IRasterRenderer rasterRenderer)
        {
            IRasterLayer rasterLayer = new RasterLayerClass();
            rasterLayer.CreateFromDataset(rasterDataset);
            if (rasterRenderer != null) { rasterLayer.Renderer = rasterRenderer; }
            IMap map = activeView.FocusMap;
            map.AddLayer(rasterLayer);
        }
        /// <summary>
        /// Reopens the written file from its folder, precalculates its statistics and adds a new
        /// layer for it to the focus map; a missing workspace skips adding without a message.
        /// </summary>
        static void AddRasterLayer(IActiveView activeView, string path, string file)
        {
            IRasterWorkspace RasterWorkspace = (IRasterWorkspace)OpenWorkspace(path);
            if (RasterWorkspace != null)
            {
                IRasterDataset RasterDataset = (IRasterDataset2)RasterWorkspace.OpenRasterDataset(file);
                RasterDataset.PrecalculateStats(null);
                IRasterLayer rasterLayer = new RasterLayerClass();
                rasterLayer.CreateFromDataset(RasterDataset);
                IMap map = activeView.FocusMap;
                map.AddLayer(rasterLayer);
            }
        }
        /// <summary>
        /// Fills two parallel lists for the raster combo boxes: positions of usable raster layers
        /// in the map's raster-layer enumeration and their file paths. A layer is listed only if
        /// checkRasterDataset accepts its folder and file, and kL counts every enumerated layer,
        /// listed or not, so it matches the position used by the lookup overload.
        /// </summary>
        void getComboBox_Raster(out List<int> comboBox_RasterLayerIndex,
            out List<string> comboBox_RasterLayerPaths, int startIndex)
        {
            comboBox_RasterLayerIndex = new List<int>();
            comboBox_RasterLayerPaths = new List<string>();
            if (startIndex > 0)
            {
                comboBox_RasterLayerIndex.Add(-1);
                comboBox_RasterLayerPaths.Add("");
            }
            if (_activeView != null)
            {
                IMap Map = _activeView.FocusMap;
                UID RasterLayerID = new UIDClass();
                RasterLayerID.Value = "{D02371C7-35F7-11D2-B1F2-00C04F8EDEFF}"; // RasterLayerID
                try
                {
                    // The enumeration is recursive, so raster layers inside group layers are
                    // included; an exception stops the listing silently and keeps whatever was
                    // gathered so far.
                    IEnumLayer enumLayer = Map.get_Layers(RasterLayerID, true);
                    enumLayer.Reset();
                    ILayer layer = enumLayer.Next();
                    int kL = 0;
                    while (layer != null)
                    {
                        IRasterLayer rasterLayer = layer as IRasterLayer;
                        string file = Path.GetFileName(rasterLayer.FilePath);
                        string tempPath = Path.GetDirectoryName(rasterLayer.FilePath);
                        if (checkRasterDataset(tempPath, file))
                        {
                            comboBox_RasterLayerIndex.Add(kL);
                            comboBox_RasterLayerPaths.Add(rasterLayer.FilePath);
                        }
                        layer = enumLayer.Next();
                        kL++;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Works like the raster listing but for feature layers of one geometry type, listed by
        /// layer name; the empty placeholder is added whatever startIndex is.
        /// </summary>
        void getComboBox_Shape(out List<int> comboBox_ShapeLayerIndex,
            out List<string> comboBox_ShapeLayerNames, int startIndex, esriGeometryType gtype)
        {
            comboBox_ShapeLayerIndex = new List<int>();
            comboBox_ShapeLayerNames = new List<string>();
            comboBox_ShapeLayerIndex.Add(-1);
            comboBox_ShapeLayerNames.Add("");
            if (_activeView != null)
            {
                IMap Map = _activeView.FocusMap;
                UID FeatureLayerID = new UIDClass();
                FeatureLayerID.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}"; // Feaure Layer
                try
                {
                    IEnumLayer enumLayer = Map.get_Layers(FeatureLayerID, true);
                    enumLayer.Reset();
                    ILayer layer = enumLayer.Next();
                    int kL = 0;
                    while (layer != null)
                    {
                        IFeatureLayer featureLayer = layer as IFeatureLayer;
                        // Layers whose feature class is null are skipped but still counted in kL,
                        // so positions stay aligned with the lookup overload.
                        if (featureLayer.FeatureClass != null && featureLayer.FeatureClass.ShapeType == gtype)
                        {
                            comboBox_ShapeLayerIndex.Add(kL);
                            comboBox_ShapeLayerNames.Add(featureLayer.Name);
                        }
                        layer = enumLayer.Next();
                        kL++;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Walks the raster-layer enumeration to position kL and returns that layer only if its
        /// file path still equals layerPath, ignoring case; otherwise, or when the map has fewer
        /// layers, it returns null. The loop stops right after position kL.
        /// </summary>
        IRasterLayer getComboBox_Raster(int kL, string layerPath)
        {
            IRasterLayer rasterLayer = null;
            if (_activeView != null)
            {
                IMap Map = _activeView.FocusMap;
                UID RasterLayerID = new UIDClass();
                RasterLayerID.Value = "{D02371C7-35F7-11D2-B1F2-00C04F8EDEFF}"; // RasterLayerID
                try
                {
                    IEnumLayer enumLayer = Map.get_Layers(RasterLayerID, true);
                    enumLayer.Reset();
                    ILayer layer = enumLayer.Next();
                    int k = 0;
                    while (layer != null && k <= kL)
                    {
                        if (k == kL)
                        {
                            rasterLayer = layer as IRasterLayer;
                            if (!rasterLayer.FilePath.Equals(layerPath, StringComparison.OrdinalIgnoreCase))
                            {
                                rasterLayer = null;
                            }
                        }
                        layer = enumLayer.Next();
                        k++;
                    }
                }
                catch { }
            }
            return rasterLayer;
        }
        /// <summary>
        /// Same lookup for feature layers, checking the layer name instead of a path; two layers
        /// with the same name are told apart by their position kL.
        /// </summary>
        IFeatureLayer getComboBox_Shape(int kL, string layerName)
        {
            IFeatureLayer featureLayer = null;
            if (_activeView != null)
            {
                IMap Map = _activeView.FocusMap;
                UID FeatureLayerID = new UIDClass();
                FeatureLayerID.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}"; // Feaure Layer
                try
                {
                    IEnumLayer enumLayer = Map.get_Layers(FeatureLayerID, true);
                    enumLayer.Reset();
                    ILayer layer = enumLayer.Next();
                    int k = 0;
                    while (layer != null && k <= kL)
                    {
                        if (k == kL)
                        {
                            featureLayer = layer as IFeatureLayer;
                            if (!featureLayer.Name.Equals(layerName, StringComparison.OrdinalIgnoreCase))
                            {
                                featureLayer = null;
                            }
                        }
                        layer = enumLayer.Next();
                        k++;
                    }
                }
                catch { }
            }
            return featureLayer;
        }
        /// <summary>
        /// Enumerates the focus map's layers of the given class ID without using them; a null map
        /// or ID returns at once and enumeration errors are swallowed.
        /// </summary>
        public void LoopThroughLayersOfSpecificUID(string layerCLSID)
        {
            if (_activeView != null)
            {
                IMap Map = _activeView.FocusMap;

                if (Map == null || layerCLSID == null)
                    return;

                //create the UID
                UID uid = new UIDClass();
                uid.Value = layerCLSID;
                try
                {
                    IEnumLayer enumLayer = Map.get_Layers(uid, true);
                    enumLayer.Reset();
                    ILayer layer = enumLayer.Next();
                    while (layer != null)
                    {
                        layer = enumLayer.Next();
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Compares two spatial references through IClone.IsEqual, a fuller comparison than the
        /// name-only check used when converting coordinates.
        /// </summary>
        static bool CompareSpatialRefs(ISpatialReference sourceSR, ISpatialReference targetSR)
        {
            IClone c1 = sourceSR as IClone;
            IClone c2 = targetSR as IClone;
            if (!c1.IsEqual(c2)) return false;
            else return true;
        }
        /// <summary>
        /// Reports whether the folder holds any file whose name starts with fileName and ends in
        /// .lock.
        /// </summary>
        static bool IsInEditMode(string filePath, string fileName)
        {
            string[] lckfiles = Directory.GetFiles(filePath, fileName + "*.lock");
            return lckfiles.Length > 0;
        }
        /// <summary>
        /// Ends an open ArcMap edit session before the tool runs. It returns true only when a
        /// session is open and the user picks Cancel; Yes saves and No discards the edits before
        /// the session is stopped, and false lets OnClick continue.
        /// </summary>
        private bool StopEditing()
        {
            bool abort = false;
            UID uid = new UIDClass();
            uid.Value = "esriEditor.Editor";
            ESRI.ArcGIS.Editor.IEditor _editor =
                m_application.FindExtensionByCLSID(uid) as ESRI.ArcGIS.Editor.IEditor;
            // check if there is an edits session active
            if (_editor.EditState != esriEditState.esriStateNotEditing)
            {
                DialogResult DRes = MessageBox.Show(
                    "Editing session in progress has to be closed." + Environment.NewLine +
                    "Do you want to save the changes made in the session before closing?",
                    "Saving Changes Message", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                abort = (DRes == System.Windows.Forms.DialogResult.Cancel);
                if (!abort) _editor.StopEditing(DRes == System.Windows.Forms.DialogResult.Yes);
            }
            return abort;
        }
        #endregion
    }
}
