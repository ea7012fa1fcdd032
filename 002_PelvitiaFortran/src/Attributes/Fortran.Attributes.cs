/*
 * Declares metadata attributes that describe variables through parallel arrays and return them
 * through read-only properties. ComEquAttribute and ComEquDebugInfoAttribute store their
 * constructor arrays unchanged and return the same instances, so callers share them and can modify
 * them. DebugInfoAttribute keeps its bounds in flat arrays. Each time one of its Ret properties is
 * read, it regroups those bounds into one row per variable and gives an empty row to any variable
 * whose shape has no bounds of that kind. NamedCntAttribute wraps a single byte array.
 */
using System;
using Pelvitia.Fortran;

namespace Pelvitia.Fortran.Attributes {
		
	/// <summary>
	/// Allowed on classes and fields only. The constructor does not check the arrays against each
	/// other or against Size, so the caller must keep their lengths consistent.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Field)]
	public class ComEquAttribute : Attribute {
		
		/// <summary>
		/// Each value is a distinct bit, so kinds can be combined with bitwise OR; for example,
		/// Pointer | Private gives 0x05.
		/// </summary>
		public enum AttributeKind {
			None        = 0x00,
			Pointer     = 0x01,
			Target      = 0x02,
			Private     = 0x04
		}
		
		private string name;
		private int size;
		private string[] elementname;
		private byte[] elementtype;
		private int[] elementtypelength;
		private string[] elementtypename;
	    private AttributeKind[] elementattributes;
		private int[] elementoffset;
		private sbyte[] elementdimensionnum;
		private int[] lower;
		private int[] upper;

		/// <summary>
		/// Arrays are kept by reference, not copied, so a later change to a passed array shows up
		/// in what the properties return.
		/// </summary>
		public ComEquAttribute(string name,int size,string[] elementname,byte[] elementtype,int[] elementtypelength,string[] elementtypename,AttributeKind[] elementattributes,int[] elementoffset,sbyte[] elementdimensionnum,int[] lower,int[] upper) {
			this.name = name;
			this.size = size;
			this.elementname = elementname;
			this.elementtype = elementtype;
			this.elementtypelength = elementtypelength;
			this.elementtypename = elementtypename;
			this.elementattributes = elementattributes;
			this.elementoffset = elementoffset;
			this.elementdimensionnum = elementdimensionnum;
			this.lower = lower;
			this.upper = upper;
		}

		public string Name {
			get {
				return name;
			}
		}
		
		public int Size {
			get {
				return size;
			}
		}
		
        public string[] ElementName {
			get {
				return elementname;
			}
		}
        
		public byte[] ElementType {
			get {
				return elementtype;
			}
		}

		public int[] ElementTypeLength {
			get {
				return elementtypelength;
			}
		}

		public string[] ElementTypeName {
			get {
				return elementtypename;
			}
		}
		
		public AttributeKind[] ElementAttributes {
			get {
				return elementattributes;
			}
		}
		
		public int[] ElementOffset {
			get {
				return elementoffset;
			}
		}
		
		public sbyte[] ElementDimensionNum {
			get {
				return elementdimensionnum;
			}
		}
		
		public int[] Lower {
			get {
				return lower;
			}
		}
		
		public int[] Upper {
			get {
				return upper;
			}
		}
	}

	/// <summary>
	/// Allowed on methods only. It carries the same element arrays as ComEquAttribute, plus
	/// array-valued Name, DebugInfoKind, Size and NumberOfVariables. Nothing in the class relates
	/// NumberOfVariables to the lengths of the element arrays.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Method)]
	public class ComEquDebugInfoAttribute : Attribute {
		
		public enum AttributeKind {
			None        = 0x00,
			Pointer     = 0x01,
			Target      = 0x02,
			Private     = 0x04
		}
		
		private string[] name;
		private byte[] debuginfokind;
		private int[] size;
		private int[] numberofvariables;
		private string[] elementname;
		private byte[] elementtype;
		private int[] elementtypelength;
		private string[] elementtypename;
	    private AttributeKind[] elementattributes;
		private int[] elementoffset;
		private sbyte[] elementdimensionnum;
		private int[] lower;
		private int[] upper;

		public ComEquDebugInfoAttribute(string[] name,byte[] debuginfokind,int[] size,int[] numberofvariables,string[] elementname,byte[] elementtype,int[] elementtypelength,string[] elementtypename,AttributeKind[] elementattributes,int[] elementoffset,sbyte[] elementdimensionnum,int[] lower,int[] upper) {
			this.name = name;
			this.debuginfokind = debuginfokind;
			this.size = size;
			this.numberofvariables = numberofvariables;
			this.elementname = elementname;
			this.elementtype = elementtype;
			this.elementtypelength = elementtypelength;
			this.elementtypename = elementtypename;
			this.elementattributes = elementattributes;
			this.elementoffset = elementoffset;
			this.elementdimensionnum = elementdimensionnum;
			this.lower = lower;
			this.upper = upper;
		}

		public string[] Name {
			get {
				return name;
			}
		}
		
		public byte[] DebugInfoKind {
			get {
				return debuginfokind;
			}
		}
		
		public int[] Size {
			get {
				return size;
			}
		}

		public int[] NumberOfVariables {
			get {
				return numberofvariables;
			}
		}

        public string[] ElementName {
			get {
				return elementname;
			}
		}
        
		public byte[] ElementType {
			get {
				return elementtype;
			}
		}

		public int[] ElementTypeLength {
			get {
				return elementtypelength;
			}
		}

		public string[] ElementTypeName {
			get {
				return elementtypename;
			}
		}
		
		public AttributeKind[] ElementAttributes {
			get {
				return elementattributes;
			}
		}
		
		public int[] ElementOffset {
			get {
				return elementoffset;
			}
		}
		
		public sbyte[] ElementDimensionNum {
			get {
				return elementdimensionnum;
			}
		}
		
		public int[] Lower {
			get {
				return lower;
			}
		}
		
		public int[] Upper {
			get {
				return upper;
			}
		}
	}
	
	/// <summary>
	/// Allowed on methods only. The per-variable arrays are indexed by variable position. The
	/// arrays lowerkind, upperkind, lower and upper are flat lists that the Ret properties below
	/// consume in variable order.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Method)]
	public class DebugInfoAttribute : Attribute {

		public enum OriginalType {
			None		= 0x00,
			Type		= 0x01,
			Class		= 0x02,
			Character	= 0x03,
		}
		
		public enum AttributeKind {
			None		= 0x00,
			Pointer		= 0x01,
			Target		= 0x02
		}
			
		public enum ArrayShape {
			None				= 0x00,
			Explicitshape		= 0x01,
			Deferredshape		= 0x02,
			Assumedsize			= 0x03,
			Assumedshape		= 0x04
		}

		public enum ULKind {
			Constant			= 0x01,
			Omitted				= 0x02,
			Expression			= 0x03
		}

		private string[] variablename;
		private OriginalType[] type;
		private int[] characterlength;
		private AttributeKind[] kind;
		private bool[] isarray;
		private ArrayShape[] shape;
		/// <summary>
		/// Needs an entry for every variable because it is indexed by variable position, but a
		/// value is read only for variables that get bounds.
		/// </summary>
		private int[] dimensionnum;
		private ULKind[] lowerkind;
		private ULKind[] upperkind;
		/// <summary>
		/// Each qualifying variable takes dimensionnum of its entries from these flat lists in
		/// order, so the lists need at least the sum of those counts; extra entries are ignored.
		/// </summary>
		private int[] lower;
		private int[] upper;
	
		public DebugInfoAttribute(string[] variablename, OriginalType[] type, int[] characterlength, AttributeKind[] kind, bool[] isarray, ArrayShape[] shape, int[] dimensionnum, ULKind[] lowerkind, ULKind[] upperkind, int[] lower, int[] upper) {
            this.variablename = variablename;
			this.type = type;
			this.characterlength = characterlength;
			this.kind = kind;
			this.isarray = isarray;
			this.shape = shape;
			this.dimensionnum = dimensionnum;
			this.lowerkind = lowerkind;
			this.upperkind = upperkind;
			this.lower = lower;
			this.upper = upper;
		}
		
		public string[] VariableName {
			get
			{
				return variablename;
			}
		}

		public OriginalType[] Type {
			get
			{
				return type;
			}
		}

		public int[] CharacterLength {
			get
			{
				return characterlength;
			}
		}
		
		public AttributeKind[] Kind {
			get
			{
				return kind;
			}
		}
		
		public bool[] IsArray {
			get
			{
				return isarray;
			}
		}
		
		public ArrayShape[] Shape {
			get
			{
				return shape;
			}
		}
		
		public int[] DimensionNum {
			get
			{
				return dimensionnum;
			}
		}
		
		/// <summary>
		/// Builds one row per variable: an array that is not deferred-shape gets dimensionnum[i]
		/// slots, and every other variable gets an empty row. For x (scalar), y (explicit-shape, 2
		/// dims) and z (assumed-shape, 1 dim), lowerkind [Constant, Omitted, Expression] becomes
		/// [[], [Constant, Omitted], [Expression]]. A new result is built and stored in
		/// retlowerkind on every read.
		/// </summary>
		public ULKind[][] RetLowerKind {
			get
			{
                retlowerkind = new ULKind[variablename.Length][];
				// j is the next unread position in the flat list and carries across all variables;
				// k advances once per variable whatever its shape, so it always equals i.
				int j = 0;
				int k = 0;
				for(int i = 0; i < variablename.Length; i++) {
					if (isarray[i] && shape[i] != ArrayShape.Deferredshape) {
						retlowerkind[i] = new ULKind[dimensionnum[k]];
					} else {
						retlowerkind[i] = new ULKind[0];
					}
					k++;
				}
				for(int i = 0; i < retlowerkind.Length; i++) {
					for(int l = 0; l < retlowerkind[i].Length; l++) {
						// Rows of other variables are empty, so this test repeats the row-size
						// rule and never skips a slot.
						if (isarray[i] && shape[i] != ArrayShape.Deferredshape) {
							retlowerkind[i][l] = lowerkind[j++];
						}
					}
				}
				return retlowerkind;
			}
		}
		
		/// <summary>
		/// Same scheme as RetLowerKind, except that assumed-shape arrays also get no entries. With
		/// the x, y, z example, upperkind [Constant, Constant] becomes [[], [Constant, Constant],
		/// []].
		/// </summary>
		public ULKind[][] RetUpperKind {
			get
			{
                retupperkind = new ULKind[variablename.Length][];
				int j = 0;
				int k = 0;
				for(int i = 0; i < variablename.Length; i++) {
					if (isarray[i] && shape[i] != ArrayShape.Deferredshape && shape[i] != ArrayShape.Assumedshape) {
						retupperkind[i] = new ULKind[dimensionnum[k]];
					} else {
						retupperkind[i] = new ULKind[0];
					}
					k++;
				}
				for(int i = 0; i < retupperkind.Length; i++) {
					for(int l = 0; l < retupperkind[i].Length; l++) {
						if (isarray[i] && shape[i] != ArrayShape.Deferredshape && shape[i] != ArrayShape.Assumedshape) {
							retupperkind[i][l] = upperkind[j++];
						}
					}
				}
				return retupperkind;
			}
		}

		/// <summary>
		/// Same grouping as RetLowerKind, applied to the int bounds: with x, y, z and lower [1, 0,
		/// 1], the result is [[], [1, 0], [1]].
		/// </summary>
		public int[][] RetLower {
			get
			{
                retlower = new int[variablename.Length][];
				int j = 0;
				int k = 0;
				for(int i = 0; i < variablename.Length; i++) {
					if (isarray[i] && shape[i] != ArrayShape.Deferredshape) {
						retlower[i] = new int[dimensionnum[k]];
					} else {
						retlower[i] = new int[0];
					}
					k++;
				}
				for(int i = 0; i < retlower.Length; i++) {
					for(int l = 0; l < retlower[i].Length; l++) {
						if (isarray[i] && shape[i] != ArrayShape.Deferredshape) {
							retlower[i][l] = lower[j++];
						}
					}
				}
				return retlower;
			}
		}
		
		/// <summary>
		/// Follows the RetUpperKind rule, so both deferred-shape and assumed-shape arrays get empty
		/// rows; upper [3, 4] with x, y, z yields [[], [3, 4], []].
		/// </summary>
		public int[][] RetUpper {
			get
			{
                retupper = new int[variablename.Length][];
				int j = 0;
				int k = 0;
				for(int i = 0; i < variablename.Length; i++) {
					if (isarray[i] && shape[i] != ArrayShape.Deferredshape && shape[i] != ArrayShape.Assumedshape) {
						retupper[i] = new int[dimensionnum[k]];
					} else {
						retupper[i] = new int[0];
					}
					k++;
				}
				for(int i = 0; i < retupper.Length; i++) {
					for(int l = 0; l < retupper[i].Length; l++) {
						if (isarray[i] && shape[i] != ArrayShape.Deferredshape && shape[i] != ArrayShape.Assumedshape) {
							retupper[i][l] = upper[j++];
						}
					}
				}
				return retupper;
			}
		}
		
		/// <summary>
		/// Each holds the last result of its Ret property, overwritten on every read, so each read
		/// hands out newly allocated arrays.
		/// </summary>
		private ULKind[][] retlowerkind;
		private ULKind[][] retupperkind;
		private int[][] retlower;
		private int[][] retupper;
	}
	
	/// <summary>
	/// Allowed on fields only, at most once per field, and Inherited is true; the byte array is
	/// returned as the same instance it was given.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field,Inherited=true, AllowMultiple=false)]
	public class NamedCntAttribute : Attribute {

		private byte[] icdinfo;
	
		public NamedCntAttribute(byte[] icdinfo) {
            this.icdinfo = icdinfo;
		}
		
		public byte[] IcdInfo {
			get
			{
				return icdinfo;
			}
		}
	}
}
