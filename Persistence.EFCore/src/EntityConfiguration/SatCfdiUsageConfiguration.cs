/*
 * Maps the SatCfdiUsage catalog, with a required Description and Key capped at 150 and 50
 * characters, and seeds it with a single row.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SatCfdiUsageConfiguration : IEntityTypeConfiguration<SatCfdiUsage>
    {
        public void Configure(EntityTypeBuilder<SatCfdiUsage> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();
            builder.Property(p => p.Key).HasMaxLength(50).IsRequired();
            // Unlike Description and Key, Status is not marked required here, so whether its
            // column allows null follows from its CLR type.
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active);

            #region Seed Data
            builder.HasData(new SatCfdiUsage[]
            {
                new SatCfdiUsage()
                {
                    // Key is a string column, so the leading zero in this value is kept as
                    // written.
                    Id = 1,
                    Description = "Gastos en general",
                    Key = "03",
                    Status = GeneralStatusEnum.Active
                }
            });
            #endregion
        }
    }
}
