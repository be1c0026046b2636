using System;

namespace EvnoMex
{
  public class FillRasterEnginePP
  {
    private int _nX;                     //Dimensions 
    private int _nY;
    private float[] _SE;                 //SurfaceElevation
    private float _SEmin;                //Min. value of _SE..
    private float _fdv;                  //FillDepressions will not fill _SE=_fdv
    private long _nSE;                   //nX*nY
    public float[] WE;                   //WaterElevation  
    private byte[] _DP;                  //Datapaths
    public string logLines;              //tracing
    private bool _okDebug;               //tracing
    public long nChanged;                //counter
    //slope variables: 
    private float _h0;
    private float _dzxyh;  //elevation decrease in diagonal direction divided by h 
    private float _dzxhr;  //= _dzxh/_dzxyh;
    private float _dzyhr;  //= _dzyh/_dzxyh;
    //iteration variables
    public bool okChangedBorderXm;
    public bool okChangedBorderXp;
    public bool okChangedBorderYm;
    public bool okChangedBorderYp;

    //cell variables:
    private byte _dP_Xp;      //Datapath_IncreaseX
    private byte _dP_Xm;      //Datapath_DecreaseX
    private byte _dP_Yp;      //DatapathIncreaseY
    private byte _dP_Ym;      //DatapathDecreaseY
    private byte _dP_XpYp;
    private byte _dP_XmYp;
    private byte _dP_XpYm;
    private byte _dP_XmYm;

    private int[] _dkXn;  //number of "generations"
    private int[] _dkYn;  //count clockwise from 0 to 7, direction "East" with 0: kE=k+1
    private int[] _dkn;   //_dk0= nX, _dk1= nX+1 ...
    private byte[] _dn;   // 1, 2, 4...
    private byte[] _dP;   // dP Datapath

    public FillRasterEnginePP(float[] SE, float[] WE0, int nX, int nY,
    float fdv, double dX, double dY, float slopeH, bool okSinkBCxm, bool okSinkBCxp, bool okSinkBCym, bool okSinkBCyp,
    bool okNoDataValueProcessing, bool okInternalBCchanged, bool okDebug)
    {
      logLines = "Initializing FillRasterEngine ...";
      _SE = SE;
      _nX = nX; _nY = nY;
      _fdv = fdv;
      _okDebug = okDebug;
        
      if (_okDebug)
      {
        logLines += Environment.NewLine + "nX= " + nX.ToString("0") + ", nY= " + nY.ToString("0");
        logLines += Environment.NewLine + "fdv= " + fdv.ToString();  
        logLines += Environment.NewLine + "dX= " + dX.ToString() + ", dY= " + dY.ToString();  
      }

      float SEmax;
      Math1D.GetMinMax(SE, fdv, out _SEmin, out SEmax);
      float SEmaxAbs = Math.Max(Math.Abs(_SEmin), Math.Abs(SEmax));
      float SEprecision = Math0D.GetPrecision(SEmaxAbs);
      if (_okDebug)
      {
        logLines += Environment.NewLine + "SE Min,Max= " + _SEmin.ToString() + " , " + SEmax.ToString();
        logLines += Environment.NewLine + "SE MaxAbs= " + SEmaxAbs.ToString() + " , SE precision= " + SEprecision.ToString();  
      }

      if (slopeH <= 0) slopeH = 0.000001f;  //-> means that slope= 0 shall be allowed
      _h0= 0.01f;

      float SlopeH_dXabs = slopeH * (float)Math.Abs(dX);
      if ((SlopeH_dXabs / _h0) < SEprecision) SlopeH_dXabs = (_h0 * SEprecision);
      float SlopeH_dYabs = slopeH * (float)Math.Abs(dY);
      if ((SlopeH_dYabs / _h0) < SEprecision) SlopeH_dYabs = (_h0 * SEprecision);

      _dzxyh = (float)Math.Sqrt(SlopeH_dXabs * SlopeH_dXabs + SlopeH_dYabs * SlopeH_dYabs);
      if (_okDebug)
      {
        logLines += Environment.NewLine + "In formula: slope= slopeh/(_h0+h) ... ";
        logLines += Environment.NewLine + "  slopeh= " + slopeH.ToString() + ", _h0= " + _h0.ToString();
        logLines += Environment.NewLine + "  dzxh=" + SlopeH_dXabs.ToString() + ", dzyh=" + SlopeH_dYabs.ToString() 
          + ", _dzxyh=" + _dzxyh.ToString();
      }
      _dzxhr = SlopeH_dXabs / _dzxyh;
      _dzyhr = SlopeH_dYabs / _dzxyh;

      //modify _SEmin, because WE=0 is "absolutely flat plain"
      _SEmin -= (SlopeH_dXabs / _h0) * nX + (SlopeH_dYabs / _h0) * nY;

      _nSE = (long)_nX * (long)_nY;

      if (WE0 == null)
      {
        WE = Math1D.Uniform(_nSE, 10000f);  //just for initiaization
      }
      else
      {
        WE = WE0;
      }

      if (okNoDataValueProcessing)
      {
        _DP = Math1D.Uniform(_nSE, (byte)255);
      }
      else
      {
        _DP = Math1D.Uniform(_nSE, (byte)0);
      }

      _dP_Xp = 131;   // (10000011), "East" (_dP_Xp,_dP_XpYm, _dP_XpYp)
      _dP_Xm = 56;    // (00111000), "West" (_dP_Xm, _dP_XmYm, ,_dP_XmYp) 
      _dP_Ym = 224;   // (11100000), "South" (_dP_Ym, _dP_XpYm, _dP_XmYm)
      _dP_Yp = 14;    // (00001110), "North" (_dP_Yp, _dP_XpYp, _dP_XmYp)

      _dP_XpYm = (byte)(_dP_Xp | _dP_Ym);
      _dP_XmYm = (byte)(_dP_Xm | _dP_Ym);
      _dP_XpYp = (byte)(_dP_Xp | _dP_Yp);
      _dP_XmYp = (byte)(_dP_Xm | _dP_Yp);

      _dkXn = new int[8];
      _dkYn = new int[8];
      _dkn = new int[8];
      _dn = new byte[8];
      _dP = new byte[8];

      _dkXn[0] = 1; _dkYn[0] = 0; _dn[0] = 1; _dP[0] = _dP_Xp;
      _dkXn[1] = 1; _dkYn[1] = 1; _dn[1] = 2; _dP[1] = _dP_XpYp;
      _dkXn[2] = 0; _dkYn[2] = 1; _dn[2] = 4; _dP[2] = _dP_Yp;
      _dkXn[3] = -1; _dkYn[3] = 1; _dn[3] = 8; _dP[3] = _dP_XmYp;
      _dkXn[4] = -1; _dkYn[4] = 0; _dn[4] = 16; _dP[4] = _dP_Xm;
      _dkXn[5] = -1; _dkYn[5] = -1; _dn[5] = 32; _dP[5] = _dP_XmYm;
      _dkXn[6] = 0; _dkYn[6] = -1; _dn[6] = 64; _dP[6] = _dP_Ym;
      _dkXn[7] = 1; _dkYn[7] = -1; _dn[7] = 128; _dP[7] = _dP_XpYm;
      for (int n = 0; n < 8; n++) _dkn[n] = _dkYn[n] * _nX + _dkXn[n];

      nChanged = 0;

      okChangedBorderXm = false;
      okChangedBorderXp = false;
      okChangedBorderYm = false;
      okChangedBorderYp = false;

      if (okNoDataValueProcessing)  //NoDataValues need to be transformed to sinks
      {
        nChanged += NoDataValuesAsSinks();  //In this case NoData (=_fdv) are replaced with sinks, so that
      }         //the algorithm passes areas, that have been _fdv now as if there were not a _fdv-barrier
      nChanged += BoundaryProcessing(okSinkBCxm, okSinkBCxp, okSinkBCym, okSinkBCyp,
        okNoDataValueProcessing, okInternalBCchanged);  //Everywhere, where WE=SE => step=1 => add first "waves of datapaths"

      FillOperation();

    }  //end of FillEngine constructor

    //first processing of boundary cells, returns no. of cells set to WE=SE
    private long BoundaryProcessing(bool okSinkBCxm, bool okSinkBCxp, bool okSinkBCym, bool okSinkBCyp,
      bool okNoDataValueProcessing, bool okInternalBCchanged)
    {
      long nSink = 0;
      long kSE;  //just an index

      if (okSinkBCyp & okNoDataValueProcessing || !okSinkBCyp & okInternalBCchanged)
      {
        bool okSetWE = okSinkBCyp & okNoDataValueProcessing;
        kSE = ((long)_nY - 1) * ((long)_nX);  //kSE0 index of 1st cell in last row
        for (int i = 0; i < _nX; i++)
        {
          if (okSetWE)
          {
            WE[kSE] = _SE[kSE];
            nSink++;
          }
          AddP(kSE, _dP_Ym);
          kSE += 1;
        }
      }  //end BoundaryProcessing_YpSink

      if (okSinkBCym & okNoDataValueProcessing || !okSinkBCym & okInternalBCchanged)
      {
        bool okSetWE = okSinkBCym & okNoDataValueProcessing;
        kSE = 0;  //kSE0 index of 1st cell in 1st row
        for (int i = 0; i < _nX; i++)
        {
          if (okSetWE)
          {
            WE[kSE] = _SE[kSE];
            nSink++;
          }
          AddP(kSE, _dP_Yp);
          kSE += 1;
        }
      }  //end BoundaryProcessing_YmSink

      if (okSinkBCxp & okNoDataValueProcessing || !okSinkBCxp & okInternalBCchanged)
      {
        bool okSetWE = okSinkBCxp & okNoDataValueProcessing;
        kSE = _nX - 1;  //right column (kSE= nX-1 + k*nX)
        for (int i = 0; i < _nY; i++)
        {
          if (okSetWE)
          {
            WE[kSE] = _SE[kSE];
            nSink++;
          }
          AddP(kSE, _dP_Xm);
          kSE += _nX;
        }
      }  //end BoundaryProcessing_XpSink

      if (okSinkBCxm & okNoDataValueProcessing || !okSinkBCxm & okInternalBCchanged)
      {
        bool okSetWE = okSinkBCxm & okNoDataValueProcessing;
        kSE = 0;	//left column (kSE = 0,nX,2*nX,...)
        for (int i = 0; i < _nY; i++)
        {
          if (okSetWE)
          {
            WE[kSE] = _SE[kSE];
            nSink++;
          }
          AddP(kSE, _dP_Xp);
          kSE += _nX;
        }
      }  //end BoundaryProcessing_XmSink

      return nSink;
    }

    //returns no. of reduced Slide.SE values for "NoData"
    private long NoDataValuesAsSinks()
    {
      long nSink = 0;
      int kX = 0;
      int kY = 0;

      for (long kSE = 0; kSE < _nSE; kSE++)
      {
        if (_SE[kSE] == _fdv)  //SE cell = "NoDataValue" i.e. no data
        {
          nSink++;
          WE[kSE] = _SEmin;

          long kSEn;
          if (kX < _nX - 1)  //there is cell in x+1-direction
          {
            kSEn = kSE + _dkn[0];  //   _dkXn[0] = 1; _dkYn[0] = 0; _dn[0]= 1; _dP[0]= _dP_Xp;
            if (_SE[kSEn] != _fdv)
            {
              WE[kSEn] = _SE[kSEn];
              AddP(kSEn, _dP_Xp);
            }

            if (kY < _nY - 1)
            {
              kSEn = kSE + _dkn[1];  //   _dkXn[1]= 1; _dkYn[1]= 1; _dn[1]= 2; _dP[1]= _dP_XpYp;
              if (_SE[kSEn] != _fdv)
              {
                WE[kSEn] = _SE[kSEn];
                AddP(kSEn, _dP_XpYp);
              }
            }

            if (kY > 0)
            {
              kSEn = kSE + _dkn[7];  //   _dkXn[7]= 1; _dkYn[7]= -1; _dn[7]= 128; _dP[7]= _dP_XpYm;
              if (_SE[kSEn] != _fdv)
              {
                WE[kSEn] = _SE[kSEn];
                AddP(kSEn, _dP_XpYm);
              }
            }

          }

          if (kX > 0)  //there is cell in x-1-direction
          {
            kSEn = kSE + _dkn[4];  //   _dkXn[4] = -1; _dkYn[4] = 0; _dn[4]= 16; _dP[4]= _dP_Xm;
            if (_SE[kSEn] != _fdv)
            {
              WE[kSEn] = _SE[kSEn];
              AddP(kSEn, _dP_Xm);
            }

            if (kY < _nY - 1)
            {
              kSEn = kSE + _dkn[3];  //   _dkXn[3]= -1; _dkYn[3]= 1; _dn[3]= 8; _dP[3]= _dP_XmYp;
              if (_SE[kSEn] != _fdv)
              {
                WE[kSEn] = _SE[kSEn];
                AddP(kSEn, _dP_XmYp);
              }
            }

            if (kY > 0)
            {
              kSEn = kSE + _dkn[5];  //   _dkXn[5]= -1; _dkYn[5]= -1; _dn[5]= 32; _dP[5]= _dP_XmYm;
              if (_SE[kSEn] != _fdv)
              {
                WE[kSEn] = _SE[kSEn];
                AddP(kSEn, _dP_XmYm);
              }
            }

          }

          if (kY < _nY - 1)  //there is cell in y+1-direction
          {
            kSEn = kSE + _dkn[2];   //   _dkXn[2]= 0; _dkYn[2]= 1; _dn[2]= 4; _dP[2]= _dP_Yp;
            if (_SE[kSEn] != _fdv)
            {
              WE[kSEn] = _SE[kSEn];
              AddP(kSEn, _dP_Yp);
            }
          }  //we don't have to add cells in y+1-direction, because the loop will find them as neighbor in y-1-direction

          if (kY > 0)  //there is cell in y-1-direction
          {
            kSEn = kSE + _dkn[6];   //   _dkXn[6]= 0; _dkYn[6]= -1; _dn[6]= 64; _dP[6]= _dP_Ym;
            if (_SE[kSEn] != _fdv)
            {
              WE[kSEn] = _SE[kSEn];
              AddP(kSEn, _dP_Ym);
            }
          }  //we don't have to add cells in y-1-direction, because the loop will find them as neighbor in y+1-direction

        }  //end of if_SE==FillValue

        kX++;
        if (kX == _nX)
        {
          kY++;
          kX = 0;
        }
      }

      return nSink;
    }

    private void AddP(long kSE, byte dP)  //private function
    {
      _DP[kSE] |= dP;
    }
  
    private void FillOperation()
    {
      DateTime t0 = DateTime.Now;
      long nIter = 0;

      long nc = 1;
      while (nc > 0 && nIter < 1000)
      {
        nc = 0;
        for (long kSE = 0; kSE < _nSE; kSE++) nc += PropagateP(kSE);
        
        nChanged += nc;
        nIter++;
        logLines += Environment.NewLine + "Iteration " + nIter.ToString("0") + " => " + nc.ToString("0") + " changes.";
      }

      logLines += Environment.NewLine + "FillIteration completed in " 
        + DateTime.Now.Subtract(t0).TotalSeconds.ToString("0.0") + " sec with "
        + nChanged.ToString("0") + " changes.";

      //Correct WE for nodata cells => required for Flowdir-function!:
      for (int k = 0; k < _nSE; k++)
      {
        if (_SE[k] == _fdv)  //NoData-cell
        {
          WE[k] = _fdv;  //fdv will be accounted in Flowdir-generation
        }
      }

    }

    private int PropagateP(long kSE)
    {  //returns number of changes
      float a = _dzxyh/(_h0 + WE[kSE] - _SE[kSE]);  //_dzxyh precalculated in FillEngine constructor
      float dzxhr = _dzxhr*a; //_dzxhr precalculated
      float dzyhr = _dzyhr*a; //_dzyhr precalculated

      int kX = (int)kSE % _nX;
      int kY = (int)kSE / _nX;

      int nc = 0;
      for (int k = 0; k < 8; k++)
      {
        if ((_DP[kSE] & _dn[k]) > 0)
        {
          int kXn = kX + _dkXn[k];

          //Note: Sink_Boundary_Conditions are handled in BoundaryProcessing!

          int kYn = kY + _dkYn[k];
          if (kXn >= 0 && kXn < _nX && kYn >= 0 && kYn < _nY)   //otherwise waveborder reached
          {
            long kSEn = kSE + _dkn[k];

            if (_SE[kSEn] < WE[kSEn])  //otherwise nothing to do!!
            {
              float WEnew;
              if (_dkXn[k] == 0)
              {
                WEnew = WE[kSE] + dzyhr;
              }
              else if (_dkYn[k] == 0)
              {
                WEnew = WE[kSE] + dzxhr;
              }
              else
              {
                WEnew = WE[kSE] + a;
              }

              if (WEnew < WE[kSEn])
              {
                if (WEnew < _SE[kSEn]) WE[kSEn] = _SE[kSEn];  //Corrolarry from "higher level" wave
                else WE[kSEn] = WEnew;  // else _WE[nSE] is left unchanged
                AddP(kSEn, _dP[k]);
                nc++;
                okChangedBorderXm |= (kXn == 0);
                okChangedBorderXp |= (kXn == _nX-1);
                okChangedBorderYm |= (kYn == 0);
                okChangedBorderYp |= (kYn == _nY-1);
              }
            }

          }
        }

      }

      _DP[kSE] = 0;  //cell[kSE] processing is now finished => Datapath removed!

      return nc;
    } //end of PropagateP

  }  //end of class FillRasterEnginePP

}  //end of namespace
