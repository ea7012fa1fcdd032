/*
 * Runs the ANOVA step only when there are at least two treatments and the global runANOVA flag is
 * set. With a single reader it first clears MRMC_ANOVA's doRRRC and doRRFC flags. It then passes
 * MRMC_Input's pseudovalue and pool-result arrays to ANOVA.Run, along with the reader, treatment
 * and case counts. In debug mode it logs its name and two inputs first. On every path it then
 * calls OpenClose.jwe_iocf.
 */
using System;
using System.Text;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
[Class(ExecuteANOVA.UnitKind)]
public sealed class ExecuteANOVA
    {
        internal const ClassAttribute.ClassKind UnitKind = ClassAttribute.ClassKind.ExternalSubroutine;
        /// <summary>
        /// Passed to GetInfo with dimension 1 to read each array's start subscript, which becomes
        /// the second constructor argument of the descriptors handed to ANOVA.Run.
        /// </summary>
        private const FortranVariableDescriptor.Request OffsetRequest = FortranVariableDescriptor.Request.StartSubscript;

        [Procedure(false, false, false, false)]
        public static void Run()
        {
            // These locals exist only to be passed to jwe_iocf, by ref or as null text arguments.
            Int64 closeLongA = 0, closeLongB = 0, closeLongC = 0;
            bool closeFlagA = false, closeFlagB = false;
            Int64 closeLongD = 0;
            bool closeFlagC = false;
            Int64 closeLongE = 0, closeLongF = 0;
            byte[] noText = null;
            Int32 closeStatus = 0;
            FortranVariableDescriptor poolResultsArgDescriptor;
            FortranVariableDescriptor poolResultsDescriptor;
            Double[] poolResults;
            FortranVariableDescriptor pseudoValueArgDescriptor;
            FortranVariableDescriptor pseudoValueDescriptor;
            Double[] pseudoValues;
            // Each descriptor's last argument equals the byte length of its label: "ExecuteANOVA"
            // is 12, "runAnova" is 8 and "NumberOfTreatments" is 18.
            if ((Debugging.Debugging.Debug))
            {
                FortranVariableDescriptor messageDescriptor = new FortranVariableDescriptor(0, 0, 12);
                byte[] messageBytes;
                messageBytes = Pelvitia.Fortran.Character.GetBytes("ExecuteANOVA");
                Debugging.Debugging.DisplayStateMsg(messageBytes, messageDescriptor);
                FortranVariableDescriptor runAnovaDescriptor = new FortranVariableDescriptor(0, 0, 8);
                byte[] runAnovaBytes;
                runAnovaBytes = Pelvitia.Fortran.Character.GetBytes("runAnova");
                Debugging.Debugging.DisplayStateLog(runAnovaBytes, ref Globals.Globals.runANOVA, runAnovaDescriptor);
                FortranVariableDescriptor treatmentsDescriptor = new FortranVariableDescriptor(0, 0, 18);
                byte[] treatmentsBytes;
                treatmentsBytes = Pelvitia.Fortran.Character.GetBytes("NumberOfTreatments");
                Debugging.Debugging.DisplayStateInt(treatmentsBytes, ref MRMC_Input.MRMC_Input.NumberOfTreatments, treatmentsDescriptor);
            }
            // With NumberOfTreatments = 1, or with runANOVA false, the whole block is skipped;
            // NumberOfTreatments = 2 and runANOVA true run it.
            if (((MRMC_Input.MRMC_Input.NumberOfTreatments) > 0x1) && Globals.Globals.runANOVA)
            {
                // The two flags are only ever cleared here, never set back to true, so they stay
                // false afterwards.
                if ((MRMC_Input.MRMC_Input.NumberOfReaders) == 0x1)
                {
                    MRMC_ANOVA.MRMC_ANOVA.doRRRC = false;
                    MRMC_ANOVA.MRMC_ANOVA.doRRFC = false;
                }
                // Arrays are reference types, so any writes ANOVA.Run makes land in MRMC_Input's
                // own arrays.
                pseudoValues = MRMC_Input.MRMC_Input.PseudoValueData;
                pseudoValueDescriptor = MRMC_Input.MRMC_Input._FVD_for_PseudoValueData;
                pseudoValueArgDescriptor = new FortranVariableDescriptor(0, pseudoValueDescriptor.GetInfo(OffsetRequest, 1), 0);
                poolResults = MRMC_Input.MRMC_Input.Pool_Results;
                poolResultsDescriptor = MRMC_Input.MRMC_Input._FVD_for_Pool_Results;
                poolResultsArgDescriptor = new FortranVariableDescriptor(0, poolResultsDescriptor.GetInfo(OffsetRequest, 1), 0);
                // The counts and Debug go by ref, so any change ANOVA.Run makes to them alters the
                // shared globals.
                ANOVA.Run(pseudoValues, poolResults, ref MRMC_Input.MRMC_Input.NumberOfReaders, ref MRMC_Input.MRMC_Input.NumberOfTreatments, ref MRMC_Input.MRMC_Input.NumberOfCases, ref Debugging.Debugging.Debug, pseudoValueArgDescriptor, poolResultsArgDescriptor);
            }
            // Runs whether or not ANOVA ran; closeStatus is passed by ref but never checked
            // afterwards.
            Pelvitia.Fortran.IO.OpenClose.jwe_iocf(0x2, 0x0, 0x22, 0x0, 0x10, ref closeStatus, noText, noText, ref closeLongF, noText, noText, noText, noText, noText, noText, noText, noText, ref closeLongE, noText, noText, ref closeFlagC, ref closeLongD, ref closeFlagB, noText, noText, ref closeFlagA, ref closeLongC, noText, noText, ref closeLongB, noText, noText, noText, ref closeLongA, noText, 0x68);
            return;
        }
        [Procedure(false, false, false, true)]
        public ExecuteANOVA()
        {
        }
    }
