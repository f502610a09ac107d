/*
 * Maps SupplierEvaluation, which rates a supplier on several criteria for a named project and
 * location. Each evaluation belongs to one supplier through SupplierId, and Supplier exposes all
 * of them in its Evaluations collection.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using BELROREN.Domain;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Supplier;

namespace Persistence.EFCore.EntityConfiguration
{
	public class SupplierEvaluationConfiguration : IEntityTypeConfiguration<SupplierEvaluation>
	{
		public void Configure(EntityTypeBuilder<SupplierEvaluation> builder)
		{
			builder.Property(p => p.ProjectName)
				.IsRequired(true)
				.HasMaxLength(150);

			builder.Property(p => p.Location)
				.IsRequired(true)
				.HasMaxLength(150);

			// Every rating from Availability to FinancialEvaluation is a required column of at
			// most one character.
			builder.Property(p => p.Availability)
				.HasMaxLength(1)
				.IsRequired(true);

			builder.Property(p => p.Quality)
				.IsRequired(true)
				.HasMaxLength(1);

			builder.Property(p => p.DeliverTime)
				.IsRequired(true)
				.HasMaxLength(1);

			builder.Property(p => p.Price)
				.IsRequired(true)
				.HasMaxLength(1);

			builder.Property(p => p.Flexibility)
				.IsRequired(true)
				.HasMaxLength(1);

			builder.Property(p => p.PolicyCompliance)
				.IsRequired(true)
				.HasMaxLength(1);

			builder.Property(p => p.FinancialEvaluation)
				.IsRequired(true)
				.HasMaxLength(1);

			// EvaluationDate is required, while ProjectClosedDate may be empty. Both are stored to
			// whole seconds.
			builder.Property(p => p.EvaluationDate)
				.IsRequired(true)
				.HasPrecision(0);

			builder.Property(p => p.ProjectClosedDate)
				.HasPrecision(0);

			// Naming Supplier.Evaluations as the inverse makes that collection and this SupplierId
			// foreign key describe one relationship rather than two.
			builder.HasOne(p => p.Supplier)
				.WithMany(s => s.Evaluations)
				.HasForeignKey(p => p.SupplierId);

		}
	}
}
