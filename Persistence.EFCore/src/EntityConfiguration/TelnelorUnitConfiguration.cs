/*
 * Maps operating units and seeds seven of them, giving each only a key, a commercial name and an
 * active status. The remaining columns of each seed row take whatever the entity class holds for
 * them.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
	public class TelnelorUnitConfiguration : IEntityTypeConfiguration<TelnelorUnit>
	{
		public void Configure(EntityTypeBuilder<TelnelorUnit> builder)
		{
			builder.Property(p => p.CommercialName)
				.HasMaxLength(150)
				.IsRequired();

			builder.Property(p => p.Status)
				.HasDefaultValue(GeneralStatusEnum.Active)
				.IsRequired();

			// ShortName has no IsRequired, so whether the column allows null follows the
			// property's type.
			builder.Property(p => p.ShortName)
				.HasMaxLength(50);

			// An insert that leaves SimpleViewName null is sent without the column, and the
			// database stores the default OTRO.
			builder.Property(p => p.SimpleViewName)
				.HasMaxLength(50)
				.HasDefaultValue("OTRO")
				.IsRequired();

			// Keys are given explicitly, as seeding requires, and the longest seeded name is well
			// under the 150-character limit.
			builder.HasData(
				new TelnelorUnit()
				{
					Id = 1,
					CommercialName = "TELNELOR & GALROTRO SERVICIOS S DE RL DE CV",
					Status = GeneralStatusEnum.Active
				},
				new TelnelorUnit()
				{
					Id = 2,
					CommercialName = "ALTAVISTA GESTIÓN S DE RL DE CV",
					Status = GeneralStatusEnum.Active
				},
				new TelnelorUnit()
				{
					Id = 3,
					CommercialName = "TELNELOR & GALROTRO COSTA RICA LIMITADA",
					Status = GeneralStatusEnum.Active
				},
				new TelnelorUnit()
				{
					Id = 4,
					CommercialName = "EI MONTEVERDE",
					Status = GeneralStatusEnum.Active
				},
				new TelnelorUnit()
				{
					Id = 5,
					CommercialName = "EE SERVICIOS TOPOGRÁFICOS SA DE CV",
					Status = GeneralStatusEnum.Active
				},
				new TelnelorUnit()
				{
					Id = 6,
					CommercialName = "HONORARIOS",
					Status = GeneralStatusEnum.Active
				},
				new TelnelorUnit()
				{
					Id = 7,
					CommercialName = "ADMINISTRACIÓN Y MANTENIMIENTO DE PLANTAS DE LUZ SA DE CV",
					Status = GeneralStatusEnum.Active
				}
			);
		}
	}
}
