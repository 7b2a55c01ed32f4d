/*
 * Two-state flag numbered from 1, so an uninitialized value of 0 matches neither member.
 */
namespace JaltaRen.SharedTypes.Enums
{
    public enum MovimentAreaEnum
    {
        NoMoviment = 1,
        Moviment = 2,
    }
}
