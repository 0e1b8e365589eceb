namespace Barcodes
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Holds the message of one render: the raw data, supplementary (add-on) data and composite
	/// data, the validated sequences the symbology makes from them, and the control items
	/// (ECI, FNC1, macro/structured append) the symbol has to carry.
	/// </summary>
	internal class CodeEngine
	{
		/// <summary>
		/// Control item codes
		/// </summary>
		public const int CTRL_ECI = 0x2A0200;
		public const int CTRL_FNC1_1ST_POS = 0x2A0401;
		public const int CTRL_FNC1_2ND_POS = 0x2A0402;
		public const int CTRL_APPEND_HEADER = 0x2A1000;
		public const int CTRL_APPEND_FILE_ID = 0x2A1001;

		private FeatureSupport featureSupport;
		private CtrlFuncMgr ctrlFuncMgr;
		private string rawMsg;
		private string rawSMsg;
		private string rawCCMsg;
		private string validMsg;
		private string validSMsg;

		// A GS1 message: one or more element strings "(AI)value", the AI being 2 to 4 digits.
		private static readonly Regex gs1Message = new Regex(@"^(\(\d{2,4}\)[^()]+)+$");

		private static readonly Regex gs1Element = new Regex(@"\((\d{2,4})\)([^()]+)");

		// AIs whose element string has a predefined length (by their first two digits): no FNC1
		// separator follows them.
		private static readonly string[] gs1FixedLengthPrefixes = {
			"00", "01", "02", "03", "04", "11", "12", "13", "14", "15", "16", "17", "18", "19",
			"20", "31", "32", "33", "34", "35", "36", "41"
		};

		public CodeEngine()
		{
			featureSupport = new FeatureSupport();
			ctrlFuncMgr = new CtrlFuncMgr();
			rawMsg = rawSMsg = rawCCMsg = "";
			validMsg = validSMsg = "";
		}

		public FeatureSupport getFeatureSupport()
		{
			return featureSupport;
		}

		public CtrlFuncMgr getCtrlFuncMgr()
		{
			return ctrlFuncMgr;
		}

		/// <summary>
		/// True if the message is made of GS1 element strings, "(AI)value(AI)value..."
		/// </summary>
		public bool validateGS1CompatibleMessage(string msg)
		{
			return msg != null && gs1Message.IsMatch(msg);
		}

		/// <summary>
		/// Takes the messages of a new render: clears the validated sequences and the control
		/// items of the previous one, and replaces tilde escapes when tilde processing is on.
		/// </summary>
		public void assignDataMessage(string msg, string sMsg, string ccMsg)
		{
			if (msg == null || sMsg == null || ccMsg == null) {
				throw new ArgumentNullException(msg == null ? "msg" : sMsg == null ? "sMsg" : "ccMsg");
			}
			rawMsg = processTilde(msg);
			rawSMsg = processTilde(sMsg);
			rawCCMsg = processTilde(ccMsg);
			validMsg = validSMsg = "";
			ctrlFuncMgr.clear();
		}

		public string getRawMsg()
		{
			return rawMsg;
		}

		public string getRawSMsg()
		{
			return rawSMsg;
		}

		/// <summary>
		/// Validated sequence of the main message (true) or of the supplementary message (false)
		/// </summary>
		public string getValidMsgValSeq(bool main)
		{
			return main ? validMsg : validSMsg;
		}

		internal void setValidMsgValSeq(bool main, string seq)
		{
			if (main) {
				validMsg = seq;
			} else {
				validSMsg = seq;
			}
		}

		/// <summary>
		/// The GS1 element string of a "(AI)value..." message, with the parentheses left out and
		/// the separator after each variable-length value that is not the last.
		/// </summary>
		internal static string getGS1ElementString(string msg, char separator)
		{
			StringBuilder sb = new StringBuilder();
			MatchCollection elements = gs1Element.Matches(msg);
			for (int i = 0; i < elements.Count; i++) {
				string ai = elements[i].Groups[1].Value;
				sb.Append(ai).Append(elements[i].Groups[2].Value);
				if (i < elements.Count - 1 && Array.IndexOf(gs1FixedLengthPrefixes, ai.Substring(0, 2)) < 0) {
					sb.Append(separator);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// With tilde processing on, "~dNNN" stands for the character of decimal code NNN and "~~"
		/// for a tilde.
		/// </summary>
		private string processTilde(string msg)
		{
			if (!featureSupport.isTilde() || msg.IndexOf('~') < 0) {
				return msg;
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < msg.Length; i++) {
				int code;
				if (msg[i] == '~' && i + 1 < msg.Length && msg[i + 1] == '~') {
					sb.Append('~');
					i++;
				} else if (msg[i] == '~' && i + 4 < msg.Length && msg[i + 1] == 'd'
						&& int.TryParse(msg.Substring(i + 2, 3), out code) && code <= 255) {
					sb.Append((char)code);
					i += 4;
				} else {
					sb.Append(msg[i]);
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Encoding features switched on for the message
	/// </summary>
	internal class FeatureSupport
	{
		private bool tilde;
		private bool fnc1In1stPos;

		public void setTilde(bool tilde)
		{
			this.tilde = tilde;
		}

		public bool isTilde()
		{
			return tilde;
		}

		public void setFNC1In1stPos(bool fnc1In1stPos)
		{
			this.fnc1In1stPos = fnc1In1stPos;
		}

		public bool isFNC1In1stPos()
		{
			return fnc1In1stPos;
		}
	}

	/// <summary>
	/// Control items of the symbol: code, value and an extra value
	/// </summary>
	internal class CtrlFuncMgr
	{
		private List<int[]> items = new List<int[]>();

		public void addCtrlItem(int code, int value, int extra)
		{
			items.Add(new int[] { code, value, extra });
		}

		internal List<int[]> getCtrlItems()
		{
			return items;
		}

		internal void clear()
		{
			items.Clear();
		}
	}
}
