/*
 * Maps the ClientIndustry catalog entity for EF Core whenever this configuration is applied to the
 * model. Description is required and capped at 150 characters, Status is required with a database
 * default of Active, and 21 fixed industry rows are seeded so migrations create and maintain them.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
namespace Persistence.EFCore.EntityConfiguration;

public class ClientIndustryConfiguration : IEntityTypeConfiguration<ClientIndustry>
{
    public void Configure(EntityTypeBuilder<ClientIndustry> builder)
    {
        builder.Property(p => p.Description)
            .HasMaxLength(150)
            .IsRequired();

        // EF Core leaves a column with a configured default out of the INSERT while the property
        // still holds its CLR default, so a new row whose Status is the enum's zero value is
        // stored as Active.
        builder.Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();

        // HasData needs explicit key values, and migrations compare these rows with the model to
        // insert, update or delete them. Changing an Id becomes a delete plus an insert, which can
        // break rows that reference the old key. Id 21 is the only entry that sets Inactive,
        // overriding the column default.
        builder.HasData(
            new ClientIndustry { Id = 1, Description = "Automotive", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 2, Description = "Defense", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 3, Description = "eCommerce/Logistics", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 4, Description = "Education", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 5, Description = "Financial Services", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 6, Description = "Food & Beverage", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 7, Description = "Government", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 8, Description = "Healthcare", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 9, Description = "Hospitality", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 10, Description = "Industrial", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 11, Description = "Legal", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 12, Description = "Life Sciences", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 13, Description = "Mission Critical", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 14, Description = "Multi-Family", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 15, Description = "Not-For-Profit", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 16, Description = "Professional Services", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 17, Description = "Real Estate", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 18, Description = "Retail", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 19, Description = "Sports", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 20, Description = "Technology", Status = GeneralStatusEnum.Active },
            new ClientIndustry { Id = 21, Description = "- Por definir -", Status = GeneralStatusEnum.Inactive }
        );
    }
}
