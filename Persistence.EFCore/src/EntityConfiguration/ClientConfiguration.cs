/*
 * Configures Client for EF Core with a required 150-character name, a status the database defaults
 * to Active, unbounded notes, and the parent side of its link to ClientBusiness.
 */
using BELROREN.Domain.Enums;
using Microsoft.EntityFrameworkCore;
using BELROREN.Domain.POCOEntities.Client;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientConfiguration : IEntityTypeConfiguration<BELROREN.Domain.POCOEntities.Client.Client>
{
    public void Configure(EntityTypeBuilder<BELROREN.Domain.POCOEntities.Client.Client> builder)
    {
        //FIJOS
        builder.Property(p => p.Name)
            .HasMaxLength(150)
            .IsRequired();

        builder.Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        builder.Property(p => p.Notes)
            .HasColumnType("text");

        // Each ClientBusiness points to its Client through ClientId; ClientBusinessConfiguration
        // does not repeat this link.
        builder.HasMany(p => p.ClientBusinesses)
            .WithOne(cb => cb.Client)
            .HasForeignKey(cb => cb.ClientId);
    }
}
