/*
 * Maps the EmployeeSavingFund catalog for Entity Framework Core: a required description of up to
 * 150 characters, a required status whose database default is Active, and three seeded rows. The
 * seeded Ids are fixed, so editing or removing an entry here makes the next migration update or
 * delete that row.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class EmployeeSavingFundConfiguration : IEntityTypeConfiguration<EmployeeSavingFund>
    {
        public void Configure(EntityTypeBuilder<EmployeeSavingFund> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            // When an inserted entity still holds the enum's CLR default, EF Core leaves the
            // column out and the database default Active is used instead.
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();

            // The seeded instances are EmployeeSavingFund, so the rows go to this entity's table
            // under these Ids.
            builder.HasData(
                new EmployeeSavingFund
                {
                    Id = 1,
                    Description = "1%",
                    Status = GeneralStatusEnum.Active
                },
                new EmployeeSavingFund
                {
                    Id = 2,
                    Description = "3%",
                    Status = GeneralStatusEnum.Active
                },
                new EmployeeSavingFund
                {
                    Id = 3,
                    Description = "N/A",
                    Status = GeneralStatusEnum.Active
                }
            );
        }
    }
}
