/*
 * Sets column rules for ClientBusinessIssue, listed by a ClientBusiness in ClientBusinessIssues: a
 * required unbounded text description, a required author of up to 150 characters, a timestamp and
 * a solved flag.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Client;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientBusinessIssueConfiguration : IEntityTypeConfiguration<ClientBusinessIssue>
{
    public void Configure(EntityTypeBuilder<ClientBusinessIssue> builder)
    {
        //FIJOS
        builder.Property(p => p.Description)
            .HasColumnType("text")
            .IsRequired();

        builder.Property(p => p.RegisteredBy)
            .HasMaxLength(150)
            .IsRequired();

        // Precision 0 stores the timestamp without fractional seconds.
        builder.Property(p => p.DateTime)
            .HasPrecision(0)
            .IsRequired();

        builder.Property(p => p.Solved)
            .HasDefaultValue(false)
            .IsRequired();
    }
}
