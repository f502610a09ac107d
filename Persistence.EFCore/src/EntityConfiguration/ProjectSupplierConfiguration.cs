/*
 * Configures ProjectSupplier so each row points to one Supplier and owns a set of legal documents,
 * each of which holds ProjectSupplierId as its foreign key. Service is capped at 150 characters.
 */
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ProjectSupplierConfiguration : IEntityTypeConfiguration<ProjectSupplier>
{
    public void Configure(EntityTypeBuilder<ProjectSupplier> builder)
    {
        builder.HasOne<Supplier>(s => s.Supplier)
            .WithMany()
            .HasForeignKey(s => s.SupplierId);

        builder.Property(p => p.Service).HasMaxLength(150);

        builder.HasMany(s => s.LegalDocuments)
            .WithOne(d => d.ProjectSupplier)
            .HasForeignKey(d => d.ProjectSupplierId);
    }
}
