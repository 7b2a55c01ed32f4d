using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using OpenCvSharp;
using OpenCVObjectsDetect;
using OpenCVObjectsDetect.Entities;
using Xunit;

namespace OpenCVObjectsDetect.Tests
{
    /// <summary>
    /// ObjectsDetect on a bitmap with a Caffe SSD network, as a caller uses it. No trained model can be
    /// had here: detect.prototxt is a network with no weights whose one box is the image's middle
    /// quarter and whose class follows where the image is bright (see the file).
    /// </summary>
    public class ObjectsDetectTests
    {
        private static readonly string Prototxt = Path.Combine(Path.GetDirectoryName(typeof(ObjectsDetectTests).Assembly.Location), "detect.prototxt");

        [Fact]
        public void ARedBarIsDetectedAsOneObjectWithItsBoxDrawn()
        {
            var image = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.Red, 300, 0, 80, 480);
            }

            var result = new ObjectsDetectEngine(Prototxt, "").ObjectsDetect(image);

            var found = Assert.Single(result.FrameObjectList);
            Assert.Equal(EnumTypes.ObjectTypes.Bird, found.Label);
            Assert.Equal(1.0, found.Confidence, 3);
            // The box is the middle quarter of the frame: (160,120)-(480,360), drawn on the copy only.
            Assert.NotEqual(new Vec3b(0, 0, 0), found.FrameWithObjectsDetected.At<Vec3b>(240, 160));
            Assert.Equal(new Vec3b(0, 0, 0), found.Frame.At<Vec3b>(240, 160));
            Assert.Contains("\"LabelString\":\"" + found.LabelString + "\"", result.Json);
        }

        [Fact]
        public void AUniformImageGivesNoObjectAboveTenPercent()
        {
            var image = new Bitmap(640, 480, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(image))
                g.Clear(Color.Gray);

            var result = new ObjectsDetectEngine(Prototxt, "").ObjectsDetect(image);

            Assert.Empty(result.FrameObjectList);
            Assert.Equal("{\"ProcessingTimeMilliseconds\":" + result.ProcessingTimeMilliseconds + ",\"FrameObjectList\":[]}", result.Json);
        }
    }
}
