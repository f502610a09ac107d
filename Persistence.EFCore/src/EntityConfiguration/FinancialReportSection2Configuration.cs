/*
 * Maps the second section of an invoice's financial report: an optional text description, a
 * required amount, and a short invoice number and date. Each row links to the InvoiceMaster's
 * Section2 list, to a Supplier, to a Project and to a single ClientPayment.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class FinancialReportSection2Configuration : IEntityTypeConfiguration<FinancialReportSection2>
    {
        public void Configure(EntityTypeBuilder<FinancialReportSection2> builder)
        {
            builder.Property(p => p.Description).HasColumnType("text");
            // Precision 18 with scale 4 keeps up to 14 digits before the decimal point and 4 after
            // it, so 1234.56789 is stored as 1234.5679.
            builder.Property(p => p.Amount).HasPrecision(18, 4).IsRequired();
            builder.Property(p => p.Invoice).HasMaxLength(50);
            // Precision 0 drops fractional seconds from the stored date.
            builder.Property(p => p.InvoiceDate).HasPrecision(0);
            builder.HasOne(p => p.InvoiceMaster)
                    .WithMany(p => p.Section2)
                    .HasForeignKey(p => p.InvoiceMasterId);
            builder.HasOne(p => p.Supplier)
                    .WithMany()
                    .HasForeignKey(p => p.SupplierId);
            builder.HasOne(p => p.Project)
                    .WithMany()
                    .HasForeignKey(p => p.ProjectId);
            builder.HasOne(p => p.ClientPayment)
                    .WithOne(p => p.FinancialReportSection2)
                    .HasForeignKey<FinancialReportSection2>(p => p.ClientPaymentId);
        }
    }
    
}
