/*
 * Marital states as bytes numbered 1 to 6, so 0 is unnamed.
 */
namespace BELROREN.Domain.Enums
{
    public enum MaritalStatusEnum : byte
    {
        Single = 1,
        Married = 2,
        Divorced = 3,
        Widowed = 4,
        Separated = 5,
        FreeUnion = 6
    }
}
