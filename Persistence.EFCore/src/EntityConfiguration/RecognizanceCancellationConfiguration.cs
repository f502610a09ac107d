/*
 * Maps the entity that links a client invoice to a recognizance, carrying a required amount and
 * text comments.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class RecognizanceCancellationConfiguration : IEntityTypeConfiguration<RecognizanceCancellation>
    {
        public void Configure(EntityTypeBuilder<RecognizanceCancellation> builder)
        {
            // Composite key: at most one row per invoice and recognizance pair, so inserting the
            // same pair twice fails.
            builder.HasKey(k => new { k.ClientInvoiceId, k.RecognizanceId });
            builder.Property(p => p.Amount).IsRequired().HasPrecision(18, 4);
            builder.Property(p => p.Comments).HasColumnType("text");

            // The invoice's Recognizances collection holds these link rows, not Recognizance
            // entities.
            builder.HasOne(p => p.ClientInvoice)
                .WithMany(i => i.Recognizances)
                .HasForeignKey(p => p.ClientInvoiceId);

            builder.HasOne(p => p.Recognizance)
                .WithMany(r => r.Cancellations)
                .HasForeignKey(p => p.RecognizanceId);
        }
    }
}
