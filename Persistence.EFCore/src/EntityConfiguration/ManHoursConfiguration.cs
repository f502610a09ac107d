/*
 * Maps the ManHours entity. It has required name and status text columns, an hours amount, a
 * comment and a registration timestamp, and it links to its employee entry and its project.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.ManHours;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ManHoursConfiguration : IEntityTypeConfiguration<ManHours>
{
    public void Configure(EntityTypeBuilder<ManHours> builder)
    {
        builder.Property(p => p.Director)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.SubDirector)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.PmLeader)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.ProjectStatus)
            .IsRequired()
            .HasMaxLength(50);

        builder.Property(p => p.BusinessUnit)
            .HasMaxLength(150);

        // Precision 6 with scale 2 allows values up to 9999.99 with two decimals. For example, 7.5
        // is stored as 7.50.
        builder.Property(p => p.Hours)
            .HasPrecision(6, 2)
            .IsRequired();

        builder.Property(p => p.Comments)
            .HasColumnType("text");

        builder.Property(p => p.RegisteredDate)
            .IsRequired()
            .HasPrecision(0);

        // The employee side exposes the inverse ManHours collection. The project relationship
        // below has no inverse navigation, so a project's hours are reached only by querying
        // ManHours on ProjectId.
        builder.HasOne(p => p.ManHoursEmployee)
            .WithMany(h => h.ManHours)
            .HasForeignKey(p => p.ManHoursEmployeeId);

        builder.HasOne(p => p.Project)
            .WithMany()
            .HasForeignKey(p => p.ProjectId);
    }
}
