namespace Barcodes
{
	using ZXing;

	/// <summary>
	/// Book trade codes drawn as EAN-13 with the number above the bars: ISBN (type 13,
	/// "978"/"979" + 9 digits, or ISBN-10), ISSN (type 14, "977" + 7 digits + "00", or the
	/// 8 character ISSN) and ISMN (type 46, "9790" + 8 digits, or "M" + 8 digits and check).
	/// Hyphens and spaces in the message are left out.
	/// </summary>
	internal class TopTextBarcode : UpcEanBarcode
	{
		/// <summary>
		/// Show the number above the bars or not
		/// </summary>
		public bool showTopText = true;

		private string topText;

		public TopTextBarcode(int type, int addOnLength) : base(type, BarcodeFormat.EAN_13, addOnLength)
		{
		}

		private string getPrefix()
		{
			return type == 13 || type == 15 ? "ISBN" : type == 14 || type == 16 ? "ISSN" : "ISMN";
		}

		protected override string validateCode(string msg)
		{
			string number = msg.Replace("-", "").Replace(" ", "");
			string prefix = getPrefix();
			string ean = null;

			if (prefix == "ISBN" && (number.Length == 9 || number.Length == 10)) {
				ean = validateShortForm(number, 9, "978", 10);
			} else if (prefix == "ISSN" && (number.Length == 7 || number.Length == 8)) {
				ean = validateShortForm(number, 7, "977", 8);
				ean = ean == null ? null : ean + "00";
			} else if (prefix == "ISMN" && (number.Length == 9 || number.Length == 10) && number[0] == 'M') {
				string digits = number.Substring(1);
				ean = isDigits(digits) ? "9790" + digits : null;
			} else if (number.Length == 12 || number.Length == 13) {
				string start = prefix == "ISBN" ? "97" : prefix == "ISSN" ? "977" : "9790";
				bool ok = number.StartsWith(start) && (prefix != "ISBN" || number[2] == '8' || number[2] == '9');
				ean = ok ? number : null;
			}

			string code = ean == null ? null : base.validateCode(ean);
			topText = code != null && showTopText ? prefix + " " + msg : null;
			return code;
		}

		/// <summary>
		/// The EAN-13 body of the short (ISBN-10, ISSN) form: the prefix and the digits before the
		/// check character; the check character, where given, must be its modulo 11 one.
		/// </summary>
		private static string validateShortForm(string number, int digits, string prefix, int weight)
		{
			string body = number.Substring(0, digits);
			if (!isDigits(body)) {
				return null;
			}
			if (number.Length > digits) {
				int sum = 0;
				for (int i = 0; i < digits; i++) {
					sum += (body[i] - '0') * (weight - i);
				}
				int check = (11 - sum % 11) % 11;
				char checkChar = check == 10 ? 'X' : (char)('0' + check);
				if (number[digits] != checkChar) {
					return null;
				}
			}
			return prefix + body;
		}

		internal override string getTopText()
		{
			return topText;
		}
	}

	/// <summary>
	/// The book trade codes with an add-on: ISBN+5 (type 15), ISSN+2 (type 16), ISMN+5 (type 47)
	/// </summary>
	internal class AltTopTextBarcode : TopTextBarcode
	{
		public AltTopTextBarcode(int type, int addOnLength) : base(type, addOnLength)
		{
		}
	}
}
