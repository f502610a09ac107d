/*
 * Declares an EF Core migration for TelnelorContext whose Up and Down make no schema change, and
 * whose BuildTargetModel rebuilds the full MySQL model as it stands at this step. BuildTargetModel
 * works on one ModelBuilder in three passes. The first pass gives each entity its columns, key,
 * indexes, table name and HasData rows. The second revisits entities to add foreign keys, delete
 * behaviors and owned types split into their owners' tables. The last registers collection
 * navigations whose foreign keys are already declared. Entities and navigations are named by
 * string, so this model does not depend on the current domain classes.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221222163000_PartilUpdate202212221130")]
    public partial class PartilUpdate202212221130 : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No schema change: this step only records the model below; InitialCreate and the
            // three updates before this one already build it.
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Up changes nothing, so there is nothing to undo.
        }

        /// <summary>
        /// This method records the full model as it stands after this migration. The next migration
        /// is worked out by comparing the current model against this snapshot. Editing anything
        /// here changes what later migrations generate, not the database that already exists.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // 64 is the MySQL identifier limit. Generated index and foreign-key names longer than
            // this are shortened so the database accepts them.
            modelBuilder
                .HasAnnotation("Relational:MaxIdentifierLength", 64)
                .HasAnnotation("ProductVersion", "5.0.10");

            // Each catalog entity seeds its rows with explicit Ids. Those Ids are used directly as
            // foreign-key values elsewhere in this model, so they must stay stable between
            // migrations.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.ClientAcceptanceBy",
                b =>
                {
                    // On MySQL an int key marked ValueGeneratedOnAdd becomes an AUTO_INCREMENT
                    // column. Seed rows still insert their explicit Ids, and InnoDB moves the
                    // counter past the highest value written. After the four seeds below, the next
                    // row inserted without an Id gets 5.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // IsRequired makes the column NOT NULL, but an empty string still passes.
                    // HasMaxLength(150) agrees with varchar(150). A longer value is rejected or
                    // cut off by MySQL depending on its SQL mode, not by this mapping.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // This is the Status pattern shared by most catalogs: unsigned tinyint with a
                    // database default of 1. Because the property is ValueGeneratedOnAdd with a
                    // default, EF Core leaves it out of an INSERT while the entity holds the CLR
                    // default 0. Inserting a 0 through this mapping therefore stores 1.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // Seed rows are matched between model versions through this key. A seed row
                    // whose Id disappears from HasData becomes a DeleteData in the next migration.
                    b.HasKey("Id");

                    // Table names in this model do not follow one rule. Most are plural, but
                    // ComputerSupplier, EmployeeBenefit, EmployeeContractType, EmployeeSavingFund
                    // and TelnelorIssuer keep the singular entity name, so check ToTable before
                    // writing raw SQL.
                    b.ToTable("ClientAcceptanceBys");

                    // HasData rows are diffed by primary key. Changing a Description produces an
                    // update, while changing an Id produces a delete plus an insert.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Mail",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "OC",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Contrato",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Otro. Especifique",
                            Status = (byte)1
                        });
                });

            // Catalog of client document kinds. ClientDocuments.DocumentTypeId points here through
            // a required cascading foreign key, so deleting a type deletes every client document
            // of that type and, from there, their issues.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.ClientDocumentType",
                b =>
                {
                    // The seeded Ids run 1 to 8 with no gaps. A type added without an explicit Id
                    // takes the next AUTO_INCREMENT value, 9 on a fresh database.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // No unique index covers Description, so two types with the same text would
                    // both be accepted. Only Id tells them apart.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Required has no database default here, unlike EmployeeDocumentTypes, so it
                    // must be supplied on insert.
                    b.Property<bool>("Required").HasColumnType("tinyint(1)");

                    // Same Status pattern as ClientAcceptanceBys: the default is 1, and an
                    // inserted 0 is replaced by that default.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    // Each ClientDocument row carries the Id of one of these types, and the index
                    // on that column is declared on ClientDocuments, not here.
                    b.ToTable("ClientDocumentTypes");

                    // Seven of the eight seeded types have Required = true, and only Id 2 is
                    // false. Every seed row lists Required explicitly, which the missing column
                    // default makes necessary.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Acta constitutiva",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Poder Notarial",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Identificación",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Opinión de cumplimiento",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Estado de cuenta",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "Comprobante de domicilio",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            Description = "RFC",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            Description = "Propuesta",
                            Required = true,
                            Status = (byte)1
                        });
                });

            // Catalog used by the optional EmployeeExtension.ComputerSupplierId. That link sets no
            // OnDelete, so removing a supplier row is not configured to cascade into extension
            // rows.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.ComputerSupplier",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Description is the only text column. The catalog has no short code or
                    // abbreviation field.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    // Another singular table name. Any SQL written against this catalog must use
                    // ComputerSupplier, not a plural form.
                    b.ToTable("ComputerSupplier");

                    // Four rows, Ids 1 to 4. Each sets Status to 1, the same as the column
                    // default, so omitting Status here would not change the inserted data.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Oficial C&W",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "APT",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "KC",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Personal",
                            Status = (byte)1
                        });
                });

            // Countries are referenced only from owned Address types, through nullable CountryId
            // columns on ClientBusinesses, ClientInvoiceMasters, EmployeeExtensions, Projects and
            // Suppliers. Nothing outside an address points here.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Country",
                b =>
                {
                    // The same AUTO_INCREMENT key as the other catalogs. With two seeds, the next
                    // country inserted without an Id receives 3.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Abbrev is NOT NULL, so every country must have a code. The two seeded codes
                    // use two of the five allowed characters.
                    b.Property<string>("Abbrev").IsRequired().HasColumnType("varchar(5)").HasMaxLength(5);

                    // The full country name, up to 150 characters. No unique index prevents two
                    // rows from sharing a name.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Countries.Status has no database default, unlike the other catalogs. Inserts
                    // must supply it.
                    b.Property<byte>("Status").HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    // Only Ids 1 and 2 exist after seeding. Any address CountryId other than NULL,
                    // 1 or 2 fails its foreign key until more countries are inserted.
                    b.ToTable("Countries");

                    // Abbrev is capped at five characters.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Abbrev = "MX",
                            Description = "México",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Abbrev = "CR",
                            Description = "Costa Rica",
                            Status = (byte)1
                        });
                });

            // CurrencyTypes is the most widely referenced catalog. ClientInvoiceMasters,
            // ProjectClientLegalDocuments, ProjectExpenses, ProjectSupplierLegalDocuments and
            // EmployeeExtensions each hold a required, cascading CurrencyTypeId, so one deleted
            // currency reaches five tables.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Description is capped at 50 characters here, narrower than the 150 used by
                    // most catalogs. A longer currency name does not fit.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // The column keeps whole seconds only. The milliseconds and extra ticks in the
                    // seeded values are dropped when stored. Because HasData values are compared
                    // on every model diff, editing these seeds produces UpdateData operations in
                    // the next migration.
                    b.Property<DateTime>("LastUpdate").HasColumnType("datetime(0)").HasPrecision(0);

                    // ShortDescription holds a three-letter code such as MXN. varchar(3) leaves no
                    // room for longer codes, and the column is NOT NULL.
                    b.Property<string>("ShortDescription").IsRequired().HasColumnType("varchar(3)").HasMaxLength(3);

                    // Same Status default of 1 as the other catalogs.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // UsdExchange reads as the value of one unit of this currency in US dollars.
                    // The USD row stores exactly 1. For example, 1,000 MXN × 0.047 = 47 USD, and
                    // 1,000 EUR × 1.09 = 1,090 USD.
                    b.Property<decimal>("UsdExchange")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,8)")
                        .HasDefaultValue(1m)
                        .HasPrecision(18, 8);

                    // Seed rows are matched on this Id. Changing the Id of a currency re-keys it,
                    // which the cascades described above would carry into every referencing table.
                    b.HasKey("Id");

                    // Seeded Ids are 1 MXN, 2 USD, 3 CRC and 4 EUR. As a further example of
                    // UsdExchange, 100,000 CRC × 0.0016 = 160 USD.
                    b.ToTable("CurrencyTypes");

                    // The four currencies are referenced by Id from invoices, legal documents,
                    // expenses and employee extensions. Renumbering or removing a row here would
                    // make the next migration delete or re-key rows that those foreign keys
                    // cascade from.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Peso Mexicano",
                            LastUpdate = new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(1293),
                            ShortDescription = "MXN",
                            Status = (byte)1,
                            UsdExchange = 0.047m
                        },
                        new
                        {
                            Id = 2,
                            Description = "Dólar Americano",
                            LastUpdate = new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2319),
                            ShortDescription = "USD",
                            Status = (byte)1,
                            UsdExchange = 1m
                        },
                        new
                        {
                            Id = 3,
                            Description = "Colón Costarricense",
                            LastUpdate = new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2332),
                            ShortDescription = "CRC",
                            Status = (byte)1,
                            UsdExchange = 0.0016m
                        },
                        new
                        {
                            Id = 4,
                            Description = "Euro",
                            LastUpdate = new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2336),
                            ShortDescription = "EUR",
                            Status = (byte)1,
                            UsdExchange = 1.09m
                        });
                });

            // Business units carry two required employee links, EmployeeAdminId and LeaderId,
            // configured further down. Employees must be inserted before units, and every seed row
            // below depends on the seeded Employee 1.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit",
                b =>
                {
                    // Fifteen units are seeded, so a new unit inserted without an Id on a fresh
                    // database receives 16.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // The display text of a unit, up to 150 characters and required.
                    // ManHoursEmployees copies this text into EmployeeBusinessUnitName when it
                    // records a unit.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // The default of 1 refers to the seeded Employee row with Id 1. An insert that
                    // leaves this column out only passes the foreign key while that employee
                    // exists.
                    b.Property<int>("EmployeeAdminId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValue(1);

                    // The same rule as EmployeeAdminId applies: the default 1 is only a valid
                    // value while Employee 1 exists.
                    b.Property<int>("LeaderId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValue(1);

                    // The unit's own Status, defaulting to 1. It is separate from EmployeeAdminId
                    // and LeaderId, which hold employee Ids despite defaulting to the same number.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    // Index on the EmployeeAdminId foreign key. MySQL needs an index on each
                    // referencing column, and this one covers it.
                    b.HasIndex("EmployeeAdminId");

                    // A separate index for LeaderId, so a lookup by leader alone does not depend
                    // on the EmployeeAdminId index.
                    b.HasIndex("LeaderId");

                    // EmployeeExtensions, Projects and ManHoursEmployees all hold required
                    // cascading foreign keys into this table.
                    b.ToTable("TelnelorBusinessUnits");

                    // All fifteen rows, Ids 1 to 15, use EmployeeAdminId = 1, LeaderId = 1 and
                    // Status 1. Reassigning a unit's admin or leader in this seed produces an
                    // UpdateData for that Id in the next migration.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Laura Vidal",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Diego Ortega",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Tomás Rivera",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Irene Castillo",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Pablo Medina",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "Sofía Herrera",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            Description = "Nora Delgado",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            Description = "Lucía Fuentes",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 9,
                            Description = "Marcos Ibarra",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 10,
                            Description = "Raúl Campos",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 11,
                            Description = "Elena Suárez",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 12,
                            Description = "Carmen Robles",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 13,
                            Description = "Hugo Salinas",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 14,
                            Description = "Víctor Quintero",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 15,
                            Description = "Iván Lozano",
                            EmployeeAdminId = 1,
                            LeaderId = 1,
                            Status = (byte)1
                        });
                });

            // TelnelorIssuer has no seed rows, yet every ClientInvoiceMaster requires a
            // TelnelorIssuerId. At least one issuer row must exist before any invoice can be
            // saved.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer",
                b =>
                {
                    // With no seeds, Ids start at 1 on a fresh database and follow AUTO_INCREMENT
                    // from there.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // ShortName is required here, up to 50 characters. On TelnelorUnits the column
                    // of the same name is optional.
                    b.Property<string>("ShortName").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // Same Status default of 1 as the seeded catalogs.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    // Singular table name, unlike the TelnelorUnits table declared next.
                    b.ToTable("TelnelorIssuer");
                });

            // Units are referenced by EmployeeExtensions.TelnelorUnitId and
            // Projects.TelnelorUnitId. Both links are required and cascade, so deleting a unit
            // removes its employees' extension rows and its projects.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // CommercialName is the required display field. This catalog has no
                    // Description column, so code that lists catalogs generically by Description
                    // does not fit it.
                    b.Property<string>("CommercialName")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // ShortName is nullable here. None of the seed rows set it, so all seven start
                    // with NULL.
                    b.Property<string>("ShortName").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // Seven seeded units, so the next automatic Id on a fresh database is 8.
                    b.HasKey("Id");

                    b.ToTable("TelnelorUnits");

                    // Each seed row supplies only Id, CommercialName and Status, and ShortName
                    // stays NULL for all of them.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            CommercialName = "TELNELOR & GALROTRO SERVICIOS S DE RL DE CV",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            CommercialName = "C&W ADMINISTRACIÓN S DE RL DE CV",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            CommercialName = "TELNELOR & GALROTRO COSTA RICA LIMITADA",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            CommercialName = "EI PELNEVEL",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            CommercialName = "EE SERVICIOS TOPOGRÁFICOS SA DE CV",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            CommercialName = "HONORARIOS",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            CommercialName = "ADMINISTRACIÓN Y MANTENIMIENTO DE PLANTAS DE LUZ SA DE CV",
                            Status = (byte)1
                        });
                });

            // Two-row catalog referenced by DeregisteredEmployees.DeregisterTypeId. The link is
            // required and cascades, so removing a type deletes the deregistration records that
            // use it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.DeregisterType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // The label of the deregistration kind, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("DeregisterTypes");

                    // Ids 1 and 2 are the only values a deregistration record can carry until more
                    // rows are added.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Involuntaria",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Voluntaria",
                            Status = (byte)1
                        });
                });

            // Catalog for the optional EmployeeExtension.BenefitId. That relationship sets no
            // OnDelete and is not configured to cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeBenefit",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    // Singular table name, like the other employee catalogs EmployeeContractType
                    // and EmployeeSavingFund.
                    b.ToTable("EmployeeBenefit");

                    // Id 3 is an explicit "N/A" row, while BenefitId can also be NULL. Code
                    // reading an extension's benefit has two different ways to see that no plan
                    // applies.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Seguro de Vida y Gastos Médicos Mayores Básico",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Benefit Plan",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "N/A",
                            Status = (byte)1
                        });
                });

            // Catalog for the optional EmployeeExtension.ContractTypeId. That relationship
            // declares no OnDelete, so deleting a type is not configured to cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeContractType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // The contract kind label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("EmployeeContractType");

                    // Five contract types, Ids 1 to 5, all with Status 1.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Obra determinada",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Tiempo Determinado",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Indeterminado",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Honorarios",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Temporal",
                            Status = (byte)1
                        });
                });

            // Types for EmployeeDocuments.DocumentTypeId, a required cascading link. Deleting a
            // type removes every employee document filed under it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeDocumentType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // The seed uses AvailableIn values 0, 1, 2 and 3. The column default is 1, so
                    // a new document type without a value lands in group 1.
                    b.Property<byte>("AvailableIn")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // The type's label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Employee document types default to Required = false when the value is
                    // omitted.
                    b.Property<bool>("Required")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    // Same Status default of 1 as the other catalogs.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("EmployeeDocumentTypes");

                    // Eleven types. Required = true holds only for Ids 2, 3, 9 and 10. AvailableIn
                    // is 1 for Ids 1–4, 9 and 10, 2 for Ids 5–6, 3 for Ids 7–8 and 0 for Id 11.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            AvailableIn = (byte)1,
                            Description = "Comprobante de domicilio",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            AvailableIn = (byte)1,
                            Description = "Registro RFC",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            AvailableIn = (byte)1,
                            Description = "CURP",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            AvailableIn = (byte)1,
                            Description = "Acta de nacimiento",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            AvailableIn = (byte)2,
                            Description = "Acta administrativa",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            AvailableIn = (byte)2,
                            Description = "Discapacidad",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            AvailableIn = (byte)3,
                            Description = "Carta de finiquito",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            AvailableIn = (byte)3,
                            Description = "Carta de renuncia",
                            Required = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 9,
                            AvailableIn = (byte)1,
                            Description = "Foto",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 10,
                            AvailableIn = (byte)1,
                            Description = "Carta de recomendación",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 11,
                            AvailableIn = (byte)0,
                            Description = "Otros",
                            Required = false,
                            Status = (byte)1
                        });
                });

            // Catalog for the optional EmployeeExtension.EmployeeJobLevelId. That link is not
            // configured to cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobLevel",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Level label, required, up to 150 characters. The seeds use one to three
                    // characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("EmployeeJobLevels");

                    // Four levels, Ids 1 to 4. Id is the only key, so the order of levels is not
                    // recorded by any column.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "A",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "B",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "C",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Jr.",
                            Status = (byte)1
                        });
                });

            // Job titles are required on EmployeeExtension through EmployeeJobTitleId with
            // cascade. Deleting a title deletes the extension rows of every employee holding it,
            // and through ComputerSupplyLogs their supply logs.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobTitle",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // No unique index covers Description, so two titles with identical text would
                    // both be accepted.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("EmployeeJobTitles");

                    // Thirty-six titles, Ids 1 to 36 with no gaps. Editing one Description here
                    // changes only that Id's row in the next migration's UpdateData.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Project Management Director",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Project Management Sub-Director",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Senior Project Manager",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Project Manager Leader",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Project Manager HSE",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "Project Manager",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            Description = "Project Manager MEP",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            Description = "Sustainability Manager",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 9,
                            Description = "Commercial Manager",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 10,
                            Description = "Project Manager Jr.",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 11,
                            Description = "Analista de comunicación",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 12,
                            Description = "Auxiliar legal",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 13,
                            Description = "Becario Data Analista",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 14,
                            Description = "Change Management Leader",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 15,
                            Description = "Contractual Follow up Representative",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 16,
                            Description = "Energy Associate",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 17,
                            Description = "Generalista RH",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 18,
                            Description = "HR COORDINATOR JR.",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 19,
                            Description = "HRBP",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 20,
                            Description = "Human Resources Coordinator",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 21,
                            Description = "Operational Administration",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 22,
                            Description = "Operational Administrative",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 23,
                            Description = "NORVATEC Commercial Manager",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 24,
                            Description = "NORVATEC Commercial Manager Intern",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 25,
                            Description = "NORVATEC Communications Analyst",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 26,
                            Description = "NORVATEC Financial Controller",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 27,
                            Description = "NORVATEC HR Coordinator",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 28,
                            Description = "Project Management Regional Leader",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 29,
                            Description = "Project Manager EHS",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 30,
                            Description = "Project Manager Jr MEP",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 31,
                            Description = "Project Manager Leader MEP",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 32,
                            Description = "Project Manganer Comercial",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 33,
                            Description = "Senior Project Management/ Regional Leader",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 34,
                            Description = "Senior Project Manager/ Industrial Leader",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 35,
                            Description = "Sustainability Manager Leader",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 36,
                            Description = "Sustainability Services Director",
                            Status = (byte)1
                        });
                });

            // Catalog for the optional EmployeeExtension.SavingFundId. That link declares no
            // OnDelete and is not configured to cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeSavingFund",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("EmployeeSavingFund");

                    // The percentage exists only as text in Description, such as "1%". The table
                    // has no numeric rate column, and Id 3 is the "N/A" row.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "1%",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "3%",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "N/A",
                            Status = (byte)1
                        });
                });

            // Detailed expense catalog. Each row belongs to one GlobalExpense, and
            // ProjectExpenses.ExpenseId points here with a required cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Expense",
                b =>
                {
                    // Twenty seeded rows, so the next automatic Id on a fresh database is 21.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Expense label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Each seeded Expense names a GlobalExpense Id from 1 to 4. The GlobalExpenses
                    // rows must exist before these rows are inserted, or the foreign key fails.
                    b.Property<int>("GlobalExpenseId").HasColumnType("int");

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    // Index on the GlobalExpenseId foreign key. It also serves listing the
                    // Expenses of one group.
                    b.HasIndex("GlobalExpenseId");

                    // The Expenses inverse collection on GlobalExpense, registered at the end of
                    // this method, reads through this table.
                    b.ToTable("Expenses");

                    // Twenty expenses. GlobalExpense 4 owns Ids 1, 10 and 20, GlobalExpense 1 owns
                    // Id 11 and GlobalExpense 2 owns Id 12. GlobalExpense 3 owns the remaining
                    // fifteen.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "PM (Horas Hombres)",
                            GlobalExpenseId = 4,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Diseño",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Ingenierías",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Construcción",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Mobiliario",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "Mudanza",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            Description = "Alfombra",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            Description = "Piso",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 9,
                            Description = "Señalización",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 10,
                            Description = "Reembolsos",
                            GlobalExpenseId = 4,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 11,
                            Description = "Reubicación",
                            GlobalExpenseId = 1,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 12,
                            Description = "TRANSPORTE (AEREO O TERRESTRE)",
                            GlobalExpenseId = 2,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 13,
                            Description = "Commissioning",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 14,
                            Description = "MODELADO ENERGÉTICO",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 15,
                            Description = "CHANGE MANAGEMENT",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 16,
                            Description = "REGISTRO",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 17,
                            Description = "CERTIFICADOS",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 18,
                            Description = "PLACAS",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 19,
                            Description = "ACCESIBILIDAD",
                            GlobalExpenseId = 3,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 20,
                            Description = "Otros",
                            GlobalExpenseId = 4,
                            Status = (byte)1
                        });
                });

            // Top-level expense groups. Their Expenses collection is registered in the final pass
            // of this method.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.GlobalExpense",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Group label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // In the seed, only "Pago a proveedores" (Id 3) is marked OnlyForPSPM.
                    // Expenses 2–9 and 13–19 belong to that group.
                    b.Property<bool>("OnlyForPSPM")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("GlobalExpenses");

                    // Four groups, Ids 1 to 4. Only Id 3 sets OnlyForPSPM = true, and the other
                    // three set false, the same as the default.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Hospedaje",
                            OnlyForPSPM = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Viajes/Tickets de vuelo",
                            OnlyForPSPM = false,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Pago a proveedores",
                            OnlyForPSPM = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Otros",
                            OnlyForPSPM = false,
                            Status = (byte)1
                        });
                });

            // Rates catalog. ClientInvoiceMaster.IvaRate and the IVARate columns of both
            // legal-document tables store a decimal rate, not a foreign key here, so editing a row
            // changes no stored document. For the 13% row, 2,500 × 0.1300 = 325.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.IVARate",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // RateName allows 10 characters, and the seeded labels use two or three.
                    b.Property<string>("RateName").IsRequired().HasColumnType("varchar(10)").HasMaxLength(10);

                    // Rates are stored as fractions with four decimals. "16%" is 0.1600, so tax on
                    // an amount of 1,000 is 1,000 × 0.16 = 160. A rate such as 12.345% would be
                    // stored rounded to 0.1235.
                    b.Property<decimal>("RateValue").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Same Status default of 1 as the other catalogs.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("IVARates");

                    // RateName is a label of up to 10 characters, and RateValue holds the fraction
                    // used in calculations.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            RateName = "0%",
                            RateValue = 0.0000m,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            RateName = "8%",
                            RateValue = 0.0800m,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            RateName = "13%",
                            RateValue = 0.1300m,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            RateName = "16%",
                            RateValue = 0.1600m,
                            Status = (byte)1
                        });
                });

            // Statuses referenced by ProjectClientLegalDocuments.DocumentLegalStatusId and
            // ProjectSupplierLegalDocuments.LegalDocumentStatusId. Both links are required and
            // cascade, so removing a status deletes the documents in it, along with their payments
            // and, for client documents, their files.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Status label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("LegalDocumentStatuses");

                    // Six statuses, Ids 1 to 6. The schema stores only the current status Id per
                    // document and enforces no order of moves between them.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "En elaboración",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "En revisión por cliente",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "En revisión con BELROREN",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "En firma con el cliente",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "En firma con BELROREN",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "Completo / Firmado por ambas partes",
                            Status = (byte)1
                        });
                });

            // Types referenced by both legal-document tables through required cascading links.
            // Deleting a type removes the documents of that type on the client and supplier sides.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Legal document types default to Required = true, the reverse of the other
                    // Required flags in this model.
                    b.Property<bool>("Required")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(true);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("LegalDocumentTypes");

                    // Three types, and every seed row sets Required = true, which matches the
                    // column default.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Contract / Contrato",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "PO / Orden de compra",
                            Required = true,
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Adenda",
                            Required = true,
                            Status = (byte)1
                        });
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.PaymentInvoiceStatus",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Status label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("PaymentInvoiceStatuses");

                    // Five statuses, Ids 1 to 5. A supplier payment must point at one of them.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Sin factura",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Solicitada",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Pendiente de entrega",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Entregada",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Pagada",
                            Status = (byte)1
                        });
                });

            // Profiles are linked two ways: Employee.ProfileId as an optional main profile, and
            // EmployeeExtraProfile rows for additional ones. Both inverse collections are
            // registered at the end of this method.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Profile",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Profile label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // ShortName is required, but no unique index covers it. The seeded values are
                    // distinct only because the data is written that way.
                    b.Property<string>("ShortName").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // Profiles has no Status column, so profile rows cannot be switched off
                    // through a status value the way other catalog rows can.
                    b.HasKey("Id");

                    // Employees and EmployeeExtraProfile both point into this table, while it
                    // holds no foreign keys itself.
                    b.ToTable("Profiles");

                    // Eleven profiles, Ids 1 to 11, and Employee 1 uses ProfileId 1.
                    // Employee.ProfileId declares no OnDelete, so deleting a profile is not
                    // configured to cascade to employees.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Acceso Universal",
                            ShortName = "Admin"
                        },
                        new
                        {
                            Id = 2,
                            Description = "Director",
                            ShortName = "Director"
                        },
                        new
                        {
                            Id = 3,
                            Description = "Sub Director",
                            ShortName = "SubDirector"
                        },
                        new
                        {
                            Id = 4,
                            Description = "PM Líder",
                            ShortName = "PMLeader"
                        },
                        new
                        {
                            Id = 5,
                            Description = "PM Soporte",
                            ShortName = "PMSupport"
                        },
                        new
                        {
                            Id = 6,
                            Description = "Operational Administrative",
                            ShortName = "Operational_Admin"
                        },
                        new
                        {
                            Id = 7,
                            Description = "NORVATEC Administrative Manager",
                            ShortName = "NORVATEC_Admin_Manager"
                        },
                        new
                        {
                            Id = 8,
                            Description = "Accounts Receivable and Payable",
                            ShortName = "Acc_Rec_Payable"
                        },
                        new
                        {
                            Id = 9,
                            Description = "NORVATEC Contractual Follow up Representative",
                            ShortName = "Contractual"
                        },
                        new
                        {
                            Id = 10,
                            Description = "NORVATEC Human Resources Coordinator",
                            ShortName = "NORVATEC_RH_Coord"
                        },
                        new
                        {
                            Id = 11,
                            Description = "Operational Administrative Responsable de HH",
                            ShortName = "Operational_Admin_HH"
                        });
                });

            // Referenced by Projects.AssignmentId, required with cascade. Deleting an assignment
            // deletes its projects and everything that cascades from them.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.ProjectAssignment",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Assignment label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("ProjectAssignments");

                    // Five assignments, Ids 1 to 5.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "NORVATEC Comercial",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "NORVATEC Industrial",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Deal W/Broker",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "GOS",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Other",
                            Status = (byte)1
                        });
                });

            // Referenced by Projects.ProjectTypeId, required with cascade. The Projects inverse
            // collection is registered in the final pass.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Type label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("ProjectTypes");

                    // Ten types. Every Description starts with a short code followed by " / ", and
                    // that code exists only inside the text, with no column of its own.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "CE / Corporate Environment",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "CS / PJM New Construction - Core & Shell",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "DC / Development Consulting",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "EDU / Educational",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "IND / PJM Industrial",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "INT / PJM Interiores",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            Description = "MM / Move Management",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            Description = "RET / PJM Retail",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 9,
                            Description = "SUST / Sustainabulity - Accessibility",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 10,
                            Description = "OT / Other",
                            Status = (byte)1
                        });
                });

            // Regions are required on Projects through RegionId, with cascade. Deleting a region
            // deletes its projects.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Region",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Region label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // ShortDescription is required and up to 50 characters. The seeds use
                    // dash-separated codes of up to 11 characters.
                    b.Property<string>("ShortDescription")
                        .IsRequired()
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("Regions");

                    // Six regions, Ids 1 to 6.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "México Napoles PJM Region",
                            ShortDescription = "MEX-PJM",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Description = "Mexico National",
                            ShortDescription = "MX-NATIONAL",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Description = "Monterrey",
                            ShortDescription = "MEX-MTY",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Description = "Guadalajara",
                            ShortDescription = "MEX-GDL",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Description = "Tijuana",
                            ShortDescription = "MEX-TIJ",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Description = "Costa Rica",
                            ShortDescription = "CR-PJM",
                            Status = (byte)1
                        });
                });

            // One of three SAT catalogs that ClientInvoiceMaster requires. Each catalog holds a
            // Description and a text Key.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.SatCfdiUsage",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Label of the usage, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Key holds the SAT code as text, so leading zeros such as "03" are kept.
                    b.Property<string>("Key").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // Same Status default of 1 as the other catalogs.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("SatCfdiUsages");

                    // Each SAT catalog seeds a single row with Id 1. Every ClientInvoiceMaster
                    // requires all three SAT foreign keys, so invoices can only reference these
                    // rows until more are added.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Gastos en general",
                            Key = "03",
                            Status = (byte)1
                        });
                });

            // Second SAT catalog required by ClientInvoiceMaster through SatPaymentMethodId, with
            // cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentMethod",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Key is text up to 50 characters and may hold letters as well as digits, as
                    // the seeded "PPD" shows.
                    b.Property<string>("Key").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("SatPaymentMethods");

                    // A single row, Id 1. It is the only value SatPaymentMethodId can take until
                    // more methods are inserted.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Pago en parcialidades o diferido",
                            Key = "PPD",
                            Status = (byte)1
                        });
                });

            // Third SAT catalog, required on ClientInvoiceMaster through SatPaymentTypeId, with
            // cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentType",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Key is text, so "99" is stored as the two characters 9 and 9, not as a
                    // number.
                    b.Property<string>("Key").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("SatPaymentTypes");

                    // A single row, Id 1. Deleting it would cascade to every invoice that uses it.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Otros",
                            Key = "99",
                            Status = (byte)1
                        });
                });

            // Required on Suppliers through SupplierCategoryId, with cascade. Deleting a category
            // deletes its suppliers and everything that cascades from them.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.SupplierCategory",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Abbrev is required and up to 10 characters. The seeds use one to three.
                    b.Property<string>("Abbrev").IsRequired().HasColumnType("varchar(10)").HasMaxLength(10);

                    // Category label, required and up to 150 characters.
                    b.Property<string>("Description").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("SupplierCategories");

                    // Abbrev is not unique. "CON" and "MI" each appear on two categories, so only
                    // Id identifies a category.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            Abbrev = "C",
                            Description = "Construcción",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 2,
                            Abbrev = "D",
                            Description = "Diseño",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 3,
                            Abbrev = "MO",
                            Description = "Mobiliario",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 4,
                            Abbrev = "A",
                            Description = "Acabados",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 5,
                            Abbrev = "ING",
                            Description = "Ingenierías",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 6,
                            Abbrev = "T",
                            Description = "Tecnología",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 7,
                            Abbrev = "G",
                            Description = "Gestores",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 8,
                            Abbrev = "IME",
                            Description = "Inst. Mecánico-Eléctricas",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 9,
                            Abbrev = "MI",
                            Description = "Misceláneos PM",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 10,
                            Abbrev = "CON",
                            Description = "Consultores PM",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 11,
                            Abbrev = "CON",
                            Description = "Consultores soporte",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 12,
                            Abbrev = "MI",
                            Description = "Misceláneos",
                            Status = (byte)1
                        },
                        new
                        {
                            Id = 13,
                            Abbrev = "H",
                            Description = "Honorarios",
                            Status = (byte)1
                        });
                });

            // Client is the root of the client tree. ClientBusinesses and Projects both cascade
            // from it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.Client",
                b =>
                {
                    // Client Ids start at 1 and follow AUTO_INCREMENT, since no client rows are
                    // seeded.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Client name, required and up to 150 characters. No unique index prevents
                    // duplicate client names.
                    b.Property<string>("Name").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Free-form notes in a text column, nullable.
                    b.Property<string>("Notes").HasColumnType("text");

                    // Clients default to Status 1, while ClientBusinesses default their
                    // EntityStatus to 0.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    b.HasKey("Id");

                    b.ToTable("Clients");
                });

            // A business of a Client. Its Address is split into this table further down, and
            // issues, documents and project legal documents hang off it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientBusiness",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required ClientId, so a business cannot exist without its client.
                    b.Property<int>("ClientId").HasColumnType("int");

                    // CommercialName is required and allows 255 characters, wider than most names
                    // in this model.
                    b.Property<string>("CommercialName")
                        .IsRequired()
                        .HasColumnType("varchar(255)")
                        .HasMaxLength(255);

                    // Description and Notes are both optional text columns.
                    b.Property<string>("Description").HasColumnType("text");

                    // EntityStatus defaults to 0 here, unlike the catalog Status columns, which
                    // default to 1.
                    b.Property<byte>("EntityStatus")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.Property<string>("Notes").HasColumnType("text");

                    // RFC is capped at 13 characters and is required for every client business.
                    b.Property<string>("RFC").IsRequired().HasColumnType("varchar(13)").HasMaxLength(13);

                    b.HasKey("Id");

                    // Index on the ClientId foreign key. It also serves listing a client's
                    // businesses.
                    b.HasIndex("ClientId");

                    // ClientBusinesses also receives the owned Address columns, so each row is
                    // wider than the properties listed here.
                    b.ToTable("ClientBusinesses");
                });

            // This issue-log shape repeats for client businesses, client documents, invoices,
            // man-hours and projects: a DateTime, a required Description and RegisteredBy, and
            // Solved defaulting to false.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientBusinessIssue",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required link to the client business the issue concerns. Deleting the
                    // business removes its issues.
                    b.Property<int>("ClientBusinessId").HasColumnType("int");

                    // datetime(0) stores whole seconds. Sub-second parts of DateTime values are
                    // dropped on save.
                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    // Description is required text with no length cap beyond the text type.
                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    // RegisteredBy stores a name as text, not a user or employee Id, so it is not
                    // checked against any table.
                    b.Property<string>("RegisteredBy").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Solved defaults to false. An insert carrying false leaves the column out and
                    // the database supplies false, so both paths give an unsolved issue.
                    b.Property<bool>("Solved")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    b.HasKey("Id");

                    // Index on ClientBusinessId for the foreign key and for listing a business's
                    // issues.
                    b.HasIndex("ClientBusinessId");

                    b.ToTable("ClientBusinessIssues");
                });

            // A file attached to a client business, typed by ClientDocumentTypes.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientDocument",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required ClientBusinessId, which cascades from ClientBusinesses.
                    b.Property<int>("ClientBusinessId").HasColumnType("int");

                    // Optional text description of the file.
                    b.Property<string>("Description").HasColumnType("text");

                    // Required DocumentTypeId, which cascades from ClientDocumentTypes.
                    b.Property<int>("DocumentTypeId").HasColumnType("int");

                    // FileName is required and limited to 100 characters.
                    b.Property<string>("FileName").IsRequired().HasColumnType("varchar(100)").HasMaxLength(100);

                    // FilePath is required and limited to 150 characters. A longer storage path
                    // does not fit.
                    b.Property<string>("FilePath").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Client documents start at Status 0 unless a value is given.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.HasKey("Id");

                    b.HasIndex("ClientBusinessId");

                    // Index on DocumentTypeId for its foreign key.
                    b.HasIndex("DocumentTypeId");

                    b.ToTable("ClientDocuments");
                });

            // Issue log for client documents, with the same shape as ClientBusinessIssues.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientDocumentIssue",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required ClientDocumentId. Deleting the document cascades here.
                    b.Property<int>("ClientDocumentId").HasColumnType("int");

                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    // RegisteredBy is a name in text, not a link.
                    b.Property<string>("RegisteredBy").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<bool>("Solved")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    b.HasKey("Id");

                    // Index on ClientDocumentId for the foreign key and for listing a document's
                    // issues.
                    b.HasIndex("ClientDocumentId");

                    b.ToTable("ClientDocumentIssues");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled",
                b =>
                {
                    // ClientInvoiceId is both primary key and foreign key and is not generated on
                    // add. It must be set to the Id of the invoice being cancelled.
                    b.Property<int>("ClientInvoiceId").HasColumnType("int");

                    // CanceledDate stays null until the cancellation is completed, while
                    // RequestedDate is always required.
                    b.Property<DateTime?>("CanceledDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // CanceledDocument, ClientRequest and SupportEmailFile share varchar(180), the
                    // same width as the invoice file columns on ClientInvoiceMasters.
                    b.Property<string>("CanceledDocument").HasColumnType("varchar(180)").HasMaxLength(180);

                    // ClientReInvoiceId is null when no replacement invoice is linked. It is
                    // indexed for the CanceledInvoices collection on ClientInvoiceMaster.
                    b.Property<int?>("ClientReInvoiceId").HasColumnType("int");

                    b.Property<string>("ClientRequest").HasColumnType("varchar(180)").HasMaxLength(180);

                    // Optional comments in a text column.
                    b.Property<string>("Comments").HasColumnType("text");

                    b.Property<DateTime>("RequestedDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Up to 180 characters, so it holds a name or path, not file content.
                    b.Property<string>("SupportEmailFile").HasColumnType("varchar(180)").HasMaxLength(180);

                    // The key is the invoice id itself, not a generated id. Each
                    // ClientInvoiceMaster can have at most one cancellation row, which matches the
                    // WithOne("CanceledInfo") mapping further down.
                    b.HasKey("ClientInvoiceId");

                    // Index on ClientReInvoiceId. It serves the SetNull action and looking up the
                    // cancellations one invoice replaced.
                    b.HasIndex("ClientReInvoiceId");

                    // The table name, ClientInvoiceCancellations, differs from the entity name.
                    b.ToTable("ClientInvoiceCancellations");
                });

            // Line items of an invoice. They cascade from ClientInvoiceMasters through the Details
            // collection.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceDetail",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // decimal(18,4) allows up to 14 integer digits with four decimals. Amounts
                    // with more decimals are rounded to four.
                    b.Property<decimal>("Amount").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Each line's Description is required text.
                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    // Required link to the invoice header.
                    b.Property<int>("InvoiceMasterId").HasColumnType("int");

                    b.HasKey("Id");

                    // Index on InvoiceMasterId for the foreign key and for loading an invoice's
                    // lines.
                    b.HasIndex("InvoiceMasterId");

                    b.ToTable("ClientInvoiceDetails");
                });

            // Issue log for invoices, with the same shape as ClientBusinessIssues.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceIssue",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required link to the invoice. Deleting the invoice removes its issues.
                    b.Property<int>("ClientInvoiceId").HasColumnType("int");

                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    b.Property<string>("RegisteredBy").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<bool>("Solved")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    b.HasKey("Id");

                    // Index on ClientInvoiceId for the foreign key.
                    b.HasIndex("ClientInvoiceId");

                    b.ToTable("ClientInvoiceIssues");
                });

            // Invoice header with seven required foreign keys and an owned legal address split
            // into this table. Details, issues, report sections 1 and 2 and the cancellation
            // record all cascade from it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster",
                b =>
                {
                    // Invoice Ids start at 1 and follow AUTO_INCREMENT. ClientInvoiceCancellations
                    // reuses this value as its own key.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // ClientBusinessId is required and cascades, so deleting a client business
                    // deletes its invoices.
                    b.Property<int>("ClientBusinessId").HasColumnType("int");

                    // ClientName and ClientRfc are stored on the invoice itself, together with the
                    // owned ClientLegalAddress. Later edits to the ClientBusiness do not alter
                    // invoices already recorded.
                    b.Property<string>("ClientName").HasColumnType("varchar(150)").HasMaxLength(150);

                    // varchar(13), the same width as ClientBusinesses.RFC, so a copied value
                    // always fits.
                    b.Property<string>("ClientRfc").HasColumnType("varchar(13)").HasMaxLength(13);

                    // Optional comments in a text column.
                    b.Property<string>("Comments").HasColumnType("text");

                    // Required currency link, cascading from CurrencyTypes.
                    b.Property<int>("CurrencyTypeId").HasColumnType("int");

                    // Required issuer link. TelnelorIssuer has no seed rows, so an issuer has to
                    // be inserted first.
                    b.Property<int>("TelnelorIssuerId").HasColumnType("int");

                    // decimal(18,8) holds 10 integer digits and 8 decimals, so a rate such as 20.9
                    // is stored as 20.90000000.
                    b.Property<decimal>("ExchangeRateMxn").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    // ExchangeRateUsd uses the same decimal(18,8) shape as ExchangeRateMxn. The
                    // two rates are stored independently for each invoice.
                    b.Property<decimal>("ExchangeRateUsd").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    // Section 3 of the financial report lives in two columns on the invoice
                    // itself, while sections 1 and 2 have their own child tables.
                    b.Property<string>("FinancialReportSection3MarkupDescription")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Four decimals, so a markup of 12.34567 would be stored as 12.3457.
                    b.Property<decimal>("FinancialReportSection3MarkupValue")
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4);

                    // InvoiceNumber is optional and has no unique index, so an invoice row can be
                    // saved without a number and two rows may share one.
                    b.Property<string>("InvoiceNumber").HasColumnType("varchar(50)").HasMaxLength(50);

                    // InvoicePdf and InvoiceXml hold up to 180 characters each, enough for a name
                    // or path but not for file content.
                    b.Property<string>("InvoicePdf").HasColumnType("varchar(180)").HasMaxLength(180);

                    b.Property<string>("InvoiceXml").HasColumnType("varchar(180)").HasMaxLength(180);

                    // IssuedDate, PaymentDate, RequestedDate and SentToClientDate are nullable, so
                    // any of them can be left unset on a given invoice.
                    b.Property<DateTime?>("IssuedDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // IvaRate is a decimal copied onto the invoice, not a link to IVARates. It
                    // keeps four decimals, like IVARates.RateValue.
                    b.Property<decimal>("IvaRate").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // OtherTaxesRate has no default here and must be supplied on insert.
                    b.Property<decimal>("OtherTaxesRate").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // PaymentComplementPdf and PaymentComplementXml follow the same 180-character
                    // limit as the invoice files.
                    b.Property<string>("PaymentComplementPdf").HasColumnType("varchar(180)").HasMaxLength(180);

                    b.Property<string>("PaymentComplementXml").HasColumnType("varchar(180)").HasMaxLength(180);

                    // Optional payment date stored to whole seconds.
                    b.Property<DateTime?>("PaymentDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Period holds at most six characters.
                    b.Property<string>("Period").HasColumnType("varchar(6)").HasMaxLength(6);

                    // RequestedByEmployeeId is a required link to Employees with cascade. Deleting
                    // an employee deletes every invoice that employee requested.
                    b.Property<int>("RequestedByEmployeeId").HasColumnType("int");

                    b.Property<DateTime?>("RequestedDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Required link to SatCfdiUsages, which cascades from that catalog.
                    b.Property<int>("SatCfdiUsageId").HasColumnType("int");

                    // Required link to SatPaymentMethods, which cascades from that catalog.
                    b.Property<int>("SatPaymentMethodId").HasColumnType("int");

                    // Required link to SatPaymentTypes, which cascades from that catalog.
                    b.Property<int>("SatPaymentTypeId").HasColumnType("int");

                    // Optional date for sending to the client.
                    b.Property<DateTime?>("SentToClientDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // This Status is an int with default 0, while the Status columns on the other
                    // tables are unsigned tinyint. Values here are not limited to 0–255.
                    b.Property<int>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int")
                        .HasDefaultValue(0);

                    b.HasKey("Id");

                    // One index per foreign key column, seven in all. None is unique, so many
                    // invoices may share a business, currency, issuer or requester.
                    b.HasIndex("ClientBusinessId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("TelnelorIssuerId");

                    b.HasIndex("RequestedByEmployeeId");

                    b.HasIndex("SatCfdiUsageId");

                    b.HasIndex("SatPaymentMethodId");

                    b.HasIndex("SatPaymentTypeId");

                    // ClientInvoiceMasters also carries the ClientLegalAddress columns mapped in
                    // the second pass.
                    b.ToTable("ClientInvoiceMasters");
                });

            // Section 1 rows tie an invoice to a project with an amount. Both links are required
            // and cascade.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Amount with four decimals. No column-level check keeps it non-negative.
                    b.Property<decimal>("Amount").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    b.Property<int>("BusinessUnitId").HasColumnType("int");

                    // BusinessUnitId has no relationship declared for it, so the database does not
                    // check it against TelnelorBusinessUnits. BusinessUnitName is kept alongside
                    // it as text.
                    b.Property<string>("BusinessUnitName")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Required text description of the row.
                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    // InvoiceMasterId cascades from ClientInvoiceMasters.
                    b.Property<int>("InvoiceMasterId").HasColumnType("int");

                    // ProjectId cascades from Projects. Deleting a project removes the section 1
                    // rows of invoices that cite it, while the invoices themselves remain.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("InvoiceMasterId");

                    // Index on ProjectId for the foreign key and for finding the invoice rows of
                    // one project.
                    b.HasIndex("ProjectId");

                    // The table name ends in Details and differs from the entity name.
                    b.ToTable("FinancialReportSection1Details");
                });

            // Section 2 rows cite a supplier and an invoice reference against a client invoice.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Amount with four decimals.
                    b.Property<decimal>("Amount").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Optional text description.
                    b.Property<string>("Description").HasColumnType("text");

                    // Invoice is free text up to 50 characters and is not checked against any
                    // table.
                    b.Property<string>("Invoice").HasColumnType("varchar(50)").HasMaxLength(50);

                    // InvoiceDate is nullable, so a row can exist without it.
                    b.Property<DateTime?>("InvoiceDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Required link to the client invoice header.
                    b.Property<int>("InvoiceMasterId").HasColumnType("int");

                    // Required link to Suppliers, whose cascade is described below.
                    b.Property<int>("SupplierId").HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("InvoiceMasterId");

                    b.HasIndex("SupplierId");

                    b.ToTable("FinancialReportSection2Details");
                });

            // Configuration table with two decimal values and no Status column.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.GeneralConfiguration",
                b =>
                {
                    // The key is generated on add, but the seed fixes Id 1 for the single row.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // 0.1600 equals RateValue of the "16%" row in IVARates. The value is stored as
                    // a fraction, not a percentage.
                    b.Property<decimal>("DefaultExchangeIVA").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // ExchangeRateUSD is seeded as 20.9, which is MXN per USD, the inverse
                    // direction of CurrencyTypes.UsdExchange. The two seeds are independent: 1 /
                    // 20.9 ≈ 0.04785, while the MXN currency row stores 0.047. Nothing in the
                    // model keeps them in step.
                    b.Property<decimal>("ExchangeRateUSD").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    b.HasKey("Id");

                    b.ToTable("GeneralConfigurations");

                    // There is a single configuration row with Id 1. Code reading defaults has
                    // only that row to go by.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            DefaultExchangeIVA = 0.1600m,
                            ExchangeRateUSD = 20.9000m
                        });
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.DeregisteredEmployee",
                b =>
                {
                    // EmployeeId is both key and foreign key, with no value generation. It must
                    // equal an existing Employees.Id.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // CelReturned, ComputerReturned, DeregisteredFromBenefits,
                    // PersonalProtectionKitReturned and Rehirable are nullable booleans. Each has
                    // three states: true, false and NULL for not recorded.
                    b.Property<bool?>("CelReturned").HasColumnType("tinyint(1)");

                    // Optional comments in a text column.
                    b.Property<string>("Comments").HasColumnType("text");

                    b.Property<bool?>("ComputerReturned").HasColumnType("tinyint(1)");

                    // DeregisterDate and PaymentDate are both required, so a deregistration record
                    // cannot be saved without both.
                    b.Property<DateTime>("DeregisterDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Required link to DeregisterTypes, seeded with Ids 1 and 2.
                    b.Property<int>("DeregisterTypeId").HasColumnType("int");

                    b.Property<bool?>("DeregisteredFromBenefits").HasColumnType("tinyint(1)");

                    b.Property<DateTime>("PaymentDate").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<bool?>("PersonalProtectionKitReturned").HasColumnType("tinyint(1)");

                    b.Property<bool?>("Rehirable").HasColumnType("tinyint(1)");

                    b.HasKey("EmployeeId");

                    // Index on DeregisterTypeId for the foreign key.
                    b.HasIndex("DeregisterTypeId");

                    b.ToTable("DeregisteredEmployees");
                });

            // Employee is referenced from most parts of the model: business units, invoices,
            // projects, man-hours, documents, users and extension rows.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.Employee",
                b =>
                {
                    // Employee 1 is seeded, so the first employee added on a fresh database
                    // without an Id receives 2.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // FatherLastName and Name are required, while MotherLastName and ShortName are
                    // optional.
                    b.Property<string>("FatherLastName")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // HasUserAccount defaults to false, and the seeded system employee also stores
                    // false even though User 1 points at it.
                    b.Property<bool>("HasUserAccount")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    // MotherLastName may be NULL, up to 150 characters.
                    b.Property<string>("MotherLastName")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Given name, required and up to 150 characters.
                    b.Property<string>("Name").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // ProfileId is a nullable int, so an employee row can be saved with no main
                    // profile.
                    b.Property<int?>("ProfileId").HasColumnType("int");

                    // ShortName is optional, up to 150 characters, the same width as the full name
                    // fields.
                    b.Property<string>("ShortName").HasColumnType("varchar(150)").HasMaxLength(150);

                    // Employees default to Status 0. The seeded system employee uses 2.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.HasKey("Id");

                    // Index on ProfileId for the foreign key and for listing the employees of one
                    // profile.
                    b.HasIndex("ProfileId");

                    // Employees also receives the three TelnelorContactInfo columns mapped in the
                    // second pass.
                    b.ToTable("Employees");

                    // Employee 1 is the target of the default EmployeeAdminId and LeaderId of
                    // every business unit and of the seeded User 1. Its ProfileId 1 is the "Admin"
                    // profile seeded in Profiles. Changing or removing this row changes what the
                    // next migration generates for all of them.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            FatherLastName = "Administrator",
                            HasUserAccount = false,
                            Name = "System",
                            ProfileId = 1,
                            ShortName = "Sys Admin",
                            Status = (byte)2
                        });
                });

            // Log of computer supply entries for an employee extension.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeComputerSupplyLog",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // ComputerSupply is free text of up to 150 characters, not a link to the
                    // ComputerSupplier catalog.
                    b.Property<string>("ComputerSupply")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Entry time stored to whole seconds.
                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    // EmployeeId here references EmployeeExtensions, not Employees directly.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // RegisteredBy is a name in text, not a link.
                    b.Property<string>("RegisteredBy").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.HasKey("Id");

                    b.HasIndex("EmployeeId");

                    // Singular table name.
                    b.ToTable("EmployeeComputerSupplyLog");
                });

            // Employee document files. Compared with ClientDocuments there is no Status or
            // Description column, only Comments.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeDocument",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<string>("Comments").HasColumnType("text");

                    // Required link to EmployeeDocumentTypes, which cascades from that catalog.
                    b.Property<int>("DocumentTypeId").HasColumnType("int");

                    // Required link to Employees. Deleting the employee removes these documents.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // Same 100-character FileName limit as client documents.
                    b.Property<string>("FileName").IsRequired().HasColumnType("varchar(100)").HasMaxLength(100);

                    // Same 150-character FilePath limit as client documents.
                    b.Property<string>("FilePath").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.HasKey("Id");

                    b.HasIndex("DocumentTypeId");

                    b.HasIndex("EmployeeId");

                    b.ToTable("EmployeeDocuments");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension",
                b =>
                {
                    // EmployeeId is the primary key and also the foreign key to Employees. It is
                    // not generated, so the employee row must already exist.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // Ailments and Allergies are optional text.
                    b.Property<string>("Ailments").HasColumnType("text");

                    b.Property<string>("Allergies").HasColumnType("text");

                    // Nullable BenefitId. NULL and the "N/A" catalog row are two distinct ways to
                    // show no benefit.
                    b.Property<int?>("BenefitId").HasColumnType("int");

                    // BusinessUnitId, CurrencyTypeId, TelnelorUnitId and EmployeeJobTitleId are
                    // non-nullable, so each extension must point at a row in all four catalogs.
                    b.Property<int>("BusinessUnitId").HasColumnType("int");

                    // CURP is capped at 18 characters and RFC at 13.
                    b.Property<string>("CURP").HasColumnType("varchar(18)").HasMaxLength(18);

                    // Nullable link to ComputerSupplier.
                    b.Property<int?>("ComputerSupplierId").HasColumnType("int");

                    // ContractDue is nullable and stored to whole seconds.
                    b.Property<DateTime?>("ContractDue").HasColumnType("datetime(0)").HasPrecision(0);

                    // Nullable link to EmployeeContractType.
                    b.Property<int?>("ContractTypeId").HasColumnType("int");

                    // Required currency. Deleting that currency deletes this row.
                    b.Property<int>("CurrencyTypeId").HasColumnType("int");

                    // Required unit. Deleting that unit deletes this row.
                    b.Property<int>("TelnelorUnitId").HasColumnType("int");

                    // DateOfBirth and EntryDate are required dates.
                    b.Property<DateTime>("DateOfBirth").HasColumnType("datetime(0)").HasPrecision(0);

                    // Nullable link to EmployeeJobLevels.
                    b.Property<int?>("EmployeeJobLevelId").HasColumnType("int");

                    // Required link to EmployeeJobTitles.
                    b.Property<int>("EmployeeJobTitleId").HasColumnType("int");

                    // EntryDate is required, so no extension row can be saved without it.
                    b.Property<DateTime>("EntryDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // The three emergency contacts are all optional. Each has a name of 150, a
                    // phone of 50 and a relationship of 150 characters.
                    b.Property<string>("FirstEmergencyContactName")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    b.Property<string>("FirstEmergencyContactPhone")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    b.Property<string>("FirstEmergencyContactRelationship")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // FuelCard and IMEICel are optional text of up to 50 characters.
                    b.Property<string>("FuelCard").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("IMEICel").HasColumnType("varchar(50)").HasMaxLength(50);

                    // IdRH is a required int with no default and no foreign key, so it takes
                    // whatever number is written, 0 included.
                    b.Property<int>("IdRH").HasColumnType("int");

                    // Optional text of up to 50 characters.
                    b.Property<string>("InterbankAccount").HasColumnType("varchar(50)").HasMaxLength(50);

                    // Optional text of up to 150 characters.
                    b.Property<string>("Location").HasColumnType("varchar(150)").HasMaxLength(150);

                    // MaritalStatus has no default and must be supplied for every extension row.
                    b.Property<byte>("MaritalStatus").HasColumnType("tinyint unsigned");

                    // Nationality is optional text, not a link to Countries.
                    b.Property<string>("Nationality").HasColumnType("varchar(150)").HasMaxLength(150);

                    // PayrollMoveDate is nullable.
                    b.Property<DateTime?>("PayrollMoveDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // PlaceOfBirth is free text, not a link to Countries.
                    b.Property<string>("PlaceOfBirth").HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<string>("RFC").HasColumnType("varchar(13)").HasMaxLength(13);

                    // Relocation is optional text of up to 150 characters.
                    b.Property<string>("Relocation").HasColumnType("varchar(150)").HasMaxLength(150);

                    // The three "Responsive" flags default to 0.
                    b.Property<byte>("ResponsiveCel")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.Property<byte>("ResponsiveComputer")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.Property<byte>("ResponsiveProtectionKit")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    // RiskImss and RiskSyndicate are optional text columns.
                    b.Property<string>("RiskImss").HasColumnType("text");

                    b.Property<string>("RiskSyndicate").HasColumnType("text");

                    // SalaryTelnelor and SalaryNorvatec are kept with four decimals.
                    b.Property<decimal>("SalaryTelnelor").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    b.Property<decimal>("SalaryNorvatec").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Nullable link to EmployeeSavingFund.
                    b.Property<int?>("SavingFundId").HasColumnType("int");

                    // Second emergency contact, optional, with the same widths as the first.
                    b.Property<string>("SecondEmergencyContactName")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    b.Property<string>("SecondEmergencyContactPhone")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    b.Property<string>("SecondEmergencyContactRelationship")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Sex holds a single character and is nullable.
                    b.Property<string>("Sex").HasColumnType("varchar(1)").HasMaxLength(1);

                    // SocialSecurityNumber is optional text of up to 50 characters, with no unique
                    // index.
                    b.Property<string>("SocialSecurityNumber")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    // Studies is optional text.
                    b.Property<string>("Studies").HasColumnType("text");

                    // TemporalEmail is optional, up to 150 characters, wider than the 50 used by
                    // the contact Email columns.
                    b.Property<string>("TemporalEmail").HasColumnType("varchar(150)").HasMaxLength(150);

                    // Third emergency contact, optional, with the same widths as the other two.
                    b.Property<string>("ThirdEmergencyContactName")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    b.Property<string>("ThirdEmergencyContactPhone")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    b.Property<string>("ThirdEmergencyContactRelationship")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // The shared key gives each employee at most one extension row.
                    b.HasKey("EmployeeId");

                    // One index per foreign key column, nine in all, starting with BenefitId.
                    b.HasIndex("BenefitId");

                    b.HasIndex("BusinessUnitId");

                    b.HasIndex("ComputerSupplierId");

                    b.HasIndex("ContractTypeId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("TelnelorUnitId");

                    b.HasIndex("EmployeeJobLevelId");

                    b.HasIndex("EmployeeJobTitleId");

                    b.HasIndex("SavingFundId");

                    // EmployeeExtensions also receives the PersonalContactInfo and Address columns
                    // mapped in the second pass.
                    b.ToTable("EmployeeExtensions");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile",
                b =>
                {
                    // Neither part of the composite key is generated, so both ids must be
                    // supplied.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // ProfileId is required, and a row only links one employee to one extra
                    // profile.
                    b.Property<int>("ProfileId").HasColumnType("int");

                    // The composite key stops the same profile from being added twice to one
                    // employee. The key leads with EmployeeId, so the separate ProfileId index
                    // serves lookups by profile.
                    b.HasKey("EmployeeId", "ProfileId");

                    b.HasIndex("ProfileId");

                    // Singular table name.
                    b.ToTable("EmployeeExtraProfile");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.LogEvent",
                b =>
                {
                    // The key is a caller-supplied string of at most 50 characters and is not
                    // generated on add. Every LogEvent must be given a unique Id before it is
                    // saved.
                    b.Property<string>("Id").HasColumnType("varchar(50)").HasMaxLength(50);

                    // CreatedDate is required and carries no default, so each log row must be
                    // given its time.
                    b.Property<DateTime>("CreatedDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // EntityId is an int with no foreign key. Together with EntityType it points
                    // at a row the database cannot check.
                    b.Property<int>("EntityId").HasColumnType("int");

                    // EntityType is a smallint code from -32,768 to 32,767.
                    b.Property<short>("EntityType").HasColumnType("smallint");

                    // EventSummary is optional text.
                    b.Property<string>("EventSummary").HasColumnType("text");

                    // EventType is an unsigned tinyint code, 0 to 255, with no default, so it must
                    // be set.
                    b.Property<byte>("EventType").HasColumnType("tinyint unsigned");

                    // Payload is required and capped at 4,000 bytes. A serialized payload larger
                    // than that does not fit the column.
                    b.Property<byte[]>("Payload").IsRequired().HasColumnType("varbinary(4000)");

                    b.HasKey("Id");

                    // The index on CreatedDate serves range scans over the log by time.
                    b.HasIndex("CreatedDate");

                    // This index leads with EntityType. Queries that filter on both EntityType and
                    // EntityId can use it, but a filter on EntityId alone cannot.
                    b.HasIndex("EntityType", "EntityId");

                    // The table is Logs, not LogEvents.
                    b.ToTable("Logs");
                });

            // One man-hours row: hours recorded by a period's employee against a project.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHours",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Optional comments in a text column.
                    b.Property<string>("Comments").HasColumnType("text");

                    // Director, PmLeader, SubDirector and ProjectStatus are stored as text, not as
                    // foreign keys, so they keep the values written when the hours were
                    // registered.
                    b.Property<string>("Director").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Hours is an unsigned tinyint, so a single row holds 0 to 255 hours.
                    b.Property<byte>("Hours").HasColumnType("tinyint unsigned").HasMaxLength(3);

                    // ManHoursEmployeeId is required and cascades. The row belongs to one
                    // ManHoursEmployee, which in turn belongs to one period.
                    b.Property<int>("ManHoursEmployeeId").HasColumnType("int");

                    // PmLeader is required text of up to 150 characters.
                    b.Property<string>("PmLeader").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // ProjectId is required and cascades from Projects.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    // ProjectStatus is required text of up to 50 characters.
                    b.Property<string>("ProjectStatus").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // RegisteredDate is required and stored to whole seconds.
                    b.Property<DateTime>("RegisteredDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // This Status has no default, unlike the catalog Status columns, so every
                    // insert must set it.
                    b.Property<byte>("Status").HasColumnType("tinyint unsigned");

                    // SubDirector is required text, like Director and PmLeader.
                    b.Property<string>("SubDirector").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.HasKey("Id");

                    // Index on ManHoursEmployeeId for the foreign key and for listing an
                    // employee's rows in a period.
                    b.HasIndex("ManHoursEmployeeId");

                    // Index on ProjectId for the foreign key and for totals by project.
                    b.HasIndex("ProjectId");

                    // The table name is ManHoursDetails.
                    b.ToTable("ManHoursDetails");
                });

            // Copy of an employee's data for one man-hours period: salary, exchange rate and
            // descriptive text, plus links to the employee, business unit and period.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // CanRegisterHH defaults to false.
                    b.Property<bool>("CanRegisterHH")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    // The currency is stored here as text with default "MXN", not as a foreign key
                    // to CurrencyTypes. Renaming a currency's ShortDescription does not change
                    // existing rows.
                    b.Property<string>("CurrencyType")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasColumnType("varchar(5)")
                        .HasMaxLength(5)
                        .HasDefaultValue("MXN");

                    // Required business unit link. The row is deleted with the unit even though
                    // the unit's name is also kept as text.
                    b.Property<int>("EmployeeBusinessUnitId").HasColumnType("int");

                    // EmployeeBusinessUnitName, EmployeeJobTitle, EmployeeStatus and Scheme are
                    // copied as text next to the foreign keys. Later edits to the source rows do
                    // not change what is stored for a period.
                    b.Property<string>("EmployeeBusinessUnitName")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Required employee link with cascade.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // EmployeeJobTitle is optional text, not a link to EmployeeJobTitles.
                    b.Property<string>("EmployeeJobTitle").HasColumnType("varchar(150)").HasMaxLength(150);

                    // EmployeeStatus is required text of up to 50 characters.
                    b.Property<string>("EmployeeStatus").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // ExchangeUsd keeps eight decimals, so a rate such as 0.04785 is stored as
                    // 0.04785000.
                    b.Property<decimal>("ExchangeUsd").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    // Required link to the period. The period's Employees collection reads through
                    // it.
                    b.Property<int>("ManHoursPeriodId").HasColumnType("int");

                    // RhId is a required int with no foreign key, like IdRH on EmployeeExtensions.
                    b.Property<int>("RhId").HasColumnType("int");

                    b.Property<decimal>("SalaryTelnelor").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // SalaryNorvatec defaults to 0 when not set, while SalaryTelnelor has no default.
                    b.Property<decimal>("SalaryNorvatec")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4)
                        .HasDefaultValue(0m);

                    // Scheme is required text of up to 150 characters.
                    b.Property<string>("Scheme").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.HasKey("Id");

                    // One index for each of the three foreign keys.
                    b.HasIndex("EmployeeBusinessUnitId");

                    b.HasIndex("EmployeeId");

                    b.HasIndex("ManHoursPeriodId");

                    b.ToTable("ManHoursEmployees");
                });

            // Issue log on a man-hours row, with the same shape as ProjectIssues.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursIssue",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    // Required link to the man-hours row.
                    b.Property<int>("ManHoursId").HasColumnType("int");

                    // RegisteredBy is a name in text, not a link.
                    b.Property<string>("RegisteredBy").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<bool>("Solved")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    b.HasKey("Id");

                    // Index on ManHoursId for the foreign key.
                    b.HasIndex("ManHoursId");

                    b.ToTable("ManHoursIssues");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod",
                b =>
                {
                    // Period Ids start at 1 and follow AUTO_INCREMENT, since no periods are
                    // seeded.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // A new period is open (Closed = false) unless stated otherwise.
                    b.Property<bool>("Closed")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    // DueDate is required.
                    b.Property<DateTime>("DueDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // The period's Hours is also an unsigned tinyint, limited to 0–255.
                    b.Property<byte>("Hours").HasColumnType("tinyint unsigned");

                    // Month is an unsigned tinyint. Storage allows 0–255, and nothing in this
                    // mapping narrows it to 1–12.
                    b.Property<byte>("Month").HasColumnType("tinyint unsigned").HasMaxLength(2);

                    // The default 0.43 is stored with four decimals as 0.4300.
                    b.Property<decimal>("Percent")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4)
                        .HasDefaultValue(0.43m);

                    // ReviewStep starts at 1 for a new period.
                    b.Property<byte>("ReviewStep")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // Year is a smallint, holding values up to 32,767.
                    b.Property<short>("Year").HasColumnType("smallint").HasMaxLength(4);

                    // There is no unique index on Year and Month, so two periods for the same
                    // month can coexist.
                    b.HasKey("Id");

                    // ManHoursEmployees hangs off this table and cascades from it.
                    b.ToTable("ManHoursPeriods");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Notification",
                b =>
                {
                    // Notification ids are bigint, while UserNotifications.NotificationId matches
                    // with a bigint column.
                    b.Property<long>("Id").ValueGeneratedOnAdd().HasColumnType("bigint");

                    // Time of the notification, required and stored to whole seconds.
                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    // Message and Title are required.
                    b.Property<string>("Message").IsRequired().HasColumnType("text");

                    b.Property<string>("Title").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.HasKey("Id");

                    // The Users inverse collection is registered in the final pass.
                    b.ToTable("Notifications");
                });

            // A file attached to a client legal document, which cascades from it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ClientLegalDocumentFile",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required ClientLegalDocumentId.
                    b.Property<int>("ClientLegalDocumentId").HasColumnType("int");

                    // Optional comments in a text column.
                    b.Property<string>("Comments").HasColumnType("text");

                    // FileName allows 192 characters here and 222 on supplier legal documents,
                    // wider than the 100 used for client and employee documents.
                    b.Property<string>("FileName").HasColumnType("varchar(192)").HasMaxLength(192);

                    b.HasKey("Id");

                    // Index on the document link for the foreign key.
                    b.HasIndex("ClientLegalDocumentId");

                    b.ToTable("ClientLegalDocumentFiles");
                });

            // Project is the hub of the project side. It requires nine foreign keys and is split
            // with one owned Location address and five owned contact blocks.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.Project",
                b =>
                {
                    // Project Ids start at 1 and follow AUTO_INCREMENT.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // AccountingId is optional text of up to 50 characters, with no unique index.
                    b.Property<string>("AccountingId").HasColumnType("varchar(50)").HasMaxLength(50);

                    // Required link to ProjectAssignments.
                    b.Property<int>("AssignmentId").HasColumnType("int");

                    // Broker is optional text.
                    b.Property<string>("Broker").HasColumnType("varchar(150)").HasMaxLength(150);

                    // ClientAcceptanceBy is text of up to 150 characters, not a foreign key to
                    // ClientAcceptanceBys, so that catalog's Ids do not constrain it.
                    b.Property<string>("ClientAcceptanceBy")
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // Required link to Clients, with cascade.
                    b.Property<int>("ClientId").HasColumnType("int");

                    // Payment terms are a smallint, holding values up to 32,767.
                    b.Property<short>("ClientPaymentTerms").HasColumnType("smallint");

                    // Required link to TelnelorBusinessUnits, with cascade.
                    b.Property<int>("TelnelorBusinessUnitId").HasColumnType("int");

                    // Required link to TelnelorUnits, with cascade.
                    b.Property<int>("TelnelorUnitId").HasColumnType("int");

                    // DirectorId, PMLeaderId and SubdirectorId are separate columns, so one
                    // employee may fill more than one role on the same project.
                    b.Property<int>("DirectorId").HasColumnType("int");

                    // Each of the three work modality columns defaults to 1 when not set.
                    b.Property<byte>("DirectorWorkModality")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // ClientBusinesses defaults its EntityStatus to 0, but this column takes
                    // whatever value the insert carries.
                    b.Property<byte>("EntityStatus").HasColumnType("tinyint unsigned");

                    // EstimatedEndDate and StartDate are both required, and no check keeps the end
                    // date after the start.
                    b.Property<DateTime>("EstimatedEndDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // HardCosts and SoftCosts are decimal(18,4) with no default, so both must be
                    // supplied.
                    b.Property<decimal>("HardCosts").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Optional notes in a text column.
                    b.Property<string>("Notes").HasColumnType("text");

                    // Required PM leader employee.
                    b.Property<int>("PMLeaderId").HasColumnType("int");

                    // Default of 1, like DirectorWorkModality.
                    b.Property<byte>("PmLeaderWorkModality")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // ProjectName is required, up to 150 characters, with no unique index.
                    b.Property<string>("ProjectName").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // ProjectProcurementType and EntityStatus have no default and must be supplied
                    // on insert.
                    b.Property<byte>("ProjectProcurementType").HasColumnType("tinyint unsigned");

                    // Required link to ProjectTypes.
                    b.Property<int>("ProjectTypeId").HasColumnType("int");

                    // Referral defaults to false.
                    b.Property<bool>("Referral")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    // Required link to Regions.
                    b.Property<int>("RegionId").HasColumnType("int");

                    // Soft costs with four decimals.
                    b.Property<decimal>("SoftCosts").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // SquareMeters is a whole number, so fractions of a square meter cannot be
                    // stored.
                    b.Property<int>("SquareMeters").HasColumnType("int");

                    // StartDate is required and stored to whole seconds.
                    b.Property<DateTime>("StartDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Default of 1, like the other work modality columns.
                    b.Property<byte>("SubDirectorWorkModality")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // The column is SubdirectorId with a lower-case d, while the navigation is
                    // SubDirector. SQL must use this spelling.
                    b.Property<int>("SubdirectorId").HasColumnType("int");

                    b.HasKey("Id");

                    // Nine indexes, one per foreign key column.
                    b.HasIndex("AssignmentId");

                    b.HasIndex("ClientId");

                    b.HasIndex("TelnelorBusinessUnitId");

                    b.HasIndex("TelnelorUnitId");

                    b.HasIndex("DirectorId");

                    b.HasIndex("PMLeaderId");

                    b.HasIndex("ProjectTypeId");

                    b.HasIndex("RegionId");

                    b.HasIndex("SubdirectorId");

                    // Projects also holds the Location and the five contact blocks' columns.
                    b.ToTable("Projects");
                });

            // A client-side legal document of a project, typed through LegalDocumentTypes, with
            // amount, currency, exchange rates and tax rates stored on each document.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // A nullable int, so a document may exist without any client business.
                    b.Property<int?>("ClientBusinessId").HasColumnType("int");

                    // Required currency, with cascade.
                    b.Property<int>("CurrencyTypeId").HasColumnType("int");

                    // DocumentAmount uses four decimals.
                    b.Property<decimal>("DocumentAmount").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // The column is DocumentLegalStatusId here but LegalDocumentStatusId on
                    // supplier legal documents. Code touching both tables must use each name.
                    b.Property<int>("DocumentLegalStatusId").HasColumnType("int");

                    // ExchangeRateMXN and ExchangeRateUSD keep eight decimals and have no default.
                    b.Property<decimal>("ExchangeRateMXN").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUSD").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    // Folio is optional text of up to 50 characters, with no unique index.
                    b.Property<string>("Folio").HasColumnType("varchar(50)").HasMaxLength(50);

                    // IVARate is a decimal copied onto the document, not a link to IVARates.
                    b.Property<decimal>("IVARate").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    b.Property<int>("LegalDocumentTypeId").HasColumnType("int");

                    // Optional notes in a text column.
                    b.Property<string>("Notes").HasColumnType("text");

                    // OtherTaxesRate defaults to 0 on client legal documents. On supplier legal
                    // documents it has no default.
                    b.Property<decimal>("OtherTaxesRate")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4)
                        .HasDefaultValue(0m);

                    // Required project link, which cascades from Projects.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    // RegisterDate is required.
                    b.Property<DateTime>("RegisterDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Status defaults to 0 on legal documents, both client and supplier.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.HasKey("Id");

                    // One index for each of the five foreign keys.
                    b.HasIndex("ClientBusinessId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("DocumentLegalStatusId");

                    b.HasIndex("LegalDocumentTypeId");

                    b.HasIndex("ProjectId");

                    b.ToTable("ProjectClientLegalDocuments");
                });

            // A payment row under a client legal document, with an optional link to an invoice.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectClientPayment",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // A nullable invoice link with no OnDelete, so it is not configured to cascade
                    // from invoices.
                    b.Property<int?>("ClientInvoiceId").HasColumnType("int");

                    b.Property<string>("Comments").HasColumnType("text");

                    // Concept is required text of up to 150 characters.
                    b.Property<string>("Concept").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Required link to the legal document.
                    b.Property<int>("LegalDocumentId").HasColumnType("int");

                    // Month is required text of up to 50, Year is a smallint, and Period is a
                    // third, optional six-character field. The three are separate columns.
                    b.Property<string>("Month").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("Period").HasColumnType("varchar(6)").HasMaxLength(6);

                    // Status has no default, so every insert sets it.
                    b.Property<byte>("Status").HasColumnType("tinyint unsigned");

                    // SubTotal uses four decimals.
                    b.Property<decimal>("SubTotal").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Year is a smallint, so up to 32,767.
                    b.Property<short>("Year").HasColumnType("smallint");

                    b.HasKey("Id");

                    // Indexes on both foreign key columns.
                    b.HasIndex("ClientInvoiceId");

                    b.HasIndex("LegalDocumentId");

                    b.ToTable("ProjectClientPayments");
                });

            // An expense line on a project, typed by Expenses and priced in a CurrencyType.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectExpense",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // ClientCost and the two supplier payment amounts default to 0 when not given.
                    b.Property<decimal>("ClientCost")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4)
                        .HasDefaultValue(0m);

                    // Required currency, with cascade.
                    b.Property<int>("CurrencyTypeId").HasColumnType("int");

                    b.Property<decimal>("EstimatedSupplierPayment")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4)
                        .HasDefaultValue(0m);

                    // ExchangeRateMXN and ExchangeRateUSD keep eight decimals and have no default.
                    b.Property<decimal>("ExchangeRateMXN").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUSD").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    // Required link to Expenses, with cascade.
                    b.Property<int>("ExpenseId").HasColumnType("int");

                    // ExpenseType is a tinyint code with no default and no catalog behind it.
                    b.Property<byte>("ExpenseType").HasColumnType("tinyint unsigned");

                    // Optional notes in a text column.
                    b.Property<string>("Notes").HasColumnType("text");

                    // Required project link, with cascade.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    b.Property<decimal>("RealSupplierPayment")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("decimal(18,4)")
                        .HasPrecision(18, 4)
                        .HasDefaultValue(0m);

                    // RegisterDate is required.
                    b.Property<DateTime>("RegisterDate").HasColumnType("datetime(0)").HasPrecision(0);

                    b.HasKey("Id");

                    // One index for each of the three foreign keys.
                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("ExpenseId");

                    b.HasIndex("ProjectId");

                    b.ToTable("ProjectExpenses");
                });

            // Issue log for projects, with the same shape as ClientBusinessIssues.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectIssue",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    b.Property<DateTime>("DateTime").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<string>("Description").IsRequired().HasColumnType("text");

                    // Required project link, with cascade.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    b.Property<string>("RegisteredBy").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<bool>("Solved")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    b.HasKey("Id");

                    // Index on ProjectId for the foreign key.
                    b.HasIndex("ProjectId");

                    b.ToTable("ProjectIssues");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectPMSupport",
                b =>
                {
                    // Neither part of the key is generated, so both must be supplied.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    // Required employee link.
                    b.Property<int>("PMSupportId").HasColumnType("int");

                    // ProjectWorkModality defaults to 1, like the three work modality columns on
                    // Projects.
                    b.Property<byte>("ProjectWorkModality")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // The composite key allows each employee only once as PM support per project.
                    // ProjectWorkModality is stored per pair, so the same person can have a
                    // different modality on each project.
                    b.HasKey("ProjectId", "PMSupportId");

                    // Index on PMSupportId. Lookups by ProjectId use the leading column of the key
                    // instead.
                    b.HasIndex("PMSupportId");

                    b.ToTable("ProjectPMSupports");
                });

            // Links a supplier to a project with service text and payment days. It has its own Id,
            // so nothing stops the same supplier from being added to one project twice.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplier",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // PaymentDays is a smallint, holding values up to 32,767.
                    b.Property<short>("PaymentDays").HasColumnType("smallint");

                    // Required project link, with cascade.
                    b.Property<int>("ProjectId").HasColumnType("int");

                    // Service is optional text of up to 150 characters.
                    b.Property<string>("Service").HasColumnType("varchar(150)").HasMaxLength(150);

                    // Required supplier link, with cascade.
                    b.Property<int>("SupplierId").HasColumnType("int");

                    b.HasKey("Id");

                    // Indexes on both foreign key columns.
                    b.HasIndex("ProjectId");

                    b.HasIndex("SupplierId");

                    b.ToTable("ProjectSuppliers");
                });

            // Supplier-side legal document of a project-supplier link. It has the same money
            // columns as the client version, plus a FileName on the row instead of a separate
            // files table.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required currency, with cascade.
                    b.Property<int>("CurrencyTypeId").HasColumnType("int");

                    // DocumentAmount uses four decimals.
                    b.Property<decimal>("DocumentAmount").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Both exchange rates keep eight decimals and have no default.
                    b.Property<decimal>("ExchangeRateMXN").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUSD").HasColumnType("decimal(18,8)").HasPrecision(18, 8);

                    // FileName is optional here.
                    b.Property<string>("FileName").HasColumnType("varchar(222)").HasMaxLength(222);

                    // Folio is optional text of up to 50 characters.
                    b.Property<string>("Folio").HasColumnType("varchar(50)").HasMaxLength(50);

                    // A decimal copied onto the document, not a link to IVARates.
                    b.Property<decimal>("IVARate").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // Required link to LegalDocumentStatuses.
                    b.Property<int>("LegalDocumentStatusId").HasColumnType("int");

                    // Required link to LegalDocumentTypes.
                    b.Property<int>("LegalDocumentTypeId").HasColumnType("int");

                    b.Property<string>("Notes").HasColumnType("text");

                    // No default is set here, so inserts must give OtherTaxesRate a value.
                    b.Property<decimal>("OtherTaxesRate").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    // ProjectSupplierId is required, and deleting the link cascades here.
                    b.Property<int>("ProjectSupplierId").HasColumnType("int");

                    // RegisterDate is required.
                    b.Property<DateTime>("RegisterDate").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    b.HasKey("Id");

                    // One index for each of the four foreign keys.
                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("LegalDocumentStatusId");

                    b.HasIndex("LegalDocumentTypeId");

                    b.HasIndex("ProjectSupplierId");

                    b.ToTable("ProjectSupplierLegalDocuments");
                });

            // A payment row under a supplier legal document, with several invoice and receipt
            // references kept as text.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // AdmonReceiptFolio, CWInvoice, GRCW and SupplierInvoice are optional text of
                    // up to 50 characters with no foreign keys.
                    b.Property<string>("AdmonReceiptFolio").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("CWInvoice").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("Comments").HasColumnType("text");

                    // Concept is required text of up to 150 characters.
                    b.Property<string>("Concept").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // EstimatedPaymentDate, InvoiceStatusDate and PaymentDate are all required, so
                    // a payment row cannot be saved without all three.
                    b.Property<DateTime>("EstimatedPaymentDate").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<string>("GRCW").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<DateTime>("InvoiceStatusDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Required link to PaymentInvoiceStatuses.
                    b.Property<int>("InvoiceStatusId").HasColumnType("int");

                    // Required link to the supplier legal document.
                    b.Property<int>("LegalDocumentId").HasColumnType("int");

                    // Month is required text, separate from Year.
                    b.Property<string>("Month").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<DateTime>("PaymentDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // Status has no default, so every insert sets it.
                    b.Property<byte>("Status").HasColumnType("tinyint unsigned");

                    // SubTotal uses four decimals.
                    b.Property<decimal>("SubTotal").HasColumnType("decimal(18,4)").HasPrecision(18, 4);

                    b.Property<string>("SupplierInvoice")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    // Year is a smallint.
                    b.Property<short>("Year").HasColumnType("smallint");

                    b.HasKey("Id");

                    // Indexes on both foreign key columns.
                    b.HasIndex("InvoiceStatusId");

                    b.HasIndex("LegalDocumentId");

                    b.ToTable("ProjectSupplierPayments");
                });

            // Supplier master data. Address, Contact and LegalRepresentative are split into this
            // table in the second pass, and evaluations, project links and section 2 rows
            // reference it.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Supplier.Supplier",
                b =>
                {
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // AccountingId is optional text, with no unique index.
                    b.Property<string>("AccountingId").HasColumnType("varchar(50)").HasMaxLength(50);

                    // Bank, interbank account, currency and reference each come in two numbered
                    // slots of varchar(50). No child table exists for more accounts.
                    b.Property<string>("Bank1").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("Bank2").HasColumnType("varchar(50)").HasMaxLength(50);

                    // BusinessName is required, up to 150 characters.
                    b.Property<string>("BusinessName")
                        .IsRequired()
                        .HasColumnType("varchar(150)")
                        .HasMaxLength(150);

                    // BusinessType allows 255 characters.
                    b.Property<string>("BusinessType").HasColumnType("varchar(255)").HasMaxLength(255);

                    b.Property<string>("Comments").HasColumnType("text");

                    // ConstitutiveWriting is optional text of up to 50 characters.
                    b.Property<string>("ConstitutiveWriting")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    // CurrencyType1 and CurrencyType2 are text, not links to CurrencyTypes.
                    b.Property<string>("CurrencyType1").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("CurrencyType2").HasColumnType("varchar(50)").HasMaxLength(50);

                    // Documents defaults to 1 for a new supplier.
                    b.Property<byte>("Documents")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // Optional text.
                    b.Property<string>("IncompleteDocumentsNotes").HasColumnType("text");

                    // First interbank account slot.
                    b.Property<string>("InterbankAccount1").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("InterbankAccount2").HasColumnType("varchar(50)").HasMaxLength(50);

                    // InternalId is required text of up to 150 characters, with no unique index.
                    b.Property<string>("InternalId").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // Name is required, separate from BusinessName.
                    b.Property<string>("Name").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    // A supplier RFC is required and capped at 13 characters, the same limit used
                    // for client businesses.
                    b.Property<string>("RFC").IsRequired().HasColumnType("varchar(13)").HasMaxLength(13);

                    b.Property<string>("Reference1").HasColumnType("varchar(50)").HasMaxLength(50);

                    b.Property<string>("Reference2").HasColumnType("varchar(50)").HasMaxLength(50);

                    // RegisterYear is nullable, so suppliers without a registration year are
                    // allowed.
                    b.Property<short?>("RegisterYear").HasColumnType("smallint").HasMaxLength(4);

                    // RegisteredInAccounting has no default and must be supplied.
                    b.Property<bool>("RegisteredInAccounting").HasColumnType("tinyint(1)");

                    // Repse defaults to 2 when not supplied.
                    b.Property<byte>("Repse")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasMaxLength(1)
                        .HasDefaultValue((byte)2);

                    // Optional text of up to 50 characters.
                    b.Property<string>("SocialSecurity")
                        .HasColumnType("varchar(50)")
                        .HasMaxLength(50);

                    // States is optional text.
                    b.Property<string>("States").HasColumnType("text");

                    // Suppliers default to Status 1.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)1);

                    // Required link to SupplierCategories.
                    b.Property<int>("SupplierCategoryId").HasColumnType("int");

                    // TaxpayerType is an unsigned tinyint with no default.
                    b.Property<byte>("TaxpayerType").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    b.HasKey("Id");

                    // Index on SupplierCategoryId for the foreign key.
                    b.HasIndex("SupplierCategoryId");

                    // Suppliers also holds the Address, Contact and LegalRepresentative columns.
                    b.ToTable("Suppliers");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Supplier.SupplierEvaluation",
                b =>
                {
                    // Evaluation Ids start at 1 and follow AUTO_INCREMENT.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Each evaluation score is an unsigned tinyint, 0 to 255 at the storage level.
                    b.Property<byte>("Availability").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    b.Property<byte>("DeliverTime").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    // EvaluationDate is required.
                    b.Property<DateTime>("EvaluationDate").HasColumnType("datetime(0)").HasPrecision(0);

                    b.Property<byte>("FinancialEvaluation").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    b.Property<byte>("Flexibility").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    // Location is required text.
                    b.Property<string>("Location").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("PolicyCompliance").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    b.Property<byte>("Price").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    // ProjectClosedDate is nullable.
                    b.Property<DateTime?>("ProjectClosedDate").HasColumnType("datetime(0)").HasPrecision(0);

                    // ProjectName is text, not a link to Projects, so an evaluation is unaffected
                    // when a project is deleted.
                    b.Property<string>("ProjectName").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                    b.Property<byte>("Quality").HasColumnType("tinyint unsigned").HasMaxLength(1);

                    // Required supplier link, with cascade.
                    b.Property<int>("SupplierId").HasColumnType("int");

                    b.HasKey("Id");

                    // Index on SupplierId for the foreign key.
                    b.HasIndex("SupplierId");

                    b.ToTable("SupplierEvaluations");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.User",
                b =>
                {
                    // User 1 is seeded, so the next user inserted without an Id on a fresh
                    // database receives 2.
                    b.Property<int>("Id").ValueGeneratedOnAdd().HasColumnType("int");

                    // Required EmployeeId, limited by the unique index below to one user per
                    // employee.
                    b.Property<int>("EmployeeId").HasColumnType("int");

                    // Password is required, and any stored value must fit in 50 characters.
                    b.Property<string>("Password").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    // New users default to Status 0. The seeded admin user is stored with 1.
                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint unsigned")
                        .HasDefaultValue((byte)0);

                    // Username is required but has no unique index in this model, so two users
                    // with the same Username would both be accepted.
                    b.Property<string>("Username").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                    b.HasKey("Id");

                    // The unique index enforces at most one User per Employee. This matches the
                    // WithOne("UserAccount") mapping on Employee, so a second account for the same
                    // employee fails on insert.
                    b.HasIndex("EmployeeId")
                        .IsUnique();

                    // UserNotifications references this table and cascades from it.
                    b.ToTable("Users");

                    // The seeded user is tied to Employee 1. Because of the unique index on
                    // EmployeeId, no other user can be attached to that employee.
                    b.HasData(
                        new
                        {
                            Id = 1,
                            EmployeeId = 1,
                            Password = "ADMIN_PASSWORD_HASH_PLACEHOLDER",
                            Status = (byte)1,
                            Username = "admin"
                        });
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.UserNotification",
                b =>
                {
                    // UserId and NotificationId form the key, and neither is generated.
                    b.Property<int>("UserId").HasColumnType("int");

                    // A bigint, the same type as Notifications.Id.
                    b.Property<long>("NotificationId").HasColumnType("bigint");

                    // DateTimeRead is not nullable even though Read defaults to false. An unread
                    // row still has to carry some date value.
                    b.Property<DateTime>("DateTimeRead").HasColumnType("datetime(0)").HasPrecision(0);

                    // Read defaults to false.
                    b.Property<bool>("Read")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false);

                    // There is one row per user and notification pair, so a notification cannot be
                    // delivered twice to the same user. The NotificationId index covers lookups
                    // that start from the notification.
                    b.HasKey("UserId", "NotificationId");

                    b.HasIndex("NotificationId");

                    // The table links Users and Notifications many-to-many.
                    b.ToTable("UserNotifications");
                });

            // The second pass starts here. Every entity is already defined above, so relationships
            // may refer to any of them regardless of order.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit",
                b =>
                {
                    // Both links are required and cascade. Every seeded business unit points at
                    // employee 1 for EmployeeAdminId and LeaderId. Deleting employee 1 would
                    // therefore delete all fifteen units, and through their own cascades every
                    // EmployeeExtension, Project and ManHoursEmployee that refers to them.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "EmployeeAdmin")
                        .WithMany()
                        .HasForeignKey("EmployeeAdminId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Second required cascading link to Employees from the same table. It uses
                    // LeaderId.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Leader")
                        .WithMany()
                        .HasForeignKey("LeaderId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Navigation registers the reference navigations named in HasOne and adds no
                    // columns.
                    b.Navigation("EmployeeAdmin");

                    b.Navigation("Leader");
                });

            // Adds the required link from Expense to GlobalExpense.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Expense",
                b =>
                {
                    // Deleting a GlobalExpense cascades to its Expenses, and through them to every
                    // ProjectExpense that uses them.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.GlobalExpense", "GlobalExpense")
                        .WithMany("Expenses")
                        .HasForeignKey("GlobalExpenseId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Reference navigation to the group.
                    b.Navigation("GlobalExpense");
                });

            // Adds the Client link and owned Address of ClientBusiness.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientBusiness",
                b =>
                {
                    // Required cascade from Clients.
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.Client", "Client")
                        .WithMany("ClientBusinesses")
                        .HasForeignKey("ClientId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Address is owned and split into the ClientBusinesses table. CountryId is
                    // optional, so an address may have no country.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Address",
                        b1 =>
                        {
                            // ClientBusinessId is the owned type's key and equals the owner's Id,
                            // since the address lives in the same row.
                            b1.Property<int>("ClientBusinessId").HasColumnType("int");

                            // No HasColumnName is given, so EF Core's default owned naming
                            // applies: navigation name, underscore, property, giving Address_City
                            // and so on.
                            b1.Property<string>("City")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // Becomes the Address_CountryId column, nullable.
                            b1.Property<int?>("CountryId").HasColumnType("int");

                            b1.Property<string>("District").HasColumnType("varchar(150)").HasMaxLength(150);

                            // Ext is required, while Int on the next line is optional.
                            b1.Property<string>("Ext").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("Int").HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("State").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Street")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // ZipCode is varchar(10) here.
                            b1.Property<string>("ZipCode").IsRequired().HasColumnType("varchar(10)").HasMaxLength(10);

                            b1.HasKey("ClientBusinessId");

                            // Index on the country column for its foreign key.
                            b1.HasIndex("CountryId");

                            b1.ToTable("ClientBusinesses");

                            // The owned address shares the ClientBusinesses row and its key. It is
                            // stored and deleted together with the client business.
                            b1.WithOwner()
                                .HasForeignKey("ClientBusinessId");

                            // This country link has no OnDelete, unlike the Restrict used on the
                            // project and supplier addresses.
                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                                .WithMany()
                                .HasForeignKey("CountryId");

                            b1.Navigation("Country");
                        });

                    // Reference navigation to the owned address.
                    b.Navigation("Address");

                    b.Navigation("Client");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientBusinessIssue",
                b =>
                {
                    // Required cascade from ClientBusinesses.
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                        .WithMany("ClientBusinessIssues")
                        .HasForeignKey("ClientBusinessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ClientBusiness");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientDocument",
                b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                        .WithMany("Documents")
                        .HasForeignKey("ClientBusinessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a ClientDocumentType cascades to all client documents of that type.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ClientDocumentType", "DocumentType")
                        .WithMany()
                        .HasForeignKey("DocumentTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ClientBusiness");

                    b.Navigation("DocumentType");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientDocumentIssue",
                b =>
                {
                    // Required cascade from ClientDocuments.
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientDocument", "ClientDocument")
                        .WithMany("ClientDocumentIssues")
                        .HasForeignKey("ClientDocumentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ClientDocument");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled",
                b =>
                {
                    // One-to-one from the dependent side, keyed by ClientInvoiceId.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientInvoice")
                        .WithOne("CanceledInfo")
                        .HasForeignKey("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled",
                            "ClientInvoiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // ClientReInvoiceId points at the invoice that replaced the cancelled one. It
                    // uses SetNull, so deleting the replacement invoice clears this column and
                    // keeps the cancellation record. The one-to-one link to ClientInvoice above
                    // cascades instead, so deleting the cancelled invoice itself removes its
                    // cancellation row.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientReInvoice")
                        .WithMany("CanceledInvoices")
                        .HasForeignKey("ClientReInvoiceId")
                        .OnDelete(DeleteBehavior.SetNull);

                    b.Navigation("ClientInvoice");

                    b.Navigation("ClientReInvoice");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceDetail",
                b =>
                {
                    // Required cascade from ClientInvoiceMasters through Details.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "InvoiceMaster")
                        .WithMany("Details")
                        .HasForeignKey("InvoiceMasterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("InvoiceMaster");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceIssue",
                b =>
                {
                    // Required cascade from ClientInvoiceMasters through Issues.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientInvoice")
                        .WithMany("Issues")
                        .HasForeignKey("ClientInvoiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ClientInvoice");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster",
                b =>
                {
                    // Required cascade from ClientBusinesses.
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                        .WithMany()
                        .HasForeignKey("ClientBusinessId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // All catalog links on the invoice are required and cascade. Deleting a
                    // CurrencyTypes row also deletes every invoice in that currency, and with it
                    // their details, issues, report sections and cancellation rows.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                        .WithMany()
                        .HasForeignKey("CurrencyTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting an issuer deletes its invoices.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer", "TelnelorIssuer")
                        .WithMany()
                        .HasForeignKey("TelnelorIssuerId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting the requesting employee deletes the invoice.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "RequestedByEmployee")
                        .WithMany()
                        .HasForeignKey("RequestedByEmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from SatCfdiUsages.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SatCfdiUsage", "SatCfdiUsage")
                        .WithMany()
                        .HasForeignKey("SatCfdiUsageId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from SatPaymentMethods.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentMethod", "SatPaymentMethod")
                        .WithMany()
                        .HasForeignKey("SatPaymentMethodId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from SatPaymentTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentType", "SatPaymentType")
                        .WithMany()
                        .HasForeignKey("SatPaymentTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // The legal address is split into the ClientInvoiceMasters table and keyed by
                    // the invoice Id. City, Ext, State, Street and ZipCode are required, so every
                    // invoice row needs them.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.Address", "ClientLegalAddress",
                        b1 =>
                        {
                            // The owned legal address key equals the invoice Id. Its columns are
                            // named ClientLegalAddress_City and so on.
                            b1.Property<int>("ClientInvoiceMasterId").HasColumnType("int");

                            b1.Property<string>("City")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // Optional country link.
                            b1.Property<int?>("CountryId").HasColumnType("int");

                            b1.Property<string>("District").HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Ext").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("Int").HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("State").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Street")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // ZipCode is varchar(10), as on client businesses.
                            b1.Property<string>("ZipCode").IsRequired().HasColumnType("varchar(10)").HasMaxLength(10);

                            b1.HasKey("ClientInvoiceMasterId");

                            b1.HasIndex("CountryId");

                            b1.ToTable("ClientInvoiceMasters");

                            b1.WithOwner()
                                .HasForeignKey("ClientInvoiceMasterId");

                            // The country link sets no OnDelete, the same as on ClientBusiness.
                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                                .WithMany()
                                .HasForeignKey("CountryId");

                            b1.Navigation("Country");
                        });

                    // Reference navigations of the invoice.
                    b.Navigation("ClientBusiness");

                    b.Navigation("ClientLegalAddress");

                    b.Navigation("CurrencyType");

                    b.Navigation("TelnelorIssuer");

                    b.Navigation("RequestedByEmployee");

                    b.Navigation("SatCfdiUsage");

                    b.Navigation("SatPaymentMethod");

                    b.Navigation("SatPaymentType");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1",
                b =>
                {
                    // Required cascade from ClientInvoiceMasters through Section1.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "InvoiceMaster")
                        .WithMany("Section1")
                        .HasForeignKey("InvoiceMasterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Projects.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("InvoiceMaster");

                    b.Navigation("Project");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2",
                b =>
                {
                    // Required cascade from ClientInvoiceMasters through Section2.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "InvoiceMaster")
                        .WithMany("Section2")
                        .HasForeignKey("InvoiceMasterId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // A required cascade from Suppliers means deleting a supplier also deletes the
                    // section 2 rows of invoices that cite it.
                    b.HasOne("BELROREN.Domain.POCOEntities.Supplier.Supplier", "Supplier")
                        .WithMany()
                        .HasForeignKey("SupplierId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("InvoiceMaster");

                    b.Navigation("Supplier");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.DeregisteredEmployee",
                b =>
                {
                    // Required cascade from DeregisterTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.DeregisterType", "DeregisterType")
                        .WithMany()
                        .HasForeignKey("DeregisterTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // DeregisteredEmployee is also keyed by EmployeeId, giving at most one
                    // deregistration record per employee. Deleting the employee removes it.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                        .WithOne("DeregisteredEmployee")
                        .HasForeignKey(
                            "BELROREN.Domain.POCOEntities.HumanResources.DeregisteredEmployee",
                            "EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DeregisterType");

                    b.Navigation("Employee");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.Employee",
                b =>
                {
                    // ProfileId is optional, so employees can exist without a main profile. Extra
                    // profiles are kept in EmployeeExtraProfile.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Profile", "Profile")
                        .WithMany("Employees")
                        .HasForeignKey("ProfileId");

                    // ContactInfo is split into the Employees table. HasColumnName adds a
                    // "Telnelor" prefix so these columns do not clash with the personal contact
                    // columns on EmployeeExtensions.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.ContactInfo", "TelnelorContactInfo", b1 =>
                        {
                            // EmployeeId is the owned type's key and equals the employee's Id.
                            b1.Property<int>("EmployeeId").HasColumnType("int");

                            // CellPhone is capped at 15 characters here, while FullContactInfo on
                            // projects and suppliers allows 50.
                            b1.Property<string>("CellPhone")
                                .HasColumnName("TelnelorCellPhone")
                                .HasColumnType("varchar(15)")
                                .HasMaxLength(15);

                            // Comments is varchar(255) here, but text in FullContactInfo.
                            b1.Property<string>("Comments")
                                .HasColumnName("TelnelorContactComments")
                                .HasColumnType("varchar(255)")
                                .HasMaxLength(255);

                            // Email up to 50 characters.
                            b1.Property<string>("Email")
                                .HasColumnName("TelnelorEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.HasKey("EmployeeId");

                            b1.ToTable("Employees");

                            // Ties the owned contact to its employee row.
                            b1.WithOwner()
                                .HasForeignKey("EmployeeId");
                        });

                    // Reference navigation to the owned contact.
                    b.Navigation("TelnelorContactInfo");

                    b.Navigation("Profile");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeComputerSupplyLog",
                b =>
                {
                    // No navigation is declared on the log side. EmployeeId here refers to the
                    // EmployeeExtension key, so a log row can only be added for an employee that
                    // already has an extension row.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension", null)
                        .WithMany("ComputerSupplyLogs")
                        .HasForeignKey("EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeDocument",
                b =>
                {
                    // Required cascade from EmployeeDocumentTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeDocumentType", "DocumentType")
                        .WithMany()
                        .HasForeignKey("DocumentTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Employees through Documents.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                        .WithMany("Documents")
                        .HasForeignKey("EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DocumentType");

                    b.Navigation("Employee");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension",
                b =>
                {
                    // Benefit, ComputerSupplier, ContractType, JobLevel and SavingFund are
                    // optional links without a cascade, so their id columns may stay null.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeBenefit", "Benefit")
                        .WithMany()
                        .HasForeignKey("BenefitId");

                    // Deleting a business unit cascades to every EmployeeExtension assigned to it,
                    // and through ComputerSupplyLogs to their supply log rows.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", "BusinessUnit")
                        .WithMany()
                        .HasForeignKey("BusinessUnitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Optional link, not configured to cascade.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ComputerSupplier", "ComputerSupplier")
                        .WithMany()
                        .HasForeignKey("ComputerSupplierId");

                    // Optional link, not configured to cascade.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeContractType", "ContractType")
                        .WithMany()
                        .HasForeignKey("ContractTypeId");

                    // A required cascade from CurrencyTypes means deleting a currency also deletes
                    // the extension rows of employees paid in it.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                        .WithMany()
                        .HasForeignKey("CurrencyTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from TelnelorUnits.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit", "TelnelorUnit")
                        .WithMany()
                        .HasForeignKey("TelnelorUnitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // EmployeeExtension shares its primary key with Employee, so there is at most
                    // one extension per employee. Its EmployeeId must already exist in Employees.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                        .WithOne("EmployeeExtension")
                        .HasForeignKey(
                            "BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension",
                            "EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Optional link, not configured to cascade.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobLevel", "EmployeeJobLevel")
                        .WithMany()
                        .HasForeignKey("EmployeeJobLevelId");

                    // Required cascade from EmployeeJobTitles.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobTitle", "EmployeeJobTitle")
                        .WithMany()
                        .HasForeignKey("EmployeeJobTitleId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Optional link, not configured to cascade.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeSavingFund", "SavingFund")
                        .WithMany()
                        .HasForeignKey("SavingFundId");

                    // The same ContactInfo type is mapped again here with "Personal" column names.
                    // In this copy CellPhone is required, while in the Employees copy it is
                    // optional.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.ContactInfo", "PersonalContactInfo", b1 =>
                        {
                            // The key is the shadow EmployeeExtensionEmployeeId, tied to the
                            // owner's EmployeeId in the same row.
                            b1.Property<int>("EmployeeExtensionEmployeeId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .IsRequired()
                                .HasColumnName("PersonalCellPhone")
                                .HasColumnType("varchar(15)")
                                .HasMaxLength(15);

                            // Comments up to 255 characters, in the column
                            // PersonalContactComments.
                            b1.Property<string>("Comments")
                                .HasColumnName("PersonalContactComments")
                                .HasColumnType("varchar(255)")
                                .HasMaxLength(255);

                            // Email up to 50 characters, in the column PersonalEmail.
                            b1.Property<string>("Email")
                                .HasColumnName("PersonalEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.HasKey("EmployeeExtensionEmployeeId");

                            b1.ToTable("EmployeeExtensions");

                            // Ties the personal contact to its extension row.
                            b1.WithOwner()
                                .HasForeignKey("EmployeeExtensionEmployeeId");
                        });

                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Address", b1 =>
                        {
                            // This Address maps onto the EmployeeExtensions table, like the other
                            // two types owned by EmployeeExtension, but its key is the nullable
                            // shadow property EmployeeExtensionTempId1 and not
                            // EmployeeExtensionEmployeeId. Every address column here is optional,
                            // while the Address mappings on ClientBusiness, ClientInvoiceMaster,
                            // Project and Supplier require City, Ext, State, Street and ZipCode.
                            // An extension row can therefore be saved with no address at all.
                            b1.Property<int?>("EmployeeExtensionTempId1").HasColumnType("int");

                            // City is optional here.
                            b1.Property<string>("City").HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<int?>("CountryId").HasColumnType("int");

                            b1.Property<string>("District").HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Ext").HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("Int").HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("State").HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Street").HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("ZipCode").HasColumnType("varchar(10)").HasMaxLength(10);

                            // The key is the shadow property named above.
                            b1.HasKey("EmployeeExtensionTempId1");

                            // Index on the address CountryId for its foreign key.
                            b1.HasIndex("CountryId");

                            b1.ToTable("EmployeeExtensions");

                            // The country link sets no OnDelete.
                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                                .WithMany()
                                .HasForeignKey("CountryId");

                            // Ties the address to its extension row.
                            b1.WithOwner()
                                .HasForeignKey("EmployeeExtensionTempId1");

                            b1.Navigation("Country");
                        });

                    // Reference navigations of the extension, starting with the owned address.
                    b.Navigation("Address");

                    b.Navigation("Benefit");

                    b.Navigation("BusinessUnit");

                    b.Navigation("ComputerSupplier");

                    b.Navigation("ContractType");

                    b.Navigation("CurrencyType");

                    b.Navigation("TelnelorUnit");

                    b.Navigation("Employee");

                    b.Navigation("EmployeeJobLevel");

                    b.Navigation("EmployeeJobTitle");

                    b.Navigation("PersonalContactInfo");

                    b.Navigation("SavingFund");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile",
                b =>
                {
                    // Required cascade from Employees through ExtraProfiles.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                        .WithMany("ExtraProfiles")
                        .HasForeignKey("EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a profile removes its EmployeeExtraProfile rows. It is not
                    // configured to cascade through Employee.ProfileId.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Profile", "Profile")
                        .WithMany("ExtraProfilesEmployee")
                        .HasForeignKey("ProfileId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Employee");

                    b.Navigation("Profile");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHours",
                b =>
                {
                    // Required cascade from ManHoursEmployees through ManHours.
                    b.HasOne("BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee", "ManHoursEmployee")
                        .WithMany("ManHours")
                        .HasForeignKey("ManHoursEmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Man-hour rows cascade from both the project and the ManHoursEmployee, so
                    // deleting either one removes them.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany()
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ManHoursEmployee");

                    b.Navigation("Project");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee",
                b =>
                {
                    // Required cascade from TelnelorBusinessUnits. The row is deleted even though
                    // the unit's name is kept as text.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", "EmployeeBusinessUnit")
                        .WithMany()
                        .HasForeignKey("EmployeeBusinessUnitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Employees.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                        .WithMany()
                        .HasForeignKey("EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a ManHoursPeriod removes its ManHoursEmployees and, through them,
                    // their ManHours rows.
                    b.HasOne("BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod", "ManHoursPeriod")
                        .WithMany("Employees")
                        .HasForeignKey("ManHoursPeriodId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Reference navigations of ManHoursEmployee.
                    b.Navigation("Employee");

                    b.Navigation("EmployeeBusinessUnit");

                    b.Navigation("ManHoursPeriod");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursIssue",
                b =>
                {
                    // No inverse collection is declared. Issues are reached only from the issue
                    // side, and deleting the ManHours row removes them.
                    b.HasOne("BELROREN.Domain.POCOEntities.ManHours.ManHours", "ManHours")
                        .WithMany()
                        .HasForeignKey("ManHoursId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ManHours");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ClientLegalDocumentFile",
                b =>
                {
                    // Required cascade from ProjectClientLegalDocuments through Files.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", "ClientLegalDocument")
                        .WithMany("Files")
                        .HasForeignKey("ClientLegalDocumentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ClientLegalDocument");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.Project",
                b =>
                {
                    // Required cascade from ProjectAssignments.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectAssignment", "Assignment")
                        .WithMany()
                        .HasForeignKey("AssignmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a Client cascades to its projects, and from each project to
                    // expenses, issues, suppliers, legal documents, PM support rows, man-hours
                    // rows and financial report section 1 rows.
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.Client", "Client")
                        .WithMany("Projects")
                        .HasForeignKey("ClientId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from TelnelorBusinessUnits.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", "TelnelorBusinessUnit")
                        .WithMany()
                        .HasForeignKey("TelnelorBusinessUnitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from TelnelorUnits.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit", "TelnelorUnit")
                        .WithMany()
                        .HasForeignKey("TelnelorUnitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Director, PMLeader and SubDirector use Restrict, unlike almost every other
                    // employee link, which cascades. An employee still named in one of these three
                    // roles on any project cannot be deleted until every such project points at
                    // someone else.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Director")
                        .WithMany()
                        .HasForeignKey("DirectorId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // PMLeader uses Restrict, like Director.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "PMLeader")
                        .WithMany()
                        .HasForeignKey("PMLeaderId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Required cascade from ProjectTypes through Projects.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType", "ProjectType")
                        .WithMany("Projects")
                        .HasForeignKey("ProjectTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Regions.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Region", "Region")
                        .WithMany()
                        .HasForeignKey("RegionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // SubDirector uses Restrict, with the foreign key column SubdirectorId.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "SubDirector")
                        .WithMany()
                        .HasForeignKey("SubdirectorId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();

                    // Owned Location address. Its columns are named Location_City and so on.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Location", b1 =>
                        {
                            // ProjectId is the owned key and equals the project's Id.
                            b1.Property<int>("ProjectId").HasColumnType("int");

                            // City is required.
                            b1.Property<string>("City")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // Optional country link.
                            b1.Property<int?>("CountryId").HasColumnType("int");

                            b1.Property<string>("District").HasColumnType("varchar(150)").HasMaxLength(150);

                            // Ext is required.
                            b1.Property<string>("Ext").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("Int").HasColumnType("varchar(50)").HasMaxLength(50);

                            // State is required.
                            b1.Property<string>("State").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Street")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // The project ZipCode is char(10), fixed length, so shorter codes are
                            // padded by MySQL. Client business and invoice addresses use
                            // varchar(10).
                            b1.Property<string>("ZipCode")
                                .IsRequired()
                                .HasColumnType("char(10)")
                                .IsFixedLength()
                                .HasMaxLength(10);

                            // The key is shared with the project row.
                            b1.HasKey("ProjectId");

                            // Index on the country column.
                            b1.HasIndex("CountryId");

                            b1.ToTable("Projects");

                            // Country uses Restrict here and in the supplier address. A country
                            // referenced by a project or supplier cannot be deleted.
                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                                .WithMany()
                                .HasForeignKey("CountryId")
                                .OnDelete(DeleteBehavior.Restrict);

                            // Ties the location to its project row.
                            b1.WithOwner()
                                .HasForeignKey("ProjectId");

                            b1.Navigation("Country");
                        });

                    // FullContactInfo is mapped five times into the Projects table. The "C…"
                    // column prefixes keep each copy apart, and renaming any of them renames a
                    // database column in the next migration.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "ClientContact", b1 =>
                        {
                            // ProjectId is the owned key.
                            b1.Property<int>("ProjectId").HasColumnType("int");

                            // CellPhone allows 50 characters in FullContactInfo.
                            b1.Property<string>("CellPhone")
                                .HasColumnName("CClientCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            // Comments is text.
                            b1.Property<string>("Comments")
                                .HasColumnName("CClientComments")
                                .HasColumnType("text");

                            // For ClientContact and InvoiceDeliveryContact, Email and Name are
                            // required. The other three project contacts leave every field
                            // optional.
                            b1.Property<string>("Email")
                                .IsRequired()
                                .HasColumnName("CClientEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasColumnName("CClientName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // Shared key with Projects.
                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                                .HasForeignKey("ProjectId");
                        });

                    // ConfidentialInfoContact leaves every field optional.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "ConfidentialInfoContact", b1 =>
                        {
                            // ProjectId is the owned key.
                            b1.Property<int>("ProjectId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .HasColumnName("CConfidentialInfoCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Comments")
                                .HasColumnName("CConfidentialInfoComments")
                                .HasColumnType("text");

                            b1.Property<string>("Email")
                                .HasColumnName("CConfidentialInfoEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Name")
                                .HasColumnName("CConfidentialInfoName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                                .HasForeignKey("ProjectId");
                        });

                    // InvoiceDeliveryContact requires Email and Name.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "InvoiceDeliveryContact", b1 =>
                        {
                            // ProjectId is the owned key.
                            b1.Property<int>("ProjectId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .HasColumnName("CInvoiceDeliveryCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Comments")
                                .HasColumnName("CInvoiceDeliveryComments")
                                .HasColumnType("text");

                            b1.Property<string>("Email")
                                .IsRequired()
                                .HasColumnName("CInvoiceDeliveryEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasColumnName("CInvoiceDeliveryName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                                .HasForeignKey("ProjectId");
                        });

                    // LegalContact leaves every field optional.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "LegalContact", b1 =>
                        {
                            // ProjectId is the owned key.
                            b1.Property<int>("ProjectId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .HasColumnName("CLegalCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Comments")
                                .HasColumnName("CLegalComments")
                                .HasColumnType("text");

                            b1.Property<string>("Email")
                                .HasColumnName("CLegalEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Name")
                                .HasColumnName("CLegalName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                                .HasForeignKey("ProjectId");
                        });

                    // PaymentsContact leaves every field optional.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "PaymentsContact", b1 =>
                        {
                            // ProjectId is the owned key.
                            b1.Property<int>("ProjectId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .HasColumnName("CPaymentsCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Comments")
                                .HasColumnName("CPaymentsComments")
                                .HasColumnType("text");

                            b1.Property<string>("Email")
                                .HasColumnName("CPaymentsEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Name")
                                .HasColumnName("CPaymentsName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                                .HasForeignKey("ProjectId");
                        });

                    // Reference navigations of the project.
                    b.Navigation("Assignment");

                    b.Navigation("Client");

                    b.Navigation("ClientContact");

                    b.Navigation("ConfidentialInfoContact");

                    b.Navigation("TelnelorBusinessUnit");

                    b.Navigation("TelnelorUnit");

                    b.Navigation("Director");

                    b.Navigation("InvoiceDeliveryContact");

                    b.Navigation("LegalContact");

                    b.Navigation("Location");

                    b.Navigation("PaymentsContact");

                    b.Navigation("PMLeader");

                    b.Navigation("ProjectType");

                    b.Navigation("Region");

                    b.Navigation("SubDirector");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument",
                b =>
                {
                    // The client business on a legal document is optional and uses NoAction.
                    // Deleting a ClientBusiness that still has legal documents pointing at it is
                    // refused by the database. The documents are not removed and their column is
                    // not cleared.
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                        .WithMany("ProjectLegalDocuments")
                        .HasForeignKey("ClientBusinessId")
                        .OnDelete(DeleteBehavior.NoAction);

                    // Required cascade from CurrencyTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                        .WithMany()
                        .HasForeignKey("CurrencyTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from LegalDocumentStatuses.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus", "DocumentLegalStatus")
                        .WithMany()
                        .HasForeignKey("DocumentLegalStatusId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from LegalDocumentTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType", "LegalDocumentType")
                        .WithMany()
                        .HasForeignKey("LegalDocumentTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Projects through ClientLegalDocuments.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany("ClientLegalDocuments")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Reference navigations of the client legal document.
                    b.Navigation("ClientBusiness");

                    b.Navigation("CurrencyType");

                    b.Navigation("DocumentLegalStatus");

                    b.Navigation("LegalDocumentType");

                    b.Navigation("Project");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectClientPayment",
                b =>
                {
                    // ClientInvoiceId is nullable, so a client payment row can exist with no
                    // invoice attached.
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientInvoice")
                        .WithMany()
                        .HasForeignKey("ClientInvoiceId");

                    // Deleting a client legal document cascades to its payments and its files.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", "LegalDocument")
                        .WithMany("ClientPayments")
                        .HasForeignKey("LegalDocumentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Reference navigations of the client payment.
                    b.Navigation("ClientInvoice");

                    b.Navigation("LegalDocument");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectExpense",
                b =>
                {
                    // Required cascade from CurrencyTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                        .WithMany()
                        .HasForeignKey("CurrencyTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Expenses through ProjectExpenses.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Expense", "Expense")
                        .WithMany("ProjectExpenses")
                        .HasForeignKey("ExpenseId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Projects through Expenses.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany("Expenses")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CurrencyType");

                    b.Navigation("Expense");

                    b.Navigation("Project");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectIssue",
                b =>
                {
                    // Required cascade from Projects through ProjectIssues.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany("ProjectIssues")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Project");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectPMSupport",
                b =>
                {
                    // PM support rows cascade from Employees. Deleting an employee removes their
                    // support rows.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "PMSupport")
                        .WithMany()
                        .HasForeignKey("PMSupportId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Projects through PMSupport.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany("PMSupport")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("PMSupport");

                    b.Navigation("Project");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplier",
                b =>
                {
                    // Required cascade from Projects through Suppliers.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                        .WithMany("Suppliers")
                        .HasForeignKey("ProjectId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a supplier cascades to its ProjectSupplier links and, through them,
                    // to their legal documents and payments.
                    b.HasOne("BELROREN.Domain.POCOEntities.Supplier.Supplier", "Supplier")
                        .WithMany()
                        .HasForeignKey("SupplierId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Project");

                    b.Navigation("Supplier");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument",
                b =>
                {
                    // Required cascade from CurrencyTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                        .WithMany()
                        .HasForeignKey("CurrencyTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from LegalDocumentStatuses.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus", "LegalDocumentStatus")
                        .WithMany()
                        .HasForeignKey("LegalDocumentStatusId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from LegalDocumentTypes.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType", "LegalDocumentType")
                        .WithMany()
                        .HasForeignKey("LegalDocumentTypeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from ProjectSuppliers through LegalDocuments.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectSupplier", "ProjectSupplier")
                        .WithMany("LegalDocuments")
                        .HasForeignKey("ProjectSupplierId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("CurrencyType");

                    b.Navigation("LegalDocumentStatus");

                    b.Navigation("LegalDocumentType");

                    b.Navigation("ProjectSupplier");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment",
                b =>
                {
                    // Required cascade from PaymentInvoiceStatuses.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.PaymentInvoiceStatus", "InvoiceStatus")
                        .WithMany()
                        .HasForeignKey("InvoiceStatusId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Deleting a supplier legal document cascades to its supplier payments.
                    // Deleting a ProjectSupplier cascades to those documents first.
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument", "LegalDocument")
                        .WithMany("SupplierPayments")
                        .HasForeignKey("LegalDocumentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("InvoiceStatus");

                    b.Navigation("LegalDocument");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Supplier.Supplier",
                b =>
                {
                    // Required cascade from SupplierCategories.
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SupplierCategory", "SupplierCategory")
                        .WithMany()
                        .HasForeignKey("SupplierCategoryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Address", b1 =>
                        {
                            // SupplierId is the owned key.
                            b1.Property<int>("SupplierId").HasColumnType("int");

                            b1.Property<string>("City")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.Property<int?>("CountryId").HasColumnType("int");

                            b1.Property<string>("District").HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Ext").IsRequired().HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("Int").HasColumnType("varchar(50)").HasMaxLength(50);

                            b1.Property<string>("State").IsRequired().HasColumnType("varchar(150)").HasMaxLength(150);

                            b1.Property<string>("Street")
                                .IsRequired()
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            // ZipCode is char(10), like the project address.
                            b1.Property<string>("ZipCode")
                                .IsRequired()
                                .HasColumnType("char(10)")
                                .IsFixedLength()
                                .HasMaxLength(10);

                            b1.HasKey("SupplierId");

                            b1.HasIndex("CountryId");

                            b1.ToTable("Suppliers");

                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                                .WithMany()
                                .HasForeignKey("CountryId")
                                .OnDelete(DeleteBehavior.Restrict);

                            b1.WithOwner()
                                .HasForeignKey("SupplierId");

                            b1.Navigation("Country");
                        });

                    // The Contact block leaves every field optional, with ContactName and similar
                    // columns.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "Contact", b1 =>
                        {
                            // SupplierId is the owned key.
                            b1.Property<int>("SupplierId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .HasColumnName("ContactCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Comments")
                                .HasColumnName("ContactComments")
                                .HasColumnType("text");

                            b1.Property<string>("Email")
                                .HasColumnName("ContactEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Name")
                                .HasColumnName("ContactName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.HasKey("SupplierId");

                            b1.ToTable("Suppliers");

                            b1.WithOwner()
                                .HasForeignKey("SupplierId");
                        });

                    // LegalRepresentative block.
                    b.OwnsOne(
                        "BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "LegalRepresentative", b1 =>
                        {
                            // SupplierId is the owned key.
                            b1.Property<int>("SupplierId").HasColumnType("int");

                            b1.Property<string>("CellPhone")
                                .HasColumnName("LegalRepresentativeCellPhone")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            b1.Property<string>("Comments")
                                .HasColumnName("LegalRepresentativeComments")
                                .HasColumnType("text");

                            b1.Property<string>("Email")
                                .HasColumnName("LegalRepresentativeEmail")
                                .HasColumnType("varchar(50)")
                                .HasMaxLength(50);

                            // LegalRepresentativeName is the only required field of this block.
                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasColumnName("LegalRepresentativeName")
                                .HasColumnType("varchar(150)")
                                .HasMaxLength(150);

                            b1.HasKey("SupplierId");

                            b1.ToTable("Suppliers");

                            b1.WithOwner()
                                .HasForeignKey("SupplierId");
                        });

                    // Reference navigations of the supplier.
                    b.Navigation("Address");

                    b.Navigation("Contact");

                    b.Navigation("LegalRepresentative");

                    b.Navigation("SupplierCategory");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Supplier.SupplierEvaluation",
                b =>
                {
                    // Required cascade from Suppliers through Evaluations.
                    b.HasOne("BELROREN.Domain.POCOEntities.Supplier.Supplier", "Supplier")
                        .WithMany("Evaluations")
                        .HasForeignKey("SupplierId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Supplier");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.User",
                b =>
                {
                    // This is a one-to-one link from the dependent side. Deleting the employee
                    // cascades to the user row and, through UserNotifications, to that user's
                    // notification links.
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                        .WithOne("UserAccount")
                        .HasForeignKey("BELROREN.Domain.POCOEntities.User", "EmployeeId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Reference navigation to the employee.
                    b.Navigation("Employee");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.UserNotification",
                b =>
                {
                    // Required cascade from Notifications through Users.
                    b.HasOne("BELROREN.Domain.POCOEntities.Notification", "Notification")
                        .WithMany("Users")
                        .HasForeignKey("NotificationId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Required cascade from Users through Notifications.
                    b.HasOne("BELROREN.Domain.POCOEntities.User", "User")
                        .WithMany("Notifications")
                        .HasForeignKey("UserId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Notification");

                    b.Navigation("User");
                });

            // The final pass starts here. It registers collection navigations whose relationships
            // were set up above and adds no columns.
            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Expense",
                b =>
                {
                    // The inverse of ProjectExpense.Expense.
                    b.Navigation("ProjectExpenses");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.GlobalExpense",
                b =>
                {
                    // The inverse of Expense.GlobalExpense.
                    b.Navigation("Expenses");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.Profile",
                b =>
                {
                    // The inverse of Employee.Profile.
                    b.Navigation("Employees");

                    // The inverse of EmployeeExtraProfile.Profile.
                    b.Navigation("ExtraProfilesEmployee");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType",
                b =>
                {
                    // The inverse of Project.ProjectType.
                    b.Navigation("Projects");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.Client",
                b =>
                {
                    // The inverse of ClientBusiness.Client.
                    b.Navigation("ClientBusinesses");

                    // The inverse of Project.Client.
                    b.Navigation("Projects");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientBusiness",
                b =>
                {
                    // The inverse of ClientBusinessIssue.ClientBusiness.
                    b.Navigation("ClientBusinessIssues");

                    // The inverse of ClientDocument.ClientBusiness.
                    b.Navigation("Documents");

                    // The inverse of ProjectClientLegalDocument.ClientBusiness.
                    b.Navigation("ProjectLegalDocuments");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Client.ClientDocument",
                b =>
                {
                    // The inverse of ClientDocumentIssue.ClientDocument.
                    b.Navigation("ClientDocumentIssues");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster",
                b =>
                {
                    // The one-to-one inverse of ClientInvoiceCanceled.ClientInvoice.
                    b.Navigation("CanceledInfo");

                    // The inverse of ClientInvoiceCanceled.ClientReInvoice.
                    b.Navigation("CanceledInvoices");

                    // The inverse of ClientInvoiceDetail.InvoiceMaster.
                    b.Navigation("Details");

                    // The inverse of ClientInvoiceIssue.ClientInvoice.
                    b.Navigation("Issues");

                    // The inverse of FinancialReportSection1.InvoiceMaster.
                    b.Navigation("Section1");

                    // The inverse of FinancialReportSection2.InvoiceMaster.
                    b.Navigation("Section2");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.Employee",
                b =>
                {
                    // The one-to-one inverse of DeregisteredEmployee.Employee.
                    b.Navigation("DeregisteredEmployee");

                    // The inverse of EmployeeDocument.Employee.
                    b.Navigation("Documents");

                    // The one-to-one inverse of EmployeeExtension.Employee.
                    b.Navigation("EmployeeExtension");

                    // The inverse of EmployeeExtraProfile.Employee.
                    b.Navigation("ExtraProfiles");

                    // The one-to-one inverse of User.Employee.
                    b.Navigation("UserAccount");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension",
                b =>
                {
                    // The inverse of the log's link to the extension, which declares no navigation
                    // of its own.
                    b.Navigation("ComputerSupplyLogs");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee",
                b =>
                {
                    // The inverse of ManHours.ManHoursEmployee.
                    b.Navigation("ManHours");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod",
                b =>
                {
                    // The inverse of ManHoursEmployee.ManHoursPeriod.
                    b.Navigation("Employees");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Notification",
                b =>
                {
                    // The inverse of UserNotification.Notification.
                    b.Navigation("Users");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.Project",
                b =>
                {
                    // The inverse of ProjectClientLegalDocument.Project.
                    b.Navigation("ClientLegalDocuments");

                    // The inverse of ProjectExpense.Project.
                    b.Navigation("Expenses");

                    // The inverse of ProjectPMSupport.Project.
                    b.Navigation("PMSupport");

                    // The inverse of ProjectIssue.Project.
                    b.Navigation("ProjectIssues");

                    // The inverse of ProjectSupplier.Project.
                    b.Navigation("Suppliers");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument",
                b =>
                {
                    // The inverse of ProjectClientPayment.LegalDocument.
                    b.Navigation("ClientPayments");

                    // The inverse of ClientLegalDocumentFile.ClientLegalDocument.
                    b.Navigation("Files");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplier",
                b =>
                {
                    // The inverse of ProjectSupplierLegalDocument.ProjectSupplier.
                    b.Navigation("LegalDocuments");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument",
                b =>
                {
                    // The inverse of ProjectSupplierPayment.LegalDocument.
                    b.Navigation("SupplierPayments");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.Supplier.Supplier",
                b =>
                {
                    // The inverse of SupplierEvaluation.Supplier.
                    b.Navigation("Evaluations");
                });

            modelBuilder.Entity(
                "BELROREN.Domain.POCOEntities.User",
                b =>
                {
                    // The inverse of UserNotification.User.
                    b.Navigation("Notifications");
                });
        }
    }
}
