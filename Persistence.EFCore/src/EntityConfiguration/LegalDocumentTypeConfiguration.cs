/*
 * Maps the LegalDocumentType catalog, which has a required description, a Required flag and a
 * status, and seeds three document types.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class LegalDocumentTypeConfiguration : IEntityTypeConfiguration<LegalDocumentType>
{
    public void Configure(EntityTypeBuilder<LegalDocumentType> builder)
    {
        builder
            .Property(p => p.Description)
            .HasMaxLength(150)
            .IsRequired();

        // Because the database default is true, EF Core would treat false as unset and omit it on
        // insert, and the default would then store true. ValueGeneratedNever makes EF always send
        // the value, so false is stored as given.
        builder
            .Property(p => p.Required)
            .HasDefaultValue(true)
            .ValueGeneratedNever()
            .IsRequired();

        builder
            .Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // All three seed rows set Required to true, which matches the column default.
        builder.HasData
        (
            new LegalDocumentType
            {
                Id = 1,
                Description = "Contract / Contrato",
                Required = true,
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentType
            {
                Id = 2,
                Description = "PO / Orden de compra",
                Required = true,
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentType
            {
                Id = 3,
                Description = "Adenda",
                Required = true,
                Status = GeneralStatusEnum.Active,
            }
        );
    }
}
