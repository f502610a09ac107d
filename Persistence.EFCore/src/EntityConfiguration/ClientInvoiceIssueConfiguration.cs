/*
 * Maps issues recorded against a client invoice. Each issue has a required text description, a
 * required author name of up to 150 characters, a whole-second timestamp and a Solved flag, and is
 * linked many-to-one to its invoice.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientInvoiceIssueConfiguration : IEntityTypeConfiguration<ClientInvoiceIssue>
{
    public void Configure(EntityTypeBuilder<ClientInvoiceIssue> builder)
    {
        builder.Property(p => p.Description).HasColumnType("text").IsRequired();

        builder.Property(p => p.RegisteredBy)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.DateTime)
            .IsRequired()
            .HasPrecision(0);

        // False is also bool's CLR default, so a new issue is stored as unsolved whether or not
        // Solved was set.
        builder.Property(p => p.Solved)
            .HasDefaultValue(false)
            .IsRequired();

        builder.HasOne(p => p.ClientInvoice)
            .WithMany(p => p.Issues)
            .HasForeignKey(p => p.ClientInvoiceId);
    }
}
