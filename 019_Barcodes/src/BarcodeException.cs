namespace Barcodes
{
	using System;

	/// <summary>
	/// Error raised by the barcode generator; the error is one of the ERR_MSG_ messages.
	/// </summary>
	internal class BarcodeException : Exception
	{
		public const string ERR_MSG_INVALID_DATA_MESSAGE = "Invalid data message for the barcode type";

		public const string ERR_MSG_INVALID_PARAMETERS = "Invalid barcode parameters";

		private string error;

		public BarcodeException(string error) : base(error)
		{
			this.error = error;
		}

		/// <summary>
		/// Get the error message
		/// </summary>
		/// <returns>one of the ERR_MSG_ messages</returns>
		public string getError()
		{
			return error;
		}
	}
}
