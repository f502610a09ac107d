/*
 * Maps ManHoursEmployee, an employee's entry within a man-hours period. It holds salary, scheme,
 * status, currency and business unit columns, and ties the entry to an employee, a period and a
 * business unit.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.ManHours;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ManHoursEmployeeConfiguration : IEntityTypeConfiguration<ManHoursEmployee>
{
    public void Configure(EntityTypeBuilder<ManHoursEmployee> builder)
    {
        // SalaryNorvatec defaults to 0 at the database level, while SalaryTelnelor has no default and
        // must always be supplied.
        builder.Property(p => p.SalaryNorvatec)
            .IsRequired()
            .HasPrecision(18, 4)
            .HasDefaultValue(0);

        builder.Property(p => p.SalaryTelnelor)
            .IsRequired()
            .HasPrecision(18, 4);

        builder.Property(p => p.Scheme)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.EmployeeJobTitle)
            .HasMaxLength(150);

        builder.Property(p => p.EmployeeStatus)
            .IsRequired()
            .HasMaxLength(50);

        // EmployeeBusinessUnitId is required and is also the foreign key of the
        // EmployeeBusinessUnit relationship configured below. The unit name is stored in its own
        // column alongside the link.
        builder.Property(p => p.EmployeeBusinessUnitId)
            .IsRequired();

        builder.Property(p => p.EmployeeBusinessUnitName)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.RhId)
            .HasMaxLength(50)
            .IsRequired();

        // When the string is null on insert, EF Core omits it and the database fills in "MXN".
        // Five characters fit three-letter currency codes.
        builder.Property(p => p.CurrencyType)
            .IsRequired()
            .HasMaxLength(5)
            .HasDefaultValue("MXN");

        builder.Property(p => p.CanRegisterHH)
            .IsRequired()
            .HasDefaultValue(false);

        builder.HasOne(p => p.Employee)
            .WithMany()
            .HasForeignKey(p => p.EmployeeId);

        // The period side exposes an Employees collection. Employee and EmployeeBusinessUnit use
        // WithMany() with no inverse collection, so they cannot navigate back to these entries.
        builder.HasOne(p => p.ManHoursPeriod)
            .WithMany(p => p.Employees)
            .HasForeignKey(p => p.ManHoursPeriodId);

        builder.HasOne(p => p.EmployeeBusinessUnit)
            .WithMany()
            .HasForeignKey(p => p.EmployeeBusinessUnitId);
    }
}
