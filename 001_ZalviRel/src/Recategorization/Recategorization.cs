/*
 * Prepares and performs recategorization of the reader/case/treatment scores held by MRMC_Input,
 * keeping the category range and limits in static fields shared by all methods.
 * InitializeRecategorization must run first: it calls CategorizeData when TypeOfInput is 1, copies
 * InputData into RecategorizedData, records the input low/high range, and sets the allowed limits
 * and recatNeeded for the chosen methodology. RecategorizeData then picks a scheme from recatType,
 * updates the recat range, and for the even schemes calls RecatEvenMRMC, which bins every score by
 * categorySize. Each call ends with CheckIfRecatNeeded, which re-tests the resulting category
 * count against the methodology limit.
 */
using Pelvitia.Fortran;
using Debugging;
using ParamsMRMC;
using MRMC_Input;

namespace Recategorization
{
    // MODULE Recategorization
    internal sealed partial class Recategorization
    {
        /// <summary>
        /// Scheme code matched against the RECAT_ constants in RecategorizeData; any value other
        /// than the four named there takes the even-binning path.
        /// </summary>
        public static int recatType;
        /// <summary>
        /// True when the current category count exceeds the methodology limit; set by
        /// InitializeRecategorization and again by CheckIfRecatNeeded after each RecategorizeData.
        /// </summary>
        public static bool recatNeeded;
        /// <summary>
        /// Always set to false in InitializeRecategorization; no other method here assigns it.
        /// </summary>
        public static bool recatDesired;
        /// <summary>
        /// Lowest and highest score, and largest category count, allowed by the methodology; set
        /// only in InitializeRecategorization, e.g. 1, 20 and 20 for methodologies 2 and 3.
        /// </summary>
        public static int minAllowedValue;
        public static int maxAllowedValue;
        public static int maxAllowedCategories;
        /// <summary>
        /// Range and count of categories after recategorization; they start as the input range and
        /// are overwritten by the fixed or even schemes, e.g. 1, 20 and 20 for RECAT_TO_20_EVEN.
        /// </summary>
        public static int recatHighValue;
        public static int recatLowValue;
        public static int recatNumCat;
        
        /// <summary>
        /// Codes for recatType; RecategorizeData tests FINE, VALROTEC and LABROC4 first, leaves
        /// CUSTOM alone, and sends the rest to RecatEvenMRMC.
        /// </summary>
        public const int NO_RECAT = 0;
        public const int RECAT_TO_20_FINE = 1;
        public const int RECAT_TO_20_EVEN = 2;
        public const int RECAT_TO_10_EVEN = 3;
        public const int RECAT_TO_5_EVEN = 4;
        public const int RECAT_LABROC4 = 5;
        public const int RECAT_VALROTEC = 6;
        public const int RECAT_CUSTOM = 7;
        public const bool debugRecat = false;
        /// <summary>
        /// Width of one even bin; set by RecategorizeData for the three EVEN schemes and used as
        /// the divisor in RecatEvenMRMC.
        /// </summary>
        internal static int categorySize;
        /// <summary>
        /// Untouched input range and count, taken from MRMC_Input and kept separate from the recat
        /// fields that later steps change.
        /// </summary>
        internal static int minCat;
        internal static int maxCat;
        internal static int numCat;
        /// <summary>
        /// Must be called before RecategorizeData, since it fills RecategorizedData and the range
        /// fields that the later steps read and overwrite.
        /// </summary>
        public static void InitializeRecategorization()
        {
            int i, j, k;
            
            // For TypeOfInput 1 the data is first turned into categories by CategorizeData, so the
            // copy and range below see categorized values.
            if(MRMC_Input.MRMC_Input.TypeOfInput == 1)
            {
                CategorizeContinuousData.CategorizeContinuousData.CategorizeData();
            }
            
            recatDesired=false; //the recatNeeded param defines if, itself, recategorization is needed
            //but the "desired" param TEXTFILE should become whether recategorization was DESIRED
            //as opposed to having the program figure it out on its own
            
            {
                // Copies InputData into RecategorizedData through the temporary l_rp, which reads
                // every source element before any destination element is written. The extents come
                // only from the destination descriptor, and each array is addressed with its own
                // start subscript and stride factors.
                double[] recategorizedData=MRMC_Input.MRMC_Input.RecategorizedData;
                FortranVariableDescriptor recategorizedDescriptor=MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                int l_adest = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
                int l_ext1 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Uppers, 1) - recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) + 1;
                int l_ext2 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Uppers, 2) - recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2) + 1;
                int l_ext3 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Uppers, 3) - recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3) + 1;
                int l_dim1 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                int l_dim2 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
                int l_dim3 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
                double[] inputData=MRMC_Input.MRMC_Input.InputData;
                FortranVariableDescriptor inputDescriptor=MRMC_Input.MRMC_Input._FVD_for_InputData;
                int l_ib=inputDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
                int l_dim1_1=inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                int l_dim2_1=inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
                int l_dim3_1=inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
                // Packed strides for l_rp: with extents 3, 4 and 5, l_step1 is 3, l_step2 is 12
                // and l_isize is 60 elements.
                int l_step1 = 1 * l_ext1;
                int l_step2 = l_ext2 * l_step1;
                int l_isize = l_ext3 * l_step2;
                // A zero or negative product gives an empty buffer instead of a negative array
                // length.
                double[] l_rp=new double[((l_isize) > 0 ? (l_isize) : 0)];
                // The outer index walks dimension 3 and the inner index dimension 1, matching
                // factor 3 and factor 1 of InputData.
                for(i = 0;i < l_ext3;i++)
                {
                    for(j = 0;j < l_ext2;j++)
                    {
                        for(k = 0;k < l_ext1;k++)
                        {
                            l_rp[i * l_step2 + j * l_step1 + k] = inputData[l_ib + i * l_dim3_1 + j * l_dim2_1 + k * l_dim1_1];
                        }
                    }
                }
                // Second pass writes the packed copy back out, using the destination's own start
                // and factors, so the two arrays may have different layouts.
                for(i = 0;i < l_ext3;i++)
                {
                    for(j = 0;j < l_ext2;j++)
                    {
                        for(k = 0;k < l_ext1;k++)
                        {
                            recategorizedData[l_adest + i * l_dim3 + j * l_dim2 + k * l_dim1]=l_rp[i * l_step2 + j * l_step1 + k];
                        }
                    }
                }
            }
            
            // Category count is inclusive, e.g. LowValue 1 and HighValue 100 gives 100 categories.
            minCat = MRMC_Input.MRMC_Input.LowValue;
            maxCat = MRMC_Input.MRMC_Input.HighValue;
            numCat = MRMC_Input.MRMC_Input.HighValue - MRMC_Input.MRMC_Input.LowValue + 1;
            recatHighValue = MRMC_Input.MRMC_Input.HighValue;
            recatLowValue = MRMC_Input.MRMC_Input.LowValue;
            recatNumCat = MRMC_Input.MRMC_Input.HighValue - MRMC_Input.MRMC_Input.LowValue + 1;
            // Methodology sets the allowed range; recatNeeded is true only when the count is
            // strictly above the limit. With 100 categories, methodologies 2 and 3 (limit 20) need
            // recategorization but 0 and 1 do not. A methodology outside 0 to 3 matches no case,
            // so the allowed values and recatNeeded keep whatever they held before.
            j = ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology;
            switch(j)
            {
                // ok
                //ok, 401 is same as before
                case 1:
                    // Limit 400 with scores starting at 1, so 400 categories are allowed.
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
                    // Methodologies 2 and 3 use the same limits: scores 1 to 20, at most 20
                    // categories.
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
                    // Scores run from 0 to 400 here, so the inclusive range has 401 categories and
                    // the limit is 401 rather than 400.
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
            // Debug dump of the state set above, framed by dashed lines. In each label descriptor
            // the third argument equals the label's character count, e.g. 27 for
            // "InitializeRecategorization:", so it must change whenever a label text changes.
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 27);
                    byte[] label=Character.GetBytes("---------------------------");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 27);
                    byte[] label=Character.GetBytes("InitializeRecategorization:");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 9);
                    byte[] label=Character.GetBytes("recatType");
                    Debugging.Debugging.DisplayStateInt(label, ref recatType, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 14);
                    byte[] label=Character.GetBytes("recatHighValue");
                    Debugging.Debugging.DisplayStateInt(label, ref recatHighValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 13);
                    byte[] label=Character.GetBytes("recatLowValue");
                    Debugging.Debugging.DisplayStateInt(label, ref recatLowValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 15);
                    byte[] label=Character.GetBytes("minAllowedValue");
                    Debugging.Debugging.DisplayStateInt(label, ref minAllowedValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 15);
                    byte[] label=Character.GetBytes("maxAllowedValue");
                    Debugging.Debugging.DisplayStateInt(label, ref maxAllowedValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 20);
                    byte[] label=Character.GetBytes("maxAllowedCategories");
                    Debugging.Debugging.DisplayStateInt(label, ref maxAllowedCategories, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 11);
                    byte[] label=Character.GetBytes("recatNumCat");
                    Debugging.Debugging.DisplayStateInt(label, ref recatNumCat, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 11);
                    byte[] label=Character.GetBytes("recatNeeded");
                    Debugging.Debugging.DisplayStateLog(label, ref recatNeeded, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 27);
                    byte[] label=Character.GetBytes("---------------------------");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
            }
        } // end of subroutine InitializeRecategorization
        
        /// <summary>
        /// Applies the same thresholds as InitializeRecategorization, but to recatNumCat, the count
        /// after recategorization, and leaves the allowed range fields untouched. After
        /// RECAT_TO_10_EVEN sets recatNumCat to 10, recatNeeded becomes false under every
        /// methodology 0 to 3.
        /// </summary>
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
                    // Methodology 0 allows one more category than methodology 1 because its range
                    // includes the score 0.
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
            // Prints the inputs and result of the check; recatNeeded goes through the logical
            // display routine, not the integer one.
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 19);
                    byte[] label=Character.GetBytes("CheckIfRecatNeeded:");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 9);
                    byte[] label=Character.GetBytes("recatType");
                    Debugging.Debugging.DisplayStateInt(label, ref recatType, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 14);
                    byte[] label=Character.GetBytes("recatHighValue");
                    Debugging.Debugging.DisplayStateInt(label, ref recatHighValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 13);
                    byte[] label=Character.GetBytes("recatLowValue");
                    Debugging.Debugging.DisplayStateInt(label, ref recatLowValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 15);
                    byte[] label=Character.GetBytes("minAllowedValue");
                    Debugging.Debugging.DisplayStateInt(label, ref minAllowedValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 15);
                    byte[] label=Character.GetBytes("maxAllowedValue");
                    Debugging.Debugging.DisplayStateInt(label, ref maxAllowedValue, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 20);
                    byte[] label=Character.GetBytes("maxAllowedCategories");
                    Debugging.Debugging.DisplayStateInt(label, ref maxAllowedCategories, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 11);
                    byte[] label=Character.GetBytes("recatNumCat");
                    Debugging.Debugging.DisplayStateInt(label, ref recatNumCat, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 11);
                    byte[] label=Character.GetBytes("recatNeeded");
                    Debugging.Debugging.DisplayStateLog(label, ref recatNeeded, labelDescriptor);
                }
            }
        } // end of subroutine CheckIfRecatNeeded
        
        /// <summary>
        /// Chooses the scheme from recatType, sets the new category range, and then always
        /// re-checks whether more recategorization is needed.
        /// </summary>
        public static void RecategorizeData()
        {
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 17);
                    byte[] label=Character.GetBytes("RecategorizeData:");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 9);
                    byte[] label=Character.GetBytes("recatType");
                    Debugging.Debugging.DisplayStateInt(label, ref recatType, labelDescriptor);
                }
            }
            
            // The fine 20-category scheme fixes the range at 1 to 20 before RecatFine20MRMC runs,
            // so that call sees the new bounds.
            if(recatType == RECAT_TO_20_FINE)
            {
                recatHighValue=20;
                recatLowValue=1;
                recatNumCat=20;
                RecatFine20MRMC();
            }
            else if(recatType == RECAT_VALROTEC)
            {
                // VALROTEC and LABROC4 do not set the recat range here, so any change to it
                // depends on the called routine.
                RecatValrotec();
            }
            else if(recatType == RECAT_LABROC4)
            {
                RecatLABROC4();
            }
            else if(recatType != RECAT_CUSTOM)
            {
                // Bin width is HighValue divided by the bin count, rounded up. Only the three EVEN
                // codes assign categorySize and the range; any other code reaching this switch
                // keeps their previous values.
                switch(recatType)
                {
                    case RECAT_TO_20_EVEN:
                        // For 20 bins, HighValue 100 gives (100+19)/20 = 5 and HighValue 101 gives
                        // 120/20 = 6, so every score up to HighValue falls into bins 1 to 20.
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
                
                // Shows the bin width and new range before the binning pass.
                if(Debugging.Debugging.Debug)
                {
                    {
                        FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 17);
                        byte[] label=Character.GetBytes("RecategorizeData:");
                        Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                    }
                    
                    {
                        FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 12);
                        byte[] label=Character.GetBytes("categorySize");
                        Debugging.Debugging.DisplayStateInt(label, ref categorySize, labelDescriptor);
                    }
                    
                    {
                        FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 14);
                        byte[] label=Character.GetBytes("recatHighValue");
                        Debugging.Debugging.DisplayStateInt(label, ref recatHighValue, labelDescriptor);
                    }
                    
                    {
                        FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 11);
                        byte[] label=Character.GetBytes("recatNumCat");
                        Debugging.Debugging.DisplayStateInt(label, ref recatNumCat, labelDescriptor);
                    }
                }
                
                // Runs after categorySize is set, because RecatEvenMRMC divides by it for every
                // score.
                RecatEvenMRMC();
            }
            // Runs for every recatType, including CUSTOM, so recatNeeded always reflects the final
            // recatNumCat.
            CheckIfRecatNeeded();
        } // end of subroutine RecategorizeData
        
        /// <summary>
        /// Bins every score into categories of width categorySize, reading from InputData and
        /// writing to the same subscripts in RecategorizedData. Because it always reads InputData,
        /// running it again starts from the raw scores rather than from an earlier result.
        /// </summary>
        internal static void RecatEvenMRMC()
        {
            int reader, caseIndex, treatment;
            long l_statement = 0L;
            long l_record = 0L;
            long l_pos = 0L;
            byte[] l_advance = null;
            int l_status = 0;
            int l_recatOut;
            int l_initOut;
            int l_treatmentOut;
            int l_caseOut;
            int l_readerOut;
            int l_numReaders;
            int l_numCases;
            int l_numTreatments;
            
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 22);
                    byte[] label=Character.GetBytes("======================");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 22);
                    byte[] label=Character.GetBytes("Entering RecatEvenMRMC");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 26);
                    byte[] label=Character.GetBytes(" RDR CAS TRT Init -> Recat");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
            }
            
            // Subscripts run from 1 to each count, readers outermost and treatments innermost, so
            // every reader, case and treatment triple is visited exactly once. The counters count
            // down, so the loop bodies do not depend on reading the counts again.
            l_numReaders = MRMC_Input.MRMC_Input.NumberOfReaders;
            for(reader = 1;l_numReaders-- > 0;reader++)
            {
                l_numCases = MRMC_Input.MRMC_Input.NumberOfCases;
                for(caseIndex = 1;l_numCases-- > 0;caseIndex++)
                {
                    l_numTreatments = MRMC_Input.MRMC_Input.NumberOfTreatments;
                    for(treatment = 1;l_numTreatments-- > 0;treatment++)
                    {
                        double[] inputData=MRMC_Input.MRMC_Input.InputData;
                        FortranVariableDescriptor inputDescriptor=MRMC_Input.MRMC_Input._FVD_for_InputData;
                        int l_dim1 = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                        int l_dim2 = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
                        int l_dim3 = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
                        // Element offset for (treatment, reader, case) is the start subscript plus
                        // each subscript times its factor, minus each lower bound times its
                        // factor, so arrays with any lower bounds map correctly. Treatment uses
                        // factor 1, reader factor 2 and case factor 3.
                        int l_in = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) + (treatment * l_dim1 + reader * l_dim2 + caseIndex * l_dim3) - (l_dim1 * inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) + l_dim2 * inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2) + l_dim3 * inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3));
                        // Truncated original score, kept only for the debug line.
                        int l_init = (int)inputData[l_in];
                        // Bin number is 1 plus the score divided by the width, truncated; an exact
                        // multiple is moved down one bin. With width 5: 3 gives 1, 5 gives 2 then
                        // 1, 6 gives 2, 10 gives 3 then 2, so the bins are 1 to 5, 6 to 10 and so
                        // on.
                        int l_recat = (int)(1d + inputData[l_in] / categorySize);
                        if(Pelvitia.Fortran.Intrinsic.Numeric.Mod(inputData[l_in], (double)categorySize) == 0d)
                        {
                            l_recat--;
                        }
                        // A score of 0 gives 1, then the zero remainder lowers it to 0, so it is
                        // raised back to bin 1.
                        if(l_recat == 0)
                        {
                            l_recat = 1;
                        }
                        
                        // Writes one debug line per element with reader, case, treatment, original
                        // score and bin, in the order of the header printed on entry.
                        if(Debugging.Debugging.Debug)
                        {
                            object l_unit = Debugging.Debugging.DebugUnit;
                            byte[] l_format = Character.GetBytes("");
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x20, 0x1, 0x0, l_unit, 0x0, l_format, 0, 354, 0, ref l_status, l_pos, ref l_statement, l_advance, ref l_record, 0L, 0L, 0, 0L, 19);
                            l_readerOut = reader;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x20, 0x3, false, ref l_readerOut, 0L, 0L, 4, ref l_status, ref l_statement, ref l_record);
                            l_caseOut = caseIndex;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x20, 0x3, false, ref l_caseOut, 0L, 0L, 4, ref l_status, ref l_statement, ref l_record);
                            l_treatmentOut = treatment;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x20, 0x3, false, ref l_treatmentOut, 0L, 0L, 4, ref l_status, ref l_statement, ref l_record);
                            l_initOut = l_init;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x20, 0x3, false, ref l_initOut, 0L, 0L, 4, ref l_status, ref l_statement, ref l_record);
                            l_recatOut = l_recat;
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x60, 0x3, false, ref l_recatOut, 0L, 0L, 4, ref l_status, ref l_statement, ref l_record);
                            Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0x0, ref l_status, ref l_statement, ref l_record);
                        }
                        
                        {
                            // Writes the bin number as a double into RecategorizedData, computing
                            // the offset with that array's own start, factors and lower bounds.
                            double[] recategorizedData=MRMC_Input.MRMC_Input.RecategorizedData;
                            FortranVariableDescriptor recategorizedDescriptor=MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                            int l_rdim1 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                            int l_rdim2 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
                            int l_rdim3 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
                            recategorizedData[treatment * l_rdim1 + reader * l_rdim2 + caseIndex * l_rdim3 + recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) - (l_rdim1 * recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) + l_rdim2 * recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2) + l_rdim3 * recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3))]=l_recat;
                        }
                    }
                }
            }
            // Closes the debug block opened on entry; the label lengths 21 match the two texts.
            if(Debugging.Debugging.Debug)
            {
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 21);
                    byte[] label=Character.GetBytes("Exiting RecatEvenMRMC");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
                
                {
                    FortranVariableDescriptor labelDescriptor=new FortranVariableDescriptor(0, 0, 21);
                    byte[] label=Character.GetBytes("=====================");
                    Debugging.Debugging.DisplayStateMsg(label, labelDescriptor);
                }
            }
        } // end of subroutine RecatEvenMRMC
    } // end of module Recategorization
}
