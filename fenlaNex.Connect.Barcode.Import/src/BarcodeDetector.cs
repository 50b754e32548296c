/*
 * Reads the text of a CODE_128 or PDF_417 barcode from a bitmap with a ZXing reader set to try
 * harder and to also try inverted images. When the first attempt finds nothing, the bitmap itself
 * is turned a quarter turn clockwise and decoded again until a result appears or all orientations
 * are used.
 */
using System.Drawing;
using System.Collections.Generic;
using ZXing;

namespace fenlaNex.Connect.Barcode.Import
{
    public static class BarcodeDetector
    {
        /// <summary>
        /// Extra quarter turns after the first attempt; with 3, all four orientations get tried.
        /// </summary>
        private const int MaxRotations = 3;

        public static string DetectFromBitmap(Bitmap bitmap)
        {
            int rotationsNeeded;
            return DetectFromBitmap(bitmap, out rotationsNeeded);
        }
        
        /// <summary>
        /// rotationsNeeded counts the quarter turns applied, e.g. success on the second retry gives
        /// 2 with the bitmap now turned 180 degrees.
        /// </summary>
        public static string DetectFromBitmap(Bitmap bitmap, out int rotationsNeeded)
        {
            rotationsNeeded = 0;

            var reader = new BarcodeReader()
            {
                AutoRotate = true,
                Options = new ZXing.Common.DecodingOptions()
                {
                    TryHarder = true,
                    UseCode39ExtendedMode = true,
                    UseCode39RelaxedExtendedMode = true,
                    PossibleFormats = new List<BarcodeFormat>()
                    {
                        BarcodeFormat.CODE_128,
                        BarcodeFormat.PDF_417
                    },
                },
                TryInverted = true,
            };

            var result = reader.Decode(bitmap);

            // Ok, this is a bit like a brute-force approach. however, feel free
            // to use whatever approach you need to use to get a result.
            while (result == null && rotationsNeeded < MaxRotations)
            {
                // Rotates the caller's bitmap in place, so it stays in the last tried orientation
                // after return.
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                result = reader.Decode(bitmap);
                rotationsNeeded++;
            }

            // Null when every orientation failed; rotationsNeeded is then 3.
            return result?.Text;
        }
        
    }
}
