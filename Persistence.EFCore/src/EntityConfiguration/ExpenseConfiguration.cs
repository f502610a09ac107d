/*
 * Configures the Expense catalog: a required description of up to 150 characters, a many-to-one
 * link to GlobalExpense, a status that defaults to Active, and twenty seeded expense rows. Each
 * Expense stores its parent's GlobalExpenseId, and GlobalExpense lists its children through its
 * Expenses collection, so both navigations use the same foreign key. The seed values depend on
 * GlobalExpense rows with Ids 1 to 4 already being present.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    public class ExpenseConfiguration : IEntityTypeConfiguration<Expense>
    {
        public void Configure(EntityTypeBuilder<Expense> builder)
        {
            builder.Property(p => p.Description).HasMaxLength(150).IsRequired();

            // The relationship is declared from the dependent side, so GlobalExpenseId is the
            // foreign key column. Loading a GlobalExpense with its Expenses returns every Expense
            // whose GlobalExpenseId matches that parent's Id.
            builder.HasOne(e => e.GlobalExpense)
                    .WithMany(ge => ge.Expenses)
                    .HasForeignKey(e => e.GlobalExpenseId);

            // The database default applies only when the inserted entity's Status equals the
            // enum's CLR default; every seeded row below sets Status explicitly.
            builder.Property(p => p.Status).HasDefaultValue(GeneralStatusEnum.Active).IsRequired();
            // By parent, fifteen rows point at GlobalExpenseId 3 and three rows (Ids 1, 10 and 20)
            // point at 4. Id 11 is the only row under 1 and Id 12 the only row under 2. A parent
            // Id with no seeded GlobalExpense row makes the migration's insert fail on the foreign
            // key.
            builder.HasData(
                    new Expense { Id = 1, Description = "PM (Horas Hombres)", GlobalExpenseId = 4, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 2, Description = "Diseño", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 3, Description = "Ingenierías", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 4, Description = "Construcción", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 5, Description = "Mobiliario", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 6, Description = "Mudanza", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 7, Description = "Alfombra", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 8, Description = "Piso", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 9, Description = "Señalización", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 10, Description = "Reembolsos", GlobalExpenseId = 4, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 11, Description = "Reubicación", GlobalExpenseId = 1, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 12, Description = "TRANSPORTE (AEREO O TERRESTRE)", GlobalExpenseId = 2, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 13, Description = "Commissioning", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 14, Description = "MODELADO ENERGÉTICO", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 15, Description = "CHANGE MANAGEMENT", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 16, Description = "REGISTRO", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 17, Description = "CERTIFICADOS", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 18, Description = "PLACAS", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 19, Description = "ACCESIBILIDAD", GlobalExpenseId = 3, Status = GeneralStatusEnum.Active },
                    new Expense { Id = 20, Description = "Otros", GlobalExpenseId = 4, Status = GeneralStatusEnum.Active }
                );
        }
    }
}
