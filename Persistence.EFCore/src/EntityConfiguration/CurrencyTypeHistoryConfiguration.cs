/*
 * Gives the currency history entity the same column rules as the currency configuration: the same
 * text lengths, 18,8 decimals, defaults and whole-second times, but no seed rows.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
	public class CurrencyTypeHistoryConfiguration : IEntityTypeConfiguration<CurrencyTypeHistory>
	{
		public void Configure(EntityTypeBuilder<CurrencyTypeHistory> builder)
		{
			builder.Property(p => p.Description)
				.HasMaxLength(50)
				.IsRequired();

			builder.Property(p => p.ShortDescription)
				.HasMaxLength(3)
				.IsRequired();

			// This column has the same 18,8 scale and default of 1 as the currency table, so any
			// value the currency column accepts also fits here.
			builder.Property(p => p.UsdExchange)
				.HasPrecision(18, 8)
				.HasDefaultValue<decimal>(1)
				.IsRequired();

			builder.Property(p => p.MxnToUsdExchange)
				.HasPrecision(18, 8)
				.HasDefaultValue<decimal>(0.05126943)
				.IsRequired();

			builder.Property(p => p.Status)
				.HasDefaultValue(GeneralStatusEnum.Active)
				.IsRequired();

			builder.Property(p => p.LastUpdate)
				.HasPrecision(0);
		}
	}
}
