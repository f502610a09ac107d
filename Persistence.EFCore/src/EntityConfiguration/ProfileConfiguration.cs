/*
 * Maps the profile catalog. Description and ShortName are required and capped at 150 and 50
 * characters. Each profile owns a collection of extra-profile rows keyed by ProfileId. Fourteen
 * profiles with Ids 1 through 14 are seeded. The seed is part of the model, so migrations insert
 * these rows and any edit here becomes an update or delete in the next migration.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class ProfileConfiguration : IEntityTypeConfiguration<Profile>
    {
        public void Configure(EntityTypeBuilder<Profile> builder)
        {
            builder.Property(p => p.Description)
                .HasMaxLength(150)
                .IsRequired();

            // Every ShortName seeded below fits within this 50-character cap.
            builder.Property(p => p.ShortName)
                .HasMaxLength(50)
                .IsRequired();

            // One profile relates to many ExtraProfilesEmployee rows. ProfileId on each row is the
            // foreign key and Profile is its back navigation, so both sides describe one
            // relationship rather than two.
            builder.HasMany(p => p.ExtraProfilesEmployee).WithOne(e => e.Profile)
                .HasForeignKey(e => e.ProfileId);

            // HasData rows must carry explicit key values. EF compares them with the model
            // snapshot, so adding, changing or removing a profile here yields insert, update or
            // delete statements in the next migration.
            builder.HasData(new[]
            {
                new Profile()
                {
                    // Ids run 1 to 14 with no gaps. A new profile needs an Id not already used,
                    // because a duplicate key in seed data is rejected when the model is built.
                    Id = 1,
                    Description = "Acceso Universal",
                    ShortName = "Admin"
                },
                new Profile()
                {
                    Id = 2,
                    Description = "Director",
                    ShortName = "Director"
                },
                new Profile()
                {
                    Id = 3,
                    Description = "Sub Director",
                    ShortName = "SubDirector"
                },
                new Profile()
                {
                    Id = 4,
                    Description = "PM Líder",
                    ShortName = "PMLeader"
                },
                new Profile()
                {
                    Id = 5,
                    Description = "PM Soporte",
                    ShortName = "PMSupport"
                },
                new Profile()
                {
                    Id = 6,
                    Description = "Operational Administrative",
                    ShortName = "Operational_Admin"
                },
                new Profile()
                {
                    Id = 7,
                    Description = "NORVATEC Administrative Manager",
                    ShortName = "NORVATEC_Admin_Manager"
                },
                new Profile()
                {
                    Id = 8,
                    Description = "Accounts Receivable and Payable",
                    ShortName = "Acc_Rec_Payable"
                },
                new Profile()
                {
                    Id = 9,
                    Description = "NORVATEC Contractual Follow up Representative",
                    ShortName = "Contractual"
                },
                new Profile()
                {
                    Id = 10,
                    Description = "NORVATEC Human Resources Coordinator",
                    ShortName = "NORVATEC_RH_Coord"
                },
                new Profile()
                {
                    Id = 11,
                    Description = "Operational Administrative Responsable de HH",
                    ShortName = "Operational_Admin_HH"
                },
                new Profile()
                {
                    Id = 12,
                    Description = "Registro de Horas Hombre",
                    ShortName = "Register_HH"
                },
                new Profile()
                {
                    Id = 13,
                    Description = "NORVATEC Financial Controller",
                    ShortName = "NORVATEC_Financial_Controller"
                },
                new Profile()
                {
                    Id = 14,
                    Description = "Consulting",
                    ShortName = "Consulting"
                }
            });
        }
    }
}
