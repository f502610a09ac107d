/*
 * Configures the ClientDocumentType catalog for EF Core and seeds eight document types, each
 * marked as Required or not. ClientDocument rows refer to these through DocumentTypeId.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientDocumentTypeConfiguration : IEntityTypeConfiguration<ClientDocumentType>
{
    public void Configure(EntityTypeBuilder<ClientDocumentType> builder)
    {
        //FIJOS
        builder.Property(p => p.Description)
            .HasMaxLength(150)
            .IsRequired();
        
        // Required is NOT NULL with no database default, so an insert stores whatever the entity
        // holds, false if it was never set.
        builder.Property(p => p.Required)
            .IsRequired();

        builder.Property(p => p.Status)
            .HasDefaultValue(GeneralStatusEnum.Active)
            .IsRequired();
        
        // Seeds Ids 1 to 8, all Active, with only Id 2 not Required. Migrations write these rows
        // with fixed Ids, so editing or removing one here becomes an update or delete in the next
        // migration.
        builder.HasData(
            new ClientDocumentType 
                { Id = 1, Description = "Acta constitutiva", Required = true, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 2, Description = "Poder Notarial", Required = false, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 3, Description = "Identificación", Required = true, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 4, Description = "Opinión de cumplimiento", Required = true, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 5, Description = "Estado de cuenta", Required = true, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 6, Description = "Comprobante de domicilio", Required = true, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 7, Description = "RFC", Required = true, Status = GeneralStatusEnum.Active },
            new ClientDocumentType 
                { Id = 8, Description = "Propuesta", Required = true, Status = GeneralStatusEnum.Active }
        );
    }
}
