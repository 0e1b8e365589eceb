namespace Barcodes
{
	using ZXing;

	/// <summary>
	/// Settings of the GS1 DataBar symbols. ZXing.Net has no GS1 DataBar writer, so
	/// BarcodeFactory makes none of these.
	/// </summary>
	internal abstract class DataBarBarcode : BarcodeSymbology
	{
		protected DataBarBarcode(int type, BarcodeFormat format) : base(type, format)
		{
		}

		public override int validate(CodeEngine engine)
		{
			return ERR_INVALID_SETTING;
		}
	}

	/// <summary>
	/// GS1 DataBar with the composite symbol flag (the separator pattern for a 2D component)
	/// </summary>
	internal class CompositeSymbolBarcode : DataBarBarcode
	{
		private bool compositeSymbol;

		public CompositeSymbolBarcode(int type) : base(type, BarcodeFormat.RSS_14)
		{
		}

		public void setCompositeSymbol(bool compositeSymbol)
		{
			this.compositeSymbol = compositeSymbol;
		}
	}

	/// <summary>
	/// GS1 DataBar Expanded Stacked: segments a row
	/// </summary>
	internal class SegmentedBarcode : DataBarBarcode
	{
		private int segmentWidth = 2;

		public SegmentedBarcode(int type) : base(type, BarcodeFormat.RSS_EXPANDED)
		{
		}

		public void setSegmentWidth(int segmentWidth)
		{
			this.segmentWidth = segmentWidth;
		}
	}
}
