/*
 * Maps the currency entity to its table, setting text lengths, decimal scale, database defaults
 * and time precision for each column, then seeds four currencies with fixed keys. EF Core calls
 * Configure once while it builds the model. Migrations compare the result, seed rows included,
 * against the last snapshot.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
	public class CurrencyTypeConfiguration : IEntityTypeConfiguration<CurrencyType>
	{
		public void Configure(EntityTypeBuilder<CurrencyType> builder)
		{
			builder.Property(p => p.Description)
				.HasMaxLength(50)
				.IsRequired();

			// Three characters fit a currency code such as the seeded MXN or USD. A longer code
			// will not fit the column.
			builder.Property(p => p.ShortDescription)
				.HasMaxLength(3)
				.IsRequired();

			// Precision 18 with scale 8 leaves ten digits before the point, so the seeded 0.0016
			// is stored as 0.00160000. When an insert leaves this property at 0, EF Core omits the
			// column and the database default of 1 applies.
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

			// Precision 0 keeps whole seconds only.
			builder.Property(p => p.LastUpdate)
				.HasPrecision(0);

			// Seed rows set no MxnToUsdExchange, so the C# default of the property is what gets
			// written for them. LastUpdate is fixed to the value the last migration wrote, as the
			// property's own default (the current time) would change the model on every build.
			builder.HasData(
				new CurrencyType()
				{
					Id = 1,
					LastUpdate = new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(1713),
					Description = "Peso Mexicano",
					ShortDescription = "MXN",
					UsdExchange = 0.047m,
					Status = GeneralStatusEnum.Active
				},
				new CurrencyType()
				{
					Id = 2,
					LastUpdate = new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(2193),
					Description = "Dólar Americano",
					ShortDescription = "USD",
					UsdExchange = 1m,
					Status = GeneralStatusEnum.Active
				},
				new CurrencyType()
				{
					Id = 3,
					LastUpdate = new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(2198),
					Description = "Colón Costarricense",
					ShortDescription = "CRC",
					UsdExchange = 0.0016M,
					Status = GeneralStatusEnum.Active
				},
				new CurrencyType()
				{
					Id = 4,
					LastUpdate = new DateTime(2026, 2, 1, 11, 31, 20, 464, DateTimeKind.Local).AddTicks(2199),
					Description = "Euro",
					ShortDescription = "EUR",
					UsdExchange = 1.09M,
					Status = GeneralStatusEnum.Active
				}
			);
		}
	}
}
