namespace Telbezo.Palplus.Base.Exceptions
{
	/// <summary>
	/// Names for the <see cref="PalError"/> reasons that error handlers test for.
	/// </summary>
	public static class PalErrorReason
	{
		/// <summary>
		/// The barcode read differs from the expected one.
		/// </summary>
		public const PalError PAL_BARCODE_ERROR_REASON_BARCODE_MISMATCH = PalError.BarcodeError_ReadBarcode_BarcodeMismatch;
	}
}
