/*
 * Actions 0 to 3 that insert, remove, read a card or write a card.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum TypeActionEnum
    {
        Insert = 0,
        Remove = 1,
        ReadCard = 2,
        WriteCard = 3
    }
}
