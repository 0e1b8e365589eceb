namespace Barcodes
{
	using System;
	using System.Text;
	using ZXing;
	using ZXing.OneD;

	/// <summary>
	/// A linear symbology whose characters pass a test, e.g. Code 93 and Code 128 (ASCII)
	/// </summary>
	internal class LinearBarcode : BarcodeSymbology
	{
		private Func<char, bool> validChar;

		public LinearBarcode(int type, BarcodeFormat format, Func<char, bool> validChar) : base(type, format)
		{
			this.validChar = validChar;
		}

		public override int validate(CodeEngine engine)
		{
			string msg = engine.getRawMsg();
			if (msg.Length == 0 || !allChars(msg, validChar)) {
				return ERR_INVALID_DATA;
			}
			engine.setValidMsgValSeq(true, msg);
			return 0;
		}

		/// <summary>
		/// Optional check character of the message, null where the type has none
		/// </summary>
		protected virtual string getCheckSum(string msg)
		{
			return null;
		}

		protected override string getEncodedContent(CodeEngine engine, bool addCheckSum)
		{
			string msg = engine.getValidMsgValSeq(true);
			return addCheckSum ? msg + getCheckSum(msg) : msg;
		}

		internal override string getHumanReadableText(string validMsg, bool addCheckSum)
		{
			return addCheckSum && showCheckSumChar ? validMsg + getCheckSum(validMsg) : validMsg;
		}

		/// <summary>
		/// Two-width symbologies draw ZXing's wide elements (wider than one module) at the wide to
		/// narrow ratio.
		/// </summary>
		protected int getTwoWidthElementWidth(int modules, int x)
		{
			return modules > 1 ? Math.Max(1, (int)Math.Round(wideNarrowRatio * x)) : x;
		}
	}

	/// <summary>
	/// Code 39 (type 3, characters 0-9 A-Z - . space $ / + %) and Code 39 full ASCII (type 4,
	/// ASCII 0-127 through the full ASCII shift pairs); optional modulo 43 check character.
	/// </summary>
	internal class Code39Barcode : LinearBarcode
	{
		private const string CHARSET = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

		public Code39Barcode(int type) : base(type, BarcodeFormat.CODE_39,
			type == 4 ? (Func<char, bool>)(ch => ch < 128) : (ch => CHARSET.IndexOf(ch) >= 0))
		{
		}

		private bool isFullAscii()
		{
			return type == 4;
		}

		protected override string getCheckSum(string msg)
		{
			string code = isFullAscii() ? toFullAscii(msg) : msg;
			int sum = 0;
			foreach (char ch in code) {
				sum += CHARSET.IndexOf(ch);
			}
			return CHARSET[sum % 43].ToString();
		}

		protected override string getEncodedContent(CodeEngine engine, bool addCheckSum)
		{
			string msg = engine.getValidMsgValSeq(true);
			string code = isFullAscii() ? toFullAscii(msg) : msg;
			return addCheckSum ? code + getCheckSum(msg) : code;
		}

		internal override string getHumanReadableText(string validMsg, bool addCheckSum)
		{
			string text = base.getHumanReadableText(validMsg, addCheckSum);
			return showStartStopInText ? "*" + text + "*" : text;
		}

		/// <summary>
		/// Wide elements at the wide to narrow ratio; the gap after each character (every tenth
		/// element) at the interval width ratio.
		/// </summary>
		internal override int getElementWidth(int index, int modules, int x)
		{
			if (index % 10 == 9) {
				return Math.Max(1, (int)Math.Round(intervalWidthRatio * x));
			}
			return getTwoWidthElementWidth(modules, x);
		}

		/// <summary>
		/// The full ASCII form: each character outside 0-9 A-Z - . space as its shift pair
		/// </summary>
		private static string toFullAscii(string msg)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in msg) {
				if ((ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || ch == '-' || ch == '.' || ch == ' ') {
					sb.Append(ch);
				} else if (ch == 0) {
					sb.Append("%U");
				} else if (ch <= 26) {
					sb.Append('$').Append((char)('A' + ch - 1));
				} else if (ch <= 31) {
					sb.Append('%').Append((char)('A' + ch - 27));
				} else if (ch <= 47) {
					sb.Append('/').Append((char)('A' + ch - 33));
				} else if (ch == ':') {
					sb.Append("/Z");
				} else if (ch <= 63) {
					sb.Append('%').Append((char)('F' + ch - 59));
				} else if (ch == '@') {
					sb.Append("%V");
				} else if (ch <= 95) {
					sb.Append('%').Append((char)('K' + ch - 91));
				} else if (ch == '`') {
					sb.Append("%W");
				} else if (ch <= 122) {
					sb.Append('+').Append((char)(ch - 32));
				} else if (ch <= 126) {
					sb.Append('%').Append((char)('P' + ch - 123));
				} else {
					sb.Append("%T");
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Codabar: digits and - $ : / . + between a start and a stop character (A to D);
	/// optional modulo 16 check character.
	/// </summary>
	internal class StartStopBarcode : LinearBarcode
	{
		private const string CHARSET = "0123456789-$:/.+ABCD";

		private char startChar = 'A';
		private char stopChar = 'A';

		public StartStopBarcode(int type) : base(type, BarcodeFormat.CODABAR, ch => CHARSET.IndexOf(ch) >= 0 && CHARSET.IndexOf(ch) < 16)
		{
		}

		public void setStartChar(char startChar)
		{
			this.startChar = startChar;
		}

		public void setStopChar(char stopChar)
		{
			this.stopChar = stopChar;
		}

		public override int verify(CodeEngine engine)
		{
			if (CHARSET.IndexOf(startChar) < 16 || CHARSET.IndexOf(stopChar) < 16) {
				return ERR_INVALID_SETTING;
			}
			return base.verify(engine);
		}

		protected override string getCheckSum(string msg)
		{
			int sum = CHARSET.IndexOf(startChar) + CHARSET.IndexOf(stopChar);
			foreach (char ch in msg) {
				sum += CHARSET.IndexOf(ch);
			}
			return CHARSET[(16 - sum % 16) % 16].ToString();
		}

		protected override string getEncodedContent(CodeEngine engine, bool addCheckSum)
		{
			return startChar + base.getEncodedContent(engine, addCheckSum) + stopChar;
		}

		internal override string getHumanReadableText(string validMsg, bool addCheckSum)
		{
			string text = base.getHumanReadableText(validMsg, addCheckSum);
			return showStartStopInText ? startChar + text + stopChar : text;
		}

		internal override int getElementWidth(int index, int modules, int x)
		{
			return getTwoWidthElementWidth(modules, x);
		}
	}

	/// <summary>
	/// Interleaved 2 of 5 (type 7, an even count of digits with the optional modulo 10 check
	/// digit) and ITF-14 (type 8, 13 digits and the check digit).
	/// </summary>
	internal class InterleavedBarcode : LinearBarcode
	{
		public InterleavedBarcode(int type) : base(type, BarcodeFormat.ITF, ch => ch >= '0' && ch <= '9')
		{
		}

		public override int validate(CodeEngine engine)
		{
			int err = base.validate(engine);
			if (err != 0 || type != 8) {
				return err;
			}
			string msg = engine.getRawMsg();
			if (msg.Length == 13) {
				engine.setValidMsgValSeq(true, msg + getMod10CheckDigit(msg));
				return 0;
			}
			if (msg.Length == 14 && getMod10CheckDigit(msg.Substring(0, 13)) == msg[13]) {
				return 0;
			}
			return ERR_INVALID_DATA;
		}

		protected override string getCheckSum(string msg)
		{
			return type == 8 ? "" : getMod10CheckDigit(msg).ToString();
		}

		internal override int getElementWidth(int index, int modules, int x)
		{
			return getTwoWidthElementWidth(modules, x);
		}
	}

	/// <summary>
	/// MSI: digits, optional modulo 10 (Luhn) check digit
	/// </summary>
	internal class MsiBarcode : LinearBarcode
	{
		public MsiBarcode(int type) : base(type, BarcodeFormat.MSI, ch => ch >= '0' && ch <= '9')
		{
		}

		protected override string getCheckSum(string msg)
		{
			int sum = 0;
			bool twice = true;
			for (int i = msg.Length - 1; i >= 0; i--, twice = !twice) {
				int d = (msg[i] - '0') * (twice ? 2 : 1);
				sum += d > 9 ? d - 9 : d;
			}
			return ((10 - sum % 10) % 10).ToString();
		}
	}

	/// <summary>
	/// GS1-128: Code 128 with FNC1 in the first position; the message is "(AI)value..." and the
	/// symbol holds the element string with FNC1 after each variable-length value.
	/// </summary>
	internal class Gs1128Barcode : LinearBarcode
	{
		public Gs1128Barcode(int type) : base(type, BarcodeFormat.CODE_128, ch => ch < 128)
		{
		}

		public override int validate(CodeEngine engine)
		{
			if (!engine.getFeatureSupport().isFNC1In1stPos() || !engine.validateGS1CompatibleMessage(engine.getRawMsg())) {
				return ERR_INVALID_DATA;
			}
			return base.validate(engine);
		}

		protected override string getEncodedContent(CodeEngine engine, bool addCheckSum)
		{
			// ZXing's Code 128 writer takes U+00F1 as FNC1.
			const char fnc1 = '\u00f1';
			return fnc1 + CodeEngine.getGS1ElementString(engine.getValidMsgValSeq(true), fnc1);
		}
	}

	/// <summary>
	/// EAN-8, EAN-13 and UPC-A, without or with a 2 or 5 digit add-on. The message is the code
	/// without its check digit (which is added) or with it (which must be right).
	/// </summary>
	internal class UpcEanBarcode : BarcodeSymbology
	{
		private static readonly string[] L_PATTERNS = {
			"0001101", "0011001", "0010011", "0111101", "0100011",
			"0110001", "0101111", "0111011", "0110111", "0001011"
		};

		private static readonly string[] G_PATTERNS = {
			"0100111", "0110011", "0011011", "0100001", "0011101",
			"0111001", "0000101", "0010001", "0001001", "0010111"
		};

		// Parities of the 5 digit add-on by its check value
		private static readonly string[] ADDON5_PARITIES = {
			"GGLLL", "GLGLL", "GLLGL", "GLLLG", "LGGLL", "LLGGL", "LLLGG", "LGLGL", "LGLLG", "LLGLG"
		};

		// Parities of the 2 digit add-on by its value modulo 4
		private static readonly string[] ADDON2_PARITIES = { "LL", "LG", "GL", "GG" };

		protected int addOnLength;

		public UpcEanBarcode(int type, BarcodeFormat format, int addOnLength) : base(type, format)
		{
			this.addOnLength = addOnLength;
		}

		public override bool isTypeWithAddOn()
		{
			return addOnLength > 0;
		}

		/// <summary>
		/// Digits of the code with its check digit
		/// </summary>
		protected virtual int getCodeLength()
		{
			return format == BarcodeFormat.EAN_8 ? 8 : format == BarcodeFormat.UPC_A ? 12 : 13;
		}

		public override int validate(CodeEngine engine)
		{
			string code = validateCode(engine.getRawMsg());
			if (code == null) {
				return ERR_INVALID_DATA;
			}
			engine.setValidMsgValSeq(true, code);

			string sMsg = engine.getRawSMsg();
			if (isTypeWithAddOn() && sMsg.Length > 0) {
				if (sMsg.Length != addOnLength || !isDigits(sMsg)) {
					return ERR_INVALID_DATA;
				}
				engine.setValidMsgValSeq(false, sMsg);
			}
			return 0;
		}

		/// <summary>
		/// The code with its check digit, or null if the message is not one
		/// </summary>
		protected virtual string validateCode(string msg)
		{
			int length = getCodeLength();
			if (!isDigits(msg) || (msg.Length != length && msg.Length != length - 1)) {
				return null;
			}
			string body = msg.Substring(0, length - 1);
			string code = body + getCheckDigit(body);
			return msg.Length == length && msg != code ? null : code;
		}

		/// <summary>
		/// Check digit of the code without it
		/// </summary>
		protected virtual char getCheckDigit(string body)
		{
			return getMod10CheckDigit(body);
		}

		internal override string encodeAddOn(string validSMsg)
		{
			string parities;
			if (validSMsg.Length == 5) {
				int sum = 0;
				for (int i = 0; i < 5; i++) {
					sum += (validSMsg[i] - '0') * (i % 2 == 0 ? 3 : 9);
				}
				parities = ADDON5_PARITIES[sum % 10];
			} else {
				parities = ADDON2_PARITIES[int.Parse(validSMsg) % 4];
			}

			StringBuilder sb = new StringBuilder("1011");
			for (int i = 0; i < validSMsg.Length; i++) {
				if (i > 0) {
					sb.Append("01");
				}
				int digit = validSMsg[i] - '0';
				sb.Append(parities[i] == 'G' ? G_PATTERNS[digit] : L_PATTERNS[digit]);
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// UPC-E: 6 digits (the number system is put before them), or the number system (0 or 1) and
	/// 6 digits, or those and the check digit.
	/// </summary>
	internal class UpcEBarcode : UpcEanBarcode
	{
		private int upceNumberSystem;

		public UpcEBarcode(int type, int addOnLength) : base(type, BarcodeFormat.UPC_E, addOnLength)
		{
		}

		public void setUpceNumberSystem(int upceNumberSystem)
		{
			this.upceNumberSystem = upceNumberSystem;
		}

		public override int verify(CodeEngine engine)
		{
			if (upceNumberSystem != 0 && upceNumberSystem != 1) {
				return ERR_INVALID_SETTING;
			}
			return base.verify(engine);
		}

		protected override int getCodeLength()
		{
			return 8;
		}

		protected override string validateCode(string msg)
		{
			if (msg.Length == 6) {
				msg = upceNumberSystem + msg;
			}
			if (msg.Length < 7 || (msg[0] != '0' && msg[0] != '1')) {
				return null;
			}
			return base.validateCode(msg);
		}

		/// <summary>
		/// The check digit of the UPC-A code the UPC-E code stands for
		/// </summary>
		protected override char getCheckDigit(string body)
		{
			string upca = UPCEReader.convertUPCEtoUPCA(body + "0");
			return getMod10CheckDigit(upca.Substring(0, 11));
		}
	}

	/// <summary>
	/// Base of the symbologies whose bars ascend above the text line by different heights
	/// (postal codes): the text is spaced from the tops of the tallest bars. ZXing.Net has no
	/// writer for these, so BarcodeFactory makes none.
	/// </summary>
	internal abstract class SpacedTextBarcode : BarcodeSymbology
	{
		protected SpacedTextBarcode(int type, BarcodeFormat format) : base(type, format)
		{
		}
	}
}
