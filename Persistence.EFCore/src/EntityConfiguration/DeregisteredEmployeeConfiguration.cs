/*
 * Maps DeregisteredEmployee as a one-to-one extension of Employee, keyed by the employee's id,
 * with a many-to-one link to the DeregisterType catalog and comments stored as unbounded text.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Persistence.EFCore.EntityConfiguration
{
    public class DeregisteredEmployeeConfiguration : IEntityTypeConfiguration<DeregisteredEmployee>
    {
        public void Configure(EntityTypeBuilder<DeregisteredEmployee> builder)
        {
            // Sharing EmployeeId as both primary key and foreign key (set below) allows at most
            // one deregistration record per employee.
            builder.HasKey(de => de.EmployeeId);

            // Precision 0 drops fractional seconds when the date is stored.
            builder.Property(p => p.DeregisterDate)
                   .HasPrecision(0);

            builder.Property(p => p.PaymentDate)
                .HasPrecision(0);

            builder.Property(p => p.Comments)
                .HasColumnType("text");

            builder.HasOne(de => de.Employee)        // 1:1 Employee
                   .WithOne(e => e.DeregisteredEmployee)
                   .HasForeignKey<DeregisteredEmployee>(de => de.EmployeeId);

            builder.HasOne<DeregisterType>(de => de.DeregisterType)                   // N:1 DeregisterType
                   .WithMany()                                                        //    (lista no se expone en DeregisterType)
                   .HasForeignKey(de => de.DeregisterTypeId);
        }
    }
}
