/*
 * Maps User accounts. It bounds and requires the credentials, gives Status a database default, and
 * sets up a one-to-many link to UserNotification plus a one-to-one link to Employee. It also seeds
 * one starting account.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class UserConfiguration : IEntityTypeConfiguration<User>
    {
        public void Configure(EntityTypeBuilder<User> builder)
        {
            builder.Property(p => p.Username)
                .HasMaxLength(50)
                .IsRequired();

            builder.Property(p => p.Password)
                .HasMaxLength(50)
                .IsRequired();

            builder.Property(p => p.PasswordExpiryUtc)
                .HasPrecision(0);

            // The default Pending applies only when EF Core leaves Status out of an insert, which
            // happens when the property still holds its CLR default.
            builder.Property(p => p.Status)
                .IsRequired()
                .HasDefaultValue(GeneralStatusEnum.Pending);

            builder.HasMany(u => u.Notifications)
                .WithOne(u => u.User)
                .HasForeignKey(u => u.UserId);

            // The key is on User, so EmployeeId gets a unique index and an employee can own at
            // most one account.
            builder.HasOne<Employee>(u => u.Employee)
                .WithOne(e => e.UserAccount)
                .HasForeignKey<User>(u => u.EmployeeId);


            // The seed row is written by migrations with fixed Id 1 and EmployeeId 1, so an
            // Employee with Id 1 must exist for the foreign key to accept it.
            builder.HasData(new User { Id = 1, EmployeeId = 1, Username = "admin", Password = "admin", Status = GeneralStatusEnum.Active });

        }
    }
}
