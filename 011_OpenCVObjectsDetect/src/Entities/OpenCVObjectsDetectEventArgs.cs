/*
 * Wraps the ObjectsDetectResult that ProccessFrame passes to OnProccessFrame subscribers after a
 * frame with motion is processed.
 */
using System;

namespace OpenCVObjectsDetect.Entities
{
    public class OpenCVObjectsDetectEventArgs : EventArgs
    {
        public ObjectsDetectResult frameObjectArgs { get; set; }

        public OpenCVObjectsDetectEventArgs(ObjectsDetectResult frameObjectArgs)
        {
            this.frameObjectArgs = frameObjectArgs;
        }
    }
}
