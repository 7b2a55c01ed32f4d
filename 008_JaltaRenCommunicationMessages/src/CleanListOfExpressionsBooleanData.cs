/*
 * Requests clearing of a boolean expressions list. The constructor sets the type to Exclude, so a
 * new instance asks for exclusion unless changed.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class CleanListOfExpressionsBooleanData : IMessageData
    {
        public ListOfExpressionsBooleanExcludeTypeEnum ListOfExpressionsBooleanType { get; set; }

        public CleanListOfExpressionsBooleanData()
        {
            ListOfExpressionsBooleanType = ListOfExpressionsBooleanExcludeTypeEnum.Exclude;
        }
    }
}
