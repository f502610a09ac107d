/*
 * Configures password reset tokens as rows holding a required user id, a required token of at most
 * 50 characters and an expiry time. No relationship is declared in this configuration.
 */
using BELROREN.Domain.POCOEntities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders; 

namespace Persistence.EFCore.EntityConfiguration
{
    public class UserPasswordResetTokenConfiguration : IEntityTypeConfiguration<UserPasswordResetToken>
    {
        public void Configure(EntityTypeBuilder<UserPasswordResetToken> builder)
        {
            builder.Property(p => p.UserId)
                .IsRequired();

            builder.Property(p => p.Token)
                .IsRequired()
                .HasMaxLength(50);

            // Precision 0 keeps the expiry to whole seconds.
            builder.Property(p => p.Expiry)
                .HasPrecision(0)
                .IsRequired();
        }
    }
}
