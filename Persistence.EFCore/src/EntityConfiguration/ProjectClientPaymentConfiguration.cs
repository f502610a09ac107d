/*
 * Maps a payment recorded against a client legal document: Month, Concept and Period have length
 * caps, SubTotal keeps four decimals, and Comments uses a text column. The link to the document is
 * configured from the document side.
 */
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectClientPaymentConfiguration : IEntityTypeConfiguration<ProjectClientPayment>
{
    public void Configure(EntityTypeBuilder<ProjectClientPayment> builder)
    {
        builder.Property(p => p.Month).HasMaxLength(50).IsRequired();
        builder.Property(p => p.Year).IsRequired();
        builder.Property(p => p.Concept).HasMaxLength(150).IsRequired();
        builder.Property(p => p.SubTotal).HasPrecision(18,4).IsRequired();

        builder.Property(p => p.Comments).HasColumnType("text");
        builder.Property(p => p.Period).HasMaxLength(6);
    }
}
