/*
 * Maps SupplierInvoice to its table, covering tax rates, status, dates, file references and a
 * required period. The invoice also stores its own supplier name, RFC and legal address columns.
 * It links to Supplier, CurrencyType and the requesting employee.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using BELROREN.Domain;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace Persistence.EFCore.EntityConfiguration
{
	public class SupplierInvoiceConfiguration : IEntityTypeConfiguration<SupplierInvoice>
	{
		public void Configure(EntityTypeBuilder<SupplierInvoice> builder)
		{
			// Precision (18, 4) keeps four decimal places, so a rate such as 0.1600 fits.
			builder.Property(p => p.IvaRate)
				.HasPrecision(18, 4)
				.IsRequired(true);

			builder.Property(p => p.OtherTaxesRate)
				.HasPrecision(18, 4)
				.IsRequired(true);

			// Generation is turned off, so EF always sends Status and the Pending default only
			// applies to rows inserted outside EF.
			builder.Property(p => p.Status)
				.HasDefaultValue(SupplierInvoiceStatusEnum.Pending)
				// Draft is 0, the CLR default: without this EF would leave it out of the INSERT and
				// the column default (Pending) would be stored instead.
				.ValueGeneratedNever();

			// This and the other date columns below use precision 0, so they are stored to whole
			// seconds.
			builder.Property(p => p.RequestedDate)
				.HasPrecision(0);

			builder.Property(p => p.InvoiceNumber)
				.HasMaxLength(50);

			builder.Property(p => p.InvoicePdf)
				.HasMaxLength(180);

			builder.Property(p => p.InvoiceXml)
				.HasMaxLength(180);

			builder.Property(p => p.IssuedDate)
				.HasPrecision(0);

			builder.Property(p => p.EstimatedPaymentDate)
				.HasPrecision(0);

			builder.Property(p => p.PaymentDate)
				.HasPrecision(0);

			// These lengths match the Supplier mapping, where Name allows 150 characters and RFC
			// allows 30.
			builder.Property(p => p.SupplierName)
				.HasMaxLength(150);

			builder.Property(p => p.SupplierRfc)
				.HasMaxLength(30);

			builder.Property(p => p.Comments)
				.HasColumnType("text");

			builder.Property(p => p.Period)
				.HasMaxLength(6)
				.IsRequired(true);

			builder.Property(p => p.LastStatusChangeDate)
				.HasPrecision(0);

			// This follows the Supplier address mapping, but here Country uses conventional delete
			// behaviour and ZipCode is not fixed-length.
			builder.OwnsOne(o => o.SupplierLegalAddress, a =>
			{
				a.Property(p => p.Street)
					.HasMaxLength(150)
					.IsRequired(true);

				a.Property(p => p.Ext)
					.HasMaxLength(50)
					.IsRequired(true);

				a.Property(p => p.Int)
					.HasMaxLength(50);

				a.Property(p => p.District)
					.HasMaxLength(150);

				a.Property(p => p.City)
					.HasMaxLength(150)
					.IsRequired(true);

				a.Property(p => p.State)
					.HasMaxLength(150)
					.IsRequired(true);

				a.HasOne(p => p.Country)
					.WithMany()
					.HasForeignKey(p => p.CountryId);

				a.Property(p => p.ZipCode)
					.HasMaxLength(10)
					.IsRequired(true);
			});

			// WithMany is empty, so Supplier has no navigation collection for invoices, unlike
			// evaluations.
			builder.HasOne(p => p.Supplier)
				.WithMany()
				.HasForeignKey(p => p.SupplierId);

			builder.HasOne(p => p.CurrencyType)
				.WithMany()
				.HasForeignKey(p => p.CurrencyTypeId);

			// This is a one-way link to the employee via RequestedByEmployeeId, and the employee
			// side has no back-reference.
			builder.HasOne(p => p.RequestedByEmployee)
				.WithMany()
				.HasForeignKey(p => p.RequestedByEmployeeId);

		}
	}
}
