/*
 * Carries ExchangeRate and IVARate together, both as decimal values.
 */
namespace UseCasesDTOs.GeneralConfiguration;
public class GeneralConfigurationRatesForProject
{
    public decimal ExchangeRate { get; set; }
    public decimal IVARate { get; set; }
}
