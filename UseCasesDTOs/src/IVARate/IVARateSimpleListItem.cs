/*
 * Base rate row: id, rate name and the rate value as a decimal.
 */
namespace UseCasesDTOs.IVARate;

public class IVARateSimpleListItem
{
    public int Id { get; set; }
    public string RateName { get; set; } = null!;
    public decimal RateValue { get; set; }
}
