/*
 * Wraps the Bitmap of the current frame that the capture loops raise through OnFrameView after
 * every successful read.
 */
using System;
using System.Drawing;

namespace OpenCVObjectsDetect.Entities
{
    public class FrameViewEventArgs : EventArgs
    {
        public Bitmap ImageFrame { get; set; }

        public FrameViewEventArgs(Bitmap image)
        {
            this.ImageFrame = image;
        }
    }
}
