namespace Barcodes
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using ZXing.Common;

	/// <summary>
	/// Lays out and paints a barcode: the module matrix ZXing's writer makes for the symbology,
	/// the add-on, bearer bars and the human readable text.
	/// </summary>
	internal class BarcodeRenderer : BarcodeBase
	{
		/// <summary>
		/// Bar height of linear symbols when neither the bar height nor the height is given
		/// </summary>
		private const int DEFAULT_BAR_HEIGHT = 50;

		/// <summary>
		/// Quiet zone after the add-on, in modules
		/// </summary>
		private const int ADDON_QUIET_ZONE = 5;

		// Sizes in pixels. width and height are the symbol area without the margins: the space
		// asked for on the way in (0 for none), the size painted after calculateBarcodeDimension.
		public int width;
		public int height;
		public int barWidth;
		public int barHeight;
		public int leftMargin;
		public int rightMargin;
		public int topMargin;
		public int bottomMargin;
		public int bearerBarHori;
		public int bearerBarVert;
		public int supSpace;

		public Font textFont;
		public Font minorTextFont1;
		public Color textColor = Color.Black;
		public Color minorTextColor1 = Color.Black;

		private BarcodeSymbology barcodeSpec;
		private BitMatrix matrix;

		// Element widths in modules of the linear symbol and of the add-on: spaces at the even
		// indexes, bars at the odd ones; the first and last are the quiet zones.
		private List<int> mainRuns;
		private List<int> supRuns;

		private string text = "";
		private string supText = "";
		private string topText;

		private bool addCheckSum;
		private int featureMode = -1;
		private int bearerBar;
		private bool showText = true;

		private Color barColor = Color.Black;
		private Color spaceColor = Color.White;
		private Brush barBrush;
		private Brush textBrush;
		private Brush minorTextBrush;

		private bool fitHeight;
		private int textHeight;
		private int topTextHeight;
		private int supTextHeight;
		private int offsetX;

		private bool trial;
		private string messageContent = "";
		private Font messageFont;
		private Color messageColor = Color.Red;
		private int displayFrequency = 1;
		private int messagePosition;

		public void setBarcodeSpec(BarcodeSymbology barcodeSpec)
		{
			this.barcodeSpec = barcodeSpec;
			matrix = null;
			mainRuns = null;
			supRuns = null;
			text = supText = "";
			topText = null;
		}

		/// <summary>
		/// Features the translation and the text read: check character, feature mode, bearer
		/// bars (0 none, 1 above and below the bars, 2 a frame round them) and text shown or not
		/// </summary>
		public void updateFeatureStatus(bool addCheckSum, int featureMode, int bearerBar, bool showText)
		{
			this.addCheckSum = addCheckSum;
			this.featureMode = featureMode;
			this.bearerBar = bearerBar;
			this.showText = showText;
		}

		/// <summary>
		/// The features as they stand for the layout
		/// </summary>
		public void assignFeatureParameters(bool addCheckSum, int featureMode, int bearerBar, bool showText)
		{
			updateFeatureStatus(addCheckSum, featureMode, bearerBar, showText);
		}

		/// <summary>
		/// Encodes the validated message through the symbology (ZXing's writer)
		/// </summary>
		/// <returns>0, or ERR_ENCODING_FAILED when the writer refuses it</returns>
		public int translateMessage(CodeEngine engine)
		{
			try {
				matrix = barcodeSpec.encode(engine, addCheckSum);
			} catch (Exception) {
				return ERR_ENCODING_FAILED;
			}
			if (!barcodeSpec.is2D()) {
				bool[] row = new bool[matrix.Width];
				for (int x = 0; x < matrix.Width; x++) {
					row[x] = matrix[x, 0];
				}
				mainRuns = toRuns(row);
			}
			return 0;
		}

		/// <summary>
		/// Encodes the add-on
		/// </summary>
		public int translateSMessage(string validSMsg)
		{
			string pattern = barcodeSpec.encodeAddOn(validSMsg);
			if (pattern == null) {
				return ERR_ENCODING_FAILED;
			}
			bool[] row = new bool[pattern.Length + ADDON_QUIET_ZONE];
			for (int i = 0; i < pattern.Length; i++) {
				row[i] = pattern[i] == '1';
			}
			supRuns = toRuns(row);
			return 0;
		}

		/// <summary>
		/// Texts of the symbol: under the bars, above the add-on and above the bars
		/// </summary>
		public void prepareHRI(string validMsg, string validSMsg)
		{
			text = barcodeSpec.getHumanReadableText(validMsg, addCheckSum) ?? "";
			supText = validSMsg ?? "";
			topText = barcodeSpec.getTopText();
		}

		public void setBarColor(Color color)
		{
			barColor = color;
		}

		public void setSpaceColor(Color color)
		{
			spaceColor = color;
		}

		public void updateBarcodeColor()
		{
			barBrush = new SolidBrush(barColor);
			textBrush = new SolidBrush(textColor);
			minorTextBrush = new SolidBrush(minorTextColor1);
		}

		/// <summary>
		/// A bar width or bar height of 0 is not given: modules get 1 pixel; bars fill the height
		/// asked for in calculateBarcodeDimension, or get 50 pixels (2D symbols: square modules).
		/// Measures the text lines.
		/// </summary>
		public void updateBarcodeDimensionParameters()
		{
			if (barWidth <= 0) {
				barWidth = 1;
			}
			fitHeight = barHeight <= 0;
			if (fitHeight) {
				barHeight = barcodeSpec.is2D() ? barWidth : DEFAULT_BAR_HEIGHT;
			}

			bool linear = !barcodeSpec.is2D();
			textHeight = linear && showText && text.Length > 0 ? measureHeight(text, textFont) : 0;
			supTextHeight = linear && showText && supRuns != null ? measureHeight(supText, textFont) : 0;
			topTextHeight = linear && topText != null ? measureHeight(topText, minorTextFont1) : 0;
		}

		/// <summary>
		/// Final module width, bar height and size. With auto resizing the modules and bars grow
		/// to fill the width and height asked for (bars also where their height is not given);
		/// a symbol narrower than the width is placed by the alignment (0 left, 1 center, 2 right).
		/// </summary>
		public void calculateBarcodeDimension(bool autoResizing, int barAlignment)
		{
			bool linear = !barcodeSpec.is2D();
			if (autoResizing && (width > 0 || (!linear && height > 0))) {
				barWidth = 1;
				while ((width <= 0 || getSymbolWidth(barWidth + 1) <= width)
						&& (linear || height <= 0 || getSymbolHeight(barWidth + 1) <= height)) {
					barWidth++;
				}
			}
			if (linear) {
				if ((autoResizing || fitHeight) && height > 0) {
					barHeight = Math.Max(1, height - (getSymbolHeight(barWidth) - barHeight));
				} else if (autoResizing) {
					barHeight = DEFAULT_BAR_HEIGHT;
				}
			}

			int symbolWidth = getSymbolWidth(barWidth);
			int symbolHeight = getSymbolHeight(barWidth);
			offsetX = 0;
			if (width > symbolWidth) {
				offsetX = barAlignment == 0 ? 0 : barAlignment == 2 ? width - symbolWidth : (width - symbolWidth) / 2;
			}
			width = Math.Max(width, symbolWidth);
			height = Math.Max(height, symbolHeight);
		}

		public void SetTrial(bool trial)
		{
			this.trial = trial;
		}

		public void SetMessageContent(string message)
		{
			messageContent = message;
		}

		public void SetMessageFont(Font font)
		{
			messageFont = font;
		}

		public void SetMessageColor(Color color)
		{
			messageColor = color;
		}

		public void SetDisplayFrequency(int freq)
		{
			displayFrequency = freq;
		}

		/// <summary>
		/// 0 draws the trial message over the symbol, at its top left; 1 leaves it to the
		/// generator (a line under the image)
		/// </summary>
		public void SetMessagePosition(int pos)
		{
			messagePosition = pos;
		}

		/// <summary>
		/// Paints the barcode on an image of its size and margins. messageHeight is the line the
		/// generator keeps for the trial message: it must come out at the bottom once the image
		/// is turned by rotate (0-3 for 0, 90, 180, 270 degrees anti-clockwise).
		/// </summary>
		public void paint(Graphics graphics, int rotate, int messageHeight)
		{
			graphics.Clear(spaceColor);
			int ox = leftMargin + offsetX;
			int oy = topMargin;
			if (rotate == 1) {
				ox += messageHeight;
			} else if (rotate == 2) {
				oy += messageHeight;
			}

			if (barcodeSpec.is2D()) {
				paintMatrix(graphics, ox, oy);
			} else {
				paintLinear(graphics, ox, oy);
			}

			if (trial && messagePosition == 0 && showMessage()) {
				graphics.DrawString(messageContent, messageFont, new SolidBrush(messageColor), ox, oy);
			}
		}

		private void paintMatrix(Graphics graphics, int ox, int oy)
		{
			for (int y = 0; y < matrix.Height; y++) {
				for (int x = 0; x < matrix.Width; x++) {
					if (matrix[x, y]) {
						graphics.FillRectangle(barBrush, ox + x * barWidth, oy + y * barWidth, barWidth, barWidth);
					}
				}
			}
		}

		private void paintLinear(Graphics graphics, int ox, int oy)
		{
			int bh = getBearerHori(barWidth);
			int bv = getBearerVert(barWidth);
			int symbolWidth = getSymbolWidth(barWidth);
			List<int> mainPixels = toPixels(mainRuns, barWidth, true);
			int mainWidth = sum(mainPixels);

			if (topTextHeight > 0) {
				drawCentered(graphics, topText, minorTextFont1, minorTextBrush, ox + bv, mainWidth, oy);
			}
			int y = oy + getTopArea(barWidth);
			int barsTop = y + bh;

			if (bh > 0) {
				graphics.FillRectangle(barBrush, ox, y, symbolWidth, bh);
				graphics.FillRectangle(barBrush, ox, barsTop + barHeight, symbolWidth, bh);
			}
			if (bv > 0) {
				graphics.FillRectangle(barBrush, ox, y, bv, barHeight + 2 * bh);
				graphics.FillRectangle(barBrush, ox + symbolWidth - bv, y, bv, barHeight + 2 * bh);
			}

			int px = drawRuns(graphics, mainPixels, ox + bv, barsTop, barHeight);

			if (supRuns != null) {
				px += supSpace;
				int supBarHeight = getSupBarHeight();
				int supTop = barsTop + barHeight - supBarHeight;
				List<int> supPixels = toPixels(supRuns, barWidth, false);
				drawRuns(graphics, supPixels, px, supTop, supBarHeight);
				if (supTextHeight > 0) {
					int supWidth = sum(supPixels) - ADDON_QUIET_ZONE * barWidth;
					drawCentered(graphics, supText, textFont, textBrush, px, supWidth, supTop - supTextHeight);
				}
			}

			if (textHeight > 0) {
				drawCentered(graphics, text, textFont, textBrush, ox + bv, mainWidth,
					barsTop + barHeight + bh + barcodeSpec.getTextMarginInPixel());
			}
		}

		/// <summary>
		/// Draws the bars of the element widths from left; returns the right end
		/// </summary>
		private int drawRuns(Graphics graphics, List<int> pixels, int left, int top, int barsHeight)
		{
			for (int i = 0; i < pixels.Count; i++) {
				if (i % 2 == 1) {
					graphics.FillRectangle(barBrush, left, top, pixels[i], barsHeight);
				}
				left += pixels[i];
			}
			return left;
		}

		private void drawCentered(Graphics graphics, string s, Font font, Brush brush, int left, int areaWidth, int top)
		{
			SizeF size = graphics.MeasureString(s, font);
			graphics.DrawString(s, font, brush, left + (areaWidth - size.Width) / 2, top);
		}

		private int getBearerHori(int x)
		{
			if (barcodeSpec.is2D() || bearerBar <= 0) {
				return 0;
			}
			return bearerBarHori > 0 ? bearerBarHori : 2 * x;
		}

		private int getBearerVert(int x)
		{
			if (barcodeSpec.is2D() || bearerBar != 2) {
				return 0;
			}
			return bearerBarVert > 0 ? bearerBarVert : getBearerHori(x);
		}

		private int getSupBarHeight()
		{
			return Math.Max(1, (int)Math.Round(barHeight * barcodeSpec.getSupplementaryPrimeRatio()));
		}

		/// <summary>
		/// Height above the bars: the top text, or the add-on text where it does not fit over
		/// the shorter add-on bars
		/// </summary>
		private int getTopArea(int x)
		{
			int area = topTextHeight;
			if (supTextHeight > 0) {
				area = Math.Max(area, supTextHeight - (barHeight - getSupBarHeight()));
			}
			return area;
		}

		private int getSymbolWidth(int x)
		{
			if (barcodeSpec.is2D()) {
				return matrix.Width * x;
			}
			int w = 2 * getBearerVert(x) + sum(toPixels(mainRuns, x, true));
			if (supRuns != null) {
				w += supSpace + sum(toPixels(supRuns, x, false));
			}
			return w;
		}

		private int getSymbolHeight(int x)
		{
			if (barcodeSpec.is2D()) {
				return matrix.Height * x;
			}
			int h = getTopArea(x) + 2 * getBearerHori(x) + barHeight;
			if (textHeight > 0) {
				h += Math.Max(0, barcodeSpec.getTextMarginInPixel() + textHeight);
			}
			return h;
		}

		/// <summary>
		/// Pixel widths of the elements at module width x: the quiet zones are whole modules, the
		/// elements of the main symbol take the symbology's widths (wide/narrow ratio, gaps)
		/// </summary>
		private List<int> toPixels(List<int> runs, int x, bool main)
		{
			List<int> pixels = new List<int>(runs.Count);
			for (int i = 0; i < runs.Count; i++) {
				bool quietZone = i == 0 || i == runs.Count - 1;
				pixels.Add(main && !quietZone ? barcodeSpec.getElementWidth(i - 1, runs[i], x) : runs[i] * x);
			}
			return pixels;
		}

		private static List<int> toRuns(bool[] row)
		{
			List<int> runs = new List<int>();
			bool bar = false;
			int count = 0;
			foreach (bool module in row) {
				if (module != bar) {
					runs.Add(count);
					bar = module;
					count = 0;
				}
				count++;
			}
			runs.Add(count);
			if (bar) {
				runs.Add(0);
			}
			return runs;
		}

		private static int sum(List<int> values)
		{
			int total = 0;
			foreach (int v in values) {
				total += v;
			}
			return total;
		}

		private static int measureHeight(string s, Font font)
		{
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bmp)) {
				return (int)Math.Ceiling(graphics.MeasureString(s, font).Height);
			}
		}

		/// <summary>
		/// Shows the trial message about one time in displayFrequency (every time below 2)
		/// </summary>
		private bool showMessage()
		{
			if (displayFrequency < 2) {
				return true;
			}
			return new Random().Next(1000) % displayFrequency == 0;
		}
	}
}
