/*
 * Maps recognizance issues: a required text description, who registered it, a timestamp and a
 * solved flag, each issue belonging to one recognizance through its Issues collection.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class RecognizanceIssueConfiguration : IEntityTypeConfiguration<RecognizanceIssue>
    {
        public void Configure(EntityTypeBuilder<RecognizanceIssue> builder)
        {
            builder.Property(p => p.Description).HasColumnType("text").IsRequired();
            builder.Property(p => p.RegisteredBy).IsRequired().HasMaxLength(150);
            // Precision 0 keeps DateTime to the whole second.
            builder.Property(p => p.DateTime).IsRequired().HasPrecision(0);
            // Solved defaults to false in the database.
            builder.Property(p => p.Solved).IsRequired().HasDefaultValue(false);

            builder.HasOne(p => p.Recognizance)
                .WithMany(p => p.Issues)
                .HasForeignKey(p => p.RecognizanceId);
        }
    }
}
