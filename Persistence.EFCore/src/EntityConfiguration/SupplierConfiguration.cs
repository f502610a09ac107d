/*
 * Maps the Supplier entity to its table with Entity Framework Core. It sets column lengths,
 * required flags, text columns, database defaults and date precision, plus relationships to a
 * category and a country. The address, contact and legal representative groups are owned types set
 * up with OwnsOne, so their fields are stored in the supplier's own row rather than in separate
 * tables. EF calls Configure while building the model, so these rules reach the schema only
 * through a migration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using BELROREN.Domain;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace Persistence.EFCore.EntityConfiguration
{
	public class SupplierConfiguration : IEntityTypeConfiguration<Supplier>
	{
		public void Configure(EntityTypeBuilder<Supplier> builder)
		{
			builder.Property(p => p.Name)
				.HasMaxLength(150)
				.IsRequired(true);

			builder.Property(p => p.BusinessName)
				.HasMaxLength(150)
				.IsRequired(true);

			builder.Property(p => p.RFC)
				.HasMaxLength(30)
				.IsRequired(true);

			builder.Property(p => p.BusinessType)
				.HasMaxLength(255);

			// No HasColumnName is set inside this block, so the address columns keep EF's default
			// owner-prefixed names such as Address_Street.
			builder.OwnsOne(o => o.Address, a =>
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

				// Restrict makes the database refuse to delete a Country that any supplier address
				// still references, instead of cascading the delete.
				a.HasOne(p => p.Country)
					.WithMany()
					.HasForeignKey(p => p.CountryId)
					.OnDelete(DeleteBehavior.Restrict);

				// IsFixedLength maps the zip code to a fixed-width type such as char(10), so
				// shorter codes may be read back padded.
				a.Property(p => p.ZipCode)
					.HasMaxLength(10)
					.IsFixedLength()
					.IsRequired(true);
			});

			// With a database default, EF leaves Status out of the INSERT whenever the property
			// holds the enum's CLR default, and the row then gets Active.
			builder.Property(p => p.Status)
				.HasDefaultValue(GeneralStatusEnum.Active)
				.IsRequired(true);

			// Delete behaviour for this link follows EF conventions, which depend on whether
			// SupplierCategoryId is nullable.
			builder.HasOne(p => p.SupplierCategory)
				.WithMany()
				.HasForeignKey(p => p.SupplierCategoryId);

			builder.Property(p => p.InternalId)
				.IsRequired(true)
				.HasMaxLength(150);

			builder.Property(p => p.TaxpayerType)
				.IsRequired(true)
				.HasMaxLength(1);

			// Explicit names replace the default Contact_ prefix. Unlike the legal representative
			// below, no contact field is required.
			builder.OwnsOne(o => o.Contact, c =>
			{
				c.Property(p => p.Name)
					.HasMaxLength(150)
					.HasColumnName("ContactName");

				c.Property(p => p.CellPhone)
					.HasMaxLength(50)
					.HasColumnName("ContactCellPhone");

				c.Property(p => p.Email)
					.HasMaxLength(50)
					.HasColumnName("ContactEmail");

				c.Property(p => p.Comments)
					.HasColumnName("ContactComments")
					.HasColumnType("text");
			});

			builder.OwnsOne(o => o.LegalRepresentative, c =>
			{
				c.Property(p => p.Name)
					.IsRequired(true)
					.HasMaxLength(150)
					.HasColumnName("LegalRepresentativeName");

				c.Property(p => p.CellPhone)
					.HasMaxLength(50)
					.HasColumnName("LegalRepresentativeCellPhone");

				c.Property(p => p.Email)
					.HasMaxLength(50)
					.HasColumnName("LegalRepresentativeEmail");

				c.Property(p => p.Comments)
					.HasColumnName("LegalRepresentativeComments")
					.HasColumnType("text");
			});

			builder.Property(p => p.RegisterYear)
				.HasMaxLength(4);

			builder.Property(p => p.SocialSecurity)
				.HasMaxLength(50);

			builder.Property(p => p.AccountingId)
				.HasMaxLength(50);

			builder.Property(p => p.ConstitutiveWriting)
				.HasMaxLength(50);

			// There are two parallel sets of bank details, suffixed 1 and 2, each stored as plain
			// columns of up to 50 characters.
			builder.Property(p => p.Bank1)
				.HasMaxLength(50);

			builder.Property(p => p.Reference1)
				.HasMaxLength(50);

			builder.Property(p => p.CurrencyType1)
				.HasMaxLength(50);

			builder.Property(p => p.InterbankAccount1)
				.HasMaxLength(50);

			builder.Property(p => p.Bank2)
				.HasMaxLength(50);

			builder.Property(p => p.Reference2)
				.HasMaxLength(50);

			builder.Property(p => p.CurrencyType2)
				.HasMaxLength(50);

			builder.Property(p => p.InterbankAccount2)
				.HasMaxLength(50);

			// Documents and Repse follow the same default rule as Status: a CLR-default value is
			// not sent on insert, so the database default is stored.
			builder.Property(p => p.Documents)
				.HasDefaultValue(SupplierDocumentsEnum.No)
				.IsRequired(true);

			builder.Property(p => p.Repse)
				.HasDefaultValue(RepseStatusEnum.No)
				.HasMaxLength(1);

			// Text columns have no length cap, unlike the HasMaxLength strings above.
			builder.Property(p => p.States)
				.HasColumnType("text");

			builder.Property(p => p.Comments)
				.HasColumnType("text");

			builder.Property(p => p.IncompleteDocumentsNotes)
				.HasColumnType("text");

			// Precision 0 keeps these timestamps to whole seconds, dropping any fractional part.
			builder.Property(p => p.RepseExpiryDate)
				.HasPrecision(0);

			builder.Property(p => p.DocumentsLastUpdated)
				.HasPrecision(0);

		}
	}
}
