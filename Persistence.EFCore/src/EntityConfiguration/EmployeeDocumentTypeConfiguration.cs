/*
 * Configures how EF Core maps EmployeeDocumentType: it sets length, required and default-value
 * rules on its columns, then seeds eleven catalog rows with HasData. EF Core runs Configure while
 * it builds the model, so the seed rows go into migrations and not into runtime inserts. Each seed
 * row is placed in one stage through AvailableIn (Register, Active, Deregister or All) and marked
 * as mandatory or optional through Required.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class EmployeeDocumentTypeConfiguration : IEntityTypeConfiguration<EmployeeDocumentType>
{
    /// <summary>
    /// EF Core calls this once per model build, so every rule and seed row here also shapes the
    /// generated migrations.
    /// </summary>
    public void Configure(EntityTypeBuilder<EmployeeDocumentType> builder)
    {
        // HasMaxLength(150) sets the column size, and IsRequired makes the column non-nullable.
        builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
        builder.Property(p => p.Required).IsRequired().HasDefaultValue(false);
        // EF treats a HasDefaultValue property specially on insert: if the entity still holds the
        // CLR default for the type, EF leaves the property out of the INSERT and the database
        // default given here is stored.
        builder.Property(p => p.AvailableIn).IsRequired().HasDefaultValue(EmployeeDocumentTypeEnum.Register);
        builder.Property(p => p.Status).IsRequired().HasDefaultValue(GeneralStatusEnum.Active);

        // Seed rows need explicit Ids, and those Ids must stay stable. If a seed row is edited or
        // removed, the next migration emits an UPDATE or DELETE for it. Grouped by AvailableIn:
        // Ids 1–4, 9 and 10 are Register, 5–6 are Active, 7–8 are Deregister, and 11 is All. Only
        // Ids 2, 3, 9 and 10 have Required set to true.
        builder.HasData(
            new EmployeeDocumentType()
            {
                Id = 1,
                Description = "Comprobante de domicilio",
                AvailableIn = EmployeeDocumentTypeEnum.Register,
                Required = false,
                Status = GeneralStatusEnum.Active,
            },
            new EmployeeDocumentType()
            {
                Id = 2,
                Description = "Registro RFC",
                AvailableIn = EmployeeDocumentTypeEnum.Register,
                Required = true,
                Status = GeneralStatusEnum.Active,
            },
            new EmployeeDocumentType()
            {
                Id = 3,
                Description = "CURP",
                AvailableIn = EmployeeDocumentTypeEnum.Register,
                Required = true,
                Status = GeneralStatusEnum.Active
            },
            new EmployeeDocumentType()
            {
                Id = 4,
                Description = "Acta de nacimiento",
                AvailableIn = EmployeeDocumentTypeEnum.Register,
                Status = GeneralStatusEnum.Active,
                Required = false
            },
            new EmployeeDocumentType()
            {
                Id = 5,
                Description = "Acta administrativa",
                AvailableIn = EmployeeDocumentTypeEnum.Active,
                Required = false,
                Status = GeneralStatusEnum.Active,
            },
            new EmployeeDocumentType()
            {
                Id = 6,
                Description = "Discapacidad",
                AvailableIn = EmployeeDocumentTypeEnum.Active,
                Required = false,
                Status = GeneralStatusEnum.Active
            },
            new EmployeeDocumentType()
            {
                Id = 7,
                Description = "Carta de finiquito",
                AvailableIn = EmployeeDocumentTypeEnum.Deregister,
                Required = false,
                Status = GeneralStatusEnum.Active
            },
            new EmployeeDocumentType()
            {
                Id = 8,
                Description = "Carta de renuncia",
                AvailableIn = EmployeeDocumentTypeEnum.Deregister,
                Required = false,
                Status = GeneralStatusEnum.Active
            },
            new EmployeeDocumentType()
            {
                Id = 9,
                Description = "Foto",
                AvailableIn = EmployeeDocumentTypeEnum.Register,
                Required = true,
                Status = GeneralStatusEnum.Active
            },
            new EmployeeDocumentType()
            {
                Id = 10,
                Description = "Carta de recomendación",
                AvailableIn = EmployeeDocumentTypeEnum.Register,
                Required = true,
                Status = GeneralStatusEnum.Active
            },
            new EmployeeDocumentType()
            {
                Id = 11,
                Description = "Otros",
                AvailableIn = EmployeeDocumentTypeEnum.All,
                Required = false,
                Status = GeneralStatusEnum.Active
            }
        );
    }
}
