/*
 * Maps the man-hours period entity: it caps column lengths and precision, marks the columns
 * required, and gives Percent, Closed and ReviewStep database defaults, which apply when an
 * inserted entity holds the CLR default for them.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ManHoursPeriodConfiguration : IEntityTypeConfiguration<ManHoursPeriod>
{
    public void Configure(EntityTypeBuilder<ManHoursPeriod> builder)
    {
        builder.Property(p => p.Month).HasMaxLength(2).IsRequired();
        builder.Property(p => p.Year).HasMaxLength(4).IsRequired();
        // Precision 18,6 keeps six decimal places.
        builder.Property(p => p.Percent).HasPrecision(18,6).IsRequired().HasDefaultValue(0.43);
        builder.Property(p => p.Closed).IsRequired().HasDefaultValue(false);
        builder.Property(p => p.Hours).IsRequired();
        builder.Property(p => p.DueDate).HasPrecision(0).IsRequired();
        builder.Property(p => p.ReviewStep).IsRequired().HasDefaultValue(1);
    }
}
