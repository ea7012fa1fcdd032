/*
 * Writes the ANOVA section of the report to unit 16 from statistics held as static state on
 * MRMC_ANOVA, one formatted record at a time. Run works through the section in a fixed order. It
 * calls Analysis for each enabled analysis and ReaderAnalyses right after Analysis 2. Each record
 * goes through the nested Statement: open, add items in order with the final one flagged, then
 * end. Some lines are built across several writers: a non-advancing start is continued by
 * WriteDepVar, Write_F_DF or WritePVal and closed by Finish or WritePVal. Array elements are
 * reached through Element, which turns subscripts into a flat index using each array's descriptor.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.IO;
using Anova = MRMC_ANOVA.MRMC_ANOVA;
namespace ixvenix
{
    /// <summary>
    /// Writes the ANOVA report to unit 16, after the title and overview that Header wrote: the
    /// estimates, the ANOVA tables and variance components, each requested analysis with its
    /// parts (a) to (c), part (d) for Analysis 2, and the references.
    /// </summary>
    public  sealed partial class OutputANOVAtxt
    {
        /// <summary>
        /// WriteDepVar, WritePluralDepVar, Write_F_DF and WritePVal also write to unit 16, which is
        /// what lets them continue a record opened here.
        /// </summary>
        private const int OutputUnit = 16;
        private const byte CompiledFormat = 0;
        /// <summary>
        /// MoreItems marks that more items follow in the statement and LastItem marks the final
        /// one. The Statement constructor always passes MoreItems, so each Statement must get at
        /// least one item with last set before End.
        /// </summary>
        private const byte MoreItems = 32;
        private const byte LastItem = 96;
        /// <summary>
        /// Item type codes, sent with sizes 4 for int, 8 for double and the byte length for text.
        /// </summary>
        private const byte IntegerItem = 3;
        private const byte RealItem = 10;
        private const byte CharacterItem = 17;
        private const FortranVariableDescriptor.Request BaseIndex = FortranVariableDescriptor.Request.StartSubscript;
        private const FortranVariableDescriptor.Request LowerBound = FortranVariableDescriptor.Request.Lowers;
        private const FortranVariableDescriptor.Request Stride = FortranVariableDescriptor.Request.Factors;
        private const string Rule = "====================================================================";

        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, true)]
        public  OutputANOVAtxt()
        {
        }

        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, false)]
        public static void Run()
        {
            // Every degree-of-freedom figure below is derived from these counts. For example, t =
            // 2, r = 5 and c = 100 give TR df 4, RC df 396 and total df 999.
            int t = Anova.Treatments, r = Anova.Readers, c = Anova.Cases;
            Statement row;

            Banner(300, "*****                        Estimates                         *****");
            // Starts a record without advancing. WriteDepVar adds the measure name and Finish
            // closes the record, so these three calls must stay in this order.
            Text(304, "TREATMENT x READER ");
            WriteDepVar.Run();
            Finish(306, " ESTIMATES");
            Header.WriteBlankLine(307);
            Line(308, "            Treatment");
            row = new Statement(309, "(1X, A6, 50I14)");
            row.Text("Reader", false);
            for (int i = 1; i <= t; i++) row.Integer(i, i == t);
            row.End();
            // One row per reader. Each cell is MLE(i, j) for treatment i and reader j, read
            // through the two-subscript Element.
            for (int j = 1; j <= r; j++) {
                row = new Statement(313, "(1X, I6, 50F14.8)");
                row.Integer(j, false);
                for (int i = 1; i <= t; i++) row.Real(Anova.MLE[Element(Anova._FVD_for_MLE, i, j)], i == t);
                row.End();
            }
            Header.WriteBlankLine(317);
            Text(318, "TREATMENT ");
            WritePluralDepVar.Run();
            Finish(320, " (averaged across readers)");
            Header.WriteBlankLine(321);
            for (int i = 1; i <= t; i++) {
                double sum = 0;
                // Averages the reader estimates for treatment i. With r = 2 and estimates 0.80 and
                // 0.90, the row shows 0.85.
                for (int j = 1; j <= r; j++) sum += Anova.MLE[Element(Anova._FVD_for_MLE, i, j)];
                row = new Statement(325, "(1X, I6, F14.8)");
                row.Integer(i, false);
                row.Real(sum / r, true);
                row.End();
            }

            Banner(330, "*****                        ANOVA Tables                      *****");
            Line(334, "TREATMENT x READER x CASE ANOVA");
            Header.WriteBlankLine(335);
            row = new Statement(336, "(1X, A6, A20, A8, A20)");
            row.Text("Source", false); row.Text("SS", false); row.Text("DF", false); row.Text("MS", true);
            row.End();
            // The df column comes from the counts, not from ANOVA state. For t = 2, r = 5, c = 100
            // the rows show 1, 4, 99, 4, 99, 396 and 396.
            SourceRow("T", Anova.SST, t - 1, Anova.MST);
            SourceRow("R", Anova.SSR, r - 1, Anova.MSR);
            SourceRow("C", Anova.SSC, c - 1, Anova.MSC);
            SourceRow("TR", Anova.SSTR, (t - 1) * (r - 1), Anova.MSTR);
            SourceRow("TC", Anova.SSTC, (t - 1) * (c - 1), Anova.MSTC);
            SourceRow("RC", Anova.SSRC, (r - 1) * (c - 1), Anova.MSRC);
            SourceRow("TRC", Anova.SSTRC, (t - 1) * (r - 1) * (c - 1), Anova.MSTRC);
            row = new Statement(347, "(1X, A6, F20.8, I8)");
            row.Text("Total", false);
            // Total SS is the sum of the seven source SS values. Its df, t*r*c - 1, equals the sum
            // of the seven df values: 999 in the example above. No mean square is printed, so this
            // row uses a shorter format.
            row.Real(Anova.SST + Anova.SSR + Anova.SSC + Anova.SSTR + Anova.SSTC + Anova.SSRC + Anova.SSTRC, false);
            row.Integer(t * r * c - 1, true);
            row.End();
            Header.WriteBlankLine(352);
            Line(353, "READER x CASE ANOVA OF EACH TREATMENT (mean squares)");
            Header.WriteBlankLine(354);
            Line(355, "                     Treatment");
            // One numbered column per treatment, lining up with the mean squares that
            // MeanSquareRow prints beneath it.
            NumberHeading(356, t);
            MeanSquareRow("R", r - 1, Anova.TrtMSR, Anova._FVD_for_TrtMSR, t);
            MeanSquareRow("C", c - 1, Anova.TrtMSC, Anova._FVD_for_TrtMSC, t);
            MeanSquareRow("RC", (r - 1) * (c - 1), Anova.TrtMSRC, Anova._FVD_for_TrtMSRC, t);

            Header.WriteBlankLine(361);
            Line(362, "VARIANCE COMPONENTS (DBM model)");
            Header.WriteBlankLine(363);
            ValueRow("Var(R)", Anova.VarR);
            ValueRow("Var(C)", Anova.VarC);
            ValueRow("Var(T*R)", Anova.VarTR);
            ValueRow("Var(T*C)", Anova.VarTC);
            ValueRow("Var(R*C)", Anova.VarRC);
            ValueRow("Var(Error)", Anova.VarErr);
            // The OR block is optional; the DBM block above is always written.
            if (Anova.showORVarComp) {
                Header.WriteBlankLine(371);
                Line(372, "VARIANCE COMPONENTS AND ERROR COVARIANCES (OR model)");
                Header.WriteBlankLine(373);
                ValueRow("Var(R)", Anova.ORVarR);
                ValueRow("Var(T*R)", Anova.ORVarTR);
                ValueRow("Cov1", Anova.ORCov1);
                ValueRow("Cov2", Anova.ORCov2);
                ValueRow("Cov3", Anova.ORCov3);
                ValueRow("Var(Error)", Anova.ORVarErr);
            }

            // Each flag is tested on its own, so any combination of the three analyses can appear,
            // always in the order 1, 2, 3. Only Analysis 1 passes useSatt true.
            if (Anova.doRRRC) {
                Analysis(1, "*****       Analysis 1: Random Readers and Random Cases        *****",
                    "(Results apply to the population of readers and cases)",
                    "Error term: MS(TR) + max[MS(TC) - MS(TRC), 0]", "Error term: MS(R) + max[MS(C) - MS(RC), 0]", true);
            }
            if (Anova.doFRRC) {
                Analysis(2, "*****        Analysis 2: Fixed Readers and Random Cases        *****",
                    "(Results apply to the population of cases but only for the readers used in this study)",
                    "Error term: MS(TC)", "Error term: MS(C)", false);
                ReaderAnalyses();
            }
            if (Anova.doRRFC) {
                Analysis(3, "*****        Analysis 3: Random Readers and Fixed Cases        *****",
                    "(Results apply to the population of readers but only for the cases used in this study)",
                    "Error term: MS(TR)", "Error term: MS(R)", false);
            }

            Banner(400, "*****                        REFERENCES                        *****");
            Line(404, "Dorfman DD, Berbaum KS, Metz CE. Receiver operating characteristic rating analysis:");
            Line(405, "generalization to the population of readers and patients with the jackknife method.");
            Line(406, "Investigative Radiology 1992; 27:723-731.");
            Header.WriteBlankLine(407);
            Line(408, "Hillis SL, Obuchowski NA, Schartz KM, Berbaum KS. A comparison of the Dorfman-Berbaum-Metz");
            Line(409, "and Obuchowski-Rockette methods for receiver operating characteristic (ROC) data.");
            Line(410, "Statistics in Medicine 2005; 24:1579-1607.");
            Header.WriteBlankLine(411);
            Line(412, "Hillis SL. A comparison of denominator degrees of freedom methods for multiple observer");
            Line(413, "ROC analysis. Statistics in Medicine 2007; 26:596-619.");
        }

        /// <summary>
        /// One analysis: (a) the F test, (b) the treatment difference intervals, (c) the treatment
        /// intervals. useSatt shows the denominator degrees of freedom with decimals.
        /// </summary>
        private static void Analysis(int analysis, string title, string scope, string errorTerm, string treatmentErrorTerm, bool useSatt)
        {
            // The analysis number selects the slot in every per-analysis array, as well as the
            // title passed in.
            int t = Anova.Treatments;
            // Kept as double because Write_F_DF takes its degrees of freedom by ref as doubles and
            // rounds them itself.
            double dfNum = t - 1;
            double ddf = Anova.DFDenom[Element(Anova._FVD_for_DFDenom, analysis)];
            double pValue = Anova.PValue[Element(Anova._FVD_for_PValue, analysis)];
            Statement row;

            Banner(430, title);
            Line(434, scope);
            Header.WriteBlankLine(435);
            Text(436, "a) Test for H0: Treatments have the same ");
            WriteDepVar.Run();
            Finish(438, ".");
            Header.WriteBlankLine(439);
            // The F line is one record built by four writers. This call opens it and Write_F_DF
            // adds the df. The next statement adds " =", the F value and ",  p =". WritePVal
            // writes the p-value and ends the record.
            Text(440, "F");
            Write_F_DF.Run(ref dfNum, ref ddf, ref useSatt);
            row = new Statement(442, "(A, F10.4, A)", true);
            row.Text(" =", false);
            row.Real(Anova.FStat[Element(Anova._FVD_for_FStat, analysis)], false);
            row.Text(",  p =", true);
            row.End();
            WritePVal.Run(ref pValue);
            Line(447, errorTerm);

            Header.WriteBlankLine(449);
            Line(450, "b) 95% confidence intervals for treatment differences");
            Header.WriteBlankLine(451);
            IntervalHeading(452, "Treatments", "Difference");
            // The loops number the pairs (1,2), (1,3), ..., (2,3), and so on. For t = 3 that gives
            // pairs 1, 2 and 3 for 1-2, 1-3 and 2-3. The same counter picks the DiffCI column, so
            // the row labels and the stored intervals are matched through this order.
            int pair = 0;
            for (int i = 1; i < t; i++) {
                for (int i2 = i + 1; i2 <= t; i2++) {
                    pair++;
                    row = new Statement(457, "(1X, I5, A3, I4, 2F12.6, F9.2, 2F12.6)");
                    row.Integer(i, false);
                    row.Text(" - ", false);
                    row.Integer(i2, false);
                    // The difference is mean i minus mean i2. StdErr and df depend only on the
                    // analysis, so every pair row repeats them.
                    row.Real(Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)] - Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i2)], false);
                    row.Real(Anova.DiffSE[Element(Anova._FVD_for_DiffSE, analysis)], false);
                    row.Real(ddf, false);
                    // DiffCI is indexed (bound, pair, analysis); bound 1 fills Lower and bound 2
                    // fills Upper.
                    row.Real(Anova.DiffCI[Element(Anova._FVD_for_DiffCI, 1, pair, analysis)], false);
                    row.Real(Anova.DiffCI[Element(Anova._FVD_for_DiffCI, 2, pair, analysis)], true);
                    row.End();
                }
            }
            Line(469, errorTerm);

            Header.WriteBlankLine(471);
            Line(472, "c) 95% confidence intervals for each treatment (reader x case ANOVA of the treatment)");
            Header.WriteBlankLine(473);
            IntervalHeading(474, "Treatment", "Mean");
            // Part (c) uses TrtSE, TrtDF and TrtCI for treatment i within this analysis; TrtCI is
            // indexed (bound, treatment, analysis).
            for (int i = 1; i <= t; i++) {
                row = new Statement(476, "(1X, I12, 2F12.6, F9.2, 2F12.6)");
                row.Integer(i, false);
                row.Real(Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)], false);
                row.Real(Anova.TrtSE[Element(Anova._FVD_for_TrtSE, i, analysis)], false);
                row.Real(Anova.TrtDF[Element(Anova._FVD_for_TrtDF, i, analysis)], false);
                row.Real(Anova.TrtCI[Element(Anova._FVD_for_TrtCI, 1, i, analysis)], false);
                row.Real(Anova.TrtCI[Element(Anova._FVD_for_TrtCI, 2, i, analysis)], true);
                row.End();
            }
            Line(485, treatmentErrorTerm);
        }

        /// <summary>
        /// Analysis 2, part (d): the treatment x case ANOVA of each reader (its mean squares when
        /// showTxC), its F test and its treatment difference intervals.
        /// </summary>
        private static void ReaderAnalyses()
        {
            int t = Anova.Treatments, r = Anova.Readers, c = Anova.Cases;
            // The denominator df is the same for every reader: (t-1)(c-1), for example 99 when t =
            // 2 and c = 100. useSatt false makes Write_F_DF print both df as integers.
            double dfNum = t - 1, ddf = (t - 1) * (c - 1);
            bool useSatt = false;
            Statement row;

            Header.WriteBlankLine(500);
            Line(501, "d) Treatment x case ANOVA of each reader");
            Header.WriteBlankLine(502);
            // The mean-square table is optional; the F tests and intervals after it are always
            // written.
            if (Anova.showTxC) {
                Line(504, "TREATMENT x CASE ANOVA OF EACH READER (mean squares)");
                Header.WriteBlankLine(505);
                Line(506, "                     Reader");
                NumberHeading(507, r);
                MeanSquareRow("T", t - 1, Anova.RdrMST, Anova._FVD_for_RdrMST, r);
                MeanSquareRow("TC", (t - 1) * (c - 1), Anova.RdrMSTC, Anova._FVD_for_RdrMSTC, r);
                Header.WriteBlankLine(510);
            }
            for (int j = 1; j <= r; j++) {
                double pValue = Anova.RdrP[Element(Anova._FVD_for_RdrP, j)];
                // Each reader's F line is one record. "Reader", its number and ":  F" stay open.
                // Write_F_DF adds the df, the next statement adds the F value and ",  p =", and
                // WritePVal ends the record.
                row = new Statement(514, "(1X, A, I4, A)", true);
                row.Text("Reader", false);
                row.Integer(j, false);
                row.Text(":  F", true);
                row.End();
                Write_F_DF.Run(ref dfNum, ref ddf, ref useSatt);
                row = new Statement(520, "(A, F10.4, A)", true);
                row.Text(" =", false);
                row.Real(Anova.RdrF[Element(Anova._FVD_for_RdrF, j)], false);
                row.Text(",  p =", true);
                row.End();
                WritePVal.Run(ref pValue);
            }
            Header.WriteBlankLine(527);
            row = new Statement(528, "(1X, A6, A12, 2A12, A9, 2A12)");
            row.Text("Reader", false); row.Text("Treatments", false); row.Text("Difference", false);
            row.Text("StdErr", false); row.Text("DF", false); row.Text("Lower", false); row.Text("Upper", true);
            row.End();
            for (int j = 1; j <= r; j++) {
                // pair restarts for each reader, so RdrDiffCI, indexed (bound, pair, reader), uses
                // the same pair numbering as part (b).
                int pair = 0;
                for (int i = 1; i < t; i++) {
                    for (int i2 = i + 1; i2 <= t; i2++) {
                        pair++;
                        row = new Statement(537, "(1X, I6, I5, A3, I4, 2F12.6, F9.2, 2F12.6)");
                        row.Integer(j, false);
                        row.Integer(i, false);
                        row.Text(" - ", false);
                        row.Integer(i2, false);
                        // The difference uses the treatment-by-reader means for reader j.
                        // RdrDiffSE depends only on the reader, so all pairs of one reader share
                        // one SE and the fixed ddf.
                        row.Real(Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - Anova.TRMean[Element(Anova._FVD_for_TRMean, i2, j)], false);
                        row.Real(Anova.RdrDiffSE[Element(Anova._FVD_for_RdrDiffSE, j)], false);
                        row.Real(ddf, false);
                        row.Real(Anova.RdrDiffCI[Element(Anova._FVD_for_RdrDiffCI, 1, pair, j)], false);
                        row.Real(Anova.RdrDiffCI[Element(Anova._FVD_for_RdrDiffCI, 2, pair, j)], true);
                        row.End();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the numbers line through line + 4 for five records: blank, rule, title, rule,
        /// blank.
        /// </summary>
        private static void Banner(int line, string title)
        {
            Header.WriteBlankLine(line);
            Line(line + 1, Rule);
            Line(line + 2, title);
            Line(line + 3, Rule);
            Header.WriteBlankLine(line + 4);
        }

        /// <summary>
        /// These widths line up with the data rows: A12 sits over I12, or over I5 + A3 + I4 = 12.
        /// Each A12 sits over F12.6 and A9 over F9.2.
        /// </summary>
        private static void IntervalHeading(int line, string first, string estimate)
        {
            Statement row = new Statement(line, "(1X, A12, 2A12, A9, 2A12)");
            row.Text(first, false); row.Text(estimate, false); row.Text("StdErr", false);
            row.Text("DF", false); row.Text("Lower", false); row.Text("Upper", true);
            row.End();
        }

        /// <summary>
        /// A6 and A8 sit over the label and df of MeanSquareRow, and each I14 sits over one F14.8
        /// column.
        /// </summary>
        private static void NumberHeading(int line, int count)
        {
            Statement row = new Statement(line, "(1X, A6, A8, 50I14)");
            row.Text("Source", false);
            row.Text("DF", false);
            for (int n = 1; n <= count; n++) row.Integer(n, n == count);
            row.End();
        }

        private static void SourceRow(string source, double sumOfSquares, int df, double meanSquare)
        {
            Statement row = new Statement(340, "(1X, A6, F20.8, I8, F20.8)");
            row.Text(source, false);
            row.Real(sumOfSquares, false);
            row.Integer(df, false);
            row.Real(meanSquare, true);
            row.End();
        }

        /// <summary>
        /// Prints entries 1 to count of a one-dimensional array through its descriptor, flagging
        /// the final entry as last.
        /// </summary>
        private static void MeanSquareRow(string source, int df, double[] meanSquares, FortranVariableDescriptor descriptor, int count)
        {
            Statement row = new Statement(357, "(1X, A6, I8, 50F14.8)");
            row.Text(source, false);
            row.Integer(df, false);
            for (int n = 1; n <= count; n++) row.Real(meanSquares[Element(descriptor, n)], n == count);
            row.End();
        }

        private static void ValueRow(string label, double value)
        {
            Statement row = new Statement(364, "(1X, A12, F20.8)");
            row.Text(label, false);
            row.Real(value, true);
            row.End();
        }

        /// <summary>
        /// A complete record: the text is written and the line advances, so the next write starts a
        /// new line.
        /// </summary>
        private static void Line(int line, string text)
        {
            Statement statement = new Statement(line, "(1X, A)");
            statement.Text(text, true);
            statement.End();
        }

        // the start of a line that a helper or Finish continues
        private static void Text(int line, string text)
        {
            Statement statement = new Statement(line, "(1X, A)", true);
            statement.Text(text, true);
            statement.End();
        }

        /// <summary>
        /// Drops the leading 1X used by the other formats because it continues a record already
        /// begun. It advances, which closes that record.
        /// </summary>
        private static void Finish(int line, string text)
        {
            Statement statement = new Statement(line, "(A)");
            statement.Text(text, true);
            statement.End();
        }

        /// <summary>
        /// The index is the start subscript plus (i - lower bound) times the stride. With start 0,
        /// lower bound 1 and stride 1, i = 3 maps to 2.
        /// </summary>
        private static int Element(FortranVariableDescriptor descriptor, int i)
        {
            return descriptor.GetInfo(BaseIndex, 1) + (i - descriptor.GetInfo(LowerBound, 1)) * descriptor.GetInfo(Stride, 1);
        }

        /// <summary>
        /// Adds the second dimension's offset. With start 0, lower bounds 1 and strides 1 and 3,
        /// (2, 3) maps to 0 + 1*1 + 2*3 = 7.
        /// </summary>
        private static int Element(FortranVariableDescriptor descriptor, int i, int j)
        {
            return Element(descriptor, i) + (j - descriptor.GetInfo(LowerBound, 2)) * descriptor.GetInfo(Stride, 2);
        }

        private static int Element(FortranVariableDescriptor descriptor, int i, int j, int k)
        {
            return Element(descriptor, i, j) + (k - descriptor.GetInfo(LowerBound, 3)) * descriptor.GetInfo(Stride, 3);
        }

        /// <summary>
        /// One formatted write statement on unit 16, items added in order; noAdvance leaves the
        /// record open for the next write.
        /// </summary>
        private sealed class Statement
        {
            /// <summary>
            /// All three are passed by ref to every call of one statement, carrying the write's
            /// state from the constructor through each item to End.
            /// </summary>
            private int status;
            private long position;
            private long record;

            public Statement(int line, string format, bool noAdvance = false)
            {
                byte[] formatBytes = Character.GetBytes(format);
                // With noAdvance, "no" is passed as the advance specifier and the record stays
                // open for the next writer. Otherwise null leaves the write advancing.
                byte[] advance = noAdvance ? Character.GetBytes("no") : null;
                FormattedSequential.jwe_isfm(MoreItems, 1, 0, OutputUnit, CompiledFormat, formatBytes, 0, line, 0, ref status, 0L, ref position, advance, ref record, 0L, 0L, 0, 0L, formatBytes.Length);
            }

            public void Integer(int value, bool last)
            {
                FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, IntegerItem, false, ref value, 0L, 0L, 4, ref status, ref position, ref record);
            }

            public void Real(double value, bool last)
            {
                FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, RealItem, false, ref value, 0L, 0L, 8, ref status, ref position, ref record);
            }

            public void Text(string value, bool last)
            {
                byte[] bytes = Character.GetBytes(value);
                FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, CharacterItem, false, bytes, 0L, 0L, bytes.Length, ref status, ref position, ref record);
            }

            public void End()
            {
                // Ends the statement that the constructor opened; every Statement in this class is
                // ended once, after its last item.
                FormattedSequential.jwe_isfm(0, ref status, ref position, ref record);
            }
        }
     }
}
