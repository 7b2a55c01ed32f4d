/*
 * One recognized plate with its confidence, processing time, requested top-N count, alternative
 * candidates and outline coordinates, plus template match, index and region fields; candidate and
 * coordinate are the item types of its two lists.
 */
using JaltaRen.Communication.Messages.ValueObject;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages.ValueObject
{
    public class RecognitionDataResult
    {
        public string plate { get; set; }
        public float confidence { get; set; }
        public float processing_time_ms { get; set; }
        public int requested_topn { get; set; }
        public List<candidate> candidates { get; set; }
        public List<coordinate> coordinates { get; set; }
		public bool matches_template { get; set; }
		public int plate_index { get; set; }
		public string region { get; set; }
		public string region_confidence { get; set; }
	}
    /// <summary>
    /// Alternative reading of a plate with its own confidence.
    /// </summary>
    public class candidate
    {
        public string plate { get; set; }
        public float confidence { get; set; }
    }
    public class coordinate
    {
        public int x { get; set; }
        public int y { get; set; }
    }
}
