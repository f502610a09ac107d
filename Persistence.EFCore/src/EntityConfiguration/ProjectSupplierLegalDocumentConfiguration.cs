/*
 * Maps a supplier's legal document within a project: amounts and tax rates as four-decimal
 * numbers, dates at whole-second precision, links to the currency, document type, document status
 * and delivery type catalogs, and the payments recorded against it. Two subtotal properties stay
 * out of the table.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectSupplierLegalDocumentConfiguration : IEntityTypeConfiguration<ProjectSupplierLegalDocument>
{
    public void Configure(EntityTypeBuilder<ProjectSupplierLegalDocument> builder)
    {
        builder.Property(p => p.Folio).HasMaxLength(50);

        builder.HasOne<CurrencyType>(p => p.CurrencyType)
            .WithMany()
            .HasForeignKey(p => p.CurrencyTypeId);

        builder.Property(p => p.IVARate).HasPrecision(18, 4).IsRequired();

        builder.Property(p => p.OtherTaxesRate).HasPrecision(18, 4).IsRequired();

        builder.Property(p => p.RegisterDate)
            .IsRequired()
            .HasPrecision(0);

        builder.Property(p => p.DocumentAmount).HasPrecision(18, 4).IsRequired();

        // When Status holds its CLR default on insert, EF Core leaves it out of the statement and
        // the column default of Draft is used.
        builder.Property(p => p.Status)
            .HasDefaultValue(GenericFlowStatusEnum.Draft)
            .IsRequired();

        // Notes maps to an unbounded text column instead of a sized string.
        builder.Property(p => p.Notes).HasColumnType("text");

        builder.Property(p => p.IsRefundable).HasDefaultValue(false);

        builder.Property(p => p.EstimatedStartDate)
            .HasPrecision(0);

        builder.Property(p => p.EstimatedEndDate)
            .HasPrecision(0);

        builder.HasOne<LegalDocumentType>(s => s.LegalDocumentType)
            .WithMany()
            .HasForeignKey(s => s.LegalDocumentTypeId);

        builder.HasOne<LegalDocumentStatus>(s => s.LegalDocumentStatus)
            .WithMany()
            .HasForeignKey(s => s.LegalDocumentStatusId);

        // Payments reach their document through LegalDocumentId, and the document exposes them as
        // SupplierPayments.
        builder.HasMany(s => s.SupplierPayments)
            .WithOne(p => p.LegalDocument)
            .HasForeignKey(p => p.LegalDocumentId);

        builder.HasOne<SupplierDeliveryType>(p => p.DeliveryType)
            .WithMany()
            .HasForeignKey(p => p.DeliveryTypeId);

        // SubTotalUsd and SubTotalMxn get no columns, so their values live only on the loaded
        // object and are never saved or used in SQL queries.
        builder.Ignore(d => d.SubTotalUsd);

        builder.Ignore(d => d.SubTotalMxn);
    }
}
