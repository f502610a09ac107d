/*
 * Defines the client type catalog table and seeds three fixed rows as model data, which migrations
 * insert and keep in step with this list.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientTypeConfiguration : IEntityTypeConfiguration<ClientType>
{
    public void Configure(EntityTypeBuilder<ClientType> builder)
    {

        builder.Property(p => p.Description)
          .HasMaxLength(150)
          .IsRequired();

        // Rows inserted while Status still holds its CLR default get Active from the database
        // instead.
        builder.Property(p => p.Status)
          .HasDefaultValue(GeneralStatusEnum.Active)
          .IsRequired();

        builder.HasData(new List<ClientType>
        {
            new()
            {
                // Seed Ids are set by hand, and editing or removing an entry makes the next
                // migration update or delete that row. Id 1 is an inactive placeholder entry.
                Id = 1,
                Description = "- Por definir -",
                Status = GeneralStatusEnum.Inactive,
            },
            new()
            {
                Id = 2,
                Description = "Occupier",
                Status = GeneralStatusEnum.Active,
            },
            new()
            {
                Id = 3,
                Description = "Investor",
                Status = GeneralStatusEnum.Active,
            },

        });
    }
}
