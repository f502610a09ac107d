/*
 * Maps the notification mail template entity, requiring a Module and storing Content in a text
 * column so template bodies have no length cap.
 */
using BELROREN.Domain.POCOEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class NotificationMailTemplateConfiguration : IEntityTypeConfiguration<NotificationMailTemplate>
{
    public void Configure(EntityTypeBuilder<NotificationMailTemplate> builder)
    {
        builder.Property(p => p.Content).HasColumnType("text").IsRequired();
        builder.Property(p => p.Module).IsRequired();
    }
}
