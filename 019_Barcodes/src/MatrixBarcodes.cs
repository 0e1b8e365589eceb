namespace Barcodes
{
	using System.Collections.Generic;
	using ZXing;
	using ZXing.Common;
	using ZXing.Datamatrix.Encoder;
	using ZXing.PDF417;
	using ZXing.PDF417.Internal;
	using ZXing.QrCode.Internal;

	/// <summary>
	/// Base of the matrix and stacked symbologies: any message of characters 0-255, or of any
	/// characters when an ECI names the character set
	/// </summary>
	internal abstract class MatrixBarcode : BarcodeSymbology
	{
		protected MatrixBarcode(int type, BarcodeFormat format) : base(type, format)
		{
		}

		internal override bool is2D()
		{
			return true;
		}

		public override int validate(CodeEngine engine)
		{
			string msg = engine.getRawMsg();
			// Without an ECI the symbol holds ISO-8859-1 characters.
			bool eci = findCtrlItem(engine, CodeEngine.CTRL_ECI) != null;
			if (msg.Length == 0 || (!eci && !allChars(msg, ch => ch < 256))) {
				return ERR_INVALID_DATA;
			}
			engine.setValidMsgValSeq(true, msg);
			return 0;
		}

		internal override string getHumanReadableText(string validMsg, bool addCheckSum)
		{
			return "";
		}

		/// <summary>
		/// True when every control item is one of the codes given
		/// </summary>
		protected static bool onlyCtrlItems(CodeEngine engine, params int[] codes)
		{
			foreach (int[] item in engine.getCtrlFuncMgr().getCtrlItems()) {
				if (System.Array.IndexOf(codes, item[0]) < 0) {
					return false;
				}
			}
			return true;
		}

		protected static int[] findCtrlItem(CodeEngine engine, int code)
		{
			foreach (int[] item in engine.getCtrlFuncMgr().getCtrlItems()) {
				if (item[0] == code) {
					return item;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// PDF417. dataMode is the compaction (0 auto, 1 text, 2 byte, 3 numeric), ecl the error
	/// correction level 0-8, columnCount the number of data columns (1-30), rowCount the
	/// least number of rows (3-90), truncated gives compact PDF417; macro PDF417 from the
	/// control items.
	/// </summary>
	internal class Pdf417Barcode : MatrixBarcode
	{
		public int dataMode = 1;
		public int ecl = 2;
		public int rowCount = 3;
		public int columnCount = 5;
		public bool truncated;

		public Pdf417Barcode(int type) : base(type, BarcodeFormat.PDF_417)
		{
		}

		public override int verify(CodeEngine engine)
		{
			if (dataMode < 0 || dataMode > 3 || ecl < 0 || ecl > 8 || rowCount < 3 || rowCount > 90
					|| columnCount < 1 || columnCount > 30
					|| !onlyCtrlItems(engine, CodeEngine.CTRL_APPEND_HEADER, CodeEngine.CTRL_APPEND_FILE_ID)) {
				return ERR_INVALID_SETTING;
			}
			return 0;
		}

		protected override IDictionary<EncodeHintType, object> getHints(CodeEngine engine)
		{
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.PDF417_COMPACTION] = (Compaction)dataMode;
			hints[EncodeHintType.ERROR_CORRECTION] = (PDF417ErrorCorrectionLevel)ecl;
			hints[EncodeHintType.PDF417_DIMENSIONS] = new Dimensions(columnCount, columnCount, rowCount, 90);
			hints[EncodeHintType.PDF417_COMPACT] = truncated;
			// Quiet zone of 2 modules
			hints[EncodeHintType.MARGIN] = 2;

			// Segment index and count come packed as index*100000+count.
			int[] header = findCtrlItem(engine, CodeEngine.CTRL_APPEND_HEADER);
			if (header != null) {
				int[] fileId = findCtrlItem(engine, CodeEngine.CTRL_APPEND_FILE_ID);
				PDF417MacroMetadata macro = new PDF417MacroMetadata();
				macro.SegmentIndex = header[1] / 100000;
				macro.SegmentCount = header[1] % 100000;
				macro.FileId = (fileId == null ? 0 : fileId[1]).ToString();
				macro.IsLastSegment = macro.SegmentIndex == macro.SegmentCount - 1;
				hints[EncodeHintType.PDF417_MACRO_META_DATA] = macro;
			}
			return hints;
		}
	}

	/// <summary>
	/// QR Code. ecl is the error correction level (0 L, 1 M, 2 Q, 3 H), version the least symbol
	/// version (1-40; a larger one is taken when the data needs it); ECI and FNC1 in the first
	/// position (GS1) from the control items. ZXing chooses the encoding mode from the data.
	/// </summary>
	internal class QrCodeBarcode : MatrixBarcode
	{
		private static readonly ErrorCorrectionLevel[] LEVELS = {
			ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H
		};

		public int dataMode = 1;
		public int version = 1;
		public int ecl = 2;

		public QrCodeBarcode(int type) : base(type, BarcodeFormat.QR_CODE)
		{
		}

		public override int verify(CodeEngine engine)
		{
			if (ecl < 0 || ecl > 3 || version < 1 || version > 40
					|| !onlyCtrlItems(engine, CodeEngine.CTRL_ECI, CodeEngine.CTRL_FNC1_1ST_POS)) {
				return ERR_INVALID_SETTING;
			}
			int[] eci = findCtrlItem(engine, CodeEngine.CTRL_ECI);
			if (eci != null && CharacterSetECI.getCharacterSetECIByValue(eci[1]) == null) {
				return ERR_INVALID_SETTING;
			}
			return 0;
		}

		private bool isGS1(CodeEngine engine)
		{
			return findCtrlItem(engine, CodeEngine.CTRL_FNC1_1ST_POS) != null;
		}

		protected override string getEncodedContent(CodeEngine engine, bool addCheckSum)
		{
			string msg = engine.getValidMsgValSeq(true);
			// FNC1 separators are GS characters in a GS1 QR Code.
			return isGS1(engine) ? CodeEngine.getGS1ElementString(msg, '\u001d') : msg;
		}

		protected override IDictionary<EncodeHintType, object> getHints(CodeEngine engine)
		{
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.ERROR_CORRECTION] = LEVELS[ecl];
			int[] eci = findCtrlItem(engine, CodeEngine.CTRL_ECI);
			if (eci != null) {
				hints[EncodeHintType.CHARACTER_SET] = CharacterSetECI.getCharacterSetECIByValue(eci[1]).EncodingName;
			}
			if (isGS1(engine)) {
				hints[EncodeHintType.GS1_FORMAT] = true;
			}
			return hints;
		}

		internal override BitMatrix encode(CodeEngine engine, bool addCheckSum)
		{
			string content = getEncodedContent(engine, addCheckSum);
			IDictionary<EncodeHintType, object> hints = getHints(engine);
			if (version > 1) {
				hints[EncodeHintType.QR_VERSION] = version;
				try {
					return new MultiFormatWriter().encode(content, format, 0, 0, hints);
				} catch (WriterException) {
					// The data needs a larger version than the one asked for.
					hints.Remove(EncodeHintType.QR_VERSION);
				}
			}
			return new MultiFormatWriter().encode(content, format, 0, 0, hints);
		}
	}

	/// <summary>
	/// Data Matrix (square). dataMode is the encodation to start in (0 ASCII, 1 C40, 2 Text,
	/// 3 X12, 4 EDIFACT, 5 Base 256), version the least symbol size (1 is 10x10 ... 24 is 144x144).
	/// </summary>
	internal class DataMatrixBarcode : MatrixBarcode
	{
		private static readonly int[] SIZES = {
			10, 12, 14, 16, 18, 20, 22, 24, 26, 32, 36, 40, 44, 48, 52, 64, 72, 80, 88, 96, 104, 120, 132, 144
		};

		public int dataMode = 1;
		public int version = 1;

		public DataMatrixBarcode(int type) : base(type, BarcodeFormat.DATA_MATRIX)
		{
		}

		public override int verify(CodeEngine engine)
		{
			if (dataMode < 0 || dataMode > 5 || version < 1 || version > SIZES.Length) {
				return ERR_INVALID_SETTING;
			}
			return base.verify(engine);
		}

		protected override IDictionary<EncodeHintType, object> getHints(CodeEngine engine)
		{
			Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
			hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = dataMode;
			hints[EncodeHintType.DATA_MATRIX_SHAPE] = SymbolShapeHint.FORCE_SQUARE;
			hints[EncodeHintType.MIN_SIZE] = new Dimension(SIZES[version - 1], SIZES[version - 1]);
			return hints;
		}

		/// <summary>
		/// ZXing's matrix with a quiet zone of one module around it
		/// </summary>
		internal override BitMatrix encode(CodeEngine engine, bool addCheckSum)
		{
			BitMatrix symbol = base.encode(engine, addCheckSum);
			BitMatrix matrix = new BitMatrix(symbol.Width + 2, symbol.Height + 2);
			for (int y = 0; y < symbol.Height; y++) {
				for (int x = 0; x < symbol.Width; x++) {
					matrix[x + 1, y + 1] = symbol[x, y];
				}
			}
			return matrix;
		}
	}

	/// <summary>
	/// Micro QR Code settings. ZXing.Net has no Micro QR writer, so BarcodeFactory makes none.
	/// </summary>
	internal class MicroQrBarcode : MatrixBarcode
	{
		public int dataMode = 1;
		public int version = 1;

		public MicroQrBarcode(int type) : base(type, BarcodeFormat.QR_CODE)
		{
		}
	}

	/// <summary>
	/// MaxiCode settings. ZXing.Net has no MaxiCode writer, so BarcodeFactory makes none.
	/// </summary>
	internal class MaxiCodeBarcode : MatrixBarcode
	{
		public int dataMode = 1;
		public int sizeMode;

		public MaxiCodeBarcode(int type) : base(type, BarcodeFormat.MAXICODE)
		{
		}
	}
}
