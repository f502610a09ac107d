/*
 * Maps SupplierInvoiceDetail for EF Core. It sets a required text description and a four-decimal
 * amount. It also adds foreign keys to a project, the parent supplier invoice, one project
 * supplier payment, an expense and a SupplierLegalDocument reached through Order.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SupplierInvoiceDetailConfiguration : IEntityTypeConfiguration<SupplierInvoiceDetail>
    {
        public void Configure(EntityTypeBuilder<SupplierInvoiceDetail> builder)
        {
            builder.Property(p => p.Description)
                .HasColumnType("text")
                .IsRequired();

            // Precision 18 with scale 4 allows four decimal places and at most 14 digits before
            // the point, so a value such as 12.34567 cannot be stored exactly.
            builder.Property(p => p.Amount)
                .HasPrecision(18, 4);

            builder.HasOne<Project>(p => p.Project)
                .WithMany()
                .HasForeignKey(p => p.ProjectId);

            builder.HasOne<SupplierInvoice>(p => p.SupplierInvoice)
                .WithMany(p => p.Details)
                .HasForeignKey(p => p.SupplierInvoiceId);

            // The foreign key sits on the detail, so EF Core places a unique index on
            // SupplierPaymentId and a payment can be tied to at most one detail.
            builder.HasOne<ProjectSupplierPayment>(p => p.SupplierPayment)
                .WithOne(p => p.InvoiceDetail)
                .HasForeignKey<SupplierInvoiceDetail>(p => p.SupplierPaymentId);

            builder.HasOne<Expense>(p => p.Expense)
                .WithMany()
                .HasForeignKey(p => p.ExpenseId);

            builder.HasOne<SupplierLegalDocument>(p => p.Order)
                .WithMany()
                .HasForeignKey(p => p.OrderId);
        }
    }
}
