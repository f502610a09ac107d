/*
 * Maps the LogEvent table. It sets column sizes and store types for the event fields, and adds two
 * indexes for lookups by time and by entity.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class LogEventConfiguration : IEntityTypeConfiguration<LogEvent>
{
    public void Configure(EntityTypeBuilder<LogEvent> builder)
    {
        builder.Property(p => p.Id)
            .HasMaxLength(50);

        // Precision 0 stores whole seconds only, so the fractional part of the creation time is
        // dropped.
        builder.Property(p => p.CreatedDate)
            .IsRequired()
            .HasPrecision(0);

        builder.Property(p => p.EntityType)
            .IsRequired();

        builder.Property(p => p.EventType)
            .IsRequired();

        builder.Property(p => p.EntityId)
            .IsRequired();

        // Payload is stored as binary up to 4000 bytes, while the summary and the JSON form use
        // text columns.
        builder.Property(p => p.Payload)
            .HasColumnType("varbinary(4000)");

        builder.Property(p => p.EventSummary)
            .HasColumnType("text");

        builder.Property(p => p.PayloadJson)
            .HasColumnType("text");

        builder.Property(p => p.RegisteredBy)
            .HasMaxLength(64);

        builder.HasIndex(p => p.CreatedDate);
        // The composite index serves queries that filter on EntityType alone or on both columns,
        // but not on EntityId alone.
        builder.HasIndex(p => new { p.EntityType, p.EntityId });
    }
}
