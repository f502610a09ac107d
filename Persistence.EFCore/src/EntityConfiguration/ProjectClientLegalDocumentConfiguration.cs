/*
 * Maps a project's client legal document. Amounts and tax rates use four-decimal precision, dates
 * are kept to whole seconds and Status defaults to Draft. The document links to currency, document
 * type, legal status, client business and its client payments. Two subtotal properties are left
 * out of the table.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectClientLegalDocumentConfiguration : IEntityTypeConfiguration<ProjectClientLegalDocument>
{
    public void Configure(EntityTypeBuilder<ProjectClientLegalDocument> builder)
    {
        builder.Property(p => p.Folio).HasMaxLength(50);
        builder.Property(d => d.DocumentAmount).HasPrecision(18, 4).IsRequired();
        builder.Property(d=>d.RegisterDate).HasPrecision(0).IsRequired();
        builder.Property(p => p.IVARate).HasPrecision(18, 4).IsRequired();
        builder.Property(p => p.OtherTaxesRate).HasPrecision(18, 4).IsRequired().HasDefaultValue(0);
        builder.Property(p => p.Status).HasDefaultValue(GenericFlowStatusEnum.Draft).IsRequired();
        builder.Property(p => p.Notes).HasColumnType("text");
        builder.Property(p => p.IsRefundable).HasDefaultValue(false);
        builder.Property(p => p.ScopeStartDate).HasPrecision(0);
        builder.Property(p => p.ScopeEndDate).HasPrecision(0);
        builder.Property(p => p.QPersons).HasMaxLength(255);

        builder.HasOne(d => d.CurrencyType).WithMany().HasForeignKey(d => d.CurrencyTypeId);
        builder.HasOne(d => d.LegalDocumentType).WithMany().HasForeignKey(d => d.LegalDocumentTypeId);
        builder.HasOne(d => d.DocumentLegalStatus).WithMany().HasForeignKey(d => d.DocumentLegalStatusId);
        // NoAction stops a deleted client business from removing its documents, and the database
        // rejects that delete while documents still reference it.
        builder.HasOne(d=>d.ClientBusiness).WithMany(c=>c.ProjectLegalDocuments).HasForeignKey(d=>d.ClientBusinessId).OnDelete(DeleteBehavior.NoAction);
        builder.HasMany(d => d.ClientPayments).WithOne(p => p.LegalDocument).HasForeignKey(p => p.LegalDocumentId);

        // Ignored properties get no column and are never loaded from or saved to the database, so
        // queries cannot filter on them server-side.
        builder.Ignore(d => d.SubTotalUsd);
        builder.Ignore(d => d.SubTotalMxn);
    }
}
