/*
 * Maps issues raised against a supplier invoice. Each issue has required text, who registered it,
 * when, and whether it is solved, and many issues hang off one invoice through Issues.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SupplierInvoiceIssueConfiguration : IEntityTypeConfiguration<SupplierInvoiceIssue>
    {
        public void Configure(EntityTypeBuilder<SupplierInvoiceIssue> builder)
        {
            builder.Property(p => p.Description)
                .IsRequired()
                .HasColumnType("text");

            builder.Property(p => p.RegisteredBy)
                .IsRequired()
                .HasMaxLength(150);

            // Precision 0 drops fractional seconds, so 10:15:30.75 is stored with no fraction.
            builder.Property(p => p.DateTime)
                .IsRequired()
                .HasPrecision(0);

            // When Solved is false, EF Core omits it on insert and the database default supplies
            // false.
            builder.Property(p => p.Solved)
                .IsRequired()
                .HasDefaultValue(false);

            builder.HasOne<SupplierInvoice>(p => p.SupplierInvoice)
                .WithMany(p => p.Issues)
                .HasForeignKey(p => p.SupplierInvoiceId);
        }
    }
}
