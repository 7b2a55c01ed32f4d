/*
 * Holds one detection: the source image, an annotated copy, the confidence and the class. JSON
 * serialization skips both Mat images and the enum. It emits Confidence and the lowercase
 * LabelString instead, which is derived through ObjectTypesHelpers.
 */
using Newtonsoft.Json;
using OpenCvSharp;
using OpenCvSharp.Extensions;
using OpenCVObjectsDetect.Helpers;
using System.Drawing;
using System.IO;
using static OpenCVObjectsDetect.Entities.EnumTypes;
using System;

namespace OpenCVObjectsDetect.Entities
{
    public class FrameObject
    {
        [JsonIgnore]
        public Mat Frame { get; set; }

        [JsonIgnore]
        public Mat FrameWithObjectsDetected { get; set; }

        public float Confidence { get; set; }

        [JsonIgnore]
        public ObjectTypes Label { get; set; }

        /// <summary>
        /// Computed on each read from Label, so it always matches the enum value; for example,
        /// PottedPlant gives "pottedplant".
        /// </summary>
        public string LabelString
        {
            get
            {
                return ObjectTypesHelpers.GetObjectItemTypesValue(this.Label);
            }
        }

        /// <summary>
        /// Encodes the Frame property rather than the argument as JPEG and returns it as Base64. It
        /// returns an empty string when Frame is null or has zero rows or columns.
        /// </summary>
        public string ConvertMatToBase64(Mat mat)
        {
            var result = string.Empty;

            if (this.Frame != null)
            {
                if (this.Frame.Rows > 0 && this.Frame.Cols > 0)
                {
                    Bitmap frameBitmap = this.Frame.ToBitmap();
                    MemoryStream stream = new MemoryStream();

                    frameBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                    result = Convert.ToBase64String(stream.ToArray());
                }
            }

            return result;
        }
    }
}
