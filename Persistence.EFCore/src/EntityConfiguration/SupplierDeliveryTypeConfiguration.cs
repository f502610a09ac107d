/*
 * Maps the SupplierDeliveryType catalog with a required description and a status that defaults to
 * Active, and seeds its three fixed rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using BELROREN.Domain;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace Persistence.EFCore.EntityConfiguration
{
	public class SupplierDeliveryTypeConfiguration : IEntityTypeConfiguration<SupplierDeliveryType>
	{
		public void Configure(EntityTypeBuilder<SupplierDeliveryType> builder)
		{
			builder.Property(p => p.Description)
				.HasMaxLength(150)
				.IsRequired(true);

			builder.Property(p => p.Status)
				.HasDefaultValue(GeneralStatusEnum.Active)
				.IsRequired(true);

			// Migrations insert HasData rows with these explicit Ids. Editing an Id or a
			// description here produces a migration that updates or replaces the seeded row.
			builder.HasData(
				new SupplierDeliveryType() { Id = 1, Description = "Remoto", Status = GeneralStatusEnum.Active },
				new SupplierDeliveryType() { Id = 2, Description = "Con servicio en sitio", Status = GeneralStatusEnum.Active },
				new SupplierDeliveryType() { Id = 3, Description = "Solo producto", Status = GeneralStatusEnum.Active });

		}
	}
}
