/*
 * Reads two kinds of text input from unit 5, 80 bytes per line, and reports trouble through an
 * integer code plus an 80-byte message field at a caller-given offset. For the multi-reader
 * layout, parse_labmrmc_file makes a pass that only counts readers, quoted modality names and
 * negative and positive cases per reader. read_labmrmc_file reads the same layout (title, reader
 * name, modality names, positivity flags, case blocks per reader, closing '#' line) into caller
 * arrays sized from such counts. For the single-list layout, get_labroc_list_data reads a title
 * and positivity line through read_header, then two star-terminated number lists through readin.
 * The first layout splits local line copies with get_word, while the second shares the static
 * line, lstring and length between read_line_characters, getwrd, readin and read_header, so each
 * word must be used before the next is taken. tonum turns a word into a double for both layouts,
 * and message_writer builds messages mixing text and integers.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using static Pelvitia.Fortran.IO.InternalFile;
using static Pelvitia.Fortran.IO.FormattedSequential;
using static Pelvitia.Fortran.IO.Positioning;
using FChar = Pelvitia.Fortran.Character;
using IChar = Pelvitia.Fortran.Intrinsic.Character;
namespace read_list_input
{
    /// <summary>
    /// Holds the shared buffers, character constants and routines of both input layouts; all of its
    /// fields are static, so the buffers below keep their contents from one call to the next.
    /// </summary>
    [ClassAttribute(ClassAttribute.ClassKind.Module,ClassAttribute.Accessibility.Public,true,new byte[]{},new string[]{},BaseClassName="Object")]
    [UseAttribute("io",2,true,new byte[]{47,47},new string[]{"",""},new string[]{"line_length","line_format"})]
    [UseAttribute("data_types",1,false,new byte[]{},new string[]{},new string[]{})]
    [UseAttribute("array_dimensions",3,true,new byte[]{47},new string[]{""},new string[]{"ncase"})]
    internal sealed class read_list_input{
        // Current word taken by getwrd from line, blank-padded to 80 bytes. readin and read_header
        // look only at its first byte, for the star and for the positivity letter, and readin
        // passes it to tonum with its byte count in length.
        [OriginalType(OriginalTypeAttribute.FortranType.Character,1)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{80},lowerKind=new[]{1},upperKind=new[]{1})]
        internal static byte[] lstring=new byte[80];
        // Line buffer of the single-list layout: read_line_characters fills it one byte per item
        // from unit 5, getwrd removes words from its front and shifts the rest left, and it is
        // blanked once a word reaches byte 80; read_header also blanks it before reading the
        // title.
        [OriginalType(OriginalTypeAttribute.FortranType.Character,1)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{80},lowerKind=new[]{1},upperKind=new[]{1})]
        internal static byte[] line=new byte[80];
        // Byte count of the word now in lstring, set by getwrd (0 when the line had no word left)
        // and handed by readin to tonum as its len argument.
        internal static int length;
        // A single space, filled in by the static constructor; getwrd treats only this byte as a
        // word separator and uses it to blank both line and lstring.
        [OriginalType(OriginalTypeAttribute.FortranType.Character,1)][NamedCnt(new byte[]{1,17,1,32,255})]
        internal static readonly byte[] iblank=new byte[1];
        // A single '*', filled in by the static constructor; readin ends a list when a word's
        // first byte equals it.
        [OriginalType(OriginalTypeAttribute.FortranType.Character,1)][NamedCnt(new byte[]{1,17,1,42,255})]
        internal static readonly byte[] istar=new byte[1];
        // The letters 's' and 'S'; a positivity word whose first byte is one of them sets
        // positiveislarge to false.
        [OriginalType(OriginalTypeAttribute.FortranType.Character,2)][NamedCnt(new byte[]{1,17,2,115,83,255})]
        internal static readonly byte[] small=new byte[2];
        // The letters 'l' and 'L'; a positivity word starting with either sets positiveislarge to
        // true, so "Large" and "low" both count as large because only the first byte is tested.
        [OriginalType(OriginalTypeAttribute.FortranType.Character,2)][NamedCnt(new byte[]{1,17,2,108,76,255})]
        internal static readonly byte[] large=new byte[2];
        // Unit number used for every read from the input in this class (read_record,
        // read_line_characters) and for the final jwe_ipsf call in parse_labmrmc_file.
        public const int input_file=5;
        // Codes that parse_labmrmc_file leaves in file_type: labmrmc_file when no step failed,
        // unknown for a blank title line, incomplete for a failure after the title. unreadable and
        // empty are never assigned by name; they equal the -1 and -2 that get_title returns for a
        // failed read and for end of input, which parse_labmrmc_file copies into file_type
        // unchanged.
        public const int labmrmc_file=1;
        public const int unknown=0;
        public const int unreadable=-1;
        public const int empty=-2;
        public const int incomplete=-3;
        [ProcedureAttribute(false,false,false,true)]
        static read_list_input()
        {
            // Fills the readonly character constants when the type is initialized; the array
            // references are readonly but their bytes are written here, before any routine
            // compares against them.
            byte[]blank_text,star_text,small_text,large_text;
            blank_text=FChar.GetBytes(" ");
            FChar.CopyOverlapping(iblank,0,1,blank_text,0,1);
            star_text=FChar.GetBytes("*");
            FChar.CopyOverlapping(istar,0,1,star_text,0,1);
            small_text=FChar.GetBytes("sS");
            FChar.CopyOverlapping(small,0,2,small_text,0,2);
            large_text=FChar.GetBytes("lL");
            FChar.CopyOverlapping(large,0,2,large_text,0,2);
        }
        // Builds one message in an 80-byte field: the constructor starts a write into target at
        // offset, each text, integer or character call adds one item, and finish or finish_list
        // closes the write. The three state fields go by reference into every jwe_iinf call and
        // carry the write from one call to the next, so each instance serves a single message and
        // callers create a new one per message. source_line is only passed through to jwe_iinf.
        private sealed class message_writer
        {
            private int write_status;
            private long record_state;
            private long position_state;
            internal message_writer(byte[]target,int offset,int source_line)
            {
                byte[]no_buffer=null;
                // Starts the write into target at offset; the 80 passed here matches the length of
                // each message field and word buffer the writer is used with.
                jwe_iinf((byte)32,(byte)1,(byte)2,(object)target,(byte)1,no_buffer,0,source_line,0,ref write_status,0L,ref record_state,no_buffer,ref position_state,(long)offset,0L,80,0L,0);
            }
            /// <summary>
            /// Converts value to bytes and writes all of them as one text item.
            /// </summary>
            internal void text(string value,bool last)
            {
                byte[]bytes=FChar.GetBytes(value);
                text(bytes,bytes.Length,last);
            }
            /// <summary>
            /// Writes only the first value_length bytes of value; the per-reader failure messages
            /// use this to append 55 bytes of a message saved before the writer overwrote it. The
            /// last flag changes the leading code handed to jwe_iinf, and callers set it on the
            /// item written just before finish.
            /// </summary>
            internal void text(byte[]value,int value_length,bool last)
            {
                jwe_iinf(last?(byte)96:(byte)32,(byte)17,false,value,0L,0L,value_length,ref write_status,ref record_state,ref position_state);
            }
            /// <summary>
            /// Writes value as a 4-byte integer item; messages use it for reader, case, line and
            /// modality numbers.
            /// </summary>
            internal void integer(int value,bool last)
            {
                jwe_iinf(last?(byte)96:(byte)32,(byte)3,false,ref value,0L,0L,4,ref write_status,ref record_state,ref position_state);
            }
            /// <summary>
            /// Writes the single byte at source[offset] as one text item; readin and tonum call it
            /// once per byte, so a word is written as consecutive one-byte items.
            /// </summary>
            internal void character(byte[]source,int offset)
            {
                jwe_iinf((byte)32,(byte)17,false,source,(long)offset,0L,1,ref write_status,ref record_state,ref position_state);
            }
            /// <summary>
            /// Closes a write made of character items; readin and tonum end with this, while every
            /// other message ends with finish, and the two differ only in the code passed to
            /// jwe_iinf.
            /// </summary>
            internal void finish_list()
            {
                jwe_iinf((byte)224,ref write_status,ref record_state,ref position_state);
            }
            internal void finish()
            {
                jwe_iinf((byte)0,ref write_status,ref record_state,ref position_state);
            }
        }
        // Reads one line from unit 5 into the 80 bytes of target at offset using the
        // io.io.line_format format. read_status comes back from the runtime; callers treat -1 as
        // end of input and a positive value as a failed read. Each call opens and closes its own
        // read, so no state carries over between calls.
        private static void read_record(byte[]target,int offset,int source_line,ref int read_status)
        {
            long record_state=0,position_state=0;
            byte[]no_buffer=null;
            jwe_isfm((byte)32,(byte)0,(byte)0,(object)input_file,(byte)2,io.io.line_format,0,source_line,32768,ref read_status,0L,ref record_state,no_buffer,ref position_state,0L,0L,0,0L,6);
            jwe_isfm((byte)96,(byte)17,false,target,(long)offset,0L,80,ref read_status,ref record_state,ref position_state);
            jwe_isfm((byte)0,ref read_status,ref record_state,ref position_state);
        }
        // Reads one line from unit 5 into the static line buffer as 80 one-byte items and closes
        // with a different code from read_record; read_header and readin call it so that getwrd
        // can then take words from line.
        private static void read_line_characters(int source_line,ref int read_status)
        {
            long record_state=0,position_state=0;
            byte[]no_buffer=null;
            jwe_isfm((byte)32,(byte)0,(byte)0,(object)input_file,(byte)2,io.io.line_format,0,source_line,32768,ref read_status,0L,ref record_state,no_buffer,ref position_state,0L,0L,0,0L,6);
            for(int i=1;i<=80;i++)
            {
                jwe_isfm((byte)32,(byte)17,false,line,(long)(i-1),0L,1,ref read_status,ref record_state,ref position_state);
            }
            jwe_isfm((byte)224,ref read_status,ref record_state,ref position_state);
        }
        // Replaces the 80-byte message field at nerr_msg with text.
        private static void set_message(byte[]err_msg,int nerr_msg,string text)
        {
            byte[]message=FChar.GetBytes(text);
            FChar.CopyOverlapping(err_msg,nerr_msg,80,message,0,message.Length);
        }
        // Puts prefix in front of the message already at nerr_msg and keeps the result at 80
        // bytes, copying only the first 59 bytes of the old message after the prefix. For example
        // "for Rdr 1, Neg cases " is 21 bytes, so the new message is those 21 bytes followed by
        // old bytes 1 to 59; with the 16-byte "Negative cases, " the same 59 bytes end at byte 75.
        private static void prefix_message(byte[]err_msg,int nerr_msg,string prefix)
        {
            byte[]combined=new byte[80];
            byte[]prefix_bytes=FChar.GetBytes(prefix);
            FChar.CopyOverlapping(combined,0,prefix_bytes.Length,prefix_bytes,0,prefix_bytes.Length);
            FChar.CopyOverlapping(combined,prefix_bytes.Length,80-prefix_bytes.Length,err_msg,nerr_msg,59);
            FChar.CopyOverlapping(err_msg,nerr_msg,80,combined,0,80);
        }
        // Moves the text to the start of the 80-byte field: Adjustl shifts leading blanks to the
        // end, Trim drops trailing blanks, and the trimmed bytes are copied back over the field.
        private static void adjust_left(byte[]text)
        {
            int trimmed_length=0;
            byte[]adjusted=IChar.Adjustl(text,0,80);
            byte[]trimmed=new byte[80];
            IChar.Trim(trimmed,ref trimmed_length,adjusted,0,80);
            FChar.CopyOverlapping(text,0,80,trimmed,0,trimmed_length);
        }
        // Reads one block of cases through get_cases into a strided region of input_data. Value i
        // of case j lives at first_index + j*case_stride + i, while get_cases fills a dense array
        // of num_columns values per case, so the block is copied out, filled and copied back. With
        // 2 readers and 3 modalities case_stride is 6, so for reader 2 (first_index 3 past the
        // start) the second case's second modality sits 3 + 6 + 1 = 10 entries past the start.
        private static void read_case_block(ref int num_modalities,int num_columns,double[]input_data,int first_index,int case_stride,int num_block_cases,ref int ierror,byte[]err_msg,int nerr_msg)
        {
            // Math.Max turns a negative product into an empty buffer; the copy loops then run zero
            // times.
            double[]case_values=new double[Math.Max(num_block_cases*num_columns,0)];
            for(int j=0;j<num_block_cases;j++)
            {
                for(int i=0;i<num_columns;i++)
                {
                    case_values[j*num_columns+i]=input_data[first_index+j*case_stride+i];
                }
            }
            int found_cases=num_block_cases;
            // found_cases is a local copy, so a changed count from get_cases is dropped and
            // callers see only ierror. Entries that get_cases does not overwrite are written back
            // with the values copied in.
            get_cases(ref num_modalities,ref found_cases,case_values,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
            for(int j=0;j<num_block_cases;j++)
            {
                for(int i=0;i<num_columns;i++)
                {
                    input_data[first_index+j*case_stride+i]=case_values[j*num_columns+i];
                }
            }
        }
        // Reads the multi-reader layout into caller arrays sized by the counts passed in. The
        // order is: title, first reader name, quoted modality names, positivity flags, reader 1's
        // negative and positive blocks, then name, negative and positive blocks for each later
        // reader, and a closing line whose first non-blank byte is '#'. Reader names take 80 bytes
        // each, and input_data holds per case one value per reader per modality, with all negative
        // cases before the positive ones. A mismatch after the title gives ierror -3 with a
        // message; a missing closing line gives 1.
        [ProcedureAttribute(false,false,false,true)]
        public static void read_labmrmc_file([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_rdr,[ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_normal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_abnormal_cases,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,3,lower=new[]{1,1,1},upper=new[]{0,0,0},lowerKind=new[]{1,1,1},upperKind=new[]{3,3,3})][ArgumentAttribute(ArgumentAttribute.Intent.None)]double[]input_data,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]dataset_title,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]reader_names,[ArgumentAttribute(ArgumentAttribute.Intent.None)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]modality_names,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][ArgumentAttribute(ArgumentAttribute.Intent.None)]bool[]positiveislarge,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor input_data_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor dataset_title_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor reader_names_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor modality_names_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor positiveislarge_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor err_msg_descriptor)
        {
            int ninput_data;
            int ndataset_title;
            int nreader_names;
            int nmodality_names;
            int npositiveislarge;
            int nerr_msg;
            // Each descriptor supplies the start offset of its array, and every index below is
            // taken relative to these n-prefixed offsets.
            ninput_data=input_data_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            ndataset_title=dataset_title_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nreader_names=reader_names_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nmodality_names=modality_names_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            npositiveislarge=positiveislarge_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int mynum_modalities;
            int mynum_rdr;
            int reader_stride;
            int case_stride;
            int found_modalities;
            byte[]reader_found=new byte[80];
            byte[]end_line=new byte[80];
            message_writer message;
            mynum_modalities=num_modalities;
            mynum_rdr=num_rdr;
            // reader_stride is the distance between the same case of consecutive readers, since
            // one reader's modality values for one case are contiguous.
            reader_stride=mynum_modalities;
            // case_stride is the distance between consecutive cases of the same reader: one value per
            // modality per reader.
            case_stride=mynum_rdr*reader_stride;
            get_title(dataset_title,ref ierror,err_msg,new FortranVariableDescriptor(0,ndataset_title,80),new FortranVariableDescriptor(0,nerr_msg,80));
            // A negative code from get_title (-2 end of input, -1 failed read) is returned as it
            // stands, together with get_title's message.
            if(ierror<0)
            {
            }
            else if(ierror==1)
            {
                // A blank title line ends the read with ierror 0 and only this message; no further
                // line is read and the data arrays are left as they were.
                ierror=0;
                message=new message_writer(err_msg,nerr_msg,107);
                message.text("First line (title line) was empty, unknown kind of input file",true);
                message.finish();
            }
            else{
                get_reader(reader_names,ref ierror,err_msg,new FortranVariableDescriptor(0,nreader_names,80),new FortranVariableDescriptor(0,nerr_msg,80));
                // Codes 0 and 1 continue; 2, which get_reader returns for a '#' line or for a line
                // it cannot read, becomes -3 here.
                if(ierror<0||ierror>1)
                {
                    ierror=-3;
                    message=new message_writer(err_msg,nerr_msg,117);
                    message.text(" the first reader name could not be read: check file",true);
                    message.finish();
                }
                else{
                    // found_modalities goes in as num_modalities, so get_modality_names blanks
                    // that many name slots, and comes back as the number of quoted names found. A
                    // count other than the caller's fails like ierror 1 or a negative code does;
                    // three quoted names with num_modalities 2 end here with -3.
                    found_modalities=num_modalities;
                    get_modality_names(modality_names,ref found_modalities,ref ierror,err_msg,new FortranVariableDescriptor(0,nmodality_names,80),new FortranVariableDescriptor(0,nerr_msg,80));
                    if(ierror<0||ierror==1||found_modalities!=num_modalities)
                    {
                        ierror=-3;
                        message=new message_writer(err_msg,nerr_msg,129);
                        message.text(" the modality names could not be read: check file",true);
                        message.finish();
                    }
                    else{
                        // Any nonzero code from get_positivity becomes -3 and keeps its message;
                        // the flags are written from npositiveislarge onward, one per modality.
                        get_positivity(ref num_modalities,positiveislarge,ref ierror,err_msg,new FortranVariableDescriptor(0,npositiveislarge,0),new FortranVariableDescriptor(0,nerr_msg,80));
                        if(ierror!=0)
                        {
                            ierror=-3;
                        }
                        else{
                            // Reader 1's negative block starts at the first element. For reader
                            // 1's two blocks only ierror 1 stops the read; ierror 2, a block
                            // length that differs from the count passed in, lets it go on.
                            read_case_block(ref num_modalities,mynum_modalities,input_data,ninput_data,case_stride,num_normal_cases,ref ierror,err_msg,nerr_msg);
                            if(ierror==1)
                            {
                                ierror=-3;
                                prefix_message(err_msg,nerr_msg,"for Rdr 1, Neg cases ");
                            }
                            else{
                                // Abnormal cases start after all normal cases of all readers, that
                                // is case_stride*num_normal_cases entries past the start.
                                read_case_block(ref num_modalities,mynum_modalities,input_data,ninput_data+case_stride*num_normal_cases,case_stride,num_abnormal_cases,ref ierror,err_msg,nerr_msg);
                                if(ierror==1)
                                {
                                    ierror=-3;
                                    prefix_message(err_msg,nerr_msg,"for Rdr 1, Pos cases ");
                                }
                                else{
                                    // Clears the message field, which may still hold the
                                    // wrong-size text get_cases writes with ierror 2, before the
                                    // later readers are read.
                                    FChar.CopyOverlapping(err_msg,nerr_msg,80,FChar.GetBytes(" "),0,1);
                                    int last_reader=num_rdr;
                                    // Readers 2 to num_rdr: each name goes into its own 80-byte
                                    // slot, and each reader's blocks start reader_stride further
                                    // on; with num_rdr 1 the loop body does not run.
                                    for(int reader=2;reader<=last_reader;reader++)
                                    {
                                        get_reader(reader_names,ref ierror,err_msg,new FortranVariableDescriptor(0,nreader_names+(reader-1)*80,80),new FortranVariableDescriptor(0,nerr_msg,80));
                                        // Unlike the first reader, ierror 1 fails here, while 2 (a
                                        // '#' line or an unreadable line) goes on to the case
                                        // blocks.
                                        if(ierror<0||ierror==1)
                                        {
                                            ierror=-3;
                                            message=new message_writer(err_msg,nerr_msg,179);
                                            message.text("the reader ",false);
                                            message.integer(reader,false);
                                            message.text(" name could not be read: check file",true);
                                            message.finish();
                                            return;
                                        }
                                        read_case_block(ref num_modalities,mynum_modalities,input_data,ninput_data+(reader-1)*reader_stride,case_stride,num_normal_cases,ref ierror,err_msg,nerr_msg);
                                        // For later readers any nonzero code fails, so a block
                                        // whose length differs from num_normal_cases (ierror 2) is
                                        // an error too.
                                        if(ierror!=0)
                                        {
                                            ierror=-3;
                                            // The writer targets the same field, so the current
                                            // message is saved into reader_found first; its first
                                            // 55 bytes then follow "for Rdr", the reader number
                                            // and "Neg cases".
                                            FChar.CopyOverlapping(reader_found,0,80,err_msg,nerr_msg,80);
                                            message=new message_writer(err_msg,nerr_msg,190);
                                            message.text("for Rdr ",false);
                                            message.integer(reader,false);
                                            message.text(" Neg cases ",false);
                                            message.text(reader_found,55,true);
                                            message.finish();
                                            return;
                                        }
                                        // This reader's positive block lies
                                        // case_stride*num_normal_cases past its negative block,
                                        // after all negative cases of all readers.
                                        read_case_block(ref num_modalities,mynum_modalities,input_data,ninput_data+(reader-1)*reader_stride+case_stride*num_normal_cases,case_stride,num_abnormal_cases,ref ierror,err_msg,nerr_msg);
                                        if(ierror!=0)
                                        {
                                            ierror=-3;
                                            FChar.CopyOverlapping(reader_found,0,80,err_msg,nerr_msg,80);
                                            message=new message_writer(err_msg,nerr_msg,199);
                                            message.text("for Rdr ",false);
                                            message.integer(reader,false);
                                            message.text(" Pos cases ",false);
                                            message.text(reader_found,55,true);
                                            message.finish();
                                            return;
                                        }
                                    }
                                    // Reads the line after the last reader. The end-of-input
                                    // marker (ierror 2) ends the read with ierror 0; any other
                                    // code is turned into ierror 1 with the message below.
                                    get_reader(end_line,ref ierror,err_msg,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,nerr_msg,80));
                                    if(ierror!=2)
                                    {
                                        ierror=1;
                                        set_message(err_msg,nerr_msg,"missing end of file at second pass");
                                    }
                                    else{
                                        ierror=0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }//read_labmrmc_file
        // Overload for callers without descriptors: the descriptors it builds carry zero start
        // offsets, so every array is used from its first element.
        [ProcedureAttribute(false,false,false,true)]
        public static void read_labmrmc_file([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_rdr,[ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_normal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_abnormal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,3,lower=new[]{1,1,1},upper=new[]{0,0,0},lowerKind=new[]{1,1,1},upperKind=new[]{3,3,3})]double[]input_data,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]dataset_title,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})]byte[]reader_names,[ArgumentAttribute(ArgumentAttribute.Intent.None)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]modality_names,[ArgumentAttribute(ArgumentAttribute.Intent.None)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})]bool[]positiveislarge,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            read_labmrmc_file(ref num_rdr,ref num_modalities,ref num_normal_cases,ref num_abnormal_cases,input_data,
            dataset_title,reader_names,modality_names,positiveislarge,ref ierror,err_msg,new FortranVariableDescriptor(3,0,0),
            new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(1,0,0),new FortranVariableDescriptor(1,0,0),
            new FortranVariableDescriptor(1,0,0),new FortranVariableDescriptor(0,0,0));
        }//read_labmrmc_file
        // Scans the multi-reader layout without keeping any values, to learn how many readers,
        // modalities and negative and positive cases per reader it holds, and sets file_type to
        // labmrmc_file or to an error code. Modality names go into a 100-name scratch buffer, and
        // each case block into a scratch array dropped right after the call. The case counts are
        // learned from reader 1 and later readers must match them exactly. After the closing line
        // it calls jwe_ipsf on input_file.
        [ProcedureAttribute(false,false,false,true)]
        public static void parse_labmrmc_file([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int file_type,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_rdr,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_normal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_abnormal_cases,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]err_msg,[OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor err_msg_descriptor)
        {
            int nerr_msg;
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int code_error=0;
            int found_normal;
            int found_abnormal;
            int rewind_status=0;
            byte[]title_line=new byte[80];
            byte[]reader_name=new byte[80];
            // Room for 100 names of 80 bytes each, matching the num_modalities of 100 passed to
            // get_modality_names below.
            byte[]modality_names_temp=new byte[8000];
            byte[]reader_found=new byte[80];
            bool[]positiveislarge_temp=null;
            double[]case_values=null;
            message_writer message;
            // Set first and replaced by a failure code on each error path, so it stays
            // labmrmc_file only when no step failed.
            file_type=labmrmc_file;
            get_title(title_line,ref code_error,err_msg,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,nerr_msg,80));
            // Codes -2 and -1 from get_title go straight into file_type, where they equal empty
            // and unreadable.
            if(code_error<0)
            {
                file_type=code_error;
            }
            else if(code_error==1)
            {
                file_type=unknown;
                message=new message_writer(err_msg,nerr_msg,258);
                message.text("First line (title line) was empty, unknown kind of input file",true);
                message.finish();
            }
            else{
                get_reader(reader_name,ref code_error,err_msg,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,nerr_msg,80));
                // As in read_labmrmc_file, ierror 0 and 1 continue, and only a negative code or 2
                // stops the scan.
                if(code_error<0||code_error>1)
                {
                    file_type=incomplete;
                    message=new message_writer(err_msg,nerr_msg,267);
                    message.text(" the first reader name could not be read: check file",true);
                    message.finish();
                }
                else{
                    // Reader 1 has been seen; the loop below raises num_rdr once for each further
                    // name it reads.
                    num_rdr=1;
                    // 100 is the capacity of modality_names_temp: get_modality_names blanks that
                    // many slots, then replaces num_modalities with the number of quoted names it
                    // found.
                    num_modalities=100;
                    get_modality_names(modality_names_temp,ref num_modalities,ref code_error,err_msg,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,nerr_msg,80));
                    if(code_error<0||code_error==1)
                    {
                        file_type=incomplete;
                        message=new message_writer(err_msg,nerr_msg,281);
                        message.text(" the modality names could not be read: check file",true);
                        message.finish();
                    }
                    else{
                        // Sized to the modality count just found so get_positivity has one flag
                        // per modality; the flags are only checked, then dropped.
                        positiveislarge_temp=new bool[Math.Max(num_modalities,0)];
                        get_positivity(ref num_modalities,positiveislarge_temp,ref code_error,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                        if(code_error!=0)
                        {
                            file_type=incomplete;
                        }
                        else{
                            positiveislarge_temp=null;
                            // A starting guess of 10 negative cases: get_cases stores only lines
                            // up to this count but counts them all, and with a different count
                            // returns ierror 2 and the real number in found_normal. A reader 1
                            // with 25 negative lines leaves num_normal_cases at 25; with 4 lines,
                            // at 4.
                            num_normal_cases=10;
                            found_normal=num_normal_cases;
                            case_values=new double[Math.Max(num_modalities,0)*Math.Max(found_normal,0)];
                            get_cases(ref num_modalities,ref found_normal,case_values,ref code_error,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                            case_values=null;
                            // Only ierror 1 is a failure here; 0 keeps the guess of 10, and 2
                            // adopts the counted size below.
                            if(code_error==1)
                            {
                                file_type=incomplete;
                                prefix_message(err_msg,nerr_msg,"for Rdr 1, Neg cases ");
                            }
                            else{
                                if(code_error==2)
                                {
                                    num_normal_cases=found_normal;
                                }
                                // The positive block is sized the same way, again starting from a
                                // guess of 10 cases.
                                num_abnormal_cases=10;
                                found_abnormal=num_abnormal_cases;
                                case_values=new double[Math.Max(num_modalities,0)*Math.Max(found_abnormal,0)];
                                get_cases(ref num_modalities,ref found_abnormal,case_values,ref code_error,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                                case_values=null;
                                if(code_error==1)
                                {
                                    file_type=incomplete;
                                    prefix_message(err_msg,nerr_msg,"for Rdr 1, Pos cases ");
                                }
                                else{
                                    if(code_error==2)
                                    {
                                        num_abnormal_cases=found_abnormal;
                                    }
                                    FChar.CopyOverlapping(err_msg,nerr_msg,80,FChar.GetBytes(" "),0,1);
                                    // Each pass reads one more reader: its name, then negative and
                                    // positive blocks that must match reader 1's counts. The loop
                                    // ends when get_reader returns 2, which it does for a line
                                    // starting with '#' and also for a line it cannot read.
                                    while(true)
                                    {
                                        get_reader(reader_name,ref code_error,err_msg,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,nerr_msg,80));
                                        if(code_error<0||code_error==1)
                                        {
                                            file_type=incomplete;
                                            message=new message_writer(err_msg,nerr_msg,347);
                                            message.text("the reader ",false);
                                            // num_rdr is raised only after the name is read, hence
                                            // the +1 for the reader that failed.
                                            message.integer(num_rdr+1,false);
                                            message.text(" name could not be read: check file",true);
                                            message.finish();
                                            return;
                                        }
                                        if(code_error==2)
                                        {
                                            code_error=0;
                                            break;
                                        }
                                        num_rdr=1+num_rdr;
                                        // found_normal is reset from reader 1's count, so any
                                        // other length for this reader returns ierror 2 and fails
                                        // below.
                                        found_normal=num_normal_cases;
                                        case_values=new double[Math.Max(num_modalities,0)*Math.Max(found_normal,0)];
                                        get_cases(ref num_modalities,ref found_normal,case_values,ref code_error,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                                        case_values=null;
                                        if(code_error!=0)
                                        {
                                            file_type=incomplete;
                                            // As in read_labmrmc_file, get_cases's text is saved
                                            // before the writer overwrites the field, then
                                            // appended after the reader number.
                                            FChar.CopyOverlapping(reader_found,0,80,err_msg,nerr_msg,80);
                                            message=new message_writer(err_msg,nerr_msg,365);
                                            message.text("for Rdr ",false);
                                            message.integer(num_rdr,false);
                                            message.text(" Neg cases ",false);
                                            message.text(reader_found,55,true);
                                            message.finish();
                                            return;
                                        }
                                        found_abnormal=num_abnormal_cases;
                                        case_values=new double[Math.Max(num_modalities,0)*Math.Max(found_abnormal,0)];
                                        get_cases(ref num_modalities,ref found_abnormal,case_values,ref code_error,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                                        case_values=null;
                                        if(code_error!=0)
                                        {
                                            file_type=incomplete;
                                            FChar.CopyOverlapping(reader_found,0,80,err_msg,nerr_msg,80);
                                            message=new message_writer(err_msg,nerr_msg,376);
                                            message.text("for Rdr ",false);
                                            message.integer(num_rdr,false);
                                            message.text(" Pos cases ",false);
                                            message.text(reader_found,55,true);
                                            message.finish();
                                            return;
                                        }
                                    }
                                    // Called with input_file once the scan has read the closing
                                    // line; its status goes into rewind_status.
                                    jwe_ipsf((byte)4,0,382,0,input_file,ref rewind_status);
                                }
                            }
                        }
                    }
                }
            }
        }//parse_labmrmc_file
        // Overload without a descriptor; the message field is used from its first byte.
        [ProcedureAttribute(false,false,false,true)]
        public static void parse_labmrmc_file([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int file_type,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_rdr,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_normal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_abnormal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            parse_labmrmc_file(ref file_type,ref num_rdr,ref num_modalities,ref num_normal_cases,ref num_abnormal_cases,
            err_msg,new FortranVariableDescriptor(0,0,0));
        }//parse_labmrmc_file
        // Reads case lines from unit 5 until a line whose first non-blank byte is '*'. Each line
        // must hold at least num_modalities words, each turned into a double by tonum and stored
        // at (line-1)*num_modalities + (modality-1) from ncase_data, but only for lines up to
        // num_cases; extra words on a line are ignored. ierror is 0 when the line count equals
        // num_cases, 2 with num_cases set to the count when it differs, and 1 for a blank or
        // unreadable line, a missing word or a bad number.
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_cases([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.InOut)]ref int num_cases,[ArgumentAttribute(ArgumentAttribute.Intent.Out)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,2,lower=new[]{1,1},upper=new[]{0,0},lowerKind=new[]{1,1},upperKind=new[]{3,3})]double[]case_data,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor case_data_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor err_msg_descriptor)
        {
            int ncase_data;
            int nerr_msg;
            ncase_data=case_data_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int dim1casevalues;
            int case_line;
            int read_status=0;
            int value_length;
            int trimmed_length=0;
            double value=0.0;
            byte[]case_text=new byte[80];
            byte[]word=new byte[80];
            byte[]word_temp=new byte[80];
            byte[]trimmed_word;
            message_writer message;
            dim1casevalues=num_modalities;
            ierror=0;
            FChar.CopyOverlapping(case_text,0,80,FChar.GetBytes(" "),0,1);
            case_line=0;
            while(true)
            {
                case_line+=1;
                read_record(case_text,0,429,ref read_status);
                adjust_left(case_text);
                // End of input and a blank line are both reported as an empty case line, so a
                // block has to end with a star line rather than at the end of the file.
                if(read_status==-1||IChar.Len_Trim(case_text,0,80)==0)
                {
                    ierror=1;
                    message=new message_writer(err_msg,nerr_msg,435);
                    message.text("Case value line ",false);
                    message.integer(case_line,false);
                    message.text("is empty",true);
                    message.finish();
                    return;
                }
                if(read_status>0)
                {
                    ierror=1;
                    message=new message_writer(err_msg,nerr_msg,439);
                    message.text("For case line ",false);
                    message.integer(case_line,false);
                    message.text("input can't be read or EOF",true);
                    message.finish();
                    return;
                }
                // The descriptor length of 1 limits my_scan to the first byte, which after
                // adjust_left is the first non-blank one; a '*' later on the line does not end the
                // block.
                if(my_scan(case_text,FChar.GetBytes("*"),new FortranVariableDescriptor(0,0,1),new FortranVariableDescriptor(0,0,1))!=0)
                {
                    // The star line is not a case, so the count drops back; lines "0.5 0.7", "0.2
                    // 0.9" and "*" leave case_line at 2.
                    case_line-=1;
                    break;
                }
                int modality_count=num_modalities;
                for(int modality=1;modality<=modality_count;modality++)
                {
                    // get_word removes the next word from case_text, so the modalities consume the
                    // line left to right; ierror 1 means the line ran out of words.
                    get_word(case_text,word_temp,ref ierror,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,0,80));
                    if(ierror==1)
                    {
                        message=new message_writer(err_msg,nerr_msg,453);
                        message.text("Case line ",false);
                        message.integer(case_line,false);
                        message.text(" Modality ",false);
                        message.integer(modality,false);
                        message.text(" has no input value ",true);
                        message.finish();
                        ierror=1;
                        return;
                    }
                    // tonum reads from word, while word_temp keeps the same text for the error
                    // message below.
                    for(int j=0;j<80;j++)
                    {
                        word[j]=word_temp[j];
                    }
                    value_length=IChar.Len_Trim(word_temp,0,80);
                    tonum(ref value_length,word,ref value,ref ierror,new FortranVariableDescriptor(0,0,1));
                    // Lines past num_cases are parsed but not stored, which lets
                    // parse_labmrmc_file count a block longer than its 10-case scratch array. The
                    // value is stored before ierror is checked, so a word tonum rejects still
                    // leaves tonum's rnum in its slot.
                    if(case_line<=num_cases)
                    {
                        case_data[ncase_data+(case_line-1)*dim1casevalues+(modality-1)]=value;
                    }
                    if(ierror==1)
                    {
                        message=new message_writer(err_msg,nerr_msg,466);
                        message.text("Case ",false);
                        message.integer(case_line,false);
                        message.text(" Modality ",false);
                        message.integer(modality,false);
                        message.text(" value is wrong = ",false);
                        trimmed_word=new byte[80];
                        IChar.Trim(trimmed_word,ref trimmed_length,word_temp,0,80);
                        message.text(trimmed_word,trimmed_length,true);
                        message.finish();
                        ierror=1;
                        return;
                    }
                }
            }
            // A different count is reported, not rejected: ierror 2, a message with both counts,
            // and num_cases set to the lines read; each caller decides whether that is acceptable.
            if(case_line!=num_cases)
            {
                ierror=2;
                message=new message_writer(err_msg,nerr_msg,478);
                message.text("Case_data has wrong size = ",false);
                message.integer(num_cases,false);
                message.text(" ",false);
                message.integer(case_line,true);
                message.finish();
                num_cases=case_line;
            }
        }//get_cases
        // Overload without descriptors; case_data and the message field are used from index 0.
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_cases([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.InOut)]ref int num_cases,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,2,lower=new[]{1,1},upper=new[]{0,0},lowerKind=new[]{1,1},upperKind=new[]{3,3})][ArgumentAttribute(ArgumentAttribute.Intent.Out)]double[]case_data,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            get_cases(ref num_modalities,ref num_cases,case_data,ref ierror,err_msg,
            new FortranVariableDescriptor(2,0,0),new FortranVariableDescriptor(0,0,0));
        }//get_cases
        // Reads one line of positivity flags, one word per modality, and sets positiveislarge from
        // the first byte of each word: s or S gives false, l or L gives true, so "L s" with two
        // modalities gives true, false. ierror is 1 for an absent or blank line, a missing word or
        // another first letter, and 2 for an unreadable line; flags set before a failing word stay
        // set.
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_positivity([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_modalities,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][ArgumentAttribute(ArgumentAttribute.Intent.None)]bool[]positiveislarge,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor positiveislarge_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor err_msg_descriptor)
        {
            int npositiveislarge;
            int nerr_msg;
            npositiveislarge=positiveislarge_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int read_status=0;
            byte[]line=new byte[80];
            byte[]word=new byte[80];
            message_writer message;
            ierror=0;
            read_record(line,0,514,ref read_status);
            if(read_status==-1)
            {
                ierror=1;
                set_message(err_msg,nerr_msg,"The positivity line is absent");
            }
            else if(read_status>0)
            {
                set_message(err_msg,nerr_msg,"The positivity name can't be read");
                ierror=2;
            }
            else if(IChar.Len_Trim(line,0,80)==0)
            {
                set_message(err_msg,nerr_msg," The positivity line is empty");
                ierror=1;
            }
            else{
                ierror=0;
                adjust_left(line);
                int modality_count=num_modalities;
                for(int modality=1;modality<=modality_count;modality++)
                {
                    get_word(line,word,ref ierror,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,0,80));
                    if(ierror==1)
                    {
                        message=new message_writer(err_msg,nerr_msg,544);
                        message.text("Missing positivity flag for modality ",false);
                        message.integer(modality,true);
                        message.finish();
                        ierror=1;
                        break;
                    }
                    // With a length of 1 for word, only its first byte is compared with the two
                    // letters, so "small" and "S" both select false.
                    if(my_scan(word,small,new FortranVariableDescriptor(0,0,1),new FortranVariableDescriptor(0,0,2))!=0)
                    {
                        positiveislarge[npositiveislarge+modality-1]=false;
                    }
                    else if(my_scan(word,large,new FortranVariableDescriptor(0,0,1),new FortranVariableDescriptor(0,0,2))!=0)
                    {
                        positiveislarge[npositiveislarge+modality-1]=true;
                    }
                    else{
                        message=new message_writer(err_msg,nerr_msg,552);
                        message.text("wrong key code for positivity for modality ",false);
                        message.integer(modality,true);
                        message.finish();
                        ierror=1;
                        break;
                    }
                }
            }
        }//get_positivity
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_positivity([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.None)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})]bool[]positiveislarge,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]err_msg)
        {
            get_positivity(ref num_modalities,positiveislarge,ref ierror,err_msg,new FortranVariableDescriptor(1,0,0),
            new FortranVariableDescriptor(0,0,0));
        }//get_positivity
        // Reads one line of double-quoted modality names into 80-byte slots of modality_names and
        // returns their count in num_modalities; on entry num_modalities says how many slots to
        // blank. Each pass cuts the line just after an opening quote, takes the text up to the
        // next quote as a name, then cuts past that quote, so text between names is skipped. The
        // line "CT" "MR" gives names CT and MR and a count of 2.
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_modality_names([ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]modality_names,[ArgumentAttribute(ArgumentAttribute.Intent.InOut)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]err_msg,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor modality_names_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor err_msg_descriptor)
        {
            int nmodality_names;
            int nerr_msg;
            nmodality_names=modality_names_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int read_status=0;
            int quote_pos;
            byte[]line=new byte[80];
            byte[]shifted_line=new byte[80];
            byte[]blank_text=FChar.GetBytes(" ");
            int name_count=num_modalities;
            // Blanks the slots before the read, so slots beyond the names found stay blank.
            for(int i=0;i<name_count;i++)
            {
                FChar.CopyOverlapping(modality_names,nmodality_names+i*80,80,blank_text,0,1);
            }
            read_record(line,0,589,ref read_status);
            adjust_left(line);
            // End of input gives -2 and a failed read -1; in both cases num_modalities keeps its
            // input value.
            if(read_status==-1)
            {
                ierror=-2;
                set_message(err_msg,nerr_msg,"The modality name line is absent");
            }
            else if(read_status>0)
            {
                set_message(err_msg,nerr_msg,"The modality name can't be read");
                ierror=-1;
            }
            else{
                if(IChar.Len_Trim(line,0,80)==0)
                {
                    set_message(err_msg,nerr_msg," The modality name line is empty");
                    ierror=1;
                }
                else{
                    ierror=0;
                }
                // The count restarts at 0 and rises once per opening quote, so a blank line
                // (ierror already 1) ends with a count of 0 and the format message replaces the
                // empty-line one.
                num_modalities=0;
                while(true)
                {
                    FChar.CopyOverlapping(shifted_line,0,80,iblank,0,1);
                    // Index returns the 1-based position of the first quote, or 0 when none is
                    // left, which ends the loop normally.
                    quote_pos=IChar.Index(line,0,80,FChar.GetBytes("\""),0,1,false);
                    if(quote_pos==0)
                    {
                        break;
                    }
                    num_modalities=1+num_modalities;
                    // A quote at 1-based position p is followed by 0-based offset p, so this moves
                    // everything after the quote to the front of line.
                    FChar.CopyOverlapping(shifted_line,0,80,line,quote_pos,Math.Max(80-quote_pos,0));
                    FChar.CopyOverlapping(line,0,80,shifted_line,0,80);
                    FChar.CopyOverlapping(shifted_line,0,80,iblank,0,1);
                    quote_pos=IChar.Index(line,0,80,FChar.GetBytes("\""),0,1,false);
                    // A missing closing quote or a name of only blanks, such as "" or "  ", stops
                    // the parse with ierror 1; the count already includes this name.
                    if(quote_pos==0||IChar.Len_Trim(line,0,Math.Max(quote_pos-1,0))==0)
                    {
                        ierror=1;
                        set_message(err_msg,nerr_msg,"Modality names format incompatible with labmrmc format");
                        break;
                    }
                    // Stores the bytes before the closing quote into slot num_modalities; blanks
                    // inside the quotes at the start of a name are kept.
                    FChar.CopyOverlapping(modality_names,nmodality_names+80*(num_modalities-1),80,line,0,Math.Max(quote_pos-1,0));
                    FChar.CopyOverlapping(shifted_line,0,80,line,quote_pos,Math.Max(80-quote_pos,0));
                    FChar.CopyOverlapping(line,0,80,shifted_line,0,80);
                }
                if(num_modalities==0)
                {
                    ierror=1;
                    set_message(err_msg,nerr_msg,"Modality names format incompatible with labmrmc format");
                }
            }
        }//get_modality_names
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_modality_names([ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{3})][OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]modality_names,[ArgumentAttribute(ArgumentAttribute.Intent.InOut)]ref int num_modalities,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            get_modality_names(modality_names,ref num_modalities,ref ierror,err_msg,new FortranVariableDescriptor(1,0,0),new FortranVariableDescriptor(0,0,0));
        }//get_modality_names
        // Reads one line as a reader name, copying it from the first byte that is neither blank
        // nor tab through the last non-blank byte into reader_name at its offset; a tab, "Rdr A"
        // and trailing blanks give "Rdr A". ierror is 0 for a name, 1 for an absent or blank line,
        // and 2 both when the name starts with '#' and when the line cannot be read.
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_reader([OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]reader_name,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor reader_name_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor err_msg_descriptor)
        {
            int nreader_name;
            int nerr_msg;
            nreader_name=reader_name_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int read_status=0;
            int first_char;
            int last_char;
            byte[]line=new byte[80];
            byte[]blank_and_tab=new byte[2];
            FChar.CopyOverlapping(blank_and_tab,0,1,FChar.GetBytes(" "),0,1);
            FChar.CopyOverlapping(blank_and_tab,1,1,FChar.GetBytes("\t"),0,1);
            read_record(line,0,675,ref read_status);
            if(read_status==-1)
            {
                ierror=1;
                set_message(err_msg,nerr_msg,"The reader name line is absent");
            }
            else if(read_status>0)
            {
                // Unreadable line: the message is this 30-byte text followed by the first 50 bytes
                // of whatever was read into line.
                FChar.CopyOverlapping(err_msg,nerr_msg,30,FChar.GetBytes("The reader name can't be read "),0,30);
                FChar.CopyOverlapping(err_msg,nerr_msg+30,50,line,0,80);
                ierror=2;
            }
            else{
                // first_char is 1-based and 0 when the line holds only blanks and tabs; last_char
                // ignores trailing blanks only.
                first_char=my_verify(line,blank_and_tab,new FortranVariableDescriptor(0,0,80),new FortranVariableDescriptor(0,0,2));
                last_char=IChar.Len_Trim(line,0,80);
                if(first_char==0)
                {
                    set_message(err_msg,nerr_msg," The reader name is empty");
                    ierror=1;
                }
                else{
                    FChar.CopyOverlapping(reader_name,nreader_name,80,line,first_char-1,Math.Max(1+last_char-first_char,0));
                    // Only the first byte of the copied name is tested, so '#' marks the end only
                    // as the first non-blank character, and the marker line is still left in
                    // reader_name.
                    if(my_scan(reader_name,FChar.GetBytes("#"),new FortranVariableDescriptor(0,nreader_name,1),new FortranVariableDescriptor(0,0,1))!=0)
                    {
                        set_message(err_msg,nerr_msg," End of input file");
                        ierror=2;
                    }
                    else{
                        ierror=0;
                    }
                }
            }
        }//get_reader
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_reader([OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]reader_name,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            get_reader(reader_name,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,0,0));
        }//get_reader
        // Reads the first line into dataset_title at its offset and grades it: -2 at end of input,
        // -1 for a failed read, 1 for a blank line, 0 otherwise. The negative codes are the values
        // parse_labmrmc_file stores as empty and unreadable. On a failed read the message is a
        // 42-byte text followed by the first 38 bytes of what was read.
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_title([OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]dataset_title,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor dataset_title_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor err_msg_descriptor)
        {
            int ndataset_title;
            int nerr_msg;
            ndataset_title=dataset_title_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int read_status=0;
            read_record(dataset_title,ndataset_title,738,ref read_status);
            if(read_status==-1)
            {
                ierror=-2;
                set_message(err_msg,nerr_msg,"The input file seems to be empty: check file name");
            }
            else if(read_status>0)
            {
                FChar.CopyOverlapping(err_msg,nerr_msg,42,FChar.GetBytes("The title of the input file can't be read "),0,42);
                FChar.CopyOverlapping(err_msg,nerr_msg+42,38,dataset_title,ndataset_title,80);
                ierror=-1;
            }
            else if(IChar.Len_Trim(dataset_title,ndataset_title,80)==0)
            {
                set_message(err_msg,nerr_msg," The title line is empty: check file format");
                ierror=1;
            }
            else{
                ierror=0;
            }
        }//get_title
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_title([OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]dataset_title,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            get_title(dataset_title,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,0,0));
        }//get_title
        // Removes the first word from the 80-byte input_line and returns it in word, with blanks
        // and tabs as separators. first_char is the word's first byte and last_char its last,
        // found by scanning for a separator from first_char on; the line from that separator on
        // moves to the front and the tail is blanked. "12 34" gives first_char 1, a separator at
        // position 3 of the scanned part, last_char 1 - 2 + 3 = 2, word "12", and a line reading "
        // 34".
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_word([OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.InOut)]byte[]input_line,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]word,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor input_line_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor word_descriptor)
        {
            int ninput_line;
            int nword;
            ninput_line=input_line_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nword=word_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int first_char;
            int last_char;
            int shift;
            byte[]blank_and_tab=new byte[2];
            byte[]rest_of_line;
            FChar.CopyOverlapping(blank_and_tab,0,1,FChar.GetBytes(" "),0,1);
            FChar.CopyOverlapping(blank_and_tab,1,1,FChar.GetBytes("\t"),0,1);
            // ierror is only ever set to 1 here, so callers clear it before their loops, as
            // get_cases and get_positivity do.
            if(IChar.Len_Trim(input_line,ninput_line,80)==0)
            {
                ierror=1;
            }
            else{
                first_char=my_verify(input_line,blank_and_tab,new FortranVariableDescriptor(0,ninput_line,80),new FortranVariableDescriptor(0,0,2));
                last_char=first_char-2+my_scan(input_line,blank_and_tab,new FortranVariableDescriptor(0,first_char-1+ninput_line,Math.Max(81-first_char,0)),new FortranVariableDescriptor(0,0,2));
                // With no separator after the word my_scan returns 0, last_char falls below
                // first_char, and the word is taken to run to byte 80.
                if(last_char<first_char)
                {
                    last_char=80;
                }
                FChar.CopyOverlapping(word,nword,80,input_line,first_char-1+ninput_line,Math.Max(1+last_char-first_char,0));
                rest_of_line=new byte[80];
                // rest_of_line starts at the separator, so the returned line begins with a blank
                // or tab that the next call skips.
                FChar.CopyOverlapping(rest_of_line,0,80,input_line,last_char+ninput_line,Math.Max(80-last_char,0));
                FChar.CopyOverlapping(input_line,ninput_line,80,rest_of_line,0,80);
                shift=80-last_char;
                // Blanks the last last_char bytes, the positions the shift left uncovered.
                FChar.CopyOverlapping(input_line,ninput_line+shift,Math.Max(80-shift,0),FChar.GetBytes(" "),0,1);
            }
        }//get_word
        [ProcedureAttribute(false,false,false,true)]
        internal static void get_word([OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.InOut)]byte[]input_line,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]word,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror)
        {
            get_word(input_line,word,ref ierror,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,0,0));
        }//get_word
        // Returns the 1-based position of the first byte of the_string, within the descriptor's
        // length, that equals any byte of src_chars, or 0 if none does; "ab c" against blank and
        // tab gives 3. Start offsets and lengths come from the descriptors, so callers can search
        // part of a buffer, and a length of 1 tests just one byte.
        [ProcedureAttribute(false,false,false,true)]
        internal static int my_scan([ArgumentAttribute(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character,-1)]byte[]the_string,[OriginalType(OriginalTypeAttribute.FortranType.Character,-1)][ArgumentAttribute(ArgumentAttribute.Intent.In)]byte[]src_chars,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor the_string_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor src_chars_descriptor)
        {
            int nthe_string;
            int nsrc_chars;
            int num_letters;
            int num_chars;
            int match_pos;
            nthe_string=the_string_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nsrc_chars=src_chars_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            num_letters=the_string_descriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength,1);
            num_chars=src_chars_descriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength,1);
            match_pos=0;
            for(int i=1;i<=num_letters;i++)
            {
                for(int j=1;j<=num_chars;j++)
                {
                    if(FChar.Compare(the_string,i-1+nthe_string,1,src_chars,j-1+nsrc_chars,1)==0)
                    {
                        match_pos=i;
                        return match_pos;
                    }
                }
            }
            return match_pos;
        }//my_scan
        // Uses each whole array as its string.
        [ProcedureAttribute(false,false,false,true)]
        internal static int my_scan([ArgumentAttribute(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character,0)]byte[]the_string,[ArgumentAttribute(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character,0)]byte[]src_chars)
        {
            return my_scan(the_string,src_chars,new FortranVariableDescriptor(0,0,the_string.Length),new FortranVariableDescriptor(0,0,src_chars.Length));
        }//my_scan
        // Returns the 1-based position of the first byte of the_string that matches none of
        // src_chars, or 0 when every byte matches; a blank, a tab, then "x" against blank and tab
        // gives 3. j reaches num_chars + 1 only when the inner loop ran without a match, which
        // with an empty src_chars holds for the first byte, giving 1 for a non-empty string.
        [ProcedureAttribute(false,false,false,true)]
        internal static int my_verify([OriginalType(OriginalTypeAttribute.FortranType.Character,-1)][ArgumentAttribute(ArgumentAttribute.Intent.In)]byte[]the_string,[OriginalType(OriginalTypeAttribute.FortranType.Character,-1)][ArgumentAttribute(ArgumentAttribute.Intent.In)]byte[]src_chars,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor the_string_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor src_chars_descriptor)
        {
            int nthe_string;
            int nsrc_chars;
            int num_letters;
            int num_chars;
            int match_pos;
            int j;
            nthe_string=the_string_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nsrc_chars=src_chars_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            num_letters=the_string_descriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength,1);
            num_chars=src_chars_descriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength,1);
            match_pos=0;
            for(int i=1;i<=num_letters;i++)
            {
                for(j=1;j<=num_chars;j++)
                {
                    if(FChar.Compare(the_string,i-1+nthe_string,1,src_chars,j-1+nsrc_chars,1)==0)
                    {
                        break;
                    }
                }
                if(j==num_chars+1)
                {
                    match_pos=i;
                    break;
                }
            }
            return match_pos;
        }//my_verify
        [ProcedureAttribute(false,false,false,true)]
        internal static int my_verify([OriginalType(OriginalTypeAttribute.FortranType.Character,0)][ArgumentAttribute(ArgumentAttribute.Intent.In)]byte[]the_string,[ArgumentAttribute(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character,0)]byte[]src_chars)
        {
            return my_verify(the_string,src_chars,new FortranVariableDescriptor(0,0,the_string.Length),new FortranVariableDescriptor(0,0,src_chars.Length));
        }//my_verify
        // Reads the single-list layout: a title and positivity line through read_header, then the
        // negative and the positive values through readin, each list ending at a word starting
        // with '*'. input_data has two rows, so case i's negative value sits at ninput_data +
        // 2(i-1) and its positive value one further; each list is copied out with stride 2 into
        // ncase entries, filled, and copied back. ierror stays 2 for end of input and becomes 1
        // for other readin failures, with "Negative cases, " or "Positive cases, " put before the
        // message.
        [ProcedureAttribute(false,false,false,true)]
        public static void get_labroc_list_data([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_normal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_abnormal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref bool positiveislarge,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]dataset_title,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,2,lower=new[]{0,1},upper=new[]{1,20000},lowerKind=new[]{1,1},upperKind=new[]{1,1})][ArgumentAttribute(ArgumentAttribute.Intent.None)]double[]input_data,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]err_msg,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor dataset_title_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor input_data_descriptor,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor err_msg_descriptor)
        {
            int ndataset_title;
            int ninput_data;
            int nerr_msg;
            ndataset_title=dataset_title_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            ninput_data=input_data_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            double[]normal_values;
            double[]abnormal_values;
            read_header(ref positiveislarge,dataset_title,ref ierror,err_msg,new FortranVariableDescriptor(0,ndataset_title,80),new FortranVariableDescriptor(0,nerr_msg,80));
            // A header failure (1 or 2) is returned unchanged and no values are read.
            if(ierror>0)
            {
            }
            else{
                normal_values=new double[array_dimensions.array_dimensions.ncase];
                for(int i=0;i<array_dimensions.array_dimensions.ncase;i++)
                {
                    normal_values[i]=input_data[ninput_data+i*2];
                }
                readin(ref num_normal_cases,normal_values,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                for(int i=0;i<array_dimensions.array_dimensions.ncase;i++)
                {
                    input_data[ninput_data+i*2]=normal_values[i];
                }
                if(ierror>0)
                {
                    prefix_message(err_msg,nerr_msg,"Negative cases, ");
                    if(ierror!=2)
                    {
                        ierror=1;
                    }
                }
                else{
                    abnormal_values=new double[array_dimensions.array_dimensions.ncase];
                    for(int i=0;i<array_dimensions.array_dimensions.ncase;i++)
                    {
                        abnormal_values[i]=input_data[ninput_data+1+i*2];
                    }
                    readin(ref num_abnormal_cases,abnormal_values,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,nerr_msg,80));
                    for(int i=0;i<array_dimensions.array_dimensions.ncase;i++)
                    {
                        input_data[ninput_data+1+i*2]=abnormal_values[i];
                    }
                    if(ierror>0)
                    {
                        prefix_message(err_msg,nerr_msg,"Positive cases, ");
                        if(ierror!=2)
                        {
                            ierror=1;
                        }
                    }
                }
            }
        }//get_labroc_list_data
        // Overload without descriptors: title and message from byte 0, input_data from its first
        // element.
        [ProcedureAttribute(false,false,false,true)]
        public static void get_labroc_list_data([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_normal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int num_abnormal_cases,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref bool positiveislarge,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]dataset_title,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,2,lower=new[]{0,1},upper=new[]{1,20000},lowerKind=new[]{1,1},upperKind=new[]{1,1})][ArgumentAttribute(ArgumentAttribute.Intent.None)]double[]input_data,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]err_msg)
        {
            get_labroc_list_data(ref num_normal_cases,ref num_abnormal_cases,ref positiveislarge,dataset_title,
            input_data,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(2,0,0),
            new FortranVariableDescriptor(0,0,0));
        }//get_labroc_list_data
        // Reads the title into dataset_title, putting a fixed text there if it is blank, then the
        // next line into the static line, whose first word getwrd takes into lstring for the
        // positivity letter. ierror 2 means the file ended at once or after the title, or the
        // second line held no word; 1 means a line could not be read or the word starts with
        // another letter.
        [ProcedureAttribute(false,false,false,true)]
        internal static void read_header([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref bool positiveislarge,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]dataset_title,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [ArgumentAttribute(ArgumentAttribute.Intent.Out)][OriginalType(OriginalTypeAttribute.FortranType.Other)]FortranVariableDescriptor dataset_title_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor err_msg_descriptor)
        {
            int ndataset_title;
            int nerr_msg;
            ndataset_title=dataset_title_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int read_status=0;
            ierror=0;
            for(int i=0;i<80;i++)
            {
                line[i]=iblank[0];
            }
            read_record(dataset_title,ndataset_title,1022,ref read_status);
            if(read_status==-1)
            {
                ierror=2;
                set_message(err_msg,nerr_msg,"The input file seems to be empty");
            }
            else if(read_status>0)
            {
                // Unreadable title: a 35-byte text followed by the first 45 bytes of what was
                // read.
                FChar.CopyOverlapping(err_msg,nerr_msg,35,FChar.GetBytes("The title of the run can't be read "),0,35);
                FChar.CopyOverlapping(err_msg,nerr_msg+35,45,dataset_title,ndataset_title,80);
                ierror=1;
            }
            else{
                if(IChar.Len_Trim(dataset_title,ndataset_title,80)==0)
                {
                    byte[]no_title=FChar.GetBytes(" THIS DATASET DID NOT HAVE A TITLE");
                    FChar.CopyOverlapping(dataset_title,ndataset_title,80,no_title,0,no_title.Length);
                }
                read_line_characters(1040,ref read_status);
                if(read_status==-1)
                {
                    ierror=2;
                    set_message(err_msg,nerr_msg,"The input file seems to be contain only the title of the dataset");
                }
                else if(read_status>0)
                {
                    set_message(err_msg,nerr_msg,"Only the title can be read for this dataset");
                    ierror=1;
                }
                else{
                    // getwrd's no-more-words flag lands directly in ierror: 1 for a blank second
                    // line, which is then turned into 2 with its message.
                    getwrd(ref ierror);
                    if(ierror>0)
                    {
                        set_message(err_msg,nerr_msg,"the line telling where is positive was empty, cannot proceed");
                        ierror=2;
                    }
                    else if(my_scan(lstring,small,new FortranVariableDescriptor(0,0,1),new FortranVariableDescriptor(0,0,2))!=0)
                    {
                        // Reached when the first byte of lstring is s or S; the length-1
                        // descriptor limits the test to that byte, so "small" and "S" both land
                        // here.
                        positiveislarge=false;
                    }
                    else if(my_scan(lstring,large,new FortranVariableDescriptor(0,0,1),new FortranVariableDescriptor(0,0,2))!=0)
                    {
                        positiveislarge=true;
                    }
                    else{
                        set_message(err_msg,nerr_msg,"wrong key code for location of higher probability of positive test results");
                        ierror=1;
                    }
                }
            }
        }//read_header
        [ProcedureAttribute(false,false,false,true)]
        internal static void read_header([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref bool positiveislarge,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]dataset_title,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[OriginalType(OriginalTypeAttribute.FortranType.Character,80)][ArgumentAttribute(ArgumentAttribute.Intent.None)]byte[]err_msg)
        {
            read_header(ref positiveislarge,dataset_title,ref ierror,err_msg,new FortranVariableDescriptor(0,0,0),new FortranVariableDescriptor(0,0,0));
        }//read_header
        [ProcedureAttribute(false,false,false,true)]
        internal static void readin([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int number_of_cases,[ArrayAttribute(ArrayAttribute.ArrayShape.Assumedsize,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{2})][ArgumentAttribute(ArgumentAttribute.Intent.None)]double[]test_result_values,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor test_result_values_descriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor err_msg_descriptor)
        {
            int ntest_result_values;
            int nerr_msg;
            ntest_result_values=test_result_values_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            nerr_msg=err_msg_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int read_status=0;
            int no_more_words=0;
            int line_number;
            double numeric=0.0;
            byte[]adjusted;
            message_writer message;
            number_of_cases=0;
            line_number=0;
            while(true)
            {
                line_number+=1;
                read_line_characters(1118,ref read_status);
                // line_number is 1 here only when the input ended before any line was read, which
                // is reported as zero cases; later it is reported as truncation at that line.
                if(read_status==-1)
                {
                    ierror=2;
                    if(line_number==1)
                    {
                        message=new message_writer(err_msg,nerr_msg,1122);
                        message.text("Input file contains zero cases  ",true);
                        message.finish();
                    }
                    else{
                        message=new message_writer(err_msg,nerr_msg,1124);
                        message.text("Input file is truncated at line ",false);
                        message.integer(line_number,true);
                        message.finish();
                    }
                    break;
                }
                if(read_status>0)
                {
                    message=new message_writer(err_msg,nerr_msg,1128);
                    message.text("input line ",false);
                    message.integer(line_number,false);
                    message.text("can't be read ",true);
                    message.finish();
                    ierror=1;
                    break;
                }
                while(true)
                {
                    // no_more_words is 1 once line has no word left, which sends the outer loop to
                    // read the next line.
                    getwrd(ref no_more_words);
                    if(no_more_words>0)
                    {
                        break;
                    }
                    // Only the first byte is compared, so any word starting with '*' ends the list
                    // and the rest of that line is not looked at.
                    if(FChar.Compare(lstring,0,1,istar,0,1)==0)
                    {
                        ierror=0;
                        return;
                    }
                    tonum(ref length,lstring,ref numeric,ref ierror,new FortranVariableDescriptor(0,0,1));
                    if(ierror>0)
                    {
                        ierror=3;
                        // The message is the line number followed by the bad word's bytes,
                        // left-adjusted and then prefixed, so only 59 bytes of number and word
                        // remain after the 21-byte "wrong format at line ".
                        message=new message_writer(err_msg,nerr_msg,1148);
                        message.integer(line_number,false);
                        int word_length=length;
                        for(int i=1;i<=word_length;i++)
                        {
                            message.character(lstring,i-1);
                        }
                        message.finish_list();
                        adjusted=IChar.Adjustl(err_msg,nerr_msg,80);
                        FChar.CopyOverlapping(err_msg,nerr_msg,80,adjusted,0,80);
                        prefix_message(err_msg,nerr_msg,"wrong format at line ");
                        return;
                    }
                    // Values are stored only after a successful conversion, one slot per word in
                    // input order.
                    number_of_cases=1+number_of_cases;
                    test_result_values[ntest_result_values+number_of_cases-1]=numeric;
                }
            }
        }//readin
        [ProcedureAttribute(false,false,false,true)]
        internal static void readin([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int number_of_cases,[ArrayAttribute(ArrayAttribute.ArrayShape.Assumedsize,1,lower=new[]{1},upper=new[]{0},lowerKind=new[]{1},upperKind=new[]{2})][ArgumentAttribute(ArgumentAttribute.Intent.None)]double[]test_result_values,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierror,[ArgumentAttribute(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character,80)]byte[]err_msg)
        {
            readin(ref number_of_cases,test_result_values,ref ierror,err_msg,new FortranVariableDescriptor(1,0,0),
            new FortranVariableDescriptor(0,0,0));
        }//readin
        // Takes the next word from the static line: skips leading blanks, copies the following
        // non-blank bytes into lstring with their count in length, and shifts the rest of line
        // left. Only the space in iblank separates words, so a tab is part of a word. nomore is 1,
        // with length 0 and lstring blank, when line holds only blanks; "  12 34" gives "12",
        // length 2, and leaves " 34" at the front of line.
        [ProcedureAttribute(false,false,false,true)]
        internal static void getwrd([ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int nomore)
        {
            int position;
            int k;
            nomore=0;
            length=0;
            for(int i=0;i<80;i++)
            {
                lstring[i]=iblank[0];
            }
            position=1;
            while(true)
            {
                if(position>80)
                {
                    nomore=1;
                    return;
                }
                if(FChar.Compare(line,position-1,1,iblank,0,1)!=0)
                {
                    break;
                }
                position+=1;
            }
            k=1;
            while(true)
            {
                lstring[k-1]=line[position-1];
                length=k;
                position+=1;
                // A word that reaches byte 80 uses up the line, so line is blanked and the next
                // call reports no more words.
                if(position>80)
                {
                    for(int i=0;i<80;i++)
                    {
                        line[i]=iblank[0];
                    }
                    return;
                }
                if(FChar.Compare(line,position-1,1,iblank,0,1)==0)
                {
                    break;
                }
                k+=1;
            }
            // position is the 1-based index of the blank after the word; bytes position to 80 move
            // to 1 onward and the last position-1 bytes are blanked. With position 5, bytes 5 to
            // 80 move to 1 to 76 and 77 to 80 become blanks.
            for(int i=position;i<=80;i++)
            {
                line[i-position]=line[i-1];
            }
            for(int i=82-position;i<=80;i++)
            {
                line[i-1]=iblank[0];
            }
        }//getwrd
        // Converts the first len bytes of linput to a double in rnum, which starts at 0.0, and
        // sets ierr to 1 when the read of the prepared text returns a nonzero status. The word is
        // written into an 80-byte buffer and left-adjusted; a comma becomes the decimal point when
        // there is no '.', a '.' is appended when there is neither point nor exponent letter (e,
        // E, d, D), and one is inserted before the exponent when only that is present. So "12"
        // becomes "12.", "0,75" becomes "0.75", and "3e5" becomes "3.e5".
        [ProcedureAttribute(false,false,false,true)]
        internal static void tonum([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int len,[ArgumentAttribute(ArgumentAttribute.Intent.In)][ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{80},lowerKind=new[]{1},upperKind=new[]{1})][OriginalType(OriginalTypeAttribute.FortranType.Character,1)]byte[]linput,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref double rnum,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierr,
        [OriginalType(OriginalTypeAttribute.FortranType.Other)][ArgumentAttribute(ArgumentAttribute.Intent.Out)]FortranVariableDescriptor linput_descriptor)
        {
            int nlinput;
            nlinput=linput_descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1);
            int exponent_pos;
            int point_pos;
            byte[]word=new byte[80];
            byte[]word_temp=new byte[80];
            byte[]adjusted;
            message_writer writer;
            rnum=0.0;
            FChar.CopyOverlapping(word,0,80,FChar.GetBytes(" "),0,1);
            // word was blanked just before; the writer fills it with linput's bytes one character
            // item at a time.
            writer=new message_writer(word,0,1257);
            int input_length=len;
            for(int i=1;i<=input_length;i++)
            {
                writer.character(linput,i-1+nlinput);
            }
            writer.finish_list();
            adjusted=IChar.Adjustl(word,0,80);
            FChar.CopyOverlapping(word,0,80,adjusted,0,80);
            // The letters are tried in the order e, E, d, D, and the first kind found gives the
            // position used below.
            exponent_pos=IChar.Index(word,0,80,FChar.GetBytes("e"),0,1,false);
            if(exponent_pos==0)
            {
                exponent_pos=IChar.Index(word,0,80,FChar.GetBytes("E"),0,1,false);
            }
            if(exponent_pos==0)
            {
                exponent_pos=IChar.Index(word,0,80,FChar.GetBytes("d"),0,1,false);
            }
            if(exponent_pos==0)
            {
                exponent_pos=IChar.Index(word,0,80,FChar.GetBytes("D"),0,1,false);
            }
            point_pos=IChar.Index(word,0,80,FChar.GetBytes("."),0,1,false);
            if(point_pos==0)
            {
                // With a comma and no '.', the text before it, a '.', and the text after it are
                // rebuilt into word; point_pos keeps the comma's position, so no second point is
                // added below and "1,5e3" becomes "1.5e3".
                point_pos=IChar.Index(word,0,80,FChar.GetBytes(","),0,1,false);
                if(point_pos>0)
                {
                    int head_length=Math.Min(Math.Max(point_pos-1,0),80);
                    int room=80-head_length;
                    int dot_length=Math.Min(room,1);
                    byte[]rebuilt=new byte[80];
                    FChar.CopyOverlapping(rebuilt,0,head_length,word,0,head_length);
                    FChar.CopyOverlapping(rebuilt,head_length,dot_length,FChar.GetBytes("."),0,dot_length);
                    FChar.CopyOverlapping(rebuilt,head_length+dot_length,room-dot_length,word,point_pos,Math.Max(80-point_pos,0));
                    FChar.CopyOverlapping(word,0,80,rebuilt,0,80);
                }
            }
            if(point_pos==0&&exponent_pos==0)
            {
                // Appends '.' at 0-based offset len, just past the word when the adjusted word
                // starts at byte 1.
                FChar.CopyOverlapping(word,len,Math.Max(80-len,0),FChar.GetBytes("."),0,1);
            }
            else if(point_pos==0)
            {
                // Saves the exponent letter and what follows into word_temp, writes '.' where the
                // letter was, and puts the saved bytes back one place later; for "3e5" with len 3
                // the exponent is at 2, so word becomes "3.e5".
                FChar.CopyOverlapping(word_temp,0,80,word,exponent_pos-1,Math.Max(len-exponent_pos+2,0));
                FChar.CopyOverlapping(word,exponent_pos-1,1,FChar.GetBytes("."),0,1);
                FChar.CopyOverlapping(word,exponent_pos,Math.Max(len-exponent_pos+2,0),word_temp,0,80);
            }
            long record_state=0,position_state=0;
            byte[]no_buffer=null;
            // Reads a double from the prepared word through jwe_iinf; any nonzero status is turned
            // into 1 below.
            jwe_iinf((byte)32,(byte)0,(byte)2,(object)word,(byte)1,no_buffer,0,1284,32768,ref ierr,0L,ref record_state,no_buffer,ref position_state,0L,0L,80,0L,0);
            jwe_iinf((byte)96,(byte)10,false,ref rnum,0L,0L,8,ref ierr,ref record_state,ref position_state);
            jwe_iinf((byte)0,ref ierr,ref record_state,ref position_state);
            if(ierr!=0)
            {
                ierr=1;
            }
        }//tonum
        // Overload without a descriptor; linput is read from its first byte.
        [ProcedureAttribute(false,false,false,true)]
        internal static void tonum([ArgumentAttribute(ArgumentAttribute.Intent.In)]ref int len,[ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape,1,lower=new[]{1},upper=new[]{80},lowerKind=new[]{1},upperKind=new[]{1})][ArgumentAttribute(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character,1)]byte[]linput,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref double rnum,[ArgumentAttribute(ArgumentAttribute.Intent.None)]ref int ierr)
        {
            tonum(ref len,linput,ref rnum,ref ierr,new FortranVariableDescriptor(1,0,0));
        }//tonum
    }//read_list_input
}//read_list_input
