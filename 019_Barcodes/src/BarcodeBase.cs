namespace Barcodes
{
	/// <summary>
	/// Base of the barcode objects: the error codes their steps return (0 is success).
	/// </summary>
	internal abstract class BarcodeBase
	{
		/// <summary>
		/// Unknown failure, e.g. the image file could not be written
		/// </summary>
		public const int ERR_UNDEFINED = -1;

		/// <summary>
		/// The data holds characters or a length the symbology refuses
		/// </summary>
		public const int ERR_INVALID_DATA = 1;

		/// <summary>
		/// A setting the symbology (or ZXing's writer for it) cannot carry out
		/// </summary>
		public const int ERR_INVALID_SETTING = 2;

		/// <summary>
		/// ZXing's writer refused the translated message
		/// </summary>
		public const int ERR_ENCODING_FAILED = 3;

		/// <summary>
		/// Painting the barcode image failed
		/// </summary>
		public const int ERR_PRINT_IMAGE_FAILED = 4;
	}
}
