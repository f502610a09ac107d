/*
 * Maps the join entity between a supplier invoice detail and a client invoice master, with an
 * amount on each link. Both sides expose collections, ClientInvoiceList and SupplierInvoiceList,
 * so each detail can be spread over several client invoices and each invoice can draw on several
 * details.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SupplierInvoiceDetail_ClientInvoiceConfiguration : IEntityTypeConfiguration<SupplierInvoiceDetail_ClientInvoice>
    {
        public void Configure(EntityTypeBuilder<SupplierInvoiceDetail_ClientInvoice> builder)
        {
            // The composite key allows each client invoice and detail pair only once.
            // ClientInvoiceId leads the key, so EF Core adds a separate index only for
            // SupplierInvoiceDetailId.
            builder.HasKey(p => new { p.ClientInvoiceId, p.SupplierInvoiceDetailId });

            builder.Property(p => p.Amount)
                .HasPrecision(18, 4);

            builder.HasOne<SupplierInvoiceDetail>(p => p.SupplierInvoiceDetail)
                .WithMany(p => p.ClientInvoiceList)
                .HasForeignKey(p => p.SupplierInvoiceDetailId);

            builder.HasOne<ClientInvoiceMaster>(p => p.ClientInvoice)
                .WithMany(p => p.SupplierInvoiceList)
                .HasForeignKey(p => p.ClientInvoiceId);
        }
    }
}
