/*
 * Maps the ClientAcceptanceBy catalog for EF Core: a required description of up to 150 characters,
 * a required status that the database defaults to Active, and four seed rows that migrations
 * insert with fixed Ids.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientAcceptanceByConfiguration : IEntityTypeConfiguration<ClientAcceptanceBy>
{
    public void Configure(EntityTypeBuilder<ClientAcceptanceBy> builder)
    {
        //FIJOS
        builder.Property(p => p.Description)
            .HasMaxLength(150)
            .IsRequired();

        builder.Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // Seed rows need explicit Ids, and changing an Id or value here turns into an update or
        // delete in the next migration.
        builder.HasData(
            new ClientAcceptanceBy { Id = 1, Description = "Mail", Status = GeneralStatusEnum.Active },
            new ClientAcceptanceBy { Id = 2, Description = "OC", Status = GeneralStatusEnum.Active },
            new ClientAcceptanceBy { Id = 3, Description = "Contrato", Status = GeneralStatusEnum.Active },
            new ClientAcceptanceBy { Id = 4, Description = "Otro. Especifique", Status = GeneralStatusEnum.Active }
        );
    }
}
