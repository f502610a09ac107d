/*
 * Maps ClientInvoiceCanceled as a one-to-one extension of ClientInvoice. Its primary key is also
 * the foreign key to the invoice, so each invoice has at most one cancellation row. The mapping
 * also caps document name and path lengths and sets date precision.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientInvoiceCanceledConfiguration : IEntityTypeConfiguration<ClientInvoiceCanceled>
{
    public void Configure(EntityTypeBuilder<ClientInvoiceCanceled> builder)
    {
        //Primary Key
        builder.HasKey(e => e.ClientInvoiceId);

        // Relación uno a uno con ClientInvoice
        builder.HasOne(e => e.ClientInvoice)
           .WithOne(e => e.CanceledInfo)
           .HasForeignKey<ClientInvoiceCanceled>(e => e.ClientInvoiceId);

        builder.Property(p => p.SupportEmailFile).HasMaxLength(180);
        builder.Property(p => p.SupportEmailFilePath).HasMaxLength(180);
        builder.Property(p => p.ClientRequest).HasMaxLength(180);
        builder.Property(p => p.ClientRequestFilePath).HasMaxLength(180);
        builder.Property(p => p.Comments).HasColumnType("text");
        // Precision 0 stores whole seconds, so any fractional part of these timestamps is not
        // kept.
        builder.Property(p => p.RequestedDate).HasPrecision(0);
        builder.Property(p => p.SetRequestedDate).HasPrecision(0);
        builder.Property(p => p.CanceledDate).HasPrecision(0);
        builder.Property(p => p.CanceledDocument).HasMaxLength(180);
        builder.Property(p => p.CanceledDocumentFilePath).HasMaxLength(180);

        // Many cancellation rows may point to the same re-issued invoice. Deleting that invoice
        // clears ClientReInvoiceId instead of deleting the cancellation records.
        builder.HasOne(p => p.ClientReInvoice)
           .WithMany(p => p.CanceledInvoices)
           .HasForeignKey(p => p.ClientReInvoiceId)
           .OnDelete(DeleteBehavior.SetNull);
    }
}
