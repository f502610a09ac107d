/*
 * Configures salary records with decimal precision for both amounts, whole-second storage of the
 * update time, and a link from each salary to its employee.
 */
namespace Persistence.EFCore.EntityConfiguration
{
    using BELROREN.Domain.POCOEntities.HumanResources;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /////// <summary>Initial POCO_EntityFrameworkMapping building configuration </summary>
    public class EmployeeSalaryConfiguration
    : IEntityTypeConfiguration<EmployeeSalary>
    {
        public void Configure(EntityTypeBuilder<EmployeeSalary> builder)
        {
            // Precision 18 with scale 4 leaves 14 digits before the point, so a fifth decimal, as
            // in 1234.56789, is not kept.
            builder.Property(p => p.SalaryNorvatec).HasPrecision(18, 4);
            builder.Property(p => p.SalaryTelnelor).HasPrecision(18, 4);
            // Precision 0 stores the time without fractional seconds.
            builder.Property(p => p.Updated).HasPrecision(0);

            // Each salary points to one employee through EmployeeId, and that employee lists it in
            // Salaries.
            builder.HasOne(x => x.Employee)
                    .WithMany(x => x.Salaries)
                    .HasForeignKey(x => x.EmployeeId);

        }
    }
}
