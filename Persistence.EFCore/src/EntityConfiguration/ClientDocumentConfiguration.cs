/*
 * Configures ClientDocument for EF Core: file name and path length limits, a link to its document
 * type, a Draft default for its flow status, and its one-to-many list of ClientDocumentIssue rows.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientDocumentConfiguration : IEntityTypeConfiguration<ClientDocument>
{
    public void Configure(EntityTypeBuilder<ClientDocument> builder)
    {
        //FIJOS
        builder.Property(p => p.FileName)
            .HasMaxLength(100)
            .IsRequired();

        builder.Property(p => p.FilePath)
            .HasMaxLength(150)
            .IsRequired();        

        builder.HasOne(d => d.DocumentType)
            .WithMany()
            .HasForeignKey(d => d.DocumentTypeId);

        // The database writes Draft only when Status is left at its CLR default on insert.
        builder.Property(p => p.Status)
            .HasDefaultValue(GenericFlowStatusEnum.Draft)
            .IsRequired();

        builder.Property(p => p.Description)
            .HasColumnType("text");

        builder.HasMany(p => p.ClientDocumentIssues)
            .WithOne(cdi => cdi.ClientDocument)
            .HasForeignKey(cdi => cdi.ClientDocumentId);
    }
}
