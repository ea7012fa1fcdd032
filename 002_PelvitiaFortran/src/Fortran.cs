/*
 * Provides complex and logical value types plus byte-level character helpers for exchanging data
 * with native routines. Character compares and copies fixed-length byte ranges, padding with
 * spaces. Each marshaler's MarshalManagedToNative copies an array into newly allocated COM task
 * memory and records the pointer in a static table. CleanUpNativeData, called later with that
 * pointer, copies the native data back into the same managed array, drops the record and frees the
 * memory. UnexpectedMethods fills the remaining ICustomMarshaler members with methods that throw.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Pelvitia.Fortran {
		
	public struct Complex {
		public float RealPart;
		public float ImaginaryPart;	
		
		public Complex(float realvalue, float imaginaryvalue) {
			RealPart = realvalue ; ImaginaryPart = imaginaryvalue ;
		}
		/// <summary>
		/// Both parts use the current culture, so Complex(1.5f, -2f) prints as (1.5,-2) where the
		/// decimal separator is a period.
		/// </summary>
		public override string ToString()
		{
			return ("(" + RealPart + "," + ImaginaryPart + ")");
		}
		public string ToString(IFormatProvider provider)
		{
			return ("(" + RealPart.ToString(provider) + "," + ImaginaryPart.ToString(provider) + ")");
		}
		public string ToString(string format)
		{
			return ("(" + RealPart.ToString(format) + "," + ImaginaryPart.ToString(format) + ")");
		}
		public string ToString(string format,IFormatProvider provider)
		{
			return ("(" + RealPart.ToString(format,provider) + "," + ImaginaryPart.ToString(format,provider) + ")");
		}
	}

    public struct DoubleComplex {
		public double RealPart;
		public double ImaginaryPart;	
		
		public DoubleComplex(double realvalue, double imaginaryvalue) {
			RealPart = realvalue ; ImaginaryPart = imaginaryvalue ;
		}
		public override string ToString()
		{
			return ("(" + RealPart + "," + ImaginaryPart + ")");
		}
		public string ToString(IFormatProvider provider)
		{
			return ("(" + RealPart.ToString(provider) + "," + ImaginaryPart.ToString(provider) + ")");
		}
		public string ToString(string format)
		{
			return ("(" + RealPart.ToString(format) + "," + ImaginaryPart.ToString(format) + ")");
		}
		public string ToString(string format,IFormatProvider provider)
		{
			return ("(" + RealPart.ToString(format,provider) + "," + ImaginaryPart.ToString(format,provider) + ")");
		}
	}

	public class Character {
		
		private const int Small = -1;
		private const int Equal = 0;
		private const int Big = 1;
		
		/// <summary>
		/// Returns -1, 0 or 1, comparing bytes as unsigned values over the shorter length. The
		/// extra bytes of the longer operand are then compared with 32, the ASCII space, as if the
		/// shorter side were space-padded. So [65,66] equals [65,66,32,32], and [65,66] against
		/// [65,66,33] gives -1. Two zero lengths compare equal.
		/// </summary>
		public static int Compare(byte[] Left,int LeftOffset,int LeftLength,byte[] Right,int RightOffset,int RightLength)
		{
			int ComparedLength;
			if (LeftLength > RightLength) {
				ComparedLength = RightLength;
			}
			else {
				ComparedLength = LeftLength;
			}
			for(int i=0; i<ComparedLength; i++) {
				if (Left[i+LeftOffset] > Right[i+RightOffset]) {
					return Big;
				}
				if (Left[i+LeftOffset] < Right[i+RightOffset]) {
					return Small;
				}
			}
			//loop exit
			if (LeftLength > ComparedLength) {
				for(int i=ComparedLength; i<LeftLength; i++) {
					if (Left[i+LeftOffset] > 32) { return Big; }
					if (Left[i+LeftOffset] < 32) { return Small; }
				}
			}
			else if (RightLength > ComparedLength) {
				// Here the left side is the padded one, so the sign flips: a right byte above 32
				// makes the left side smaller.
				for(int i=ComparedLength; i<RightLength; i++) {
					if (32 > Right[i+RightOffset]) { return Big; }
					if (32 < Right[i+RightOffset]) { return Small; }
				}
			}
			return Equal;
		}
		/// <summary>
		/// Fills exactly ToLength bytes: surplus source bytes are dropped, and a short source is
		/// padded with 32. With ToLength 5 and source [65,66], To gets [65,66,32,32,32]; with
		/// FromLength 7, only the first 5 bytes are taken.
		/// </summary>
		public static void Copy(byte[] To,int ToOffset,int ToLength,byte[] From,int FromOffset,int FromLength)
		{
			if (FromLength >= ToLength) {
				for(int i=0; i<ToLength; i++) {
					To[i+ToOffset] = From[i+FromOffset];
				}
			}
			else {
				for(int i=0; i<FromLength; i++) {
					To[i+ToOffset] = From[i+FromOffset];
				}
				for(int i=FromLength; i<ToLength; i++) {
					To[i+ToOffset] = 32;
				}
			}
		}

		/// <summary>
		/// Same result as Copy, but when both ranges lie in one array the source is cloned first,
		/// so overlapping ranges still copy correctly.
		/// </summary>
		public static void CopyOverlapping(byte[] To,int ToOffset,int ToLength,byte[] From,int FromOffset,int FromLength)
		{
			byte[] Hold;
			// Reference equality is enough here, because distinct arrays cannot overlap; only the
			// same-array case pays for a full clone.
			if (From == To) {
				Hold = (byte[]) From.Clone();
			}
			else {
				Hold = From;
			}
			if (FromLength >= ToLength) {
				for(int i=0; i<ToLength; i++) {
					To[i+ToOffset] = Hold[i+FromOffset];
				}
			}
			else {
				for(int i=0; i<FromLength; i++) {
					To[i+ToOffset] = Hold[i+FromOffset];
				}
				for(int i=FromLength; i<ToLength; i++) {
					To[i+ToOffset] = 32;
				}
			}
		}
			
		/// <summary>
		/// Decodes with ASCIIEncoding, so bytes above 127 come back as '?'.
		/// </summary>
		public static string GetString(byte[] byte_array,int index,int length)
		{
				ASCIIEncoding encoder = new ASCIIEncoding();
				return encoder.GetString(byte_array,index,length);
		}

		/// <summary>
		/// Keeps only the low 8 bits of each char, with no replacement, so the result has exactly
		/// text.Length bytes. A char 0x00E9 becomes byte 0xE9, which GetString then returns as '?'.
		/// </summary>
		public static byte[] GetBytes(string text)
		{
			int slen = text.Length;
			byte[] byte_array = new byte[slen];
			for(int i=0; i<slen; i++) {
				byte_array[i] = (byte) text[i];
			}
			return byte_array;
		}
	}

    /// <summary>
    /// Its public virtual methods satisfy the ICustomMarshaler members that the marshalers below do
    /// not implement themselves; calling any of them throws.
    /// </summary>
    public class UnexpectedMethods {
        public virtual void CleanUpManagedData(object ManagedObj) {
            throw new Exception("Unexpected invokation of CleanUpManagedData() method");
        }
        public virtual int GetNativeDataSize() {
            throw new Exception("Unexpected invokation of GetNativeDataSize() method");
        }
        public virtual object MarshalNativeToManaged(IntPtr pNativeData) {
            throw new Exception("Unexpected invokation of MarshalNativeToManaged() method");
        }
    }
    
    public class FortranCOMPLEX4Marshaler : UnexpectedMethods, ICustomMarshaler {
        
        /// <summary>
        /// Scratch buffer that grows and never shrinks, one per thread. CleanUpNativeData
        /// reuses whatever buffer is current on its thread at that moment.
        /// </summary>
        [ThreadStatic]
        static float[] work_array = null;
        
        /// <summary>
        /// Created on the first GetInstance call. The cookie is ignored, so every call site gets
        /// this one instance.
        /// </summary>
        static FortranCOMPLEX4Marshaler marshaler = null;
        
        /// <summary>
        /// Maps each allocated native pointer to its source managed array, so CleanUpNativeData
        /// knows where to copy results. The synchronized wrapper serializes access to this static
        /// table from different threads.
        /// </summary>
        static System.Collections.Hashtable ManagedObj_save = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
        
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (marshaler == null) {
                marshaler = new FortranCOMPLEX4Marshaler();
            }
            return marshaler;
        }
        
        /// <summary>
        /// Packs the Complex[] as interleaved floats, real then imaginary: {(1,2),(3,4)} becomes
        /// 1,2,3,4 in a 16-byte block (length*2 floats of 4 bytes each).
        /// </summary>
        public virtual IntPtr MarshalManagedToNative(object ManagedObj)
        {
            int length = ((Complex[]) ManagedObj).Length;
            IntPtr pNativeData = Marshal.AllocCoTaskMem(length*2*4);
            ManagedObj_save.Add(pNativeData, ManagedObj);
            // A longer leftover buffer is reused as is; only its first length*2 slots are written
            // and copied.
            if (work_array == null || work_array.Length < length*2) {
                work_array = new float[length*2];
            }
            for(int i = 0; i<length; i++) {
                work_array[i*2] = ((Complex[]) ManagedObj)[i].RealPart;
                work_array[i*2+1] = ((Complex[]) ManagedObj)[i].ImaginaryPart;
            }
            Marshal.Copy(work_array, 0, pNativeData, length*2);
            return pNativeData;
        }

        public virtual void CleanUpNativeData(IntPtr pNativeData)
        {
            // Finds the managed array by the pointer from MarshalManagedToNative, so the two calls
            // must come in that order for the same pointer.
            int length = ((Complex[]) ManagedObj_save[pNativeData]).Length;
            Marshal.Copy(pNativeData, work_array, 0, length*2);
            // Indexing an array of structs gives the element itself, so these assignments update
            // the caller's array in place and values changed by native code reach managed code.
            for(int i = 0; i<length;i++) {
                ((Complex[]) ManagedObj_save[pNativeData])[i].RealPart = work_array[i*2];
                ((Complex[]) ManagedObj_save[pNativeData])[i].ImaginaryPart = work_array[i*2+1];
            }
            // The entry is removed before the memory is freed; a later allocation may reuse the
            // address, and it must not hit an existing key in Add.
            ManagedObj_save.Remove(pNativeData);
            Marshal.FreeCoTaskMem(pNativeData);
        }
    }
    public class FortranCOMPLEX8Marshaler : UnexpectedMethods, ICustomMarshaler {
        
        [ThreadStatic]
        static double[] work_array = null;
        
        static FortranCOMPLEX8Marshaler marshaler = null;
        
        static System.Collections.Hashtable ManagedObj_save = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());

        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (marshaler == null) {
                marshaler = new FortranCOMPLEX8Marshaler();
            }
            return marshaler;
        }
        
        public virtual IntPtr MarshalManagedToNative(object ManagedObj)
        {
            int length = ((DoubleComplex[]) ManagedObj).Length;
            // Each DoubleComplex takes two 8-byte doubles, so two elements need 32 bytes.
            IntPtr pNativeData = Marshal.AllocCoTaskMem(length*2*8);
            ManagedObj_save.Add(pNativeData, ManagedObj);
            if (work_array == null || work_array.Length < length*2) {
                work_array = new double[length*2];
            }
            for(int i = 0; i<length; i++) {
                work_array[i*2] = ((DoubleComplex[]) ManagedObj)[i].RealPart;
                work_array[i*2+1] = ((DoubleComplex[]) ManagedObj)[i].ImaginaryPart;
            }
            Marshal.Copy(work_array, 0, pNativeData, length*2);
            return pNativeData;
        }

        public virtual void CleanUpNativeData(IntPtr pNativeData)
        {
            int length = ((DoubleComplex[]) ManagedObj_save[pNativeData]).Length;
            Marshal.Copy(pNativeData, work_array, 0, length*2);
            for(int i = 0; i<length;i++) {
                ((DoubleComplex[]) ManagedObj_save[pNativeData])[i].RealPart = work_array[i*2];
                ((DoubleComplex[]) ManagedObj_save[pNativeData])[i].ImaginaryPart = work_array[i*2+1];
            }
            ManagedObj_save.Remove(pNativeData);
            Marshal.FreeCoTaskMem(pNativeData);
        }
    }
    public class FortranLOGICAL4Marshaler : UnexpectedMethods, ICustomMarshaler {
        
        [ThreadStatic]
        static int[] work_array = null;
        
        static FortranLOGICAL4Marshaler marshaler = null;
        
        static System.Collections.Hashtable ManagedObj_save = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
    
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (marshaler == null) {
                marshaler = new FortranLOGICAL4Marshaler();
            }
            return marshaler;
        }
        
        public virtual IntPtr MarshalManagedToNative(object ManagedObj)
        {
            int length = ((bool[]) ManagedObj).Length;
            // Each bool goes out as a 4-byte int, false as 0 and true as 1, so three elements need
            // 12 bytes.
            IntPtr pNativeData = Marshal.AllocCoTaskMem(length*4);
            ManagedObj_save.Add(pNativeData, ManagedObj);
            if (work_array == null || work_array.Length < length) {
                work_array = new int[length];
            }
            for(int i = 0; i<length; i++) {
                if (!((bool[]) ManagedObj)[i]) {
                    work_array[i] = 0x00000000;
                }
                else {
                    work_array[i] = 0x00000001;
                }
            }
            Marshal.Copy(work_array, 0, pNativeData, length);
            return pNativeData;
        }

        public virtual void CleanUpNativeData(IntPtr pNativeData)
        {
            int length = ((bool[]) ManagedObj_save[pNativeData]).Length;
            Marshal.Copy(pNativeData, work_array, 0, length);
            for(int i = 0; i<length;i++) {
                // Only zero maps to false; any other native value, such as -1, reads back as true.
                if (work_array[i] == 0x00000000) {
                    ((bool[]) ManagedObj_save[pNativeData])[i] = false;
                }
                else {
                    ((bool[]) ManagedObj_save[pNativeData])[i] = true;
                }
            }
            ManagedObj_save.Remove(pNativeData);
            Marshal.FreeCoTaskMem(pNativeData);
        }
    }
}
