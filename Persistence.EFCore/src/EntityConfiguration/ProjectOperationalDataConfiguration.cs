/*
 * Maps ProjectOperationalData as a one-to-one extension of Project that shares its key. It also
 * fixes the length of its text columns and the scale of its percentage, money and QA decimals.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class ProjectOperationalDataConfiguration : IEntityTypeConfiguration<ProjectOperationalData>
    {
        public void Configure(EntityTypeBuilder<ProjectOperationalData> builder)
        {
            // ProjectId is both the primary key and the foreign key, so a project has at most one
            // such row and that row carries its project's id.
            builder.HasKey(p => p.ProjectId);
            // The generic argument names this type as the dependent side, the one that holds the
            // key.
            builder.HasOne(p => p.Project)
            .WithOne(p => p.ProjectOperationalData)
            .HasForeignKey<ProjectOperationalData>(p => p.ProjectId);

            builder.Property(p => p.Phase).HasMaxLength(150);
            builder.Property(p => p.CurrentCondition).HasMaxLength(150);
            // Precision 9 with scale 6 allows three integer digits, so values up to 999.999999
            // fit, which covers both 100 and 0.5.
            builder.Property(p => p.ProgrammedPct).HasPrecision(9, 6);
            builder.Property(p => p.ReProgrammedPct).HasPrecision(9, 6);
            builder.Property(p => p.RealPct).HasPrecision(9, 6);
            builder.Property(p => p.FinishedPct).HasPrecision(9, 6);
            builder.Property(p => p.BaseBudget).HasPrecision(18, 6);
            builder.Property(p => p.AmountByContract).HasPrecision(18, 6);
            builder.Property(p => p.PendingForContract).HasPrecision(18, 6);
            builder.Property(p => p.ExecutedBudget).HasPrecision(18, 6);
            builder.Property(p => p.AmountBilled).HasPrecision(18, 6);
            builder.Property(p => p.AmountPayed).HasPrecision(18, 6);
            builder.Property(p => p.Risk).HasMaxLength(50);
            builder.Property(p => p.Restrictions).HasMaxLength(150);
            builder.Property(p => p.EHS).HasMaxLength(150);
            builder.Property(p => p.DesignerProvider).HasMaxLength(255);
            builder.Property(p => p.ConstructorProvider).HasMaxLength(255);
            builder.Property(p => p.OtherProvider).HasColumnType("text");
            builder.Property(p => p.ProjectScope).HasMaxLength(150);
            builder.Property(p => p.Updated).HasPrecision(0);
            // Precision 6 with scale 4 caps ResultQA at 99.9999.
            builder.Property(p => p.ResultQA).HasPrecision(6, 4);
        }
    }
}
