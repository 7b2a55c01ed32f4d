/*
 * Groups detections with the network forward time. Json holds the serialized form and is excluded
 * from its own serialization.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OpenCVObjectsDetect.Entities
{
    public class ObjectsDetectResult
    {
        public long ProcessingTimeMilliseconds { get; set; }

        public List<FrameObject> FrameObjectList { get; set; }

        [JsonIgnore]
        public string Json { get; set; }
    }
}
