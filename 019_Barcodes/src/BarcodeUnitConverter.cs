namespace Barcodes
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Converts sizes between pixels, centimeters and inches at a resolution in dpi
	/// </summary>
	internal class BarcodeUnitConverter
	{
		/// <summary>
		/// Pixels from centimeters
		/// </summary>
		/// <param name="resolution">dpi</param>
		/// <param name="value">size in cm</param>
		/// <param name="rounding">true to round, false to truncate</param>
		public static int getSizePixelfromCM(int resolution, float value, bool rounding)
		{
			return toInt(value * resolution / 2.54f, rounding);
		}

		/// <summary>
		/// Pixels from inches
		/// </summary>
		public static int getSizePixelfromInch(int resolution, float value, bool rounding)
		{
			return toInt(value * resolution, rounding);
		}

		/// <summary>
		/// Pixels from a size already in pixels
		/// </summary>
		public static int getSizePixelfromPixel(float value, bool rounding)
		{
			return toInt(value, rounding);
		}

		/// <summary>
		/// Centimeters from pixels
		/// </summary>
		public static float getSizeCMfromPixel(int resolution, int pixels)
		{
			return pixels * 2.54f / resolution;
		}

		/// <summary>
		/// Inches from pixels
		/// </summary>
		public static float geSizeInchfromPixel(int resolution, int pixels)
		{
			return (float)pixels / resolution;
		}

		/// <summary>
		/// The font to draw with on the image, sized in pixels. In pixel units a point is taken
		/// as a pixel; in centimeters and inches the point size is scaled to the resolution
		/// (a point is 1/72 inch).
		/// </summary>
		/// <param name="font">font in points</param>
		/// <param name="resolution">dpi</param>
		/// <param name="uom">0 pixel, 1 centimeter, 2 inch</param>
		/// <returns>font in pixels</returns>
		public static Font getFontSize(Font font, int resolution, int uom)
		{
			float size = font.SizeInPoints;
			if (uom == 1 || uom == 2) {
				size = size * resolution / 72f;
			}
			return new Font(font.FontFamily, size, font.Style, GraphicsUnit.Pixel);
		}

		private static int toInt(float value, bool rounding)
		{
			return rounding ? (int)Math.Round(value, MidpointRounding.AwayFromZero) : (int)value;
		}
	}

	/// <summary>
	/// Font measures the layout needs
	/// </summary>
	internal class FontMetrics
	{
		/// <summary>
		/// The internal leading of the font: the space above the glyphs inside the line that
		/// DrawString starts at its y position, in the font's own size unit.
		/// </summary>
		public static float GetFontTopMargin(Font font)
		{
			FontFamily family = font.FontFamily;
			int em = family.GetEmHeight(font.Style);
			int leading = family.GetCellAscent(font.Style) + family.GetCellDescent(font.Style) - em;
			if (em <= 0 || leading <= 0) {
				return 0f;
			}
			return font.Size * leading / em;
		}
	}
}
