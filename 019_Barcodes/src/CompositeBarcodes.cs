namespace Barcodes
{
	using ZXing;

	/// <summary>
	/// Settings of the GS1 composite symbols: a linear component (LinearType) with a 2D
	/// component (CC-A, CC-B or CC-C) above it. ZXing.Net has no writer for composite symbols, so
	/// BarcodeFactory makes none of these.
	/// </summary>
	internal abstract class CompositeBarcode : BarcodeSymbology
	{
		protected CompositeBarcode(int type) : base(type, BarcodeFormat.All_1D)
		{
		}

		/// <summary>
		/// Barcode type of the linear component
		/// </summary>
		public int LinearType { get; set; }

		/// <summary>
		/// Module width to row height of the 2D component
		/// </summary>
		public float CCXtoYRatio { get; set; }

		public override int validate(CodeEngine engine)
		{
			return ERR_INVALID_SETTING;
		}
	}

	/// <summary>
	/// EAN/UPC linear component with a composite component
	/// </summary>
	internal class CompositeEanBarcode : CompositeBarcode
	{
		public CompositeEanBarcode(int type) : base(type)
		{
		}
	}

	/// <summary>
	/// GS1 DataBar linear component with a CC-A or CC-B component
	/// </summary>
	internal class CompositeRssBarcode : CompositeBarcode
	{
		public CompositeRssBarcode(int type) : base(type)
		{
		}

		/// <summary>
		/// CC-B version
		/// </summary>
		public int CCBVersion { get; set; }
	}

	/// <summary>
	/// GS1-128 linear component with a CC-C component
	/// </summary>
	internal class CompositeCcBarcode : CompositeBarcode
	{
		public CompositeCcBarcode(int type) : base(type)
		{
		}

		public int CCCRowCount { get; set; }

		public int CCCColumnCount { get; set; }

		/// <summary>
		/// Error correction level of the CC-C component
		/// </summary>
		public int CCCECL { get; set; }
	}
}
