/*
 * Configures UserNotification as the join between users and notifications, with a read flag and
 * read time. The user side of this join is configured in UserConfiguration.
 */
using BELROREN.Domain.POCOEntities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders; 

namespace Persistence.EFCore.EntityConfiguration
{
    public class UserNotificationConfiguration : IEntityTypeConfiguration<UserNotification>
    {
        public void Configure(EntityTypeBuilder<UserNotification> builder)
        {
            // The composite key lets a notification reach a given user only once.
            builder.HasKey(k => new { k.UserId, k.NotificationId }); 

            builder.HasOne<Notification>(un => un.Notification)
                .WithMany(n => n.Users)
                .HasForeignKey(un => un.NotificationId); 

            builder.Property(p => p.Read)
                .HasDefaultValue(false)
                .IsRequired();

            // Precision 0 stores DateTimeRead to whole seconds.
            builder.Property(p => p.DateTimeRead)
                .HasPrecision(0);
        }
    }
}
