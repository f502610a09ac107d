/*
 * Sets column rules for stored Email records: sender and subject are required and capped at 150
 * characters, the recipient field at 2000, the body is unbounded text, and the insert and sent
 * timestamps keep whole seconds only.
 */
using BELROREN.Domain.POCOEntities.Mail;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class EmailConfiguration : IEntityTypeConfiguration<Email>
    {
        public void Configure(EntityTypeBuilder<Email> builder)
        {
            builder.Property(p => p.From)
                   .HasMaxLength(150)
                   .IsRequired();

            builder.Property(p => p.To)
                   .HasMaxLength(2000)
                   .IsRequired();

            builder.Property(p => p.Subject)
                   .HasMaxLength(150)
                   .IsRequired();

            builder.Property(p => p.Body)
                   .HasColumnType("text");

            builder.Property(p => p.Inserted)
                   .HasPrecision(0);

            // Only precision is set here, so whether the column is nullable follows the property's
            // CLR type.
            builder.Property(p => p.SentDate)
                   .HasPrecision(0);
        }
    }
}
