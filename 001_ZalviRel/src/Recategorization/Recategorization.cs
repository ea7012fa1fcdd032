using Pelvitia.Fortran;
using Debugging;
using ParamsMRMC;
using MRMC_Input;

namespace Recategorization
{
    // MODULE Recategorization
    internal sealed partial class Recategorization
    {
        public static int recatType;
        public static bool recatNeeded;
        public static bool recatDesired;
        public static int minAllowedValue;
        public static int maxAllowedValue;
        public static int maxAllowedCategories;
        public static int recatHighValue;
        public static int recatLowValue;
        public static int recatNumCat;
        
        public const int NO_RECAT = 0;
        public const int RECAT_TO_20_FINE = 1;
        public const int RECAT_TO_20_EVEN = 2;
        public const int RECAT_TO_10_EVEN = 3;
        public const int RECAT_TO_5_EVEN = 4;
        public const int RECAT_LABROC4 = 5;
        public const int RECAT_VALROTEC = 6;
        public const int RECAT_CUSTOM = 7;
        public const bool debugRecat = false;
        internal static int categorySize;
        internal static int minCat;
        internal static int maxCat;
        internal static int numCat;
        public static void InitializeRecategorization()
        {
            int i, j, k;
            
            if(MRMC_Input.MRMC_Input.TypeOfInput == 1)
            {
                CategorizeContinuousData.CategorizeContinuousData.CategorizeData();
            }
            
            recatDesired=false; //the recatNeeded param defines if, itself, recategorization is needed
            //but the "desired" param TEXTFILE should become whether recategorization was DESIRED
            //as opposed to having the program figure it out on its own
            
            {
                double[] _0=MRMC_Input.MRMC_Input.RecategorizedData;
                FortranVariableDescriptor _1=MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                int l_adest = _1.GetInfo(FortranVariableDescriptor.Request.VoidDataAddress, 1);
                int l_ext1 = _1.GetInfo(FortranVariableDescriptor.Request.UpperBound, 1) - _1.GetInfo(FortranVariableDescriptor.Request.LowerBound, 1) + 1;
                int l_ext2 = _1.GetInfo(FortranVariableDescriptor.Request.UpperBound, 2) - _1.GetInfo(FortranVariableDescriptor.Request.LowerBound, 2) + 1;
                int l_ext3 = _1.GetInfo(FortranVariableDescriptor.Request.UpperBound, 3) - _1.GetInfo(FortranVariableDescriptor.Request.LowerBound, 3) + 1;
                int l_dim1 = _1.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 1);
                int l_dim2 = _1.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 2);
                int l_dim3 = _1.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 3);
                double[] _2=MRMC_Input.MRMC_Input.InputData;
                FortranVariableDescriptor _3=MRMC_Input.MRMC_Input._FVD_for_InputData;
                int l_ib=_3.GetInfo(FortranVariableDescriptor.Request.VoidDataAddress, 1);
                int l_dim1_1=_3.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 1);
                int l_dim2_1=_3.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 2);
                int l_dim3_1=_3.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 3);
                int l_step1 = 1 * l_ext1;
                int l_step2 = l_ext2 * l_step1;
                int l_isize = l_ext3 * l_step2;
                double[] l_rp=new double[((l_isize) > 0 ? (l_isize) : 0)];
                for(i = 0;i < l_ext3;i++)
                {
                    for(j = 0;j < l_ext2;j++)
                    {
                        for(k = 0;k < l_ext1;k++)
                        {
                            l_rp[i * l_step2 + j * l_step1 + k] = _2[l_ib + i * l_dim3_1 + j * l_dim2_1 + k * l_dim1_1];
                        }
                    }
                }
                for(i = 0;i < l_ext3;i++)
                {
                    for(j = 0;j < l_ext2;j++)
                    {
                        for(k = 0;k < l_ext1;k++)
                        {
                            _0[l_adest + i * l_dim3 + j * l_dim2 + k * l_dim1]=l_rp[i * l_step2 + j * l_step1 + k];
                        }
                    }
                }
            }
            
            minCat = MRMC_Input.MRMC_Input.LowValue;
            maxCat = MRMC_Input.MRMC_Input.HighValue;
            numCat = MRMC_Input.MRMC_Input.HighValue - MRMC_Input.MRMC_Input.LowValue + 1;
            recatHighValue = MRMC_Input.MRMC_Input.HighValue;
            recatLowValue = MRMC_Input.MRMC_Input.LowValue;
            recatNumCat = MRMC_Input.MRMC_Input.HighValue - MRMC_Input.MRMC_Input.LowValue + 1;
            j = ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology;
            switch(j)
            {
                // ok
                //ok, 401 is same as before
                case 1:
                    minAllowedValue = 1;
                    maxAllowedValue = 400;
                    maxAllowedCategories = 400;
                    if(numCat > 400)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
                // ok, acceptable, will need to checkRecatNeeded anyway
                // ZALRIRO and srcZALRIRO can be recategorized to 20, as reference says this is 
                //probably not a problem for ZALRIRO when IsRecatNeeded is redone.
                case 2:
                    minAllowedValue = 1;
                    maxAllowedValue = 20;
                    maxAllowedCategories = 20;
                    if(numCat > 20)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
                //we already know/checked at input, meth has to be RSM and #sites = 1, so we're good to cat.
                //SRM methodology, ok for now
                case 3:
                    minAllowedValue = 1;
                    maxAllowedValue = 20;
                    maxAllowedCategories = 20;
                    if(numCat > 20)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
                //ok
                case 0:
                    minAllowedValue = 0;
                    maxAllowedValue = 400;
                    maxAllowedCategories = 401;
                    if(numCat > 401)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
            }
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor _4=new FortranVariableDescriptor(0, 0, 27);
                    byte[] _5=Character.GetBytes("---------------------------");
                    Debugging.Debugging.DisplayStateMsg(_5, _4);
                }
                
                {
                    FortranVariableDescriptor _6=new FortranVariableDescriptor(0, 0, 27);
                    byte[] _7=Character.GetBytes("InitializeRecategorization:");
                    Debugging.Debugging.DisplayStateMsg(_7, _6);
                }
                
                {
                    FortranVariableDescriptor _8=new FortranVariableDescriptor(0, 0, 9);
                    byte[] _9=Character.GetBytes("recatType");
                    Debugging.Debugging.DisplayStateInt(_9, ref recatType, _8);
                }
                
                {
                    FortranVariableDescriptor _10=new FortranVariableDescriptor(0, 0, 14);
                    byte[] _11=Character.GetBytes("recatHighValue");
                    Debugging.Debugging.DisplayStateInt(_11, ref recatHighValue, _10);
                }
                
                {
                    FortranVariableDescriptor _12=new FortranVariableDescriptor(0, 0, 13);
                    byte[] _13=Character.GetBytes("recatLowValue");
                    Debugging.Debugging.DisplayStateInt(_13, ref recatLowValue, _12);
                }
                
                {
                    FortranVariableDescriptor _14=new FortranVariableDescriptor(0, 0, 15);
                    byte[] _15=Character.GetBytes("minAllowedValue");
                    Debugging.Debugging.DisplayStateInt(_15, ref minAllowedValue, _14);
                }
                
                {
                    FortranVariableDescriptor _16=new FortranVariableDescriptor(0, 0, 15);
                    byte[] _17=Character.GetBytes("maxAllowedValue");
                    Debugging.Debugging.DisplayStateInt(_17, ref maxAllowedValue, _16);
                }
                
                {
                    FortranVariableDescriptor _18=new FortranVariableDescriptor(0, 0, 20);
                    byte[] _19=Character.GetBytes("maxAllowedCategories");
                    Debugging.Debugging.DisplayStateInt(_19, ref maxAllowedCategories, _18);
                }
                
                {
                    FortranVariableDescriptor _20=new FortranVariableDescriptor(0, 0, 11);
                    byte[] _21=Character.GetBytes("recatNumCat");
                    Debugging.Debugging.DisplayStateInt(_21, ref recatNumCat, _20);
                }
                
                {
                    FortranVariableDescriptor _22=new FortranVariableDescriptor(0, 0, 11);
                    byte[] _23=Character.GetBytes("recatNeeded");
                    Debugging.Debugging.DisplayStateLog(_23, ref recatNeeded, _22);
                }
                
                {
                    FortranVariableDescriptor _24=new FortranVariableDescriptor(0, 0, 27);
                    byte[] _25=Character.GetBytes("---------------------------");
                    Debugging.Debugging.DisplayStateMsg(_25, _24);
                }
            }
        } // end of subroutine InitializeRecategorization
        
        internal static void CheckIfRecatNeeded()
        {
            int i;
            
            i = ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology;
            switch(i)
            {
                // ok
                //ok, 401 is same as before
                case 1:
                    if(recatNumCat > 400)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
                // ok, acceptable, will need to checkRecatNeeded anyway
                // ZALRIRO and srcZALRIRO can be recategorized to 20, as reference says this is 
                //probably not a problem for ZALRIRO when IsRecatNeeded is redone.
                case 2:
                    if(recatNumCat > 20)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
                //we already know/checked at input, meth has to be RSM and #sites = 1, so we're good to cat.
                //SRM methodology, ok for now
                case 3:
                    if(recatNumCat > 20)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
                //ok
                case 0:
                    if(recatNumCat > 401)
                    {
                        recatNeeded=true;
                    }
                    else
                    {
                        recatNeeded=false;
                    }
                    break;
            }
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor _0=new FortranVariableDescriptor(0, 0, 19);
                    byte[] _1=Character.GetBytes("CheckIfRecatNeeded:");
                    Debugging.Debugging.DisplayStateMsg(_1, _0);
                }
                
                {
                    FortranVariableDescriptor _2=new FortranVariableDescriptor(0, 0, 9);
                    byte[] _3=Character.GetBytes("recatType");
                    Debugging.Debugging.DisplayStateInt(_3, ref recatType, _2);
                }
                
                {
                    FortranVariableDescriptor _4=new FortranVariableDescriptor(0, 0, 14);
                    byte[] _5=Character.GetBytes("recatHighValue");
                    Debugging.Debugging.DisplayStateInt(_5, ref recatHighValue, _4);
                }
                
                {
                    FortranVariableDescriptor _6=new FortranVariableDescriptor(0, 0, 13);
                    byte[] _7=Character.GetBytes("recatLowValue");
                    Debugging.Debugging.DisplayStateInt(_7, ref recatLowValue, _6);
                }
                
                {
                    FortranVariableDescriptor _8=new FortranVariableDescriptor(0, 0, 15);
                    byte[] _9=Character.GetBytes("minAllowedValue");
                    Debugging.Debugging.DisplayStateInt(_9, ref minAllowedValue, _8);
                }
                
                {
                    FortranVariableDescriptor _10=new FortranVariableDescriptor(0, 0, 15);
                    byte[] _11=Character.GetBytes("maxAllowedValue");
                    Debugging.Debugging.DisplayStateInt(_11, ref maxAllowedValue, _10);
                }
                
                {
                    FortranVariableDescriptor _12=new FortranVariableDescriptor(0, 0, 20);
                    byte[] _13=Character.GetBytes("maxAllowedCategories");
                    Debugging.Debugging.DisplayStateInt(_13, ref maxAllowedCategories, _12);
                }
                
                {
                    FortranVariableDescriptor _14=new FortranVariableDescriptor(0, 0, 11);
                    byte[] _15=Character.GetBytes("recatNumCat");
                    Debugging.Debugging.DisplayStateInt(_15, ref recatNumCat, _14);
                }
                
                {
                    FortranVariableDescriptor _16=new FortranVariableDescriptor(0, 0, 11);
                    byte[] _17=Character.GetBytes("recatNeeded");
                    Debugging.Debugging.DisplayStateLog(_17, ref recatNeeded, _16);
                }
            }
        } // end of subroutine CheckIfRecatNeeded
        
        public static void RecategorizeData()
        {
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor _0=new FortranVariableDescriptor(0, 0, 17);
                    byte[] _1=Character.GetBytes("RecategorizeData:");
                    Debugging.Debugging.DisplayStateMsg(_1, _0);
                }
                
                {
                    FortranVariableDescriptor _2=new FortranVariableDescriptor(0, 0, 9);
                    byte[] _3=Character.GetBytes("recatType");
                    Debugging.Debugging.DisplayStateInt(_3, ref recatType, _2);
                }
            }
            
            if(recatType == RECAT_TO_20_FINE)
            {
                recatHighValue=20;
                recatLowValue=1;
                recatNumCat=20;
                RecatFine20MRMC();
            }
            else if(recatType == RECAT_VALROTEC)
            {
                RecatValrotec();
            }
            else if(recatType == RECAT_LABROC4)
            {
                RecatLABROC4();
            }
            else if(recatType != RECAT_CUSTOM)
            {
                switch(recatType)
                {
                    case RECAT_TO_20_EVEN:
                        categorySize=(MRMC_Input.MRMC_Input.HighValue+19)/20;
                        recatHighValue=20;
                        recatLowValue=1;
                        recatNumCat=20;
                        break;
                    case RECAT_TO_10_EVEN:
                        categorySize=(MRMC_Input.MRMC_Input.HighValue+9)/10;
                        recatHighValue=10;
                        recatLowValue=1;
                        recatNumCat=10;
                        break;
                    case RECAT_TO_5_EVEN:
                        categorySize=(MRMC_Input.MRMC_Input.HighValue+4)/5;
                        recatHighValue=5;
                        recatLowValue=1;
                        recatNumCat=5;
                        break;
                }
                
                if(Debugging.Debugging.Debug)
                {
                    {
                        FortranVariableDescriptor _4=new FortranVariableDescriptor(0, 0, 17);
                        byte[] _5=Character.GetBytes("RecategorizeData:");
                        Debugging.Debugging.DisplayStateMsg(_5, _4);
                    }
                    
                    {
                        FortranVariableDescriptor _6=new FortranVariableDescriptor(0, 0, 12);
                        byte[] _7=Character.GetBytes("categorySize");
                        Debugging.Debugging.DisplayStateInt(_7, ref categorySize, _6);
                    }
                    
                    {
                        FortranVariableDescriptor _8=new FortranVariableDescriptor(0, 0, 14);
                        byte[] _9=Character.GetBytes("recatHighValue");
                        Debugging.Debugging.DisplayStateInt(_9, ref recatHighValue, _8);
                    }
                    
                    {
                        FortranVariableDescriptor _10=new FortranVariableDescriptor(0, 0, 11);
                        byte[] _11=Character.GetBytes("recatNumCat");
                        Debugging.Debugging.DisplayStateInt(_11, ref recatNumCat, _10);
                    }
                }
                
                RecatEvenMRMC();
            }
            CheckIfRecatNeeded();
        } // end of subroutine RecategorizeData
        
        internal static void RecatEvenMRMC()
        {
            int i, j, k;
            long l_ios = 0L;
            long l_stat = 0L;
            long l_pos = 0L;
            byte[] l_err = null;
            int l_v2 = 0;
            int l_v3;
            int l_v4;
            int l_v5;
            int l_v6;
            int l_v7;
            int l_numReaders;
            int l_numCases;
            int l_numTreatments;
            
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor _0=new FortranVariableDescriptor(0, 0, 22);
                    byte[] _1=Character.GetBytes("======================");
                    Debugging.Debugging.DisplayStateMsg(_1, _0);
                }
                
                {
                    FortranVariableDescriptor _2=new FortranVariableDescriptor(0, 0, 22);
                    byte[] _3=Character.GetBytes("Entering RecatEvenMRMC");
                    Debugging.Debugging.DisplayStateMsg(_3, _2);
                }
                
                {
                    FortranVariableDescriptor _4=new FortranVariableDescriptor(0, 0, 26);
                    byte[] _5=Character.GetBytes(" RDR CAS TRT Init -> Recat");
                    Debugging.Debugging.DisplayStateMsg(_5, _4);
                }
            }
            
            l_numReaders = MRMC_Input.MRMC_Input.NumberOfReaders;
            for(i = 1;l_numReaders-- > 0;i++)
            {
                l_numCases = MRMC_Input.MRMC_Input.NumberOfCases;
                for(j = 1;l_numCases-- > 0;j++)
                {
                    l_numTreatments = MRMC_Input.MRMC_Input.NumberOfTreatments;
                    for(k = 1;l_numTreatments-- > 0;k++)
                    {
                        double[] _6=MRMC_Input.MRMC_Input.InputData;
                        FortranVariableDescriptor _7=MRMC_Input.MRMC_Input._FVD_for_InputData;
                        int l_dim1 = _7.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 1);
                        int l_dim2 = _7.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 2);
                        int l_dim3 = _7.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 3);
                        int l_in = _7.GetInfo(FortranVariableDescriptor.Request.VoidDataAddress, 1) + (k * l_dim1 + i * l_dim2 + j * l_dim3) - (l_dim1 * _7.GetInfo(FortranVariableDescriptor.Request.LowerBound, 1) + l_dim2 * _7.GetInfo(FortranVariableDescriptor.Request.LowerBound, 2) + l_dim3 * _7.GetInfo(FortranVariableDescriptor.Request.LowerBound, 3));
                        int l_init = (int)_6[l_in];
                        int l_recat = (int)(1d + _6[l_in] / categorySize);
                        if(Pelvitia.Fortran.Intrinsic.Numeric.Mod(_6[l_in], (double)categorySize) == 0d)
                        {
                            l_recat--;
                        }
                        if(l_recat == 0)
                        {
                            l_recat = 1;
                        }
                        
                        if(Debugging.Debugging.Debug)
                        {
                            object l_fmt = (object)1954;
                            byte[] l_fmtText = Character.GetBytes("");
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x20, (byte)0x1, (byte)0x0, l_fmt, (byte)0x0, l_fmtText, (int)0, (int)354, (int)0, ref l_v2, l_pos, ref l_ios, l_err, ref l_stat, (long)0L, (long)0L, (int)0, (long)0L, 19);
                            l_v7 = i;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x20, (byte)0x3, false, ref l_v7, (long)0L, (long)0L, (int)4, ref l_v2, ref l_ios, ref l_stat);
                            l_v6 = j;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x20, (byte)0x3, false, ref l_v6, (long)0L, (long)0L, (int)4, ref l_v2, ref l_ios, ref l_stat);
                            l_v5 = k;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x20, (byte)0x3, false, ref l_v5, (long)0L, (long)0L, (int)4, ref l_v2, ref l_ios, ref l_stat);
                            l_v4 = l_init;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x20, (byte)0x3, false, ref l_v4, (long)0L, (long)0L, (int)4, ref l_v2, ref l_ios, ref l_stat);
                            l_v3 = l_recat;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x60, (byte)0x3, false, ref l_v3, (long)0L, (long)0L, (int)4, ref l_v2, ref l_ios, ref l_stat);
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)0x0, ref l_v2, ref l_ios, ref l_stat);
                        }
                        
                        {
                            double[] _8=MRMC_Input.MRMC_Input.RecategorizedData;
                            FortranVariableDescriptor _9=MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                            int l_rdim1 = _9.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 1);
                            int l_rdim2 = _9.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 2);
                            int l_rdim3 = _9.GetInfo(FortranVariableDescriptor.Request.DimensionSpace, 3);
                            _8[k * l_rdim1 + i * l_rdim2 + j * l_rdim3 + _9.GetInfo(FortranVariableDescriptor.Request.VoidDataAddress, 1) - (l_rdim1 * _9.GetInfo(FortranVariableDescriptor.Request.LowerBound, 1) + l_rdim2 * _9.GetInfo(FortranVariableDescriptor.Request.LowerBound, 2) + l_rdim3 * _9.GetInfo(FortranVariableDescriptor.Request.LowerBound, 3))]=l_recat;
                        }
                    }
                }
            }
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor _10=new FortranVariableDescriptor(0, 0, 21);
                    byte[] _11=Character.GetBytes("Exiting RecatEvenMRMC");
                    Debugging.Debugging.DisplayStateMsg(_11, _10);
                }
                
                {
                    FortranVariableDescriptor _12=new FortranVariableDescriptor(0, 0, 21);
                    byte[] _13=Character.GetBytes("=====================");
                    Debugging.Debugging.DisplayStateMsg(_13, _12);
                }
            }
        } // end of subroutine RecatEvenMRMC
    } // end of module Recategorization
}
