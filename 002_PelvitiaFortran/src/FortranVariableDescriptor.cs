/*
 * Holds the layout of a multi-dimensional array as four per-dimension arrays of lower bounds,
 * upper bounds, sizes and factors, and turns subscripts into one flat position: StartSubscript
 * plus the sum of (subscript - lower) * factor. The constructor fixes how many entries those
 * arrays have. One of the SetInfo or SetInfoDirect overloads must then fill them; until then every
 * position equals StartSubscript, because all factors are zero. SetInfo derives each size from
 * bounds and stride and each factor as the product of the earlier sizes times the stride.
 * SetInfoDirect takes sizes and factors as given and also sets ElementNumber.
 */
using System;
namespace Pelvitia.Fortran
{
	
	public class FortranVariableDescriptor
	{
		/// <summary>
		/// Numbering starts at 1. The first four members name single values, while the last four
		/// name one entry of a per-dimension array, which only GetInfo can read.
		/// </summary>
		public enum Request
		{
			DimensionNumber = 1,
			StartSubscript,
            CharacterLength,
			ElementNumber,
			Lowers,
			Uppers,
			Sizes,
			Factors
		};
		
		/// <summary>
		/// Fixes the length of the four arrays at construction and bounds the loops in
		/// GetElementPosition(int[]) and SetInfo(int[], ...).
		/// </summary>
		private int DimensionNumber;
		private int StartSubscript;
        private int CharacterLength;
		/// <summary>
		/// Starts at 1 and changes only through SetInfo(Request, int) and the SetInfoDirect
		/// overloads.
		/// </summary>
		private int ElementNumber;
        private int[] Lowers;
        private int[] Uppers;
        private int[] Sizes;
        private int[] Factors;
		
		/// <summary>
		/// The four arrays are allocated zero-filled with DimensionNumber entries. A negative count
		/// throws OverflowException, and a count of 0 leaves them empty, so any SetInfo call that
		/// writes entry 0 throws IndexOutOfRangeException.
		/// </summary>
		public FortranVariableDescriptor(int DimensionNumber, int StartSubscript, int CharacterLength)
		{
			this.DimensionNumber = DimensionNumber;
			this.StartSubscript = StartSubscript;
            this.CharacterLength = CharacterLength;
			this.ElementNumber = 1;
            this.Lowers = new int[DimensionNumber];
            this.Uppers = new int[DimensionNumber];
            this.Sizes = new int[DimensionNumber];
            this.Factors = new int[DimensionNumber];
		}
		
		/// <summary>
		/// For the per-dimension requests, the parameter is a 1-based dimension index that shadows
		/// the field, so dimension 1 reads entry 0. For the other requests it is ignored. An index
		/// of 0 or past the array length throws IndexOutOfRangeException.
		/// </summary>
		public int GetInfo(Request Flag, int DimensionNumber)
		{
			switch (Flag)
			{
				case Request.DimensionNumber:
					return this.DimensionNumber;
				
				case Request.StartSubscript:
					return StartSubscript;
				
                case Request.CharacterLength:
                    return CharacterLength;

                case Request.ElementNumber:
					return ElementNumber;
				
				case Request.Lowers:
					return Lowers[DimensionNumber-1];
				
				case Request.Uppers:
					return Uppers[DimensionNumber-1];
				
				case Request.Sizes:
					return Sizes[DimensionNumber-1];
				
				case Request.Factors:
					return Factors[DimensionNumber-1];
				
			}
			// Reached only for a Flag value outside the eight members, which yields 0 rather than
			// an exception.
			return (0);
		}

		/// <summary>
		/// Walks the first DimensionNumber subscripts; Subscripts must hold at least that many, and
		/// extra entries are ignored. Example: Lowers {1,1}, Factors {1,3}, StartSubscript 0 and
		/// subscripts {2,3} give (2-1)*1 + (3-1)*3 = 7.
		/// </summary>
		public int GetElementPosition(System.Int32[] Subscripts)
		{
			int i;
			int Position = StartSubscript;

            for(i=0;i<DimensionNumber;++i)
			    Position += (Subscripts[i]-Lowers[i])*Factors[i];

			return (Position);
		}

		/// <summary>
		/// Uses entry 0 whatever DimensionNumber is. With Lowers[0] = 1, Factors[0] = 2 and
		/// StartSubscript 0, subscript 4 maps to (4-1)*2 = 6.
		/// </summary>
		public int GetElementPosition(System.Int32 Subscript1)
		{
			return (StartSubscript + 
                (Subscript1 - Lowers[0])*Factors[0]);
		}

		/// <summary>
		/// This and the longer fixed-count overloads read the first n entries without checking
		/// DimensionNumber, and they throw IndexOutOfRangeException if the arrays are shorter than
		/// n.
		/// </summary>
		public int GetElementPosition(System.Int32 Subscript1,
									 System.Int32 Subscript2)
		{
			return (StartSubscript +
                (Subscript1 - Lowers[0])*Factors[0] + 
                (Subscript2 - Lowers[1])*Factors[1]);
		}

		public int GetElementPosition(System.Int32 Subscript1,
									 System.Int32 Subscript2,
									 System.Int32 Subscript3)
		{
			return (StartSubscript +
                (Subscript1 - Lowers[0])*Factors[0] + 
                (Subscript2 - Lowers[1])*Factors[1] +
                (Subscript3 - Lowers[2])*Factors[2]);
		}

		public int GetElementPosition(System.Int32 Subscript1,
									 System.Int32 Subscript2,
									 System.Int32 Subscript3,
									 System.Int32 Subscript4)
		{
			return (StartSubscript +
                (Subscript1 - Lowers[0])*Factors[0] + 
                (Subscript2 - Lowers[1])*Factors[1] +
                (Subscript3 - Lowers[2])*Factors[2] +
                (Subscript4 - Lowers[3])*Factors[3]);
		}

		public int GetElementPosition(System.Int32 Subscript1,
									 System.Int32 Subscript2,
									 System.Int32 Subscript3,
									 System.Int32 Subscript4,
									 System.Int32 Subscript5)
		{
			return (StartSubscript +
                (Subscript1 - Lowers[0])*Factors[0] + 
                (Subscript2 - Lowers[1])*Factors[1] +
                (Subscript3 - Lowers[2])*Factors[2] +
                (Subscript4 - Lowers[3])*Factors[3] +
                (Subscript5 - Lowers[4])*Factors[4]);
		}

		public int GetElementPosition(System.Int32 Subscript1,
									 System.Int32 Subscript2,
									 System.Int32 Subscript3,
									 System.Int32 Subscript4,
									 System.Int32 Subscript5,
									 System.Int32 Subscript6)
		{
			return (StartSubscript +
                (Subscript1 - Lowers[0])*Factors[0] + 
                (Subscript2 - Lowers[1])*Factors[1] +
                (Subscript3 - Lowers[2])*Factors[2] +
                (Subscript4 - Lowers[3])*Factors[3] +
                (Subscript5 - Lowers[4])*Factors[4] +
                (Subscript6 - Lowers[5])*Factors[5]);
		}

		public int GetElementPosition(System.Int32 Subscript1,
									 System.Int32 Subscript2,
									 System.Int32 Subscript3,
									 System.Int32 Subscript4,
									 System.Int32 Subscript5,
									 System.Int32 Subscript6,
									 System.Int32 Subscript7)
		{
			return (StartSubscript +
                (Subscript1 - Lowers[0])*Factors[0] + 
                (Subscript2 - Lowers[1])*Factors[1] +
                (Subscript3 - Lowers[2])*Factors[2] +
                (Subscript4 - Lowers[3])*Factors[3] +
                (Subscript5 - Lowers[4])*Factors[4] +
                (Subscript6 - Lowers[5])*Factors[5] +
                (Subscript7 - Lowers[6])*Factors[6]);
		}
		
		/// <summary>
		/// Only the four single-value requests are handled; a per-dimension or unknown request
		/// leaves the descriptor unchanged.
		/// </summary>
		public void SetInfo(Request Flag,
							int SetValue)
		{
			switch (Flag)
			{
				case Request.DimensionNumber:
					// The arrays are not reallocated, so a count above their length makes
					// GetElementPosition(int[]), SetInfo(int[], ...) and CopyFrom from this
					// descriptor throw IndexOutOfRangeException.
					DimensionNumber = SetValue;
					break;
				
				case Request.StartSubscript:
					StartSubscript = SetValue;
					break;

                case Request.CharacterLength:
                    CharacterLength = SetValue;
                    break;
				
				case Request.ElementNumber:
					ElementNumber = SetValue;
					break;
				
			}
		}
		
		/// <summary>
		/// Keeps the caller's Lowers and Uppers arrays by reference, so later changes to them alter
		/// this descriptor, while Sizes and Factors are recomputed into its own arrays. All three
		/// inputs need at least DimensionNumber entries, and a zero stride throws
		/// DivideByZeroException.
		/// </summary>
		public void SetInfo(int[] Lowers,
							int[] Uppers,
							int[] Strides,
							int StartSubscript)
		{
			int i, Product = 1;
			
			this.Lowers = Lowers;
			this.Uppers = Uppers;

			// Integer division truncates: bounds 1..10 give a size of 5 with stride 2 and 3 with
			// stride 3. When Upper is below Lower - 1 the quotient is negative, and Math.Max
			// clamps it to 0.
			Sizes[0] = System.Math.Max((Uppers[0]-Lowers[0]+1)/Strides[0],0);
            // The first factor is the stride itself, and each later factor is the product of all
            // earlier sizes times its own stride. This is column-major layout, so ElementNumber is
            // not updated here.
            Factors[0] = Strides[0];

            // Product holds Sizes[0] * ... * Sizes[i-1]. Example: bounds 1..3 and 1..4 with stride
            // 1 give Sizes {3,4} and Factors {1,3}.
            for(i=1;i<DimensionNumber;i++)
			{
				Sizes[i] = System.Math.Max((Uppers[i]-Lowers[i]+1)/Strides[i],0);
                Product *= Sizes[i-1];
                Factors[i] = Product * Strides[i];
			}

            this.StartSubscript = StartSubscript;
		}


		/// <summary>
		/// Writes into the existing arrays instead of replacing them and sets only entry 0, so
		/// other dimensions keep their earlier values.
		/// </summary>
		public void SetInfo(int Lower1,
							int Upper1,
							int Stride1,
							int StartSubscript)
		{
            Lowers[0] = Lower1;
            Uppers[0] = Upper1;
			
			Sizes[0] = System.Math.Max((Upper1-Lower1+1)/Stride1,0);
            Factors[0] = Stride1;

			this.StartSubscript = StartSubscript;
		}


		/// <summary>
		/// Two-dimensional form of the same calculation: bounds 1..3 and 1..4 with stride 1 give
		/// Sizes {3,4} and Factors {1,3}.
		/// </summary>
		public void SetInfo(int Lower1,
							int Upper1,
							int Stride1,
							int Lower2,
							int Upper2,
							int Stride2,
							int StartSubscript)
		{
            Lowers[0] = Lower1;
            Uppers[0] = Upper1;
			Sizes[0] = System.Math.Max((Upper1-Lower1+1)/Stride1,0);
            Factors[0] = Stride1;
			
			Lowers[1] = Lower2;
            Uppers[1] = Upper2;
			Sizes[1] = System.Math.Max((Upper2-Lower2+1)/Stride2,0);
            Factors[1] = Sizes[0] * Stride2;
			
			this.StartSubscript = StartSubscript;
		}


		public void SetInfo(int Lower1,
							int Upper1,
							int Stride1,
							int Lower2,
							int Upper2,
							int Stride2,
							int Lower3,
							int Upper3,
							int Stride3,
							int StartSubscript)
		{
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = System.Math.Max((Upper1-Lower1+1)/Stride1,0);
			Factors[0] = Stride1;
			
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = System.Math.Max((Upper2-Lower2+1)/Stride2,0);
			Factors[1] = Sizes[0] * Stride2;
			
			Lowers[2] = Lower3;
			Uppers[2] = Upper3;
			Sizes[2] = System.Math.Max((Upper3-Lower3+1)/Stride3,0);
			// For example, Sizes {3,4} with stride 1 give a third factor of 12.
			Factors[2] = Sizes[0] * Sizes[1] * Stride3;
			
			this.StartSubscript = StartSubscript;
		}
		

		/// <summary>
		/// Stores bounds, sizes and factors exactly as given, with no division by strides and no
		/// check of sizes against bounds. StartSubscript is left unchanged.
		/// </summary>
		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1)
		{
			ElementNumber = Size1;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
		}			


		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1,
								  int Lower2,
								  int Upper2,
								  int Size2,
								  int Factor2)
		{
			// ElementNumber is the product of the sizes; for example, 3 and 4 give 12, and any
			// zero size makes it 0.
			ElementNumber = Size1 * Size2;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = Size2;
			Factors[1] = Factor2;
		}			


		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1,
								  int Lower2,
								  int Upper2,
								  int Size2,
								  int Factor2,
								  int Lower3,
								  int Upper3,
								  int Size3,
								  int Factor3)
		{
			ElementNumber = Size1 * Size2 * Size3;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = Size2;
			Factors[1] = Factor2;
			Lowers[2] = Lower3;
			Uppers[2] = Upper3;
			Sizes[2] = Size3;
			Factors[2] = Factor3;
		}			


		/// <summary>
		/// The four- to seven-dimension overloads follow the same pattern, each filling entries 0
		/// to n-1 and needing arrays with at least n entries.
		/// </summary>
		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1,
								  int Lower2,
								  int Upper2,
								  int Size2,
								  int Factor2,
								  int Lower3,
								  int Upper3,
								  int Size3,
								  int Factor3,
								  int Lower4,
								  int Upper4,
								  int Size4,
								  int Factor4)
		{
			ElementNumber = Size1 * Size2 * Size3 * Size4;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = Size2;
			Factors[1] = Factor2;
			Lowers[2] = Lower3;
			Uppers[2] = Upper3;
			Sizes[2] = Size3;
			Factors[2] = Factor3;
			Lowers[3] = Lower4;
			Uppers[3] = Upper4;
			Sizes[3] = Size4;
			Factors[3] = Factor4;
		}			
		

		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1,
								  int Lower2,
								  int Upper2,
								  int Size2,
								  int Factor2,
								  int Lower3,
								  int Upper3,
								  int Size3,
								  int Factor3,
								  int Lower4,
								  int Upper4,
								  int Size4,
								  int Factor4,
								  int Lower5,
								  int Upper5,
								  int Size5,
								  int Factor5)
		{
			ElementNumber = Size1 * Size2 * Size3 * Size4 * Size5;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = Size2;
			Factors[1] = Factor2;
			Lowers[2] = Lower3;
			Uppers[2] = Upper3;
			Sizes[2] = Size3;
			Factors[2] = Factor3;
			Lowers[3] = Lower4;
			Uppers[3] = Upper4;
			Sizes[3] = Size4;
			Factors[3] = Factor4;
			Lowers[4] = Lower5;
			Uppers[4] = Upper5;
			Sizes[4] = Size5;
			Factors[4] = Factor5;
		}			


		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1,
								  int Lower2,
								  int Upper2,
								  int Size2,
								  int Factor2,
								  int Lower3,
								  int Upper3,
								  int Size3,
								  int Factor3,
								  int Lower4,
								  int Upper4,
								  int Size4,
								  int Factor4,
								  int Lower5,
								  int Upper5,
								  int Size5,
								  int Factor5,
								  int Lower6,
								  int Upper6,
								  int Size6,
								  int Factor6)
		{
			ElementNumber = Size1 * Size2 * Size3 * Size4 * Size5 * Size6;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = Size2;
			Factors[1] = Factor2;
			Lowers[2] = Lower3;
			Uppers[2] = Upper3;
			Sizes[2] = Size3;
			Factors[2] = Factor3;
			Lowers[3] = Lower4;
			Uppers[3] = Upper4;
			Sizes[3] = Size4;
			Factors[3] = Factor4;
			Lowers[4] = Lower5;
			Uppers[4] = Upper5;
			Sizes[4] = Size5;
			Factors[4] = Factor5;
			Lowers[5] = Lower6;
			Uppers[5] = Upper6;
			Sizes[5] = Size6;
			Factors[5] = Factor6;
		}			
		

		public void SetInfoDirect(int Lower1,
								  int Upper1,
								  int Size1,
								  int Factor1,
								  int Lower2,
								  int Upper2,
								  int Size2,
								  int Factor2,
								  int Lower3,
								  int Upper3,
								  int Size3,
								  int Factor3,
								  int Lower4,
								  int Upper4,
								  int Size4,
								  int Factor4,
								  int Lower5,
								  int Upper5,
								  int Size5,
								  int Factor5,
								  int Lower6,
								  int Upper6,
								  int Size6,
								  int Factor6,
								  int Lower7,
								  int Upper7,
								  int Size7,
								  int Factor7)
		{
			ElementNumber = Size1 * Size2 * Size3 * Size4 * Size5 * Size6 * Size7;
			Lowers[0] = Lower1;
			Uppers[0] = Upper1;
			Sizes[0] = Size1;
			Factors[0] = Factor1;
			Lowers[1] = Lower2;
			Uppers[1] = Upper2;
			Sizes[1] = Size2;
			Factors[1] = Factor2;
			Lowers[2] = Lower3;
			Uppers[2] = Upper3;
			Sizes[2] = Size3;
			Factors[2] = Factor3;
			Lowers[3] = Lower4;
			Uppers[3] = Upper4;
			Sizes[3] = Size4;
			Factors[3] = Factor4;
			Lowers[4] = Lower5;
			Uppers[4] = Upper5;
			Sizes[4] = Size5;
			Factors[4] = Factor5;
			Lowers[5] = Lower6;
			Uppers[5] = Upper6;
			Sizes[5] = Size6;
			Factors[5] = Factor6;
			Lowers[6] = Lower7;
			Uppers[6] = Upper7;
			Sizes[6] = Size7;
			Factors[6] = Factor7;
		}			
		
		
		/// <summary>
		/// Copies values, not array references, into the arrays this descriptor currently holds,
		/// for Original.DimensionNumber dimensions. This descriptor's DimensionNumber is not
		/// changed, so its arrays must be at least that long. A null Original leaves everything as
		/// it was.
		/// </summary>
		public void CopyFrom(FortranVariableDescriptor Original)
		{
			int i;
			
			if (Original == null)
				return;
		
			this.StartSubscript = Original.StartSubscript;
			this.CharacterLength = Original.CharacterLength;
			this.ElementNumber = Original.ElementNumber;
			
			for (i = 0;i < Original.DimensionNumber;++i)
			{
				Lowers[i] = Original.Lowers[i];
				Uppers[i] = Original.Uppers[i];
				Sizes[i] = Original.Sizes[i];
				Factors[i] = Original.Factors[i];
			}
			
		}
		

	}
}
