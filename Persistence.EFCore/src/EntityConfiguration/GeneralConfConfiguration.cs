/*
 * Sets up the GeneralConfiguration key-value table and seeds the six entries used for email
 * notifications. Each row pairs a required description with a Value string of up to 150
 * characters. PropertyFormat tells consumers how to read that string, for example as text,
 * integer, boolean or password. PropertyType identifies which setting a row holds, while
 * PropertyGroup gathers related rows; the format and the group both have database defaults.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly; it implements the same
    /// interface as the public configurations.
    /// </summary>
    class GeneralConfConfiguration : IEntityTypeConfiguration<GeneralConfiguration>
    {
        

        public void Configure(EntityTypeBuilder<GeneralConfiguration> builder)
        {
            builder.Property(p => p.Description).IsRequired().HasMaxLength(150);
            // Unlike Description, Value has no IsRequired call, so the column's nullability
            // follows the property's own type.
            builder.Property(p => p.Value).HasMaxLength(150);
            // Rows inserted with the enum's CLR default get Text from the database; every seeded
            // row sets its format explicitly.
            builder.Property(p => p.PropertyFormat).IsRequired().HasDefaultValue(PropertyFormatEnum.Text);

            builder.Property(p => p.PropertyGroup).IsRequired().HasDefaultValue(PropertyGroupEnum.General);


            // All six seeded rows belong to the EmailNotification group and store numbers and
            // flags as strings. The port row's Value "465" is marked Integer, and the SSL and
            // authentication rows hold "True" marked Boolean, so readers must parse Value
            // according to PropertyFormat.
            builder.HasData(
                new GeneralConfiguration
                {
                    Id = 1,
                    Description = "Cuenta de correo",
                    Value = "notifications@mailhost.example",
                    PropertyFormat = PropertyFormatEnum.Text,
                    PropertyType = PropertyType.EmailUser,
                    PropertyGroup = PropertyGroupEnum.EmailNotification
                },
                 new GeneralConfiguration
                 {
                     Id = 2,
                     Description = "Contraseña de correo",
                     Value = "<smtp-password>",
                     PropertyFormat = PropertyFormatEnum.Password,
                     PropertyType = PropertyType.EmailPassword,
                     PropertyGroup = PropertyGroupEnum.EmailNotification
                 },
                 new GeneralConfiguration
                 {
                     Id = 3,
                     Description = "Servidor de correo (SMTP)",
                     Value = "mailhost.example",
                     PropertyFormat = PropertyFormatEnum.Text,
                     PropertyType = PropertyType.EmailSmtpServer,
                     PropertyGroup = PropertyGroupEnum.EmailNotification
                 },
                 new GeneralConfiguration
                 {
                     Id = 4,
                     Description = "Puerto del servidor de correo (SMTP)",
                     Value = "465",
                     PropertyFormat = PropertyFormatEnum.Integer,
                     PropertyType = PropertyType.EmailSmtpPort,
                     PropertyGroup = PropertyGroupEnum.EmailNotification
                 },
                 new GeneralConfiguration
                 {
                     Id = 5,
                     Description = "Usar protocolo de seguridad SSL",
                     Value = "True",
                     PropertyFormat = PropertyFormatEnum.Boolean,
                     PropertyType = PropertyType.EmailUseSsl,
                     PropertyGroup = PropertyGroupEnum.EmailNotification
                 },
                 new GeneralConfiguration
                 {
                     Id = 6,
                     Description = "Requiere autenticación",
                     Value = "True",
                     PropertyFormat = PropertyFormatEnum.Boolean,
                     PropertyType = PropertyType.RequireAuthentication,
                     PropertyGroup = PropertyGroupEnum.EmailNotification
                 });
        }

    }
}
