/*
 * Maps SupplierLegalDocument with a bounded required file name, a required OrderId string of at
 * most 50 characters, and a many-to-one link to Supplier with no inverse collection.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders; 

namespace Persistence.EFCore.EntityConfiguration
{
    public class SupplierLegalDocumentConfiguration : IEntityTypeConfiguration<SupplierLegalDocument>
    {
        public void Configure(EntityTypeBuilder<SupplierLegalDocument> builder)
        {
            builder.Property(p => p.FileName)
                .HasMaxLength(150)
                .IsRequired();

            // OrderId here is a plain string column, not a foreign key, and this configuration
            // defines no relationship for it.
            builder.Property(p => p.OrderId)
                .HasMaxLength(50)
                .IsRequired();

            builder.HasOne<Supplier>(p => p.Supplier)
                .WithMany()
                .HasForeignKey(p => p.SupplierId);
        }
    }

}
