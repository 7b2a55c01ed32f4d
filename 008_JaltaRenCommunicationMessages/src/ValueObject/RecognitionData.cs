/*
 * Top-level plate recognition result: a list of RecognitionDataResult entries and a base64 string
 * for the plate found.
 */
using JaltaRen.Communication.Messages.ValueObject;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages.ValueObject
{
    public class RecognitionData
    {
        public List<RecognitionDataResult> results { get; set; }
		public string plate_found_base64 { get; set; }
	}
}
