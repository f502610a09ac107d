/*
 * Maps ProjectExpense so that each row references one Expense, which lists it in ProjectExpenses,
 * and one CurrencyType, which has no navigation back. Its three money columns are fixed-scale
 * decimals that default to zero.
 */
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class ProjectExpenseConfiguration : IEntityTypeConfiguration<ProjectExpense>
    {
        public void Configure(EntityTypeBuilder<ProjectExpense> builder)
        {
            // Expense FK
            builder.HasOne(pe => pe.Expense)
                   .WithMany(e => e.ProjectExpenses)
                   .HasForeignKey(pe => pe.ExpenseId);

            // Precision 18 with scale 4 leaves 14 integer digits and 4 decimals, so 1234.56789 is
            // kept with four decimals only.
            builder.Property(p => p.ClientCost)
                .HasPrecision(18, 4)
                .HasDefaultValue(0);

            builder.Property(p => p.EstimatedSupplierPayment)
                .HasPrecision(18, 4)
                .HasDefaultValue(0);

            builder.Property(p => p.RealSupplierPayment)
                .HasPrecision(18, 4)
                .HasDefaultValue(0);

            // Precision 0 keeps whole seconds, so a time of 10:15:30.75 is stored without its
            // fraction.
            builder.Property(p => p.RegisterDate)
                .HasPrecision(0);

            builder.Property(p => p.Notes)
                .HasColumnType("text");

            builder.HasOne(p => p.CurrencyType)
                   .WithMany()
                   .HasForeignKey(p => p.CurrencyTypeId);
        }
    }
}
