/*
 * Configures ClientBusiness for EF Core: column limits, database defaults for its status and two
 * catalog keys, one-to-many links to its documents and issues, links to the type and industry
 * catalogs, and an address stored as an owned type. The Client side of the ClientId link is set up
 * in ClientConfiguration.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientBusinessConfiguration : IEntityTypeConfiguration<ClientBusiness>
{
    public void Configure(EntityTypeBuilder<ClientBusiness> builder)
    {
        //FIJOS
        builder.Property(p => p.CommercialName)
            .HasMaxLength(255)
            .IsRequired();

        builder.Property(p => p.RFC)
            .HasMaxLength(30)
            .IsRequired();

        // EF leaves a property out of the INSERT when it holds its CLR default, so in that case
        // the database fills in Draft.
        builder.Property(p => p.EntityStatus)
            .HasDefaultValue(ClientStatusEnum.Draft)
            .IsRequired();

        builder.Property(p => p.Description)
            .HasColumnType("text");

        builder.Property(p => p.Notes)
            .HasColumnType("text");

        builder.HasMany(p => p.Documents)
            .WithOne(d => d.ClientBusiness)
            .HasForeignKey(d => d.ClientBusinessId);
        
        builder.HasMany(p => p.ClientBusinessIssues)
            .WithOne(cdi => cdi.ClientBusiness)
            .HasForeignKey(cdi => cdi.ClientBusinessId);

        // Navegación hacia ClientType
        builder.HasOne(p => p.ClientType)
            .WithMany()
            .HasForeignKey(p => p.ClientTypeId);
        
        // If ClientTypeId is left at 0 on insert, the database writes 1; ClientIndustryId below
        // gets 21 by the same rule. WithMany() with no argument gives the catalog no collection
        // back to businesses.
        builder.Property(p => p.ClientTypeId)
            .HasDefaultValue(1);
        
        builder.HasOne(p => p.ClientIndustry)
            .WithMany()
            .HasForeignKey(p => p.ClientIndustryId);

        builder.Property(p => p.ClientIndustryId)
            .HasDefaultValue(21);
        
        // Address columns live in the ClientBusiness table; Street, Ext, City, State and ZipCode
        // are NOT NULL, while Int and District may be null.
        builder.OwnsOne(o => o.Address, a =>
        {

            a.Property(p => p.Street)
                .HasMaxLength(150)
                .IsRequired();

            a.Property(p => p.Ext)
                .HasMaxLength(50)
                .IsRequired();

            a.Property(p => p.Int).HasMaxLength(50);

            a.Property(p => p.District).HasMaxLength(150);

            a.Property(p => p.City)
                .HasMaxLength(150)
                .IsRequired();

            a.Property(p => p.State)
                .HasMaxLength(150)
                .IsRequired();

            a.HasOne(p => p.Country) // Referencia a la propiedad de navegación
                .WithMany() // Si no hay una colección inversa
                .HasForeignKey(p => p.CountryId); // La clave externa

            a.Property(p => p.ZipCode)
                .HasMaxLength(10)
                .IsRequired();
        });
    }
}
