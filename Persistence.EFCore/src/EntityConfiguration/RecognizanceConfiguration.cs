/*
 * Maps the Recognizance entity: column limits and required flags, a Draft status default, and four
 * reference lookups that have no back-collection on the referenced types.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class RecognizanceConfiguration : IEntityTypeConfiguration<Recognizance>
    {
        public void Configure(EntityTypeBuilder<Recognizance> builder)
        {
            builder.Property(p => p.BusinessUnitId).IsRequired();
            builder.Property(p => p.BusinessUnitName).IsRequired().HasMaxLength(150);
            // Precision 18 with scale 4 allows up to 14 digits before the decimal point and 4
            // after it.
            builder.Property(p => p.Amount).HasPrecision(18, 4).IsRequired();
            builder.Property(p => p.Period).IsRequired().HasMaxLength(6);
            builder.Property(p => p.Comments).HasColumnType("text");
            // Precision 0 keeps whole seconds only, so fractional seconds of RequestedDate and
            // ApprovedDate are not stored.
            builder.Property(p => p.RequestedDate).IsRequired().HasPrecision(0);
            builder.Property(p => p.ApprovedDate).HasPrecision(0);
            // When Status holds its CLR default on insert, EF leaves the column out and the
            // database default Draft applies.
            builder.Property(p => p.Status).IsRequired().HasDefaultValue(RecognizanceStatusEnum.Draft);

            // WithMany() with no argument makes each of these four relationships one-way.
            builder.HasOne(p => p.ClientBusiness)
                .WithMany()
                .HasForeignKey(p => p.ClientBusinessId);

            builder.HasOne(p => p.Project)
                .WithMany()
                .HasForeignKey(p => p.ProjectId);

            builder.HasOne(p => p.CurrencyType)
                .WithMany()
                .HasForeignKey(p => p.CurrencyTypeId);

            builder.HasOne(p => p.RequestedByEmployee)
                .WithMany()
                .HasForeignKey(p => p.RequestedByEmployeeId);
        }
    }
}
