/*
 * Computes a filled water-surface raster WE from an elevation raster SE of nX by nY cells, stored
 * row by row so a cell's index is iy*nX+ix. The constructor does all the work: it derives per-step
 * rise increments from slopeH and the cell sizes, seeds WE and a per-cell byte of propagation
 * flags (_DP), optionally turns nodata cells and chosen borders into sources, then calls
 * FillOperation. FillOperation sweeps every cell through PropagateP, which lowers flagged
 * neighbours' WE toward their SE and flags them in turn. It stops when a sweep changes nothing or
 * after 1000 sweeps; the caller then reads WE, nChanged, logLines and the okChangedBorder flags.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;

namespace EvnoMex
{
    /// <summary>
    /// The constructor runs the whole fill, so a new instance already holds the finished WE.
    /// </summary>
    public class FillRasterEnginePP
    {
        private int _nX;
        private int _nY;
        /// <summary>
        /// Input elevations; only read here, and compared with _fdv to find nodata cells.
        /// </summary>
        private float[] _SE;
        /// <summary>
        /// Starts as the minimum from GetMinMax, is then lowered in the constructor, and is the
        /// level given to nodata cells.
        /// </summary>
        private float _SEmin;
        private float _fdv;
        private Int64 _nSE;
        /// <summary>
        /// When WE0 is passed, this is the same array, so the caller's array is changed in place.
        /// </summary>
        public float[] WE;    //Working Elevation array (out)
        /// <summary>
        /// Bit (1 &lt;&lt; kd) set means this cell must push its level to neighbour kd on its next
        /// PropagateP visit; PropagateP clears the byte afterwards.
        /// </summary>
        private byte[] _DP;   //Directions of Propagation

        public string logLines;
        private bool _okDebug;
        /// <summary>
        /// Counts source cells set during setup plus every lowering made by the sweeps.
        /// </summary>
        public Int64 nChanged;
        /// <summary>
        /// Depth offset in the rise formula; it keeps the rise finite when a cell's depth WE-SE is
        /// zero.
        /// </summary>
        private float _h0;
        private float _dzxyh;
        private float _dzxhr; //dzx/(dzx+dzy) used for gentle slopes propagation
        private float _dzyhr; //dzy/(dzx+dzy) used for gentle slopes propagation

        /// <summary>
        /// Set when a sweep lowers a cell on that border, so the caller can tell which edges
        /// changed.
        /// </summary>
        public bool okChangedBorderXm;
        public bool okChangedBorderXp;
        public bool okChangedBorderYm;
        public bool okChangedBorderYp;

        //DP- direction of propagation
        private byte _dP_Xp;  //+X
        private byte _dP_Xm;  //-X

        private byte _dP_Yp;  //+Y
        private byte _dP_Ym;  //-Y

        private byte _dP_XpYp;  //+X+Y
        private byte _dP_XmYp;  //-X+Y

        private byte _dP_XpYm;  //+X-Y
        private byte _dP_XmYm;  //-X-Y

        //****************
        //_dkXn[] und _dkYn[] contains neighbour direction - kSE.
        //Order of directions must be the same as in _dn[] array.
        private int[] _dkXn;
        private int[] _dkYn;
        /// <summary>
        /// Example: with nX=100, direction 1 (dx=+1, dy=+1) gives offset 101.
        /// </summary>
        private int[] _dkn;   //really _dkn[] = _dkYn[]*_nX + _dkXn[]
        /// <summary>
        /// Holds 1 &lt;&lt; kd, the _DP bit for direction kd.
        /// </summary>
        private byte[] _dn;
        /// <summary>
        /// Mask handed to a neighbour reached in direction kd, so that neighbour keeps pushing
        /// onward in the same general direction.
        /// </summary>
        private byte[] _dP;

        public FillRasterEnginePP(float[] SE, float[] WE0,
                                  int nX, int nY, float fdv,
                                  double dX, double dY, float slopeH,
                                  bool okSinkBCxm, bool okSinkBCxp,
                                  bool okSinkBCym, bool okSinkBCyp,
                                  bool okNoDataValueProcessing,
                                  bool okInternalBCchanged,
                                  bool okDebug)
        {
            logLines = "Initializing FillRasterEngine ...";
            _SE = SE;
            _nX = nX;
            _nY = nY;
            _fdv = fdv;

            _okDebug = okDebug;
            if (_okDebug)
            {
                logLines = logLines + Environment.NewLine + "nX= " + nX.ToString("0") + ", nY= " + nY.ToString("0");
                logLines = logLines + Environment.NewLine + "fdv= " + fdv.ToString();
                logLines = logLines + Environment.NewLine + "dX= " + dX.ToString() + ", dY= " + dY.ToString();
            }

            float SEmax0 = new float();
            Math1D.GetMinMax(SE, fdv, ref _SEmin, ref SEmax0);
            float SEmax = Math.Max(Math.Abs(_SEmin), Math.Abs(SEmax0));
            float precSE = Math0D.GetPrecision(SEmax);
            if (_okDebug)
            {
                logLines = logLines + Environment.NewLine + "SE Min,Max= " + _SEmin.ToString() + " , " + SEmax0.ToString();
                logLines = logLines + Environment.NewLine + "SE MaxAbs= " + SEmax.ToString() + " , SE precision= " + precSE.ToString();
            }


            //***********************
            //Add extra elevation factor.
            //This factor is used instead of slope for flat no-slope location.
            //The factor is proportional to dX and dY units.
            //We need a corresponding decrement in _SEmin value.
            if (slopeH <= 0f) slopeH = 0.000001f;

            //******
            //slopeH= 0.1 corresponds to 1mm height decrement per 10m baseline scale
            _h0 = 0.010f;
            // Raises each per-step height so that dzxh/_h0 is never below precSE.
            float dzxh = slopeH * (float)Math.Abs(dX);
            if (dzxh / _h0 < precSE) dzxh = _h0 * precSE;
            float dzyh = slopeH * (float)Math.Abs(dY);
            if (dzyh / _h0 < precSE) dzyh = _h0 * precSE;
            _dzxyh = (float)Math.Sqrt((double)(dzxh * dzxh + dzyh * dzyh));
            if (_okDebug)
            {
                logLines = logLines + Environment.NewLine + "In formula: slope= slopeh/(_h0+h) ... ";
                logLines = logLines + Environment.NewLine + "  slopeh= " + slopeH.ToString() + ", _h0= " + _h0.ToString();
                logLines = logLines + Environment.NewLine + "  dzxh=" + dzxh.ToString() + ", dzyh=" + dzyh.ToString() + ", _dzxyh=" + _dzxyh.ToString();
            }

            //*****
            //in every iteration this coef. is constant
            _dzxhr = dzxh / _dzxyh;
            // Since f is _dzxyh/(_h0+depth), fr1 = _dzxhr*f reduces to dzxh/(_h0+depth);
            // precomputing the ratios keeps PropagateP to one division per cell.
            _dzyhr = dzyh / _dzxyh;

            // Lowers the nodata level by the largest X rise (zero depth) times nX plus the Y
            // analogue. Example: dzxh=dzyh=1, _h0=0.01, nX=nY=100 gives 100*100+100*100 = 20000
            // below the minimum.
            _SEmin = _SEmin - dzxh / _h0 * nX - dzyh / _h0 * nY;

            // Multiplying as Int64 keeps the cell count from overflowing int on large rasters.
            _nSE = (Int64)_nX * (Int64)_nY;

            //************
            //Initilization of WE[] and DP[] arrays
            if (WE0 == null)
            {
                // PropagateP only ever lowers WE, so this starting level is an upper bound for
                // cells that no source reaches.
                WE = Math1D.Uniform(_nSE, (float)10000.0);
            }
            else
            {
                WE = WE0;
            }

            if (okNoDataValueProcessing)
            {
                // 255 sets all eight bits, so the first sweep pushes from every cell in every
                // direction.
                _DP = Math1D.Uniform(_nSE, (byte)255);
            }
            else
            {
                _DP = Math1D.Uniform(_nSE, (byte)0);
            }

            //******************
            //Mark propagation direction in DP array
            _dP_Xp = 131;
            // Each mask is a set of _dn bits: 131 = 1|2|128 flags directions 0,1,7 (dx=+1), 56 =
            // 8|16|32 directions 3,4,5 (dx=-1), 224 = 32|64|128 directions 5,6,7 (dy=-1), 14 =
            // 2|4|8 directions 1,2,3 (dy=+1).
            _dP_Xm = 56;
            _dP_Ym = 224;
            _dP_Yp = 14;
            // Diagonal masks are unions; for example _dP_XpYp = 131|14 = 143 flags directions
            // 0,1,2,3,7, a five-neighbour fan.
            _dP_XpYm = (byte)(_dP_Xp | _dP_Ym);
            _dP_XmYm = (byte)(_dP_Xm | _dP_Ym);
            _dP_XpYp = (byte)(_dP_Xp | _dP_Yp);
            _dP_XmYp = (byte)(_dP_Xm | _dP_Yp);


            _dkXn = new int[8];
            _dkYn = new int[8];
            _dkn = new int[8];
            _dn = new byte[8];
            _dP = new byte[8];

            _dkXn[0] = 1;
            _dkYn[0] = 0;
            _dn[0] = 1;
            _dP[0] = _dP_Xp;
            _dkXn[1] = 1;
            _dkYn[1] = 1;
            _dn[1] = 2;
            _dP[1] = _dP_XpYp;
            _dkXn[2] = 0;
            _dkYn[2] = 1;
            _dn[2] = 4;
            _dP[2] = _dP_Yp;
            _dkXn[3] = -1;
            _dkYn[3] = 1;
            _dn[3] = 8;
            _dP[3] = _dP_XmYp;
            _dkXn[4] = -1;
            _dkYn[4] = 0;
            _dn[4] = 16;
            _dP[4] = _dP_Xm;
            _dkXn[5] = -1;
            _dkYn[5] = -1;
            _dn[5] = 32;
            _dP[5] = _dP_XmYm;
            _dkXn[6] = 0;
            _dkYn[6] = -1;
            _dn[6] = 64;
            _dP[6] = _dP_Ym;
            _dkXn[7] = 1;
            _dkYn[7] = -1;
            _dn[7] = 128;
            _dP[7] = _dP_XpYm;

            // Only valid when the neighbour is in bounds; users check ix and iy before adding
            // these offsets, because on an edge the offset wraps into the adjacent row.
            for (int kd = 0; kd < 8; kd++) _dkn[kd] = _dkYn[kd] * _nX + _dkXn[kd];


            nChanged = 0;
            okChangedBorderXm = false;
            okChangedBorderXp = false;
            okChangedBorderYm = false;
            okChangedBorderYp = false;
            if (okNoDataValueProcessing)
            {
                // Nodata sinks are set up before the borders, so a border cell beside nodata gets
                // both sets of flags ORed together.
                nChanged += NoDataValuesAsSinks();
            }
            nChanged += BoundaryProcessing(okSinkBCxm, okSinkBCxp, okSinkBCym, okSinkBCyp, okNoDataValueProcessing, okInternalBCchanged);

            //********
            //Loop-iterations until no chage
            FillOperation();
        }
        /// <summary>
        /// A side is handled when it is a sink and nodata processing is on (WE is reset to SE there
        /// and counted), or when it is not a sink but okInternalBCchanged is set (only inward flags
        /// are added, WE is kept).
        /// </summary>
        private long BoundaryProcessing(bool okSinkBCxm, bool okSinkBCxp,
                                       bool okSinkBCym, bool okSinkBCyp,
                                       bool okNoDataValueProcessing,
                                       bool okInternalBCchanged)
        {
            long nChanged = 0;
            if (okSinkBCyp && okNoDataValueProcessing || !okSinkBCyp && okInternalBCchanged)
            {
                bool okOptional = okSinkBCyp && okNoDataValueProcessing;
                int iy = _nY - 1;
                // Top row (iy = nY-1); its cells are flagged to push toward -Y, into the raster.
                Int64 kSE = (Int64)iy * _nX;
                for (int ix = 0; ix < _nX; ix++)
                {
                    if (okOptional)
                    {
                        WE[kSE] = _SE[kSE];
                        nChanged++;
                    }
                    AddP(kSE, _dP_Ym);
                    kSE += 1;
                }
            }

            if (okSinkBCym && okNoDataValueProcessing || !okSinkBCym && okInternalBCchanged)
            {
                bool okOptional = okSinkBCym && okNoDataValueProcessing;
                int iy = 0;
                Int64 kSE = iy * _nX;
                for (int ix = 0; ix < _nX; ix++)
                {
                    if (okOptional)
                    {
                        WE[kSE] = _SE[kSE];
                        nChanged++;
                    }
                    AddP(kSE, _dP_Yp);
                    kSE += 1;
                }
            }

            if (okSinkBCxp && okNoDataValueProcessing || !okSinkBCxp && okInternalBCchanged)
            {
                bool okOptional = okSinkBCxp && okNoDataValueProcessing;
                int ix = _nX - 1;
                // Right column; stepping kSE by _nX walks down the column.
                Int64 kSE = ix;
                for (int iy = 0; iy < _nY; iy++)
                {
                    if (okOptional)
                    {
                        WE[kSE] = _SE[kSE];
                        nChanged++;
                    }
                    AddP(kSE, _dP_Xm);
                    kSE += _nX;
                }
            }

            if (okSinkBCxm && okNoDataValueProcessing || !okSinkBCxm && okInternalBCchanged)
            {
                bool okOptional = okSinkBCxm && okNoDataValueProcessing;
                int ix = 0;
                Int64 kSE = ix;
                for (int iy = 0; iy < _nY; iy++)
                {
                    if (okOptional)
                    {
                        WE[kSE] = _SE[kSE];
                        nChanged++;
                    }
                    AddP(kSE, _dP_Xp);
                    kSE += _nX;
                }
            }
            return nChanged;
        }
        /// <summary>
        /// Gives every nodata cell the lowered _SEmin level and makes each valid 8-neighbour a
        /// source at its own SE, flagged to push away from the nodata cell. Returns the number of
        /// nodata cells.
        /// </summary>
        private long NoDataValuesAsSinks()
        {
            long nChanged = 0;
            int ix = 0;
            int iy = 0;
            for (Int64 kSE = 0; kSE < _nSE; kSE++)
            {
                if (_SE[kSE] == _fdv)
                {
                    nChanged++;
                    WE[kSE] = _SEmin;

                    Int64 k;
                    // Each neighbour is touched only after its bounds check, so the _dkn offsets
                    // never wrap across a row edge.
                    if (ix < _nX - 1)
                    {
                        k = kSE + _dkn[0];
                        if (_SE[k] != _fdv)
                        {
                            WE[k] = _SE[k];
                            AddP(k, _dP_Xp);
                        }
                        if (iy > 0)
                        {
                            k = kSE + _dkn[7];
                            if (_SE[k] != _fdv)
                            {
                                WE[k] = _SE[k];
                                AddP(k, _dP_XpYm);
                            }
                        }
                        if (iy < _nY - 1)
                        {
                            k = kSE + _dkn[1];
                            if (_SE[k] != _fdv)
                            {
                                WE[k] = _SE[k];
                                AddP(k, _dP_XpYp);
                            }
                        }
                    }
                    if (ix > 0)
                    {
                        k = kSE + _dkn[4];
                        if (_SE[k] != _fdv)
                        {
                            WE[k] = _SE[k];
                            AddP(k, _dP_Xm);
                        }
                        if (iy > 0)
                        {
                            k = kSE + _dkn[5];
                            if (_SE[k] != _fdv)
                            {
                                WE[k] = _SE[k];
                                AddP(k, _dP_XmYm);
                            }
                        }
                        if (iy < _nY - 1)
                        {
                            k = kSE + _dkn[3];
                            if (_SE[k] != _fdv)
                            {
                                WE[k] = _SE[k];
                                AddP(k, _dP_XmYp);
                            }
                        }
                    }
                    if (iy > 0)
                    {
                        k = kSE + _dkn[6];
                        if (_SE[k] != _fdv)
                        {
                            WE[k] = _SE[k];
                            AddP(k, _dP_Ym);
                        }
                    }
                    if (iy < _nY - 1)
                    {
                        k = kSE + _dkn[2];
                        if (_SE[k] != _fdv)
                        {
                            WE[k] = _SE[k];
                            AddP(k, _dP_Yp);
                        }
                    }
                }
                // ix and iy track kSE in row order without a division per cell.
                ix++;
                if (ix == _nX)
                {
                    iy++;
                    ix = 0;
                }
            }
            return nChanged;
        }

        private void AddP(Int64 kSE, byte dP)
        {
            _DP[kSE] = (byte)(_DP[kSE] | dP);
        }

        /// <summary>
        /// Sweeps run in index order, so a change made early in a sweep can be propagated further
        /// in that same sweep.
        /// </summary>
        private void FillOperation()
        {
            System.DateTime timeStart = System.DateTime.Now;

            long nIter = 0;
            long nChangedIter = 1;
            // nChangedIter starts at 1 so the first sweep always runs.
            while (nChangedIter > 0 && nIter < 1000)
            {
                nChangedIter = 0;
                for (Int64 kSE = 0; kSE < _nSE; kSE++)
                {
                    nChangedIter += PropagateP(kSE);
                }
                nChanged+=nChangedIter;
                nIter++;
                logLines += Environment.NewLine + "Iteration " + nIter.ToString("0") + " => " + nChangedIter.ToString("0") + " changes.";
            }
            logLines += Environment.NewLine + "FillIteration completed in " + System.DateTime.Now.Subtract(timeStart).TotalSeconds.ToString("0.0") + " sec with " + nChanged.ToString("0") + " changes.";

            // Nodata cells held _SEmin while filling; they are put back to _fdv in the output.
            for (int k = 0; k < _nSE; k++)
            {
                if (_SE[k] == _fdv)
                {
                    WE[k] = _fdv;
                }
            }
        }
        /// <summary>
        /// Pushes this cell's level to each flagged, in-bounds neighbour whose WE is still above
        /// its SE, lowers it if the pushed level is smaller, and returns how many neighbours
        /// changed.
        /// </summary>
        private int PropagateP(Int64 kSE)
        {
            // Rise per step shrinks as depth grows. Example: dzxh=1, _h0=0.01, depth 0.99 gives an
            // X rise fr1 = 1/(0.01+0.99) = 1.0; at depth 0 it would be 100.
            float f = (_dzxyh) / (_h0 + WE[kSE] - _SE[kSE]);
            float fr1 = _dzxhr * f;
            float fr2 = _dzyhr * f;
            // Recovers column and row from the row-major index for the bounds check.
            int ix = (int)(kSE) % _nX;
            int iy = (int)(kSE) / _nX;
            int nChangedIter = 0;
            for (int kd = 0; kd < 8; kd++)
            {
                //Check if neighbour location indicates for propagation
                if ((_DP[kSE] & _dn[kd]) > 0)
                {
                    int ix1 = ix + _dkXn[kd];
                    int iy1 = iy + _dkYn[kd];
                    if (ix1 >= 0 && ix1 < _nX && iy1 >= 0 && iy1 < _nY)
                    {
                        Int64 kSE1 = kSE + _dkn[kd];
                        // A neighbour already at ground level cannot be lowered further and is
                        // skipped.
                        if (_SE[kSE1] < WE[kSE1])
                        {
                            float wHest;
                            // Pure Y moves (dx=0) use the Y rise, pure X moves use the X rise, and
                            // diagonals use the full rise f.
                            if (_dkXn[kd] == 0)
                            {
                                wHest = WE[kSE] + fr2;
                            }
                            else if (_dkYn[kd] == 0)
                            {
                                wHest = WE[kSE] + fr1;
                            }
                            else
                            {
                                wHest = WE[kSE] + f;
                            }
                            if (wHest < WE[kSE1])
                            {
                                // The new level never goes below the neighbour's own ground.
                                if (wHest < _SE[kSE1]) WE[kSE1] = _SE[kSE1];
                                else WE[kSE1] = wHest;
                                // Flags the changed neighbour so its next visit, in this sweep or
                                // a later one, continues the front in direction kd's fan.
                                AddP(kSE1, _dP[kd]);
                                nChangedIter++;
                                okChangedBorderXm = okChangedBorderXm || ix1 == 0;
                                okChangedBorderXp = okChangedBorderXp || ix1 == _nX - 1;
                                okChangedBorderYm = okChangedBorderYm || iy1 == 0;
                                okChangedBorderYp = okChangedBorderYp || iy1 == _nY - 1;
                            }
                        }
                    }
                }
            }
            // Flags are consumed; the cell pushes again only if a neighbour lowers it and sets new
            // bits.
            _DP[kSE] = 0;
            return nChangedIter;
        }
    }
}
