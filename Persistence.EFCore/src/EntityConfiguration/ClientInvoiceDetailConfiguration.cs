/*
 * Maps invoice detail lines: a required text description, and Amount and Quantity as decimals with
 * 18 digits, 4 of them after the point. Each line belongs to one invoice master through
 * InvoiceMasterId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientInvoiceDetailConfiguration : IEntityTypeConfiguration<ClientInvoiceDetail>
{
    public void Configure(EntityTypeBuilder<ClientInvoiceDetail> builder)
    {
        builder.Property(p => p.Description)
            .HasColumnType("text")
            .IsRequired();

        builder.Property(p => p.Amount)
            .HasPrecision(18, 4)
            .IsRequired();

        // Because 0 is the CLR default, EF Core omits Quantity from the INSERT when it is 0, and
        // the database default applies. A line created with Quantity 0 is therefore saved as 1.
        builder.Property(p => p.Quantity)
            .HasPrecision(18, 4)
            .HasDefaultValue(1)
            .IsRequired();

        builder.HasOne(p => p.InvoiceMaster)
            .WithMany(p => p.Details)
            .HasForeignKey(p => p.InvoiceMasterId);
    }
}
