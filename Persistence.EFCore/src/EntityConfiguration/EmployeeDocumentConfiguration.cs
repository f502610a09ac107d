/*
 * Configures EmployeeDocument columns and its link to the EmployeeDocumentType catalog: file name
 * and path are required with 100 and 150 character limits, and comments are unbounded text.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class EmployeeDocumentConfiguration : IEntityTypeConfiguration<EmployeeDocument>
    {
        public void Configure(EntityTypeBuilder<EmployeeDocument> builder)
        {
            builder.Property(d => d.FileName)
                   .HasMaxLength(100)
                   .IsRequired();

            // A path longer than 150 characters will not fit the column, so any code that builds
            // paths must stay within it.
            builder.Property(d => d.FilePath)
                   .HasMaxLength(150)
                   .IsRequired();

            builder.Property(p => p.Comments)
                .HasColumnType("text");

            //Relaciones que necesitan definición FluentAPI:
            builder.HasOne<BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeDocumentType>(d => d.DocumentType)
                   .WithMany() // lista no existe del otro lado
                   .HasForeignKey(d => d.DocumentTypeId);
        }
}
}
