namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum ExpressionsBooleanTypeEnum
    {
        And = 0,
        Equals = 1,
        False = 2,
        MofN = 3,
        Not = 4,
        NotFalse = 5,
        NotNull = 6,
        NotTrue = 7,
        Null = 8,
        Or = 9,
        True = 10,
        Xnor = 11
    }
}
