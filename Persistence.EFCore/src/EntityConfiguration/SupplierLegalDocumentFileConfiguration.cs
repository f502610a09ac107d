/*
 * Maps files attached to a project supplier legal document. It bounds the name and path and stores
 * free-text comments, and each file points to a ProjectSupplierLegalDocument whose Files
 * collection lists them.
 */
using BELROREN.Domain.POCOEntities.Project;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class SupplierLegalDocumentFileConfiguration : IEntityTypeConfiguration<SupplierLegalDocumentFile>
    {
        public void Configure(EntityTypeBuilder<SupplierLegalDocumentFile> builder)
        {
            builder.Property(d => d.FileName)
                .HasMaxLength(192);

            // FileName and FilePath share the 192-character limit, and neither is marked required
            // here.
            builder.Property(p => p.FilePath)
                .HasMaxLength(192);

            builder.Property(p => p.Comments)
                .HasColumnType("text");

            builder.HasOne<ProjectSupplierLegalDocument>(f => f.SupplierLegalDocument)
                .WithMany(d => d.Files)
                .HasForeignKey(f => f.SupplierLegalDocumentId);
        }
    }
}
