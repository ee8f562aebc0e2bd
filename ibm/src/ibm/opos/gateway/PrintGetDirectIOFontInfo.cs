/*
 * Holds a printer font table: receipt and slip character-set numbers, two single code page bytes,
 * six two-byte matrix code page entries and three address values. The arrays are created at fixed
 * sizes. The field-wise constructor copies the caller's arrays into them instead of keeping
 * references, so later changes to the arguments do not reach the object.
 */
using System;
using System.Collections.Generic;

namespace ibm.opos.gateway
{
	public class PrintGetDirectIOFontInfo
	{
		public int[] receiptCharacterSet = new int[4];
		public int[] slipCharacterSet = new int[2];
		public byte dBCSCodePage;
		public byte matrixImpactCodePage;
		public byte[] matrixUDThermalCodePage1 = new byte[2];
		public byte[] matrixUDThermalCodePage2 = new byte[2];
		public byte[] matrixUDThermalCodePage3 = new byte[2];
		public byte[] matrixUDThermalCodePage4 = new byte[2];
		public byte[] matrixUDImpactCodePage1 = new byte[2];
		public byte[] matrixUDImpactCodePage2 = new byte[2];
		/// <summary>
		/// The -1 values remain whenever the parameterless constructor is used and the XML omits
		/// these elements.
		/// </summary>
		public int dBCSAddressVector1 = -1;
		public int dBCSAddressVector2 = -1;
		public int dBCSAddressVector3 = -1;

		public PrintGetDirectIOFontInfo()
		{
		}

		public PrintGetDirectIOFontInfo(int[] receiptCharacterSet,
			int[] slipCharacterSet,
			byte dBCSCodePage,
			byte matrixImpactCodePage,
			byte[] matrixUDThermalCodePage1,
			byte[] matrixUDThermalCodePage2,
			byte[] matrixUDThermalCodePage3,
			byte[] matrixUDThermalCodePage4,
			byte[] matrixUDImpactCodePage1,
			byte[] matrixUDImpactCodePage2,
			int dBCSAddressVector1,
			int dBCSAddressVector2,
			int dBCSAddressVector3)
		{
				// CopyTo needs each argument to be non-null and no longer than its field. For
				// example, a 3-element receipt set fills slots 0 to 2 and leaves slot 3 at 0,
				// while a 5-element one throws.
				receiptCharacterSet.CopyTo(this.receiptCharacterSet, 0);
				slipCharacterSet.CopyTo(this.slipCharacterSet, 0);
				this.dBCSCodePage = dBCSCodePage;
				this.matrixImpactCodePage = matrixImpactCodePage;
				matrixUDThermalCodePage1.CopyTo(this.matrixUDThermalCodePage1, 0);
				matrixUDThermalCodePage2.CopyTo(this.matrixUDThermalCodePage2, 0);
				matrixUDThermalCodePage3.CopyTo(this.matrixUDThermalCodePage3, 0);
				matrixUDThermalCodePage4.CopyTo(this.matrixUDThermalCodePage4, 0);
				matrixUDImpactCodePage1.CopyTo(this.matrixUDImpactCodePage1, 0);
				matrixUDImpactCodePage2.CopyTo(this.matrixUDImpactCodePage2, 0);
				this.dBCSAddressVector1 = dBCSAddressVector1;
				this.dBCSAddressVector2 = dBCSAddressVector2;
				this.dBCSAddressVector3 = dBCSAddressVector3;
		}

	}
}
