/*
 * Sets column rules for issuers: a required description of up to 150 characters, a required short
 * name of up to 50, and an active status by default; no rows are seeded.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
	public class TelnelorIssuerConfiguration : IEntityTypeConfiguration<TelnelorIssuer>
	{
		public void Configure(EntityTypeBuilder<TelnelorIssuer> builder)
		{
			builder.Property(p => p.Description)
				.HasMaxLength(150)
				.IsRequired();

			builder.Property(p => p.ShortName)
				.HasMaxLength(50)
				.IsRequired();

			builder.Property(p => p.Status)
				.HasDefaultValue(GeneralStatusEnum.Active)
				.IsRequired();
		}
	}
}
