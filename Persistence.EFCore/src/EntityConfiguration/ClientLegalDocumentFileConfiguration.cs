/*
 * Sets column lengths for stored client legal document files and ties each file to its parent
 * document, which lists them in its Files collection.
 */
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientLegalDocumentFileConfiguration : IEntityTypeConfiguration<ClientLegalDocumentFile>
{
    public void Configure(EntityTypeBuilder<ClientLegalDocumentFile> builder)
    {

        builder.Property(d => d.FileName)
          .HasMaxLength(192);

        builder.Property(p => p.FilePath)
            .HasMaxLength(192);

        // The text column type is passed to the provider as written, and no length limit is set
        // here.
        builder.Property(p => p.Comments).HasColumnType("text");

        builder.HasOne(f => f.ClientLegalDocument)
            .WithMany(d => d.Files)
            .HasForeignKey(f => f.ClientLegalDocumentId);
    }
}
