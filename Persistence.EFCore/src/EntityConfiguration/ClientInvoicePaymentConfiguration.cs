/*
 * Maps invoice payments: it sets lengths and precisions for amounts and file references, and adds
 * a two-way link that puts each payment into its invoice's Payments collection.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class ClientInvoicePaymentConfiguration : IEntityTypeConfiguration<ClientInvoicePayment>
{
    public void Configure(EntityTypeBuilder<ClientInvoicePayment> builder)
    {

        builder.Property(p => p.PaymentDate).HasPrecision(0);  // Establecer precisión de segundos
        builder.Property(p => p.PaymentComplementPdf).HasMaxLength(180);
        builder.Property(p => p.PaymentComplementPdfFilePath).HasMaxLength(180);
        builder.Property(p => p.PaymentComplementXml).HasMaxLength(180);
        builder.Property(p => p.PaymentComplementXmlFilePath).HasMaxLength(180);
        builder.Property(p => p.AmountPayed).HasPrecision(18, 4);
        builder.Property(p => p.InvoicePayed).HasPrecision(18, 4);
        // Precision 18 with scale 8 leaves 10 integer digits and 8 decimals, which is finer than
        // the 18,4 amount columns.
        builder.Property(p => p.ExchangeRate).HasPrecision(18, 8);
        // Required and non-nullable, so the database rejects a payment saved without RegisteredBy.
        builder.Property(p => p.RegisteredBy).HasMaxLength(150).IsRequired();

        builder.Property(x => x.Inserted).HasPrecision(0);
        builder.Property(x => x.Updated).HasPrecision(0);
        builder.Property(p => p.Comments).HasColumnType("text");

        // Because this is paired with the Payments collection, EF fixes up both sides: adding a
        // payment to a tracked invoice's Payments sets ClientInvoiceId on save.
        builder.HasOne(x => x.ClientInvoice)
            .WithMany(p => p.Payments)
            .HasForeignKey(x => x.ClientInvoiceId);

        builder.HasOne(x => x.CurrencyPayed)
            .WithMany()
            .HasForeignKey(x => x.CurrencyPayedId);

    }
}
