/*
 * Maps the notification entity with a title capped at 150 characters, a message in an unbounded
 * text column and a required timestamp kept to whole seconds.
 */
using BELROREN.Domain.POCOEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;
public class NotificationConfiguration : IEntityTypeConfiguration<Notification>
{
    public void Configure(EntityTypeBuilder<Notification> builder)
    {
        builder.Property(p => p.Title).HasMaxLength(150).IsRequired();
        builder.Property(p => p.Message).HasColumnType("text").IsRequired();
        builder.Property(p => p.DateTime).HasPrecision(0).IsRequired();
    }
}
