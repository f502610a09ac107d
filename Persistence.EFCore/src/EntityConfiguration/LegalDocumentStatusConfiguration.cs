/*
 * Maps the LegalDocumentStatus catalog. Each status gets an internal description and a report
 * label, and six statuses are seeded through migrations.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class LegalDocumentStatusConfiguration : IEntityTypeConfiguration<LegalDocumentStatus>
{
    public void Configure(EntityTypeBuilder<LegalDocumentStatus> builder)
    {
        builder
            .Property(p => p.Description)
            .HasMaxLength(150)
            .IsRequired();

        // Unlike Description, no IsRequired call is made here; only the 150-character limit is
        // set.
        builder
            .Property(p => p.ReportDescription)
            .HasMaxLength(150);

        builder
            .Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // Several internal statuses share one report label. Ids 2 through 5 all carry "Out for
        // signature", so grouping these six rows by ReportDescription yields three distinct
        // labels: Id 1, Ids 2 through 5, and Id 6. Seeded Ids are fixed keys, and changing one is
        // migrated as a delete and an insert.
        builder.HasData
        (
            new LegalDocumentStatus
            {
                Id = 1,
                Description = "En elaboración",
                ReportDescription = "Proposal signed",
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentStatus
            {
                Id = 2,
                Description = "En revisión por cliente",
                ReportDescription = "Out for signature",
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentStatus
            {
                Id = 3,
                Description = "En revisión con BELROREN",
                ReportDescription = "Out for signature",
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentStatus
            {
                Id = 4,
                Description = "En firma con el cliente",
                ReportDescription = "Out for signature",
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentStatus
            {
                Id = 5,
                Description = "En firma con BELROREN",
                ReportDescription = "Out for signature",
                Status = GeneralStatusEnum.Active,
            },
            new LegalDocumentStatus
            {
                Id = 6,
                Description = "Completo / Firmado por ambas partes",
                ReportDescription= "Fully executed",
                Status = GeneralStatusEnum.Active,
            }
        );
    }
}
