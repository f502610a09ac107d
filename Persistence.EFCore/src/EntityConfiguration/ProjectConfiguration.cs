/*
 * Maps the Project entity to the database for Entity Framework Core: column lengths, required
 * flags, decimal and date precision, database defaults, and the foreign keys to the client,
 * region, catalog rows and child collections. EF Core calls Configure once while it builds the
 * model, so these rules shape migrations and every query and save. The contacts and the location
 * are owned types and are stored as extra columns in the project's own table rather than in tables
 * of their own.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    /// <summary>
    /// EF Core applies this class through IEntityTypeConfiguration, so Configure only adds rules on
    /// top of the conventions it already infers from Project's properties.
    /// </summary>
    public class ProjectConfiguration : IEntityTypeConfiguration<Project>
    {
        public void Configure(EntityTypeBuilder<Project> builder)
        {
            builder.Property(p => p.AccountingId)
                .HasMaxLength(50);

            // No IsRequired is set on this relationship, so whether a project can exist without a
            // client follows from whether ClientId is nullable.
            builder.HasOne(p => p.Client)
                .WithMany(c => c.Projects)
                .HasForeignKey(p => p.ClientId);

            builder.Property(p => p.ProjectName)
                .HasMaxLength(150)
                .IsRequired();

            // WithMany() with no argument declares a one-way link: the region has no collection of
            // projects, but the RegionId foreign key is still created.
            builder.HasOne(p => p.Region)
                .WithMany()
                .HasForeignKey(p => p.RegionId);

            // Without HasColumnName, EF would name these columns after the navigation, such as
            // ClientContact_Name. The explicit names shorten them and keep the five contacts from
            // colliding. For the client contact, Name and Email are required.
            builder.OwnsOne(o => o.ClientContact, c =>
            {
                c.Property(p => p.Name)
                    .HasMaxLength(150)
                    .IsRequired()
                    .HasColumnName("CClientName");

                c.Property(p => p.CellPhone)
                    .HasMaxLength(50)
                    .HasColumnName("CClientCellPhone");

                c.Property(p => p.Email)
                    .HasMaxLength(50)
                    .IsRequired()
                    .HasColumnName("CClientEmail");

                c.Property(p => p.Comments)
                    .HasColumnName("CClientComments")
                    .HasColumnType("text");
            });

            // Unlike the client contact, the payments contact sets no required fields.
            builder.OwnsOne(o => o.PaymentsContact, c =>
            {
                c.Property(p => p.Name)
                    .HasMaxLength(150)
                    .HasColumnName("CPaymentsName");

                c.Property(p => p.CellPhone)
                    .HasMaxLength(50)
                    .HasColumnName("CPaymentsCellPhone");

                c.Property(p => p.Email)
                    .HasMaxLength(50)
                    .HasColumnName("CPaymentsEmail");

                c.Property(p => p.Comments)
                    .HasColumnName("CPaymentsComments")
                    .HasColumnType("text");
            });

            builder.OwnsOne(o => o.LegalContact, c =>
            {
                c.Property(p => p.Name)
                    .HasMaxLength(150)
                    .HasColumnName("CLegalName");

                c.Property(p => p.CellPhone)
                    .HasMaxLength(50)
                    .HasColumnName("CLegalCellPhone");

                c.Property(p => p.Email)
                    .HasMaxLength(50)
                    .HasColumnName("CLegalEmail");

                c.Property(p => p.Comments)
                    .HasColumnName("CLegalComments")
                    .HasColumnType("text");
            });

            builder.OwnsOne(o => o.ConfidentialInfoContact, c =>
            {
                c.Property(p => p.Name)
                    .HasMaxLength(150)
                    .HasColumnName("CConfidentialInfoName");

                c.Property(p => p.CellPhone)
                    .HasMaxLength(50)
                    .HasColumnName("CConfidentialInfoCellPhone");

                c.Property(p => p.Email)
                    .HasMaxLength(50)
                    .HasColumnName("CConfidentialInfoEmail");

                c.Property(p => p.Comments)
                    .HasColumnName("CConfidentialInfoComments")
                    .HasColumnType("text");
            });

            // Like the client contact, the invoice delivery contact requires Name and Email.
            builder.OwnsOne(o => o.InvoiceDeliveryContact, c =>
            {
                c.Property(p => p.Name)
                    .HasMaxLength(150)
                    .HasColumnName("CInvoiceDeliveryName")
                    .IsRequired();

                c.Property(p => p.CellPhone)
                    .HasMaxLength(50)
                    .HasColumnName("CInvoiceDeliveryCellPhone");

                c.Property(p => p.Email)
                    .HasMaxLength(50)
                    .HasColumnName("CInvoiceDeliveryEmail")
                    .IsRequired();

                c.Property(p => p.Comments)
                    .HasColumnName("CInvoiceDeliveryComments")
                    .HasColumnType("text");
            });

            // No HasColumnName is used here, so the address columns keep EF's default owned-type
            // names, such as Location_Street.
            builder.OwnsOne(o => o.Location, a =>
            {
                a.Property(p => p.Street)
                    .HasMaxLength(150)
                    .IsRequired();

                a.Property(p => p.Ext)
                    .HasMaxLength(50)
                    .IsRequired();

                a.Property(p => p.Int)
                    .HasMaxLength(50);

                a.Property(p => p.District)
                    .HasMaxLength(150);

                a.Property(p => p.City)
                    .HasMaxLength(150)
                    .IsRequired();

                a.Property(p => p.State)
                    .HasMaxLength(150)
                    .IsRequired();

                // With Restrict, deleting a Country that any project location still references
                // fails instead of cascading into the projects.
                a.HasOne(p => p.Country)
                    .WithMany()
                    .HasForeignKey(p => p.CountryId)
                    .OnDelete(DeleteBehavior.Restrict);

                // A fixed length of 10 gives a char-style column. On providers that pad
                // fixed-length values, "12345" is read back with five trailing spaces.
                a.Property(p => p.ZipCode)
                    .HasMaxLength(10)
                    .IsFixedLength()
                    .IsRequired();
            });

            // Precision 0 keeps whole seconds only, so a start time of 10:15:30.750 loses its
            // fraction when saved.
            builder.Property(p => p.StartDate)
                .IsRequired()
                .HasPrecision(0);

            builder.Property(p => p.EstimatedEndDate)
                .IsRequired()
                .HasPrecision(0);

            builder.HasOne(p => p.ProjectType)
                .WithMany(pt => pt.Projects)
                .HasForeignKey(p => p.ProjectTypeId);

            builder.Property(p => p.ProjectProcurementType)
                .IsRequired();

            builder.HasOne(p => p.Assignment)
                .WithMany()
                .HasForeignKey(p => p.AssignmentId);

            // When Referral is false, its CLR default, EF leaves it out of the INSERT and the
            // database supplies false. The stored result is the same either way.
            builder.Property(p => p.Referral)
                .HasDefaultValue(false)
                .IsRequired();

            builder.Property(p => p.Broker)
                .HasMaxLength(150);

            builder.Property(p => p.SquareMeters)
                .IsRequired();

            builder.Property(p => p.ClientAcceptanceBy)
                .HasMaxLength(150);

            builder.Property(p => p.EntityStatus)
                .IsRequired();

            // With precision (18, 4), a value keeps up to 14 integer digits and 4 decimals. For
            // example, 1234.56789 cannot be stored exactly and is cut to four decimals.
            builder.Property(p => p.HardCosts)
                .HasPrecision(18, 4);

            builder.Property(p => p.SoftCosts)
                .HasPrecision(18, 4);

            // Suppliers, legal documents, expenses, issues and staff are one-to-many collections
            // in which each child row holds the ProjectId.
            builder.HasMany(p => p.Suppliers)
                .WithOne(ps => ps.Project)
                .HasForeignKey(ps => ps.ProjectId);

            builder.HasMany(p => p.ClientLegalDocuments)
                .WithOne(d => d.Project)
                .HasForeignKey(d => d.ProjectId);

            builder.HasMany(p => p.Expenses)
                .WithOne(e => e.Project)
                .HasForeignKey(e => e.ProjectId);

            // Both Telnelor links are one-way, like Region, and add a foreign key without a
            // collection on the other side.
            builder.HasOne(p => p.TelnelorUnit)
                .WithMany()
                .HasForeignKey(p => p.TelnelorUnitId);

            builder.HasOne(p => p.TelnelorBusinessUnit)
                .WithMany()
                .HasForeignKey(p => p.TelnelorBusinessUnitId);

            builder.HasMany(p => p.ProjectIssues)
                .WithOne(pi => pi.Project)
                .HasForeignKey(pi => pi.ProjectId);

            builder.Property(p => p.Notes)
                .HasColumnType("text");

            // If CurrencyTypeId is left at 0 on insert, EF omits it and the database writes 1. A
            // CurrencyType row with key 1 must exist, or the foreign key rejects the insert.
            builder.Property(p => p.CurrencyTypeId)
                .HasDefaultValue(1);

            builder.HasOne(p => p.CurrencyType)
                .WithMany()
                .HasForeignKey(p => p.CurrencyTypeId);

            builder.HasOne(p => p.ProjectDelivery)
                .WithMany()
                .HasForeignKey(p => p.ProjectDeliveryId);

            // The same default mechanism applies here: an unset ProjectDeliveryId becomes 1 and
            // must match an existing delivery row.
            builder.Property(p => p.ProjectDeliveryId)
                .HasDefaultValue(1);

            builder.HasOne(p => p.RealEstateType)
                .WithMany()
                .HasForeignKey(p => p.RealEstateTypeId);

            // An unset RealEstateTypeId is stored as 18, so a real estate type row with that key
            // must exist for such inserts to pass the foreign key.
            builder.Property(p => p.RealEstateTypeId)
                .HasDefaultValue(18);

            builder.HasOne(p => p.PrincipalOrAdvisoryAgency)
                .WithMany()
                .HasForeignKey(p => p.PrincipalOrAdvisoryAgencyId);

            // An unset PrincipalOrAdvisoryAgencyId becomes 1, under the same rule as the other
            // defaulted keys above.
            builder.Property(p => p.PrincipalOrAdvisoryAgencyId)
                .HasDefaultValue(1);

            // DateAwarded has no IsRequired call, unlike StartDate and EstimatedEndDate, but it
            // shares their whole-second precision.
            builder.Property(p => p.DateAwarded)
                .HasPrecision(0);

            // BrokerPercentage uses the same (18, 4) scale as the costs, so a rate such as 2.5 is
            // stored as 2.5000.
            builder.Property(p => p.BrokerPercentage)
                .HasPrecision(18, 4);

            builder.Property(p => p.NameWd)
                .HasMaxLength(150);

            // Each staff entry points back to its project through ProjectId, in the same way as
            // the other child collections above.
            builder.HasMany(p => p.StaffList)
                .WithOne(pu => pu.Project)
                .HasForeignKey(pu => pu.ProjectId);
        }
    }
}
