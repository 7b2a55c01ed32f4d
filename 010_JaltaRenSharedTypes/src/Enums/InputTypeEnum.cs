namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Input1 is 0: CIOCommunication sends the value plus one as the terminal address.
    /// </summary>
    public enum InputTypeEnum
    {
        Input1 = 0,
        Input2 = 1,
        Input3 = 2,
        Input4 = 3,
        Input5 = 4,
        Input6 = 5,
        Input7 = 6,
        Input8 = 7
    }
}
