namespace Barcodes
{
	using System;
	using System.Collections.Generic;
	using ZXing;
	using ZXing.Common;

	/// <summary>
	/// A barcode type: checks the message and settings, translates the message into the content
	/// ZXing's writer takes, and makes the module matrix through that writer.
	/// </summary>
	internal abstract class BarcodeSymbology : BarcodeBase
	{
		protected int type;
		protected BarcodeFormat format;
		protected bool showCheckSumChar = true;
		protected float wideNarrowRatio = 2.0f;
		protected float intervalWidthRatio = 1.0f;
		protected bool showStartStopInText;
		protected int textMarginInPixel = 5;
		protected float supplementaryPrimeRatio = 0.8f;

		/// <summary>
		/// Short to tall bar ratio of the symbologies with descending bars (kept for them)
		/// </summary>
		protected float descenderFullRatio = 1.0f;

		protected BarcodeSymbology(int type, BarcodeFormat format)
		{
			this.type = type;
			this.format = format;
		}

		public int getType()
		{
			return type;
		}

		public void setShowCheckSumChar(bool showCheckSumChar)
		{
			this.showCheckSumChar = showCheckSumChar;
		}

		public void setWideNarrowRatio(float ratio)
		{
			wideNarrowRatio = ratio;
		}

		public void setIntervalWidthRatio(float ratio)
		{
			intervalWidthRatio = ratio;
		}

		public void setShowStartStopInText(bool show)
		{
			showStartStopInText = show;
		}

		public void setTextMarginInPixel(int margin)
		{
			textMarginInPixel = margin;
		}

		internal int getTextMarginInPixel()
		{
			return textMarginInPixel;
		}

		public void setSupplementaryPrimeRatio(float ratio)
		{
			supplementaryPrimeRatio = ratio;
		}

		internal float getSupplementaryPrimeRatio()
		{
			return supplementaryPrimeRatio;
		}

		public void setDescenderFullRatio(float ratio)
		{
			descenderFullRatio = ratio;
		}

		/// <summary>
		/// Height of the ascending part of the bars to the full bar height; 1 for bars of one height
		/// </summary>
		public virtual double getAscenderFullRatio()
		{
			return 1.0;
		}

		/// <summary>
		/// True for the types that take a 2 or 5 digit add-on
		/// </summary>
		public virtual bool isTypeWithAddOn()
		{
			return false;
		}

		/// <summary>
		/// True for the matrix and stacked types (square modules, no human readable text)
		/// </summary>
		internal virtual bool is2D()
		{
			return false;
		}

		/// <summary>
		/// Checks the settings and control items; the base type carries no control item.
		/// </summary>
		public virtual int verify(CodeEngine engine)
		{
			return engine.getCtrlFuncMgr().getCtrlItems().Count == 0 ? 0 : ERR_INVALID_SETTING;
		}

		/// <summary>
		/// Checks the raw message(s) and puts the validated sequences into the engine
		/// </summary>
		public abstract int validate(CodeEngine engine);

		/// <summary>
		/// The module matrix of the validated message, made by ZXing's writer at one pixel a
		/// module, quiet zones included.
		/// </summary>
		internal virtual BitMatrix encode(CodeEngine engine, bool addCheckSum)
		{
			string content = getEncodedContent(engine, addCheckSum);
			return new MultiFormatWriter().encode(content, format, 0, 0, getHints(engine));
		}

		/// <summary>
		/// What ZXing's writer encodes for the validated message
		/// </summary>
		protected virtual string getEncodedContent(CodeEngine engine, bool addCheckSum)
		{
			return engine.getValidMsgValSeq(true);
		}

		protected virtual IDictionary<EncodeHintType, object> getHints(CodeEngine engine)
		{
			return null;
		}

		/// <summary>
		/// Human readable text under the bars
		/// </summary>
		internal virtual string getHumanReadableText(string validMsg, bool addCheckSum)
		{
			return validMsg;
		}

		/// <summary>
		/// Text above the bars, null for none
		/// </summary>
		internal virtual string getTopText()
		{
			return null;
		}

		/// <summary>
		/// Module pattern ('1' bar, '0' space) of the add-on, null where the type has none
		/// </summary>
		internal virtual string encodeAddOn(string validSMsg)
		{
			return null;
		}

		/// <summary>
		/// Pixel width of an element of a linear symbol between the quiet zones: the index counts
		/// from the first bar, modules is its width in ZXing's pattern, x the module width.
		/// </summary>
		internal virtual int getElementWidth(int index, int modules, int x)
		{
			return modules * x;
		}

		/// <summary>
		/// True when every character of msg passes the test
		/// </summary>
		protected static bool allChars(string msg, Func<char, bool> test)
		{
			foreach (char ch in msg) {
				if (!test(ch)) {
					return false;
				}
			}
			return true;
		}

		protected static bool isDigits(string msg)
		{
			return allChars(msg, ch => ch >= '0' && ch <= '9');
		}

		/// <summary>
		/// Modulo 10 check digit with weights 3,1 from the right (EAN/UPC, ITF, GS1)
		/// </summary>
		protected static char getMod10CheckDigit(string digits)
		{
			int sum = 0;
			for (int i = digits.Length - 1, w = 3; i >= 0; i--, w = 4 - w) {
				sum += (digits[i] - '0') * w;
			}
			return (char)('0' + (10 - sum % 10) % 10);
		}
	}

	/// <summary>
	/// Makes the symbology object of a barcode type. Types:
	/// 0 Codabar, 2 Code 93, 3 Code 39, 4 Code 39 full ASCII, 5 Code 128, 7 Interleaved 2 of 5,
	/// 8 ITF-14, 9 MSI, 11 EAN-8, 12 EAN-13, 17 UPC-A, 18 EAN-13+2, 19 EAN-13+5, 20 UPC-A+2,
	/// 21 UPC-A+5, 13 ISBN, 14 ISSN, 46 ISMN, 15 ISBN+5, 16 ISSN+2, 47 ISMN+5, 26 GS1-128,
	/// 43 UPC-E, 44 UPC-E+2, 45 UPC-E+5, 101 PDF417, 103 QR Code, 105 Data Matrix.
	/// ZXing.Net 0.16.11 has no writer for the postal codes (37, 38), GS1 DataBar (51, 53),
	/// MaxiCode (102), Micro QR (104) or the composite symbols (201-203): those types are
	/// refused as invalid parameters.
	/// </summary>
	internal class BarcodeFactory
	{
		public static BarcodeSymbology GetBarcodeEncode(int type)
		{
			switch (type) {
			case 0:
				return new StartStopBarcode(type);
			case 2:
				return new LinearBarcode(type, BarcodeFormat.CODE_93, ch => ch < 128);
			case 3:
			case 4:
				return new Code39Barcode(type);
			case 5:
				return new LinearBarcode(type, BarcodeFormat.CODE_128, ch => ch < 128);
			case 7:
			case 8:
				return new InterleavedBarcode(type);
			case 9:
				return new MsiBarcode(type);
			case 11:
				return new UpcEanBarcode(type, BarcodeFormat.EAN_8, 0);
			case 12:
				return new UpcEanBarcode(type, BarcodeFormat.EAN_13, 0);
			case 17:
				return new UpcEanBarcode(type, BarcodeFormat.UPC_A, 0);
			case 18:
				return new UpcEanBarcode(type, BarcodeFormat.EAN_13, 2);
			case 19:
				return new UpcEanBarcode(type, BarcodeFormat.EAN_13, 5);
			case 20:
				return new UpcEanBarcode(type, BarcodeFormat.UPC_A, 2);
			case 21:
				return new UpcEanBarcode(type, BarcodeFormat.UPC_A, 5);
			case 13:
			case 14:
			case 46:
				return new TopTextBarcode(type, 0);
			case 15:
			case 47:
				return new AltTopTextBarcode(type, 5);
			case 16:
				return new AltTopTextBarcode(type, 2);
			case 26:
				return new Gs1128Barcode(type);
			case 43:
				return new UpcEBarcode(type, 0);
			case 44:
				return new UpcEBarcode(type, 2);
			case 45:
				return new UpcEBarcode(type, 5);
			case 101:
				return new Pdf417Barcode(type);
			case 103:
				return new QrCodeBarcode(type);
			case 105:
				return new DataMatrixBarcode(type);
			default:
				throw new BarcodeException(BarcodeException.ERR_MSG_INVALID_PARAMETERS);
			}
		}
	}
}
