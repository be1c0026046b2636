using System;

namespace EvnoMex
{
    /// <summary>
    /// FillRasterEngineFA infills or modifies sinks in digital elevation models (DEM), filling partially or totally closed depressions 
    ///  following the flood-advance algorithm. 
    /// </summary>
    /// <remarks>
    /// <para>The algorithm works by advancing from the boundaries of the raster (or regions of it) towards its inside, taking
    /// progressively the maximum value of two elevation values: the original elevation of a cell and the progressively
    /// filling elevations of a "water elevations" array.
    /// </para>
    /// <para>
    /// The processing time of these algorithms increases with the size of the DEM. To speed up sink removal, 
    /// the algorithm is executed in a coarse grid, whose cells are subareas of the DEM. Each coarse-grid cell is 
    /// processed advancing in four main directions: x-, x+, y-, and y+, and it is processed again only when 
    /// changes reach its borders.
    /// </para>
    /// </remarks>
    /// <example>Typical use of the FillRasterEngineFA for sink removal in a DEM:
    /// <code>
    /// FillRasterEngineFA engine = new FillRasterEngineFA(SE, null, nX, nY, fdv, dX, dY, slopeH,
    ///     true, true, true, true, true, false, false, false);
    /// while (engine.FillIterationFA(true)) { }
    /// float[] WE = engine.WE;
    /// </code>
    /// </example>
    public class FillRasterEngineFA
    {

        //Variable declarations
        //-----------------------------------------------------------------------
        //parameters


        int _nX, _nY;
        float[] _SE;
        float _SEmin, _fdv;
        // lists & other structures



        /// <summary>
        /// Water-elevation array resulting after calling the appropriate class/struct members, with Length = nX * nY.
        /// </summary>
        public float[] WE;
        long _nSE;

        //Diagnostics
        //------------------------------------------------------------------
        /// <summary>
        /// String with logging information produced during execution of the instance for sink processing.
        /// </summary>
        public string LogLines;
        bool _okDebug;


        //Dimensionless elevation constants  
        float _h0, _dzxyh, _dzxhr, _dzyhr;


        //Outside-class counters per call to function
        //------------------------------------------------------------------
        /// <summary>
        /// Number of tries completed, each try ending when an iteration registers no changes. 
        /// The iteration is stopped by exhaustion of changes or when <see cref="nTriesMax"/> tries have been completed.
        /// </summary>
        public int nTries;
        public int nTriesMax;
        public long nChangedTry;

        /// <summary>
        /// Number of iterations that has been executed until this point during a <see cref="FillIterationFA(bool)"/>.
        /// </summary>
        public int nIteration;
        
        /// <summary>
        /// Number of pixel changes in water elevations that have occurred in the current iteration <see cref="nIteration"/>.
        /// </summary>
        public long nChangedIter;
        
        /// <summary>
        /// Boolean to keep track when water elevations have changed in the lowest x-border of the DEM (x = 0, y = any), 
        /// as reached from the lowest coarse-grid column.
        /// </summary>
        public bool okChangedBorderXm;
        
        /// <summary>
        /// Boolean to keep track when water elevations have changed in the highest x-border of the DEM (x = nx-1, y = any),
        /// as reached from the highest coarse-grid column.
        /// </summary>
        public bool okChangedBorderXp;
        public bool okChangedBorderYm;
        public bool okChangedBorderYp;


        //---------------------------------------------------------------------
        //Coarse-grid calculation, for those algorithms that require it
        //---------------------------------------------------------------------
        CoarseGrid _CS;

        bool[,] _CS_OkXm;
        bool[,] _CS_OkXp;
        bool[,] _CS_OkYm;
        bool[,] _CS_OkYp;
        long[,] _CS_Counter;

        //---------------------------------------------------------------------
        //Constructors and destructors
        //---------------------------------------------------------------------
        //----------------------------------------------------------------------
        /// <summary>
        /// Constructor method for the FillRasterEngineFA, which performs the preliminar tasks common to all sinkremoval methods.
        /// </summary>
        /// <param name="SE">Array for the original surface elevations, which will not be modify during processing.</param>
        /// <param name="nX">Number of raster columns.</param>
        /// <param name="nY">Number of raster rows.</param>
        /// <param name="fdv">No-data value in the raster, SE[k] == fdv in cells whose elevation is not defined.</param>
        /// <param name="dX">Metric size of each pixel in the x direction.</param>
        /// <param name="dY">Metric size of each pixel in the Y direction.</param>
        /// <param name="okSinkBCxm">Boolean. If true the periphery of the raster parallel to the x axis and bordering the 
        ///         side of lowest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okSinkBCxp">Boolean. If true the periphery of the raster parallel to the x axis and bordering the 
        ///         side of highest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okSinkBCym">Boolean. If true the periphery of the raster parallel to the y axis and bordering the 
        ///         side of lowest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okSinkBCyp">Boolean. If true the periphery of the raster parallel to the y axis and bordering the 
        ///         side of highest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okDebug">Boolean. If true, additional output information will be produced in <see cref="LogLines"/></param>
        public FillRasterEngineFA(float[] SE, float[] WE0,
            int nX, int nY, float fdv, double dX, double dY, float slopeH, 
            bool okSinkBCxm, bool okSinkBCxp, bool okSinkBCym, bool okSinkBCyp, 
            bool okNoDataValueProcessing, bool okInternalBCchanged, bool okForceCompleteFA,
            bool okDebug)
        {
            LogLines = "Initializing FillRasterEngine ...";

            _SE = SE;
            _nX = nX;
            _nY = nY;
            _fdv = fdv;
            _okDebug = okDebug;
            if (_okDebug)
            {
                LogLines += Environment.NewLine + "nX= " + nX.ToString("0") + ", nY= " + nY.ToString("0");
                LogLines += Environment.NewLine + "fdv= " + fdv.ToString();
                LogLines += Environment.NewLine + "dX= " + dX.ToString() + ", dY= " + dY.ToString();
            }



            float SEmax;
            Math1D.GetMinMax(SE, fdv, out _SEmin, out SEmax);
            float SEmaxabs = Math.Max(Math.Abs(_SEmin), Math.Abs(SEmax));
            float preci = Math0D.GetPrecision(SEmaxabs);
            if (_okDebug)
            {
                LogLines += Environment.NewLine + "SE Min,Max= " + _SEmin.ToString() + " , " + SEmax.ToString();
                LogLines += Environment.NewLine + "SE MaxAbs= " + SEmaxabs.ToString() + " , SE precision= " + preci.ToString();
            }


            if (slopeH <= 0) slopeH = 1.0e-6F;
            _h0 = 0.01F;
            float dzxh = slopeH * (float)(Math.Abs(dX));
            if (dzxh / _h0 < preci) dzxh = _h0 * preci;
            float dzyh = slopeH * (float)(Math.Abs(dY));
            if (dzyh / _h0 < preci) dzyh = _h0 * preci;
            _dzxyh = (float)Math.Sqrt((double)(dzxh * dzxh + dzyh * dzyh));

            if (_okDebug)
            {
                LogLines += Environment.NewLine + "In formula: slope= slopeh/(_h0+h) ... ";
                LogLines += Environment.NewLine + "  slopeh= " + slopeH.ToString() + ", _h0= " + _h0.ToString();
                LogLines += Environment.NewLine + "  dzxh=" + dzxh.ToString() + ", dzyh=" + dzyh.ToString() + ", _dzxyh=" + _dzxyh.ToString();
            }

            _dzxhr = dzxh / _dzxyh;
            _dzyhr = dzyh / _dzxyh;
            _SEmin = _SEmin - (dzxh / _h0) * nX - (dzyh / _h0) * nY;

            _nSE = (long)_nX * (long)_nY;
            if (WE0 == null)
            {
                WE0 = Math1D.Uniform(_nSE, 1000000.0F);
            }

            WE = WE0;

            //---------------------------------------------------------------------
            //Initialize iteration
            //---------------------------------------------------------------------
            nTries = 0;
            nTriesMax = 10000;
            nChangedTry = 0;
            nIteration = 0;
            nChangedIter = 0;
            okChangedBorderXm = false;
            okChangedBorderXp = false;
            okChangedBorderYm = false;
            okChangedBorderYp = false;

            nChangedTry += BoundaryProcessing(okSinkBCxm, okSinkBCxp, okSinkBCym, okSinkBCyp, okNoDataValueProcessing);
            if (_okDebug) LogLines += Environment.NewLine + "Number of Changes from Boundary Processing = " + nChangedTry.ToString("0");



            //---------------------------------------------------------------------
            //Complete-cell version of the FA algorithm (instead of pixel-by-pixel)
            //  Coarse-grid calculations
            //---------------------------------------------------------------------
            _CS = new CoarseGrid(_nX, _nY);
            if (_okDebug) LogLines += Environment.NewLine + "Coarse grid built with dimension " + _CS.nX.ToString("0") + " x " + _CS.nY.ToString("0");

            //Coarse-grid arrays:
            _CS_OkXm = new bool[nY, nX];
            _CS_OkXp = new bool[nY, nX];
            _CS_OkYm = new bool[nY, nX];
            _CS_OkYp = new bool[nY, nX];
            for (int cy = 0; cy < _CS.nY; cy++)
            {
                for (int cx = 0; cx < _CS.nX; cx++)
                {
                    //Initialize flow advances in the boundaries
                    if (okForceCompleteFA)
                    {
                        _CS_OkXm[cy, cx] = true;
                        _CS_OkXp[cy, cx] = true;
                        _CS_OkYm[cy, cx] = true;
                        _CS_OkYp[cy, cx] = true;
                    }
                    else
                    {
                        _CS_OkXm[cy, cx] = ((cx == 0) && ((okSinkBCxm && okNoDataValueProcessing) || (!okSinkBCxm && okInternalBCchanged)));
                        _CS_OkXp[cy, cx] = ((cx == _CS.nX - 1) && ((okSinkBCxp && okNoDataValueProcessing) || (!okSinkBCxp && okInternalBCchanged)));
                        _CS_OkYm[cy, cx] = ((cy == 0) && ((okSinkBCym && okNoDataValueProcessing) || (!okSinkBCym && okInternalBCchanged)));
                        _CS_OkYp[cy, cx] = ((cy == _CS.nY - 1) && ((okSinkBCyp && okNoDataValueProcessing) || (!okSinkBCyp && okInternalBCchanged)));
                    }
                }
            }
            _CS_Counter = new long[nY, nX];

        }//end of constructor FillRasterEngineFA


        //----------------------------------------------------------------------
        /// <summary>
        /// Processing actions in the borders of the Digital Elevation Model: borders considered as outlets 
        /// take their original elevations as water elevations. 
        /// </summary>
        /// <param name="okSinkBCxm">Boolean. If true the periphery of the raster parallel to the x axis and bordering the 
        ///         side of lowest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okSinkBCxp">Boolean. If true the periphery of the raster parallel to the x axis and bordering the 
        ///         side of highest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okSinkBCym">Boolean. If true the periphery of the raster parallel to the y axis and bordering the 
        ///         side of lowest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okSinkBCyp">Boolean. If true the periphery of the raster parallel to the y axis and bordering the 
        ///         side of highest indexes will be considered as outside. If false, it will be considered not outside.</param>
        /// <param name="okNoDataValueProcessing">Boolean. If true, the borders considered as outside are initialized 
        ///     with their original elevations. Otherwise, the borders are not modified.</param>
        /// <returns>Number of cells that have been modified as part of the borders management.</returns>
        /// <remarks>
        /// When a border, e.g. the left (X-) or right (X+) ones, is to be considered as an outlet (no sink), any ongoing
        /// exploration advancing from this border with a specific non-modified elevation will be equal to the left elevation
        /// of the border or the right elevation of the border, respectively.
        /// </remarks>
        long BoundaryProcessing(bool okSinkBCxm, bool okSinkBCxp, bool okSinkBCym, bool okSinkBCyp, bool okNoDataValueProcessing)
        {
            long changedCells = 0;

            if (okSinkBCyp && okNoDataValueProcessing)
            {
                int y = _nY - 1;
                long k = (long)y * _nX;
                for (int x = 0; x < _nX; x++)
                {
                    if (!(WE[k] == _SE[k]))
                    {
                        WE[k] = _SE[k];
                        changedCells++;
                    }
                    k++;
                }
            }
            if (okSinkBCym && okNoDataValueProcessing)
            {
                long k = 0;
                for (int x = 0; x < _nX; x++)
                {
                    if (!(WE[k] == _SE[k]))
                    {
                        WE[k] = _SE[k];
                        changedCells++;
                    }
                    k++;
                }
            }
            if (okSinkBCxp && okNoDataValueProcessing)
            {
                int x1 = _nX - 1;
                long k = x1;
                for (int y = 0; y < _nY; y++)
                {
                    if (!(WE[k] == _SE[k]))
                    {
                        WE[k] = _SE[k];
                        changedCells++;
                    }
                    k += _nX;
                }
            }
            if (okSinkBCxm && okNoDataValueProcessing) //Left-, lowest x boundary
            {
                long k = 0;
                for (int y = 0; y < _nY; y++)
                {
                    if (!(WE[k] == _SE[k]))
                    {
                        WE[k] = _SE[k];
                        changedCells++;
                    }
                    k += _nX;
                }
            }//end of left-border processing

            return changedCells;
        }


        //-----------------------------------------------------------------------
        //Sinks removal tries and iterations
        //-----------------------------------------------------------------------
        /// <summary>
        /// Tries a new iteration removing sinks using the mentioned algorithm (which has to be specified by the appropriate class instance).
        /// </summary>
        /// <param name="okNoDataValueProcessing">Boolean. If true, cells without data found in the first iteration are 
        ///     processed as sinks and their neighbors take their original elevations.</param>
        /// <returns>True if a new iteration can be attempted, false if the iteration has finished because no changes
        ///     have been registered during the latest try or because the maximum number of tries has been reached. </returns>
        /// <remarks>Each iteration goes through four steps, one per direction of advance, namely: x-, x+, y-, and y+. </remarks>
        public bool FillIterationFA(bool okNoDataValueProcessing)
        {
            //try DEM processing until exhaustion or until maximum number of tries
            //Line 3 in WL algorithm in pseudocode
            //Note that CS_OK[p,q,dir] converges from true to false only
            int nCS_Cells = _CS.nX * _CS.nY;

            bool isDone = (nTries >= nTriesMax);
            if (!isDone)
            {
                nChangedIter = 0;
                DateTime dt2 = DateTime.Now;
                nIteration++;
                LogLines += "Iteration " + nIteration.ToString() + " ..." + Environment.NewLine;

                //Processing still has not completed: continue processing

                //Cell-coarse processing
                int[,] G_DIR = nIteration % 2 == 1 ? _CS.SearchP1 : _CS.SearchP2;

                int nFrontAdvances = 0;

                for (int pq = 0; pq < nCS_Cells; pq++)//Line 4 in WL pseudocode
                {
                    int gx = G_DIR[pq, 0];
                    int gy = G_DIR[pq, 1];
                    if (_CS_OkXm[gy, gx] || _CS_OkYm[gy, gx] || _CS_OkXp[gy, gx] || _CS_OkYp[gy, gx])
                    {
                        //Cell-cell processing

                        long nChangedCell; long nChangedCellAll = 0;
                        if (_okDebug) LogLines += "Iteration " + nIteration.ToString() + ", processing miniblock " + (pq + 1).ToString() + "/ " + nCS_Cells.ToString() 
                            + ", cell [" + gy.ToString() + "," + gx.ToString() + "] " + Environment.NewLine;

                        float[,] _WExy = ExtractRectangle2D(WE, _nX, _nY, _CS.KX0[gx], _CS.KX0[gx] + _CS.NX[gx] - 1, _CS.KY0[gy], _CS.KY0[gy] + _CS.NY[gy] - 1);
                        float[,] _SExy = ExtractRectangle2D(_SE, _nX, _nY, _CS.KX0[gx], _CS.KX0[gx] + _CS.NX[gx] - 1, _CS.KY0[gy], _CS.KY0[gy] + _CS.NY[gy] - 1);

                        if (nIteration == 1)
                        {
                            nChangedCell = NoDataValuesAsSinks(gx, gy, _WExy, _SExy, _SEmin, okNoDataValueProcessing);
                            if (okNoDataValueProcessing)
                            {
                                nChangedCellAll += nChangedCell;
                                if (nChangedCell > 0)
                                {
                                    _CS_OkXm[gy, gx] = true;
                                    _CS_OkYm[gy, gx] = true;
                                    _CS_OkXp[gy, gx] = true;
                                    _CS_OkYp[gy, gx] = true;
                                }
                            }
                        }

                        bool[,] _WExy_OK = Math2D.Uniform(_CS.NY[gy], _CS.NX[gx], true);
                        int nRemainingToCheck = 0;
                        bool isFirstRun = true;
                        while (isFirstRun || nRemainingToCheck > 0)
                        {
                            isFirstRun = false;
                            if (_CS_OkXm[gy, gx] || nRemainingToCheck > 0)
                            {
                                nChangedCell = FrontAdvanceFromXm(gx, gy, _WExy, _SExy, _WExy_OK);
                                nChangedCellAll += nChangedCell;
                                nRemainingToCheck = CountRemainingCellsToCheck(gx, gy, _WExy_OK);
                                _CS_OkXm[gy, gx] = false;
                                nFrontAdvances++;
                            }
                            if (_CS_OkYm[gy, gx] || nRemainingToCheck > 0)
                            {
                                nChangedCell = FrontAdvanceFromYm(gx, gy, _WExy, _SExy, _WExy_OK);
                                nChangedCellAll += nChangedCell;
                                nRemainingToCheck = CountRemainingCellsToCheck(gx, gy, _WExy_OK);
                                _CS_OkYm[gy, gx] = false;
                                nFrontAdvances++;
                            }
                            if (_CS_OkXp[gy, gx] || nRemainingToCheck > 0)
                            {
                                nChangedCell = FrontAdvanceFromXp(gx, gy, _WExy, _SExy, _WExy_OK);
                                nChangedCellAll += nChangedCell;
                                nRemainingToCheck = CountRemainingCellsToCheck(gx, gy, _WExy_OK);
                                _CS_OkXp[gy, gx] = false;
                                nFrontAdvances++;
                            }
                            if (_CS_OkYp[gy, gx] || nRemainingToCheck > 0)
                            {
                                nChangedCell = FrontAdvanceFromYp(gx, gy, _WExy, _SExy, _WExy_OK);
                                nChangedCellAll += nChangedCell;
                                nRemainingToCheck = CountRemainingCellsToCheck(gx, gy, _WExy_OK);
                                _CS_OkYp[gy, gx] = false;
                                nFrontAdvances++;
                            }

                            //Accumulate results
                            nChangedIter += nChangedCellAll;
                            _CS_Counter[gy, gx] += nChangedCellAll;
                        }

                        //Paste changes into the filled surface
                        PasteRectangleLower2D(WE, _nX, _nY, _CS.KX0[gx], _CS.KX0[gx] + _CS.NX[gx] - 1,
                            _CS.KY0[gy], _CS.KY0[gy] + _CS.NY[gy] - 1, _WExy);

                    }//end of cell-cell processing change checking 
                }//end of pq coarse-grid itaration

                // Line 6 WL pseudocode
                if (_okDebug)
                {
                    if (LogLines.Length > 0) LogLines += Environment.NewLine;
                    LogLines += "Iteration " + nIteration.ToString("0") + " completed in "
                        + DateTime.Now.Subtract(dt2).TotalSeconds.ToString("0.0") + " sec with " + nChangedIter.ToString("0")
                        + " changes in total.";
                    LogLines += " Front advances= " + nFrontAdvances.ToString() + " out of " +
                        (nCS_Cells * 4).ToString() + " = " + (_CS.nX * _CS.nY * 4).ToString("0");
                }

                //Changes per try
                nChangedTry += nChangedIter;

                #region Try exhaustion and relaunch
                if (nChangedIter == 0)
                {
                    LogLines += Environment.NewLine + "No more changes after a total of " + nChangedTry.ToString("0") + 
                        " changes in this try No. " + nTries.ToString("0") + ".";
                    nTries++;
                    LogLines += "  Tries completed = " + nTries.ToString();
                    LogLines += "  Tries left = " + (nTriesMax - nTries).ToString();

                    if (nChangedTry > 0 && nTries < nTriesMax)
                    {
                        //Relaunch with changed cells only
                        int nRelaunchCells = 0;
                        for (int p = 0; p < _CS.nX; p++)
                        {
                            for (int q = 0; q < _CS.nY; q++)
                            {
                                if (_CS_Counter[q, p] > 0)
                                {
                                    //Reset for next iteration where processing
                                    _CS_Counter[q, p] = 0;
                                    nRelaunchCells++;

                                    _CS_OkXm[q, p] = true;
                                    _CS_OkYm[q, p] = true;
                                    _CS_OkXp[q, p] = true;
                                    _CS_OkYp[q, p] = true;
                                }
                            }
                        }//end of p-q inner loop
                        LogLines += Environment.NewLine + "  Next try in " + nRelaunchCells.ToString("0") + " cells out of " + (_CS.nX * _CS.nY).ToString("0");
                    }
                    else if (nTries == nTriesMax)
                    {
                        //Nothing else to do: the maximum number of tries, recorded in nTriesMax, has been reached
                        LogLines += Environment.NewLine + "  No more tries left.";

                        isDone = true;
                    }
                    else
                    {
                        //We are here because nChangedTry == 0, hence no more tries are needed
                        LogLines += Environment.NewLine + "  No more tries are necessary.";
                        isDone = true;
                    }


                    nChangedTry = 0;

                    //Conditions that justify an additional iteration in processing
                    long nCells = (long)_nX * (long)_nY;
                    if (isDone)
                    {
                        for (long ij = 0; ij < nCells; ij++) if (_SE[ij] == _fdv) WE[ij] = _fdv;
                    }

                }//end of if for exhaustion and possible relaunch
                #endregion
            }//end of if(!isDone)

            return !isDone;
        }//end of function FillIterationFA



        //-----------------------------------------------------------------------
        // Main algorithms: Flooding Complete-Cell (FA: Front Advance)
        //-----------------------------------------------------------------------
        //Replaces no-data values by low elevations (SEmin)
        private int NoDataValuesAsSinks(int kXc, int kYc, float[,] WExy, float[,] SExy, float SEmin, bool okNoDataValueProcessing)
        {
            int changedCellsCount = 0;
            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];
            for (int yC = 0; yC < nyC; yC++)
            {
                for (int xC = 0; xC < nxC; xC++)
                {
                    if (SExy[yC, xC] == _fdv)
                    {
                        changedCellsCount++;
                        WExy[yC, xC] = SEmin;
                        if (okNoDataValueProcessing)
                        {
                            //Propagate values of neighboring cells
                            int xCm = xC - 1; if (xCm < 0) xCm = 0;
                            int yCm = yC - 1; if (yCm < 0) yCm = 0;
                            int xCp = xC + 1; if (xCp > nxC - 1) xCp = nxC - 1;
                            int yCp = yC + 1; if (yCp > nyC - 1) yCp = nyC - 1;

                            for (int xx = yCm; xx <= yCp; xx++)
                            {
                                for (int yy = xCm; yy <= xCp; yy++)
                                {
                                    if (SExy[xx, yy] != _fdv)
                                    {
                                        WExy[xx, yy] = SExy[xx, yy];
                                    }
                                }
                            }//end of xx-yy inner loop
                        }//end of if for okNoDataValueProcessing
                    }
                }//end of loops
            }
            return changedCellsCount;
        }//end of function NoDataValuesAsSinks



        //----------------------------------
        //Iteration processing operators (basically able to be executed repeatedly, without destruction)
        //----------------------------------
        private int FrontAdvanceFromYm(int kXc, int kYc, float[,] WExy, float[,] SExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int yC = 0; yC < nyC - 1; yC++)
            {
                int jy = yC + 1;
                for (int xC = 0; xC < nxC; xC++)
                {
                    float dzrh = _dzxyh / (_h0 + WExy[yC, xC] - SExy[yC, xC]);

                    float we;
                    int j = xC;


                    //16 Mar 2018: Modified processing to account for: j+1 == jy
                    //  too, necessary to propagate elevation advance when finding two regions that
                    //  have gone under each other
                    //Advance across Y (not diagonally as in WL2018)
                    if (SExy[jy, j] < WExy[jy, j])
                    {
                        we = WExy[yC, xC] + _dzyhr * dzrh;

                        if (we < WExy[jy, j])
                        {
                            WExy[jy, j] = we < SExy[jy, j] ? SExy[jy, j] : we;
                            nChanged++;
                            if (j == 0) UpdateXm(kXc, kYc);
                            if (j == nxC - 1) UpdateXp(kXc, kYc);
                            if (jy == nyC - 1)
                            {
                                UpdateYp(kXc, kYc);
                                //Added in Oct 2014, needed at least when done Front Advance
                                //  from all borders, steered by FillIterationFA
                                //Don't know why yet, but seems logical: Because border changes 
                                //  must be propagated to the border along its lenght at least.
                            }
                        }
                    }
                    we = WExy[yC, xC] + dzrh; //diagonal neighbors have a distance dzrh*rxy;

                    //Advance across X-
                    if (xC > 0)
                    {
                        j = xC - 1;
                        if (we < WExy[jy, j] && SExy[jy, j] < WExy[jy, j])
                        {
                            WExy[jy, j] = we < SExy[jy, j] ? SExy[jy, j] : we;
                            nChanged++;
                            if (j == 0) UpdateXm(kXc, kYc);
                            if (jy == nyC - 1)
                            {
                                UpdateYp(kXc, kYc);
                                //Added in Oct 2014. Reason explained in preceding comment.
                            }
                        }
                    }

                    //Advance across X+
                    if (xC < nxC - 1)
                    {
                        j = xC + 1;
                        if (we < WExy[jy, j] && SExy[jy, j] < WExy[jy, j])
                        {
                            WExy[jy, j] = we < SExy[jy, j] ? SExy[jy, j] : we;
                            nChanged++;
                            if (j == nxC - 1) UpdateXp(kXc, kYc);
                            if (jy == nyC - 1)
                            {
                                UpdateYp(kXc, kYc);
                                //Added in Oct 2014. Reason explained in preceding comment.
                            }
                        }
                    }
                }//end of x-loop in coarse-grid (kXc)
            }//end of y-loop in coarse-grid (kYc)

            return nChanged;
        }//end of

        //-------------------------


        //Advance from Xm: lowest x-border in the coarse-grid
        private int FrontAdvanceFromXm(int kXc, int kYc, float[,] WExy, float[,] SExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int xC = 0; xC < nxC - 1; xC++)
            {
                int jx = xC + 1;
                for (int yC = 0; yC < nyC; yC++)
                {
                    float dzrh = _dzxyh / (_h0 + WExy[yC, xC] - SExy[yC, xC]);

                    float we;
                    int j = yC;


                    //16 Mar 2018: Modified processing to account for: j+1 == jx
                    //  too, necessary to propagate elevation advance when finding two regions that
                    //  have gone under each other
                    //Advancing across X (not diagonally as in WL 2018)
                    if (SExy[j, jx] < WExy[j, jx])
                    {
                        we = WExy[yC, xC] + _dzxhr * dzrh;

                        if (we < WExy[j, jx])
                        {
                            WExy[j, jx] = we < SExy[j, jx] ? SExy[j, jx] : we;
                            nChanged++;
                            if (jx == nxC - 1)
                            {
                                UpdateXp(kXc, kYc);
                                //Added in Oct 2014. Reason explained in comment in FrontAdvanceFromYm
                            }
                            if (j == 0) UpdateYm(kXc, kYc);
                            if (j == nyC - 1) UpdateYp(kXc, kYc);
                        }
                    }
                    we = WExy[yC, xC] + dzrh; //diagonal neighbors have a distance dzrh*rxy;

                    //Advance across Y-
                    if (yC > 0)
                    {
                        j = yC - 1;
                        if (we < WExy[j, jx] && SExy[j, jx] < WExy[j, jx])
                        {
                            WExy[j, jx] = we < SExy[j, jx] ? SExy[j, jx] : we;
                            nChanged++;
                            if (jx == nxC - 1)
                            {
                                UpdateXp(kXc, kYc);
                                //Added in Oct 2014. Reason explained in comment in FrontAdvanceFromYm
                            }
                            if (j == 0) UpdateYm(kXc, kYc);
                        }
                    }

                    //Advance across Y+
                    if (yC < nyC - 1)
                    {
                        j = yC + 1;
                        if (we < WExy[j, jx] && SExy[j, jx] < WExy[j, jx])
                        {
                            WExy[j, jx] = we < SExy[j, jx] ? SExy[j, jx] : we;
                            nChanged++;
                            if (jx == nxC - 1)
                            {
                                UpdateXp(kXc, kYc);
                                //Added in Oct 2014. Reason explained in comment in FrontAdvanceFromYm
                            }
                            if (j == nyC - 1) UpdateYp(kXc, kYc);
                        }
                    }
                }//end of y-loop in coarse-grid (kXc)
            }//end of x-loop in coarse-grid (kYc)

            return nChanged;
        }//end of



        //-------------------------
        //Advance from Yp: highest y-border in the coarse-grid
        private int FrontAdvanceFromYp(int kXc, int kYc, float[,] WExy, float[,] SExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int yC = nyC - 1; yC > 0; yC--)
            {
                int jy = yC - 1;
                for (int xC = 0; xC < nxC; xC++)
                {
                    float dzrh = _dzxyh / (_h0 + WExy[yC, xC] - SExy[yC, xC]);

                    int j = xC;

                    float we;//consider that not all neighbors may yet be reachable



                    //16 Mar 2018: Modified processing to account for: j+1 == jy
                    //  too, necessary to propagate elevation advance when finding two regions that
                    //  have gone under each other
                    //Advance across Y (not diagonally as in WL 2018)
                    if (SExy[jy, j] < WExy[jy, j])
                    {
                        we = WExy[yC, xC] + _dzyhr * dzrh;

                        if (we < WExy[jy, j])
                        {
                            WExy[jy, j] = we < SExy[jy, j] ? SExy[jy, j] : we;
                            nChanged++;
                            if (j == 0) UpdateXm(kXc, kYc);
                            if (j == nxC - 1) UpdateXp(kXc, kYc);
                            if (jy == 0) UpdateYm(kXc, kYc);
                        }
                    }
                    we = WExy[yC, xC] + dzrh; //diagonal neighbors have a distance dzrh*rxy;

                    //Advancing across X-
                    if (xC > 0)
                    {
                        j = xC - 1;
                        if (we < WExy[jy, j] && SExy[jy, j] < WExy[jy, j])
                        {
                            WExy[jy, j] = we < SExy[jy, j] ? SExy[jy, j] : we;
                            nChanged++;
                            if (j == 0) UpdateXm(kXc, kYc);
                            if (jy == 0) UpdateYm(kXc, kYc);
                        }
                    }

                    //Advancing across X+
                    if (xC < nxC - 1)
                    {
                        j = xC + 1;
                        if (we < WExy[jy, j] && SExy[jy, j] < WExy[jy, j])
                        {
                            WExy[jy, j] = we < SExy[jy, j] ? SExy[jy, j] : we;
                            nChanged++;
                            if (j == nxC - 1) UpdateXp(kXc, kYc);
                            if (jy == 0) UpdateYm(kXc, kYc);
                        }
                    }
                }//end of x-loop in coarse-grid (kXc)
            }//end of y-loop in coarse-grid (kYc)

            return nChanged;
        }//end


        //-------------------------
        //Advance from Xp: highest x-border in the coarse-grid
        private int FrontAdvanceFromXp(int kXc, int kYc, float[,] WExy, float[,] SExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int xC = nxC - 1; xC > 0; xC--)
            {
                int jx = xC - 1;
                for (int yC = 0; yC < nyC; yC++)
                {
                    float dzrh = _dzxyh / (_h0 + WExy[yC, xC] - SExy[yC, xC]);

                    int j = yC;

                    float we;//consider that not all neighbors may yet be reachable



                    //16 Mar 2018: Modified processing to account for: j+1 == jx
                    //  too, necessary to propagate elevation advance when finding two regions that
                    //  have gone under each other
                    //Advance across X (not diagonally as in WL 2018)
                    if (SExy[j, jx] < WExy[j, jx])
                    {
                        we = WExy[yC, xC] + _dzxhr * dzrh;

                        if (we < WExy[j, jx])
                        {
                            WExy[j, jx] = we < SExy[j, jx] ? SExy[j, jx] : we;
                            nChanged++;
                            if (jx == 0) UpdateXm(kXc, kYc);
                            if (j == 0) UpdateYm(kXc, kYc);
                            if (j == nyC - 1) UpdateYp(kXc, kYc);
                        }
                    }
                    we = WExy[yC, xC] + dzrh; //diagonal neighbors have a distance dzrh*rxy;

                    //Advance across Y-
                    if (yC > 0)
                    {
                        j = yC - 1;
                        if (we < WExy[j, jx] && SExy[j, jx] < WExy[j, jx])
                        {
                            WExy[j, jx] = we < SExy[j, jx] ? SExy[j, jx] : we;
                            nChanged++;
                            if (jx == 0) UpdateXm(kXc, kYc);
                            if (j == 0) UpdateYm(kXc, kYc);
                        }
                    }

                    //Advance across Y+
                    if (yC < nyC - 1)
                    {
                        j = yC + 1;
                        if (we < WExy[j, jx] && SExy[j, jx] < WExy[j, jx])
                        {
                            WExy[j, jx] = we < SExy[j, jx] ? SExy[j, jx] : we;
                            nChanged++;
                            if (jx == 0) UpdateXm(kXc, kYc);
                            if (j == nyC - 1) UpdateYp(kXc, kYc);
                        }
                    }
                }//end of y-loop in coarse-grid (kXc)
            }//end of x-loop in coarse-grid (kYc)

            return nChanged;
        }//end of




        //----------------------------------
        //Iteration processing operators (applicable once per iteration)
        //----------------------------------

        //Advance from Ym: lowest y-border in the coarse-grid
        private int FrontAdvanceFromYm(int kXc, int kYc, float[,] WExy, float[,] SExy, bool[,] OkWExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int y = 0; y < nyC - 1; y++)
            {
                for (int x = 0; x < nxC; x++)
                {
                    if (OkWExy[y, x]) nChanged += UpdateNeighbors(x, y, kXc, kYc, WExy, SExy, OkWExy);
                }
            }

            return nChanged;
        }//end of


        //-------------------------
        //Advance from Xm: lowest x-border in the coarse-grid
        private int FrontAdvanceFromXm(int kXc, int kYc, float[,] WExy, float[,] SExy, bool[,] OkWExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int x = 0; x < nxC - 1; x++)
            {
                for (int y = nyC - 1; y >= 0; y--)
                {
                    if (OkWExy[y, x]) nChanged += UpdateNeighbors(x, y, kXc, kYc, WExy, SExy, OkWExy);
                }
            }

            return nChanged;
        }//end of


        //-------------------------
        //Advance from Yp: highest y-border in the coarse-grid
        private int FrontAdvanceFromYp(int kXc, int kYc, float[,] WExy, float[,] SExy, bool[,] OkWExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int y = nyC - 1; y > 0; y--)
            {
                for (int x = nxC - 1; x >= 0; x--)
                {
                    if (OkWExy[y, x]) nChanged += UpdateNeighbors(x, y, kXc, kYc, WExy, SExy, OkWExy);
                }
            }

            return nChanged;
        }//end of


        //-------------------------
        //Advance from Xp: highest x-border in the coarse-grid
        private int FrontAdvanceFromXp(int kXc, int kYc, float[,] WExy, float[,] SExy, bool[,] OkWExy)
        {
            int nChanged = 0;

            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];

            for (int x = nxC - 1; x > 0; x--)
            {
                for (int y = 0; y < nyC; y++)
                {
                    if (OkWExy[y, x]) nChanged += UpdateNeighbors(x, y, kXc, kYc, WExy, SExy, OkWExy);
                }
            }

            return nChanged;
        }//end of



        //----------------------------------
        //Iteration updating of individual neighbors 
        //----------------------------------
        //16 Mar 2018: Correction in definition of flags Update** to work with true Coarse Grid
        private int UpdateNeighbors(int kX, int kY, int kXc, int kYc, float[,] WExy, float[,] SExy, bool[,] OkWExy)
        {
            int nChanged = 0;

            int nx = _CS.NX[kXc];
            int ny = _CS.NY[kYc];

            float dzrh = _dzxyh / (_h0 + WExy[kY, kX] - SExy[kY, kX]);
            float we = WExy[kY, kX] + _dzxhr * dzrh;

            //Advance in x-
            bool okXm = (kX > 0);
            if (okXm)
            {
                if (UpdateNeighbor(kX, kY, kX - 1, kY, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }
            //Advance in x+
            bool okXp = (kX < nx - 1);
            if (okXp)
            {
                if (UpdateNeighbor(kX, kY, kX + 1, kY, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }

            //Advance in y-
            we = WExy[kY, kX] + _dzyhr * dzrh;
            bool okYm = (kY > 0);
            if (okYm)
            {
                if (UpdateNeighbor(kX, kY, kX, kY - 1, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }
            //Advance in y+
            bool okYp = (kY < ny - 1);
            if (okYp)
            {
                if (UpdateNeighbor(kX, kY, kX, kY + 1, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }


            //Advance diagonally x-,y-
            we = WExy[kY, kX] + dzrh;
            if (okXm & okYm)
            {
                if (UpdateNeighbor(kX, kY, kX - 1, kY - 1, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }
            //Advance diagonally x-,y+
            if (okXm & okYp)
            {
                if (UpdateNeighbor(kX, kY, kX - 1, kY + 1, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }

            //Advance diagonally x+,y-
            if (okXp & okYm)
            {
                if (UpdateNeighbor(kX, kY, kX + 1, kY - 1, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }
            //Advance diagonally x+,y+
            if (okXp & okYp)
            {
                if (UpdateNeighbor(kX, kY, kX + 1, kY + 1, nx, ny, we, kXc, kYc, WExy, SExy, OkWExy)) nChanged++;
            }

            //Reset flag for the checked cell:
            OkWExy[kY, kX] = false;

            return nChanged;
        }//end of


        private bool UpdateNeighbor(int kX, int kY, int kX1, int kY1, int nX, int nY, float we, int kXc, int kYc,
            float[,] WExy, float[,] SExy, bool[,] OkWExy)
        {
            bool changed = (SExy[kY1, kX1] < WExy[kY1, kX1] && we < WExy[kY1, kX1]);
            if (changed)
            {
                WExy[kY1, kX1] = we < SExy[kY1, kX1] ? SExy[kY1, kX1] : we;
                OkWExy[kY1, kX1] = true;

                if (kX1 == 0) UpdateXm(kXc, kYc);
                if (kX1 == nX - 1) UpdateXp(kXc, kYc);
                if (kY1 == 0) UpdateYm(kXc, kYc);
                if (kY1 == nY - 1) UpdateYp(kXc, kYc);
            }
            return changed;
        }//end


        private int CountRemainingCellsToCheck(int kXc, int kYc, bool[,] OkWExy)
        {
            int nPending = 0;
            int nxC = _CS.NX[kXc];
            int nyC = _CS.NY[kYc];
            for (int yC = 0; yC < nyC; yC++)
            {
                for (int xC = 0; xC < nxC; xC++)
                {
                    if (OkWExy[yC, xC]) nPending++;
                }
            }
            return nPending;
        }//end of


        //----------------------------------
        //Functins to Update need of checking a cells in the indicated direction in the coarse-grid
        //----------------------------------
        private void UpdateXm(int kXc, int kYc)
        {
            if (kXc == 0)
            {
                okChangedBorderXm = true;
            }
            else
            {
                _CS_OkXp[kYc, kXc - 1] = true;
            }
        }//end

        private void UpdateXp(int kXc, int kYc)
        {
            if (kXc == _CS.nX - 1)
            {
                okChangedBorderXp = true;
            }
            else
            {
                _CS_OkXm[kYc, kXc + 1] = true;
            }
        }//end


        private void UpdateYm(int kXc, int kYc)
        {
            if (kYc == 0)
            {
                okChangedBorderYm = true;
            }
            else
            {
                _CS_OkYp[kYc - 1, kXc] = true;
            }
        }//end


        private void UpdateYp(int kXc, int kYc)
        {
            if (kYc == _CS.nY - 1)
            {
                okChangedBorderYp = true;
            }
            else
            {
                _CS_OkYm[kYc + 1, kXc] = true;
            }
        }//end

        private void UpdateXmYm(int kXc, int kYc)
        {
            if (kXc > 0) UpdateYm(kXc - 1, kYc);
            if (kYc > 0) UpdateXm(kXc, kYc - 1);
        }//end of

        private void UpdateXmYp(int kXc, int kYc)
        {
            if (kXc > 0) UpdateYp(kXc - 1, kYc);
            if (kYc < _CS.nY - 1) UpdateXm(kXc, kYc + 1);
        }//end of

        private void UpdateXpYm(int kXc, int kYc)
        {
            if (kXc < _CS.nX - 1) UpdateYm(kXc + 1, kYc);
            if (kYc > 0) UpdateXp(kXc, kYc - 1);
        }//end of


        private void UpdateXpYp(int kXc, int kYc)
        {
            if (kXc < _CS.nX - 1) UpdateYp(kXc + 1, kYc);
            if (kYc < _CS.nY - 1) UpdateXp(kXc, kYc + 1);
        }//end of







        //---------------------------
        //Other functions (borrowed from src = sourse) may be necessary
        private float[] ExtractRectangle1D_slow(float[] m, int nX, int nY, int kX1, int kX2, int kY1, int kY2)
        {
            int mX = kX2 - kX1 + 1;
            int mY = kY2 - kY1 + 1;
            float[] me = new float[mY * mX];
            int kX = 0;
            int kY = 0;
            foreach (float value in m)
            {
                if (kX1 <= kX && kX <= kX2 && kY1 <= kY && kY <= kY2)
                {
                    int _kX = kX - kX1;
                    int _kY = kY - kY1;
                    int k_ = _kY * mX + _kX;
                    me[k_] = value;
                    if (kX == kX2 && kY == kY2) break;
                }
                kX++;
                if (kX == nX)
                {
                    kX = 0;
                    kY++;
                }
            }
            return me;
        }//end of function ExtractRectangle1D_slow

        private float[,] ExtractRectangle2D_slow(float[] m, int nX, int nY, int kX1, int kX2, int kY1, int kY2)
        {
            int mX = (kX2 - kX1) + 1;
            int mY = (kY2 - kY1) + 1;
            float[,] me = new float[mY, mX];
            int kX = 0;
            int kY = 0;
            foreach (float value in m)
            {
                if (kX1 <= kX && kX <= kX2 && kY1 <= kY && kY <= kY2)
                {
                    int _kX = kX - kX1;
                    int _kY = kY - kY1;
                    me[_kY, _kX] = value;
                    if (kX == kX2 && kY == kY2) break;
                }
                kX++;
                if (kX == nX) //change of row
                {
                    kX = 0;
                    kY++;
                }
            }
            return me;
        }//end of function ExtractRectangle2D_slow

        private float[,] ExtractRectangle2D(float[] m, int nX, int nY, long kX1, long kX2, long kY1, long kY2)
        {
            long mX = kX2 - kX1 + 1;
            long mY = kY2 - kY1 + 1;
            float[,] me = new float[mY, mX];

            long kX = kX1;
            long kY = kY1;
            long _k1 = (long)nX * kY1 + kX1;
            long _k2 = (long)nX * kY2 + kX2;
            for (long _k = _k1; _k <= _k2; _k++)
            {
                long _kX = kX - kX1;
                long _kY = kY - kY1;
                me[_kY, _kX] = m[_k];
                if (kX == kX2 && kY == kY2) break;

                kX++;
                if (kX == kX2 + 1)
                {
                    kX = kX1;
                    kY++;
                    _k = (long)nX * kY + kX - 1; //the loop increment moves _k to the start of the next row
                }
            }
            return me;
        }//end of function ExtractRectangle2D





        private void PasteRectangleLower2D(float[] m, int nX, int nY, long kX1, long kX2, long kY1, long kY2, float[,] me)
        {
            long mx = kX2 - kX1 + 1;

            long j = 0;
            long jj = 0;
            foreach (float me_ij in me)
            {
                long kX = kX1 + j;
                long kY = kY1 + jj;
                long k_ = (long)kY * nX + kX;
                if (m[k_] > me_ij) m[k_] = me_ij;
                j++;
                if (j == mx)
                {
                    j = 0;
                    jj++;
                }
            }
        }//end of


        public static byte[] FlowDirection(float[] WE, int nX, int nY, float fdv,
            bool okBCXm, bool okBCXp, bool okBCYm, bool okBCYp)
        {
            long nRC = (long)nX * (long)nY;
            byte[] w = new byte[nRC];

            #region Initializations
            //initializing flow directions and reference cell indices: will be used for both flow directions and elevations
            int[] gx = new int[8]; int[] gy = new int[8]; int[] _gk = new int[8];
            byte[] D = new byte[8];
            //Standard D8 codes (1, 2, 4, 8, 16, 32, 64, and 128)    
            gx[0] = +1; gy[0] = +0; D[0] = 1; //++x,0y
            gx[1] = +1; gy[1] = +1; D[1] = 2; //++x,+y
            gx[2] = +0; gy[2] = +1; D[2] = 4; //+0x,+y
            gx[3] = -1; gy[3] = +1; D[3] = 8;
            gx[4] = -1; gy[4] = +0; D[4] = 16;
            gx[5] = -1; gy[5] = -1; D[5] = 32;
            gx[6] = +0; gy[6] = -1; D[6] = 64;
            gx[7] = +1; gy[7] = -1; D[7] = 128;

            for (int i = 0; i < 8; i++) _gk[i] = gy[i] * nX + gx[i];

            float[] we = new float[8]; //elevation of a cell neighbor 
            long k = 0;
            #endregion
            //-----------------------------------
            //Processing
            //-----------------------------------
            //process central area first, with 8 neighbors available to all cells
            k = nX - 1;
            for (int y = 1; y < nY - 1; y++)
            {
                k++; //k++ for k = 0+1, then k increases in each y-loop to start in first column
                for (int x = 1; x < nX - 1; x++)
                {
                    k++;

                    w[k] = FlowDirPixel(WE, k, fdv, we, _gk, D, 8, 0);
                }//end x-loop
                k++;
            }//end y-loop

            //Processing of Boundary Rows
            if (okBCXm) //Left-, lowest x boundary
            {
                we = new float[5];
                byte[] _D = new byte[] { D[0], D[1], D[2], D[6], D[7] };
                int[] __gk = new int[] { _gk[0], _gk[1], _gk[2], _gk[6], _gk[7] };
                k = 0;
                for (int y = 1; y < nY - 1; y++)
                {
                    k += nX;
                    w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 5, D[4]);
                }
            }//end of left-border processing

            if (okBCXp) //Right-, highest x boundary, specific code for two coordinates, y and x
            {
                we = new float[5];
                byte[] _D = new byte[] { D[2], D[3], D[4], D[5], D[6] };
                int[] __gk = new int[] { _gk[2], _gk[3], _gk[4], _gk[5], _gk[6] };
                //In pseudocode (x1,y1) is in a right column of the raster, then (x1,y1+1) is in a right row of the raster
                int x1 = nX - 1;
                k = x1;

                for (int y = 1; y < nY - 1; y++)
                {
                    k += nX;
                    w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 5, D[0]);
                }
            }//end of right-border processing

            if (okBCYm) //Lowest y boundary
            {
                we = new float[5];
                byte[] _D = new byte[] { D[0], D[1], D[2], D[3], D[4] };
                int[] __gk = new int[] { _gk[0], _gk[1], _gk[2], _gk[3], _gk[4] };
                k = 0;
                for (int x = 1; x < nX - 1; x++) //x-width of the raster
                {
                    k++;
                    w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 5, D[6]);
                }
            }//end of lowest-y-border processing

            if (okBCYp) //Highest y boundary
            {
                we = new float[5];
                byte[] _D = new byte[] { D[0], D[4], D[5], D[6], D[7] };
                int[] __gk = new int[] { _gk[0], _gk[4], _gk[5], _gk[6], _gk[7] };
                int y1 = nY - 1;
                k = (long)y1 * nX;
                for (int x = 1; x < nX - 1; x++) //x-width of the raster
                {
                    k++;
                    w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 5, D[2]);
                }
            }//end of highest-y-border processing



            #region Corner processing
            //Corner processing with one "exit" towards inside the raster, and two exits to the side). Counterclock-wise; x is type of corner
            //   (3,*)     (4, D[4])     (5,*) 
            //   
            //(2, D[2])        x        (6, D[6])
            //
            //   (1,*)     (8, D[0])     (7,*)
            if (okBCXm && okBCYm)
            {
                we = new float[3];
                byte[] _D = new byte[] { D[0], D[1], D[2] };
                int[] __gk = new int[] { _gk[0], _gk[1], _gk[2] };
                k = 0;
                w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 3, D[5]);
            }
            if (okBCXm && okBCYp)
            {
                we = new float[3];
                byte[] _D = new byte[] { D[0], D[6], D[7] };
                int[] __gk = new int[] { _gk[0], _gk[6], _gk[7] };
                int y = nY - 1;
                k = (long)y * nX;
                w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 3, D[3]);
            }
            if (okBCXp && okBCYm)
            {
                we = new float[3];
                byte[] _D = new byte[] { D[2], D[3], D[4] };
                int[] __gk = new int[] { _gk[2], _gk[3], _gk[4] };
                k = nX - 1;
                w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 3, D[7]);
            }
            if (okBCXp && okBCYp)
            {
                we = new float[3];
                byte[] _D = new byte[] { D[4], D[5], D[6] };
                int[] __gk = new int[] { _gk[4], _gk[5], _gk[6] };
                int x = nX - 1, y = nY - 1;
                k = (long)y * nX + x;
                w[k] = FlowDirPixel(WE, k, fdv, we, __gk, _D, 3, D[1]);
            }
            #endregion Corner processing

            return w;
        }//end of FlowDirection


        private static byte FlowDirPixel(float[] WE, long k, float fdv, float[] WEn, int[] dkn, byte[] dn, int ndkn, byte dout)
        {
            byte fdir = 0;
            if (WE[k] != fdv)
            {
                bool okNoData = false;
                for (int _kn = 0; _kn < ndkn; _kn++)
                {
                    WEn[_kn] = WE[k + dkn[_kn]];
                    if (WEn[_kn] == fdv)
                    {
                        okNoData = true;
                        fdir |= dn[_kn];
                    }
                }
                if (!okNoData)
                {
                    float miWE = Math1D.GetMin(WEn, fdv);
                    if (WE[k] > miWE)
                    {
                        for (int _kn = 0; _kn < ndkn; _kn++)
                        {
                            if (WEn[_kn] == miWE) fdir |= dn[_kn];
                        }
                    }
                    else
                    {
                        fdir = dout;
                    }
                }


            }//end of if for not processing NaN cells
            return fdir;

        }//end of FlowDirPixel

    }//end of FillRasterEngineFA

}//end of namespace
