/*
 * Mirrors ClientBusinessIssueConfiguration for issues raised against a ClientDocument, linked
 * through ClientDocumentId.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientDocumentIssueConfiguration : IEntityTypeConfiguration<ClientDocumentIssue>
{
    public void Configure(EntityTypeBuilder<ClientDocumentIssue> builder)
    {
        //FIJOS
        builder.Property(p => p.Description)
            .HasColumnType("text")
            .IsRequired();

        builder.Property(p => p.RegisteredBy)
            .IsRequired()
            .HasMaxLength(150);

        builder.Property(p => p.DateTime)
            .IsRequired()
            .HasPrecision(0);

        // false is also the CLR default, so a new row gets false whether or not EF sends the
        // column.
        builder.Property(p => p.Solved)
            .HasDefaultValue(false)
            .IsRequired();
    }
}
