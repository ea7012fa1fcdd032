/*
 * Provides line-oriented formatted output through the Fortran runtime. connect_files opens it.out
 * on unit 16 and MLE_fit.out on unit 19, and it is the only code here that opens units. Each
 * print_* routine sends one message to a fixed unit through write_line. Fatal errors and warnings
 * both go to unit 6. write_line makes three runtime calls in a fixed order (begin, transfer, end),
 * and state, cursor and result carry from each call into the next.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
namespace io{
    sealed class io{
        public
        const int line_length=80;
        public
        static readonly byte[] line_format=new byte[6];
        static io(){
            // The six-byte format text "(80a) " fills line_format exactly and repeats the A edit
            // descriptor 80 times, matching line_length.
            Pelvitia.Fortran.Character.CopyOverlapping(line_format, 0, 6, Pelvitia.Fortran.Character.GetBytes("(80a) "), 0, 6);
        }
        public
        const int log_file=16;
        internal
        const int err_file=6;
        internal
        const int war_file=6;
        internal
        const int res_file=19;
        public
        static void connect_files(){
            open_formatted("it.out",log_file,43);
            open_formatted("MLE_fit.out",res_file,44);
        }
        static void open_formatted(string fname,int unit,int line){
            byte[] name=Pelvitia.Fortran.Character.GetBytes(fname);
            byte[] form=Pelvitia.Fortran.Character.GetBytes("formatted");
            byte[] none=null;
            int status=0;
            long value1=0,value2=0,value3=0,value4=0,value5=0,value6=0;
            bool flag1=false,flag2=false,flag3=false;
            // Only the unit, the file name and the "formatted" text are supplied; every other
            // array argument is null and every ref argument starts at zero or false.
            OpenClose.jwe_iocf((byte)0,0,line,0,unit,ref status,none,none,ref value1,none,name,none,form,none,none,none,none,ref value2,none,none,ref flag1,ref value3,ref flag2,none,none,ref flag3,ref value4,none,none,ref value5,none,none,none,ref value6,none,(byte)104);
        }
        public
        static void print_fatal_error_line(byte[] err_msg,FortranVariableDescriptor err_msg_info){
            write_line(err_file,55,err_msg,err_msg_info);
        }
        public
        static void print_fatal_error_line(byte[] err_msg){
            // Overloads without a descriptor pass one built from three zeros, which write_line
            // then queries for the text's start subscript.
            print_fatal_error_line(err_msg,new FortranVariableDescriptor(0,0,0));
        }
        public
        static void print_warning_line(byte[] err_msg,FortranVariableDescriptor err_msg_info){
            write_line(war_file,67,err_msg,err_msg_info);
        }
        public
        static void print_warning_line(byte[] err_msg){
            print_warning_line(err_msg,new FortranVariableDescriptor(0,0,0));
        }
        public
        static void print_log_line(byte[] msg,FortranVariableDescriptor msg_info){
            write_line(log_file,80,msg,msg_info);
        }
        public
        static void print_log_line(byte[] msg){
            print_log_line(msg,new FortranVariableDescriptor(0,0,0));
        }
        public
        static void print_res_line(byte[] msg,FortranVariableDescriptor msg_info){
            write_line(res_file,92,msg,msg_info);
        }
        public
        static void print_res_line(byte[] msg){
            print_res_line(msg,new FortranVariableDescriptor(0,0,0));
        }
        static void write_line(int unit,int line,byte[] text,FortranVariableDescriptor text_info){
            byte[] none=null;
            long unused=0,cursor=0,result=0;
            int state=0;
            object target=unit;
            // Begins the write statement on the boxed unit number using line_format.
            FormattedSequential.jwe_isfm((byte)32,(byte)1,(byte)0,target,(byte)2,line_format,0,line,0,ref state,unused,ref cursor,none,ref result,0L,0L,0,0L,6);
            // The text starts at the descriptor's offset and is written as a line_length field.
            FormattedSequential.jwe_isfm((byte)96,(byte)17,false,text,(long)text_info.GetInfo(FortranVariableDescriptor.Request.StartSubscript,1),0L,line_length,ref state,ref cursor,ref result);
            // Ends the statement begun above, using the state and cursor left by the transfer
            // call.
            FormattedSequential.jwe_isfm((byte)0,ref state,ref cursor,ref result);
        }
    }
}
