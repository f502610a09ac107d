/*
 * Maps ManHoursIssue, a text issue attached to one ManHours record, with who registered it, when,
 * and whether it is solved.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.ManHours;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ManHoursIssueConfiguration : IEntityTypeConfiguration<ManHoursIssue>
{
    public void Configure(EntityTypeBuilder<ManHoursIssue> builder)
    {
        // WithMany() gives ManHours no collection of issues, so issues are found by querying on
        // ManHoursId.
        builder.HasOne(p => p.ManHours)
            .WithMany()
            .HasForeignKey(p => p.ManHoursId);

        builder.Property(p => p.Description)
            .HasColumnType("text")
            .IsRequired();

        builder.Property(p => p.RegisteredBy)
            .IsRequired()
            .HasMaxLength(150);

        // Precision 0 keeps whole seconds only and drops any fractional part of the timestamp.
        builder.Property(p => p.DateTime)
            .IsRequired()
            .HasPrecision(0);

        builder.Property(p => p.Solved)
            .IsRequired()
            .HasDefaultValue(false);
    }
}
