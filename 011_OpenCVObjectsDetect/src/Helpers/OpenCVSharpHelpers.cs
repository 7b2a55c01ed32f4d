/*
 * Crops a region from a Bitmap through an OpenCV sub-matrix header over the converted image. It
 * copies that region into its own Mat before converting back, so the result has its own pixel
 * buffer. Negative coordinates and sizes are raised to zero first.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OpenCVObjectsDetect.Helpers
{
    public static class OpenCVSharpHelpers
    {
        public static Bitmap CropImageFromBitmap(Bitmap image, int x, int y, int w, int h)
        {
            if (x < 0)
                x = 0;


            if (y < 0)
                y = 0;

            if (w < 0)
                w = 0;

            if (h < 0)
                h = 0;

            Rect rect = new Rect(x, y, w, h);

            Mat subMat = new Mat(image.ToMat(), rect);

            Mat newSubMat = new Mat();
            subMat.CopyTo(newSubMat);

            return newSubMat.ToBitmap();
        }
    }
}
