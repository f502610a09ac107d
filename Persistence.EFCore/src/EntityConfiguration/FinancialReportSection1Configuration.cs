/*
 * Maps the first section of an invoice's financial report: a required description, a business unit
 * id and name, and a decimal amount. Each row links to a Project, to the owning InvoiceMaster's
 * Section1 list and to a single ClientPayment.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class FinancialReportSection1Configuration : IEntityTypeConfiguration<FinancialReportSection1>
    {
        public void Configure(EntityTypeBuilder<FinancialReportSection1> builder)
        {
            builder.Property(p => p.Description).HasColumnType("text").IsRequired();
            builder.Property(p => p.BusinessUnitId).IsRequired();
            builder.Property(p => p.BusinessUnitName).IsRequired().HasMaxLength(150);
            builder.Property(p => p.Amount).HasPrecision(18, 4);
            builder.HasOne(p => p.Project)
                    .WithMany()
                    .HasForeignKey(p => p.ProjectId);
            builder.HasOne(p => p.InvoiceMaster)
                    .WithMany(p => p.Section1)
                    .HasForeignKey(p => p.InvoiceMasterId);
            // The generic argument marks this entity as the dependent that holds ClientPaymentId.
            // For a one-to-one link EF Core puts a unique index on that key, so a payment matches
            // at most one Section1 row.
            builder.HasOne(p => p.ClientPayment)
                    .WithOne(p => p.FinancialReportSection1)
                    .HasForeignKey<FinancialReportSection1>(p => p.ClientPaymentId);
        }
    }
    
}
