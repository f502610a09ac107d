/*
 * Sets column rules for EmployeeComputerSupplyLog: the timestamp, EmployeeId, RegisteredBy and
 * ComputerSupply are all required, both text columns are capped at 150 characters, and the
 * timestamp keeps whole seconds only.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{

    public class EmployeeComputerSupplyLogConfiguration : IEntityTypeConfiguration<EmployeeComputerSupplyLog>
    {
        public void Configure(EntityTypeBuilder<EmployeeComputerSupplyLog> builder)
        {
            builder.Property(p => p.DateTime)
                .IsRequired()
                .HasPrecision(0);

            // No relationship to Employee is configured here, only a required column.
            builder.Property(p => p.EmployeeId)
                .IsRequired();

            builder.Property(p => p.RegisteredBy)
                .HasMaxLength(150)
                .IsRequired();

            builder.Property(p => p.ComputerSupply)
                .IsRequired()
                .HasMaxLength(150);
        }
    }

}
