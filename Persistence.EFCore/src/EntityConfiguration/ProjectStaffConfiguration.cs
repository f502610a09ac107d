/*
 * Maps staff assignments on a project to the ProjectStaff table. Position, work modality, the date
 * range and both percentage columns are required, and each row is tied to one Employee through
 * EmployeeId.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectStaffConfiguration : IEntityTypeConfiguration<ProjectStaff>
{
    public void Configure(EntityTypeBuilder<ProjectStaff> builder)
    {
        builder.ToTable("ProjectStaff");

        builder.Property(p => p.Position).IsRequired();

        builder.Property(p => p.ProjectWorkModality)
            .IsRequired()
            .HasDefaultValue(WorkModalityEnum.Local);

        // Precision 0 keeps whole seconds only, so any fractional seconds on FromDate and ToDate
        // are not stored.
        builder.Property(x => x.FromDate)
            .IsRequired()
            .HasPrecision(0);

        builder.Property(x => x.ToDate)
            .IsRequired()
            .HasPrecision(0);

        builder.Property(p => p.WorkingPct).IsRequired().HasPrecision(18, 4);

        builder.Property(p => p.ClientCostPct).IsRequired().HasPrecision(18, 4);

        // WithMany() with no argument gives Employee no back collection of staff rows.
        builder.HasOne<Employee>(s => s.Employee)
            .WithMany()
            .HasForeignKey(s => s.EmployeeId);
    }
}
