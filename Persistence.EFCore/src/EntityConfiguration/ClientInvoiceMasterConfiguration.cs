/*
 * Maps the client invoice master entity for Entity Framework Core, run when this configuration is
 * applied to the model builder. It sets column lengths and decimal and date precisions, and gives
 * Status a database default. It stores the client legal address as an owned value inside the
 * invoice. It links the invoice to catalog, employee and issuer entities through one-way foreign
 * keys. Changes here reach the schema only through a new migration.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientInvoiceMasterConfiguration : IEntityTypeConfiguration<ClientInvoiceMaster>
{
    public void Configure(EntityTypeBuilder<ClientInvoiceMaster> builder)
    {

        // Precision 18 with scale 4 leaves 14 digits before the point, so a rate of 0.16 is stored
        // as 0.1600. IsRequired makes both columns non-nullable.
        builder.Property(p => p.IvaRate).HasPrecision(18, 4).IsRequired();
        builder.Property(p => p.OtherTaxesRate).HasPrecision(18, 4).IsRequired();


        // When Status holds its CLR default, EF leaves the column out of the INSERT and the
        // database fills in Draft, so an explicit value equal to that default is never sent.
        builder.Property(p => p.Status).HasDefaultValue(BELROREN.Domain.Enums.InvoiceStatusEnum.Draft);
        builder.Property(p => p.RequestedDate).HasPrecision(0);  // Establecer precisión de segundos
        builder.Property(p => p.InvoiceNumber).HasMaxLength(50);
        builder.Property(p => p.InvoicePdf).HasMaxLength(180);
        builder.Property(p => p.InvoiceXml).HasMaxLength(180);
        builder.Property(p => p.InvoicePdfFilePath).HasMaxLength(180);
        builder.Property(p => p.InvoiceXmlFilePath).HasMaxLength(180);
        builder.Property(p => p.IssuedDate).HasPrecision(0);  // Establecer precisión de segundos
        builder.Property(p => p.SentToClientDate).HasPrecision(0);  // Establecer precisión de segundos
        builder.Property(p => p.PaymentDate).HasPrecision(0);  // Establecer precisión de segundos
        builder.Property(p => p.PaymentComplementPdf).HasMaxLength(180);
        builder.Property(p => p.PaymentComplementPdfFilePath).HasMaxLength(180);
        builder.Property(p => p.PaymentComplementXml).HasMaxLength(180);
        builder.Property(p => p.PaymentComplementXmlFilePath).HasMaxLength(180);
        builder.Property(p => p.ClientName).HasMaxLength(150);
        builder.Property(p => p.ClientRfc).HasMaxLength(30);
        // Scale 8 keeps more decimals than the rate columns above: 10 digits before the point and
        // 8 after.
        builder.Property(p => p.FinancialReportSection3MarkupValue).HasPrecision(18, 8);
        builder.Property(p => p.FinancialReportSection3MarkupDescription).HasMaxLength(150);
        builder.Property(p => p.Comments).HasColumnType("text");
        builder.Property(p => p.Period).HasMaxLength(6);

        // Owned type: the address has no table or key of its own and by default is stored as
        // columns of the invoice row, loaded together with it.
        builder.OwnsOne(o => o.ClientLegalAddress, a =>
        {
            a.Property(p => p.Street).HasMaxLength(150).IsRequired();
            a.Property(p => p.Ext).HasMaxLength(50).IsRequired();
            a.Property(p => p.Int).HasMaxLength(50);
            a.Property(p => p.District).HasMaxLength(150);
            a.Property(p => p.City).HasMaxLength(150).IsRequired();
            a.Property(p => p.State).HasMaxLength(150).IsRequired();
            // An owned type may still reference a regular entity, so each address row carries its
            // own CountryId.
            a.HasOne(p => p.Country)
                .WithMany()
                .HasForeignKey(p => p.CountryId);
            a.Property(p => p.ZipCode).HasMaxLength(10).IsRequired();
        });

        // WithMany without an argument gives no collection on the related side, so each of these
        // links can be navigated only from the invoice.
        builder.HasOne(p => p.ClientBusiness)
            .WithMany()
            .HasForeignKey(p => p.ClientBusinessId);
        builder.HasOne(p => p.SatPaymentType)
            .WithMany()
            .HasForeignKey(p => p.SatPaymentTypeId);
        builder.HasOne(p => p.SatPaymentMethod)
            .WithMany()
            .HasForeignKey(p => p.SatPaymentMethodId);
        builder.HasOne(p => p.SatCfdiUsage)
            .WithMany()
            .HasForeignKey(p => p.SatCfdiUsageId);
        builder.HasOne(p => p.CurrencyType)
            .WithMany()
            .HasForeignKey(p => p.CurrencyTypeId);
        builder.HasOne(p => p.RequestedByEmployee)
            .WithMany()
            .HasForeignKey(p => p.RequestedByEmployeeId);
        builder.HasOne(p => p.TelnelorIssuer)
            .WithMany()
            .HasForeignKey(p => p.TelnelorIssuerId);
    }
}
