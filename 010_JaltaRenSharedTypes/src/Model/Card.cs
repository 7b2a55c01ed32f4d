/*
 * Plain data holders: Card carries one sector/block's content, key, key type and access condition;
 * ResponseReadCard pairs a status with a list of them.
 */
using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;

namespace JaltaRen.SharedTypes.Model
{
    public class Card
    {
        public int Sector { get; set; }
        public int Block { get; set; }
        public string Content { get; set; }
        public string Key { get; set; }
        public string AccessCondition { get; set; }
        public KeyTypeEnum KeyType { get; set; }

    }

    public class ResponseReadCard
    {
        public CardWriterStatusEnum Status { get; set; }
        public IList<Card> Card { get; set; }

    }
}
