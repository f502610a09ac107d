/*
 * Maps business units with a required description, an active status by default, and two foreign
 * keys into the employee table, one for the administrator and one for the leader. Fifteen seed
 * rows then point both keys at employee 1. The migration that inserts them therefore needs that
 * employee row to exist first, or the foreign keys fail.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
	public class TelnelorBusinessUnitConfiguration : IEntityTypeConfiguration<TelnelorBusinessUnit>
	{
		public void Configure(EntityTypeBuilder<TelnelorBusinessUnit> builder)
		{
			// The description holds up to 150 characters and must be present.
			builder.Property(p => p.Description)
				.HasMaxLength(150)
				.IsRequired();

			builder.Property(p => p.Status)
				.HasDefaultValue(GeneralStatusEnum.Active)
				.IsRequired();

			// With this default, an insert whose EmployeeAdminId is still 0 is sent without the
			// column, and the database fills in 1. The same holds for LeaderId below.
			builder.Property(p => p.EmployeeAdminId)
				.HasDefaultValue(1);

			builder.Property(p => p.LeaderId)
				.HasDefaultValue(1);

			// Two relationships reach the same employee type, so each is paired here with its own
			// inverse collection. Left to convention, EF Core could not tell which navigation
			// matches which key.
			builder.HasOne(p => p.EmployeeAdmin)
				.WithMany(e => e.BusinessUnitsAsAdmin)
				.HasForeignKey(p => p.EmployeeAdminId);

			// The leader follows the same pattern: a unit has one leader, and an employee may lead
			// many units through BusinessUnitsAsLeader.
			builder.HasOne(p => p.Leader)
				.WithMany(e => e.BusinessUnitsAsLeader)
				.HasForeignKey(p => p.LeaderId);

			// Every seeded unit has the same admin and leader, Id 1. Editing any of these values
			// makes the next migration emit an update for that row.
			builder.HasData(
				new TelnelorBusinessUnit()
				{
					Id = 1,
					Description = "Ana Lozano",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 2,
					Description = "Bruno Castillo",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 3,
					Description = "Carla Ibarra",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 4,
					Description = "Diego Fuentes",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 5,
					Description = "Elena Varela",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 6,
					Description = "Felipe Ortega",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 7,
					Description = "Gloria Medina",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 8,
					Description = "Hugo Salinas",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 9,
					Description = "Irene Vidal",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 10,
					Description = "Julio Robles",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 11,
					Description = "Karen Soto",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 12,
					Description = "Lucas Herrera",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 13,
					Description = "Marta Aguilar",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 14,
					Description = "Nicolás Rivas",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				},
				new TelnelorBusinessUnit()
				{
					Id = 15,
					Description = "Olga Cordero",
					Status = GeneralStatusEnum.Active,
					EmployeeAdminId = 1,
					LeaderId = 1,
				}
			);
		}
	}
}
