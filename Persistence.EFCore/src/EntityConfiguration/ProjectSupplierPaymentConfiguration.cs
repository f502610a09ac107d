/*
 * Sets column rules for supplier payments: Month, Year, Concept and a four-decimal SubTotal are
 * required, Comments has no length limit, and Period is at most six characters.
 */
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectSupplierPaymentConfiguration : IEntityTypeConfiguration<ProjectSupplierPayment>
{
    public void Configure(EntityTypeBuilder<ProjectSupplierPayment> builder)
    {
        builder.Property(p => p.Month).HasMaxLength(50).IsRequired();

        builder.Property(p => p.Year).IsRequired();

        builder.Property(p => p.Concept).HasMaxLength(150).IsRequired();

        builder.Property(p => p.SubTotal).HasPrecision(18, 4).IsRequired();

        builder.Property(p => p.Comments).HasColumnType("text");

        // Period holds up to six characters and, unlike the other strings here, is not marked
        // required.
        builder.Property(p => p.Period).HasMaxLength(6);
    }
}
