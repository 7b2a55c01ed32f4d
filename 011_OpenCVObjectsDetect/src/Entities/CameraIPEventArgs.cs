/*
 * Carries the exception caught by the engine's video-file or stream capture loop to
 * OnCameraIPError subscribers.
 */
using System;

namespace OpenCVObjectsDetect.Entities
{
    public class CameraIPEventArgs : EventArgs
    {
        public Exception Error { get; set; }

        public CameraIPEventArgs()
        {

        }
    }
}
