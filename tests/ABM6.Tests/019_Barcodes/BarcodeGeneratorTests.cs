/*
 * Barcode round-trip checks: type 5 renders a bitmap that ZXing decodes back to the same text as
 * CODE_128. Type 12 with a letter in the data, under exception mode 1, must throw BarcodeException
 * with the invalid-data code.
 */
using System.Drawing;
using Barcodes;
using Xunit;
using ZXing;

namespace ABM6.Tests
{
    public class BarcodeGeneratorTests
    {
        [Fact]
        public void Generator_makes_an_image_that_ZXing_reads_back_to_the_data()
        {
            BarcodeGenerator generator = new BarcodeGenerator();
            generator.setType(5);
            generator.setData("ABM6-Item 0042");

            Bitmap image = generator.renderBarcode();

            Result result = new BarcodeReader().Decode(image);
            Assert.NotNull(result);
            Assert.Equal(BarcodeFormat.CODE_128, result.BarcodeFormat);
            Assert.Equal("ABM6-Item 0042", result.Text);
        }

        [Fact]
        public void Letters_for_EAN13_raise_invalid_data_message()
        {
            BarcodeGenerator generator = new BarcodeGenerator();
            generator.setType(12);
            generator.setData("59012341234A");
            // With exception mode 1 the test expects renderBarcode to throw instead of returning
            // an image.
            generator.setExceptionMode(1);

            BarcodeException error = Assert.Throws<BarcodeException>(() => generator.renderBarcode());
            Assert.Equal(BarcodeException.ERR_MSG_INVALID_DATA_MESSAGE, error.getError());
        }
    }
}
