/*
 * Builds the whole starting MySQL schema in one migration and seeds its lookup rows. Up creates
 * tables in dependency order: first the lookups with no keys, then each table after every table
 * its foreign keys name, so each constraint finds its principal table already there. It then
 * inserts fixed-id seed rows, each after the rows its keys point at, and adds the named indexes
 * last. Down drops the same tables in an order where no table is dropped while another still
 * refers to it. Tables are created with the utf8mb4 character set.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The initial schema as the next migrations expect it: ClientInvoiceCancellations
            // still has RequireCorrectByLeader and ProjectClientLegalDocuments has no
            // OtherTaxesRate yet; PartialUpdate202212101912 to 202212152325 change them.
            migrationBuilder.AlterDatabase()
                .Annotation("MySql:CharSet", "utf8mb4");

            // Small lookup with an identity Id; Status defaults to 1 when an insert leaves it out.
            // No foreign key in this migration points here, because Projects.ClientAcceptanceBy is
            // a plain varchar and not a key. So this table can be created or dropped at any point.
            migrationBuilder.CreateTable(
                name: "ClientAcceptanceBys",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientAcceptanceBys", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Required has no default, so each insert must supply it, as the seed rows below do.
            // ClientDocuments.DocumentTypeId cascades from here. Deleting a type deletes its
            // documents and, through them, their ClientDocumentIssues rows.
            migrationBuilder.CreateTable(
                name: "ClientDocumentTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Required = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientDocumentTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Created before ClientBusinesses and Projects, whose required ClientId keys both
            // cascade from it. Deleting a client reaches its businesses and their dependents, and
            // its projects with everything that cascades from them.
            migrationBuilder.CreateTable(
                name: "Clients",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Name = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Notes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Clients", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.CreateTable(
                name: "ComputerSupplier",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ComputerSupplier", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Unlike most lookups here, Status has no default, so every insert must set it.
            // Optional address-country columns in ClientBusinesses, Suppliers,
            // ClientInvoiceMasters, EmployeeExtensions and Projects point here. Suppliers and
            // Projects use Restrict and the others give no action; in MySQL both ways block
            // deleting a country that is still in use.
            migrationBuilder.CreateTable(
                name: "Countries",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Abbrev = table.Column<string>(type: "varchar(5)", maxLength: 5, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Countries", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // UsdExchange defaults to 1 and keeps 8 decimals; LastUpdate has no default and must
            // be supplied. CurrencyTypeId is required and cascades in ClientInvoiceMasters,
            // EmployeeExtensions, ProjectClientLegalDocuments, ProjectExpenses and
            // ProjectSupplierLegalDocuments. Deleting a currency therefore deletes every such row
            // that uses it.
            migrationBuilder.CreateTable(
                name: "CurrencyTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LastUpdate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    ShortDescription = table.Column<string>(type: "varchar(3)", maxLength: 3, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    UsdExchange = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false, defaultValue: 1m)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CurrencyTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Lookup for DeregisteredEmployees.DeregisterTypeId, which is required and cascades
            // from here.
            migrationBuilder.CreateTable(
                name: "DeregisterTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeregisterTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Lookup for the optional EmployeeExtensions.BenefitId. That key has no delete action,
            // so a benefit still in use cannot be deleted.
            migrationBuilder.CreateTable(
                name: "EmployeeBenefit",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeBenefit", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Lookup for the optional EmployeeExtensions.ContractTypeId, which also has no delete
            // action.
            migrationBuilder.CreateTable(
                name: "EmployeeContractType",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeContractType", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // AvailableIn defaults to 1 and Required to false. The seed inserts below rely on both
            // defaults: rows that leave out Required get false, and the last row, which also
            // leaves out AvailableIn, gets 1.
            migrationBuilder.CreateTable(
                name: "EmployeeDocumentTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    AvailableIn = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Required = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeDocumentTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Lookup for the optional EmployeeExtensions.EmployeeJobLevelId; that key has no
            // delete action.
            migrationBuilder.CreateTable(
                name: "EmployeeJobLevels",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeJobLevels", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // EmployeeExtensions.EmployeeJobTitleId is required and cascades from here. Deleting a
            // job title deletes the extension rows of the employees who hold it, along with their
            // computer supply log.
            migrationBuilder.CreateTable(
                name: "EmployeeJobTitles",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeJobTitles", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Lookup for the optional EmployeeExtensions.SavingFundId; that key has no delete
            // action.
            migrationBuilder.CreateTable(
                name: "EmployeeSavingFund",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeSavingFund", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Holds settings rather than lookups. It has no Status column and no defaults, so an
            // insert must give both rates. DefaultExchangeIVA keeps 4 decimals and ExchangeRateUSD
            // keeps 8. One row with Id 1 is seeded below.
            migrationBuilder.CreateTable(
                name: "GeneralConfigurations",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    DefaultExchangeIVA = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    ExchangeRateUSD = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_GeneralConfigurations", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // OnlyForPSPM defaults to false; of the seeded rows only Id 3 sets it.
            // Expenses.GlobalExpenseId is required and cascades from here.
            migrationBuilder.CreateTable(
                name: "GlobalExpenses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OnlyForPSPM = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_GlobalExpenses", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // RateName is a short label and RateValue is the rate as a fraction with 4 decimals.
            // The seeded "16%" row stores 0.1600, not 16.
            migrationBuilder.CreateTable(
                name: "IVARates",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    RateName = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RateValue = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IVARates", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ProjectClientLegalDocuments.DocumentLegalStatusId and
            // ProjectSupplierLegalDocuments.LegalDocumentStatusId are both required and cascade
            // from here.
            migrationBuilder.CreateTable(
                name: "LegalDocumentStatuses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LegalDocumentStatuses", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Required defaults to true here, the reverse of EmployeeDocumentTypes. The client and
            // supplier legal document tables both cascade from LegalDocumentTypeId.
            migrationBuilder.CreateTable(
                name: "LegalDocumentTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Required = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: true),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LegalDocumentTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Id is a varchar(50) with no value generation, so each insert must bring its own
            // unique string key. Payload is required varbinary(4000), so a row holds a payload of
            // at most 4000 bytes. EntityType and EntityId name the logged row without a foreign
            // key and are indexed together further down.
            migrationBuilder.CreateTable(
                name: "Logs",
                columns: table => new
                {
                    Id = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CreatedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    EntityId = table.Column<int>(type: "int", nullable: false),
                    EntityType = table.Column<short>(type: "smallint", nullable: false),
                    EventSummary = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EventType = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    Payload = table.Column<byte[]>(type: "varbinary(4000)", nullable: false)
                },
                constraints: table =>
                {
                    // A string primary key has no auto-increment counter, so an insert with a
                    // duplicate Id fails.
                    table.PrimaryKey("PK_Logs", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Month is tinyint unsigned (0 to 255) and Year is smallint (-32768 to 32767); their
            // explicit type strings set the column types. Hours is tinyint unsigned as well.
            // Percent defaults to 0.43, ReviewStep to 1 and Closed to false. ManHoursEmployees
            // rows cascade from a period.
            migrationBuilder.CreateTable(
                name: "ManHoursPeriods",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Closed = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false),
                    DueDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Hours = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    Month = table.Column<byte>(type: "tinyint unsigned", maxLength: 2, nullable: false),
                    Percent = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0.43m),
                    ReviewStep = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    Year = table.Column<short>(type: "smallint", maxLength: 4, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ManHoursPeriods", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The only table here with a bigint identity key. UserNotifications.NotificationId is
            // bigint to match and cascades from it.
            migrationBuilder.CreateTable(
                name: "Notifications",
                columns: table => new
                {
                    Id = table.Column<long>(type: "bigint", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Message = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Title = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Notifications", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Id has no value generation, unlike most lookups here, so each row's id comes from
            // the insert; the seed supplies ids 1 to 5. ProjectSupplierPayments.InvoiceStatusId is
            // required and cascades from here.
            migrationBuilder.CreateTable(
                name: "PaymentInvoiceStatuses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PaymentInvoiceStatuses", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Has no Status column. Employees.ProfileId is optional with no delete action, so a
            // profile set as any employee's main profile cannot be deleted. EmployeeExtraProfile
            // rows, by contrast, cascade away with the profile.
            migrationBuilder.CreateTable(
                name: "Profiles",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ShortName = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Profiles", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Projects.AssignmentId is required and cascades from here, so deleting an assignment
            // deletes its projects.
            migrationBuilder.CreateTable(
                name: "ProjectAssignments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectAssignments", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Projects.ProjectTypeId is required and cascades from here.
            migrationBuilder.CreateTable(
                name: "ProjectTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ShortDescription is a required varchar(50). Projects.RegionId is required and
            // cascades from here.
            migrationBuilder.CreateTable(
                name: "Regions",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ShortDescription = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Regions", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Key is a required varchar(50) code stored next to the description; the seed gives
            // "03". ClientInvoiceMasters.SatCfdiUsageId is required and cascades from here.
            migrationBuilder.CreateTable(
                name: "SatCfdiUsages",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Key = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SatCfdiUsages", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape as SatCfdiUsages. ClientInvoiceMasters.SatPaymentMethodId is required and
            // cascades from here.
            migrationBuilder.CreateTable(
                name: "SatPaymentMethods",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Key = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SatPaymentMethods", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape again. ClientInvoiceMasters.SatPaymentTypeId is required and cascades
            // from here.
            migrationBuilder.CreateTable(
                name: "SatPaymentTypes",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Key = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SatPaymentTypes", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Abbrev has no unique index, and the seed below repeats "CON" and "MI", so a lookup
            // by Abbrev alone can match two rows. Suppliers.SupplierCategoryId is required and
            // cascades from here.
            migrationBuilder.CreateTable(
                name: "SupplierCategories",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    Abbrev = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierCategories", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Id has no value generation, and this migration seeds no rows here. Because
            // ClientInvoiceMasters.TelnelorIssuerId is required, an issuer row with a chosen id
            // must be inserted before any invoice master can be.
            migrationBuilder.CreateTable(
                name: "TelnelorIssuer",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ShortName = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TelnelorIssuer", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ShortName is optional, and every seeded row leaves it null.
            // EmployeeExtensions.TelnelorUnitId and Projects.TelnelorUnitId are required and
            // cascade from here.
            migrationBuilder.CreateTable(
                name: "TelnelorUnits",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CommercialName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ShortName = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TelnelorUnits", x => x.Id);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The first table with foreign keys, so it comes after Clients and Countries. The
            // Address_ columns hold an address inline, and every part, including the country, is
            // nullable. EntityStatus defaults to 0, whereas the lookups' Status defaults to 1. RFC
            // is capped at 13 characters.
            migrationBuilder.CreateTable(
                name: "ClientBusinesses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientId = table.Column<int>(type: "int", nullable: false),
                    CommercialName = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EntityStatus = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0),
                    Notes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RFC = table.Column<string>(type: "varchar(13)", maxLength: 13, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_CountryId = table.Column<int>(type: "int", nullable: true),
                    Address_City = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_District = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Ext = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Int = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_State = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Street = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_ZipCode = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientBusinesses", x => x.Id);
                    // Cascade: deleting a client deletes these businesses, and their own
                    // dependents follow through further cascades.
                    table.ForeignKey(
                        name: "FK_ClientBusinesses_Clients_ClientId",
                        column: x => x.ClientId,
                        principalTable: "Clients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action is given, so MySQL rejects deleting a country still named
                    // by a business address. Setting Address_CountryId to null first frees the
                    // country.
                    table.ForeignKey(
                        name: "FK_ClientBusinesses_Countries_Address_CountryId",
                        column: x => x.Address_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Created after GlobalExpenses because GlobalExpenseId is required.
            // ProjectExpenses.ExpenseId cascades from here.
            migrationBuilder.CreateTable(
                name: "Expenses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    GlobalExpenseId = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Expenses", x => x.Id);
                    // Deleting a global group deletes its Expenses and, in turn, the
                    // ProjectExpenses that use them.
                    table.ForeignKey(
                        name: "FK_Expenses_GlobalExpenses_GlobalExpenseId",
                        column: x => x.GlobalExpenseId,
                        principalTable: "GlobalExpenses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Created before every table that names an employee. Status defaults to 0, while the
            // seeded system employee sets 2; HasUserAccount defaults to false. ProfileId is
            // optional, so an employee can exist before a profile is chosen.
            migrationBuilder.CreateTable(
                name: "Employees",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ProfileId = table.Column<int>(type: "int", nullable: true),
                    FatherLastName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    HasUserAccount = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false),
                    MotherLastName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Name = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ShortName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0),
                    TelnelorCellPhone = table.Column<string>(type: "varchar(15)", maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TelnelorContactComments = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TelnelorEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Employees", x => x.Id);
                    // No delete action: a profile cannot be deleted while an employee's ProfileId
                    // points at it.
                    table.ForeignKey(
                        name: "FK_Employees_Profiles_ProfileId",
                        column: x => x.ProfileId,
                        principalTable: "Profiles",
                        principalColumn: "Id");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Documents defaults to 1, Repse to 2 and Status to 1. RegisteredInAccounting and
            // TaxpayerType have no default and must be supplied. RegisterYear is an optional
            // smallint. Address_ZipCode here is fixed-length char(10), whereas the business and
            // employee address zip codes are varchar(10).
            migrationBuilder.CreateTable(
                name: "Suppliers",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierCategoryId = table.Column<int>(type: "int", nullable: false),
                    AccountingId = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Bank1 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Bank2 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    BusinessName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    BusinessType = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ConstitutiveWriting = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CurrencyType1 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CurrencyType2 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Documents = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    IncompleteDocumentsNotes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InterbankAccount1 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InterbankAccount2 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InternalId = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Name = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RFC = table.Column<string>(type: "varchar(13)", maxLength: 13, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Reference1 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Reference2 = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisterYear = table.Column<short>(type: "smallint", maxLength: 4, nullable: true),
                    RegisteredInAccounting = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Repse = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false, defaultValue: (byte)2),
                    SocialSecurity = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    States = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    TaxpayerType = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    Address_CountryId = table.Column<int>(type: "int", nullable: true),
                    Address_City = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_District = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Ext = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Int = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_State = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Street = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_ZipCode = table.Column<string>(type: "char(10)", fixedLength: true, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ContactCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ContactComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ContactEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ContactName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LegalRepresentativeCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LegalRepresentativeComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LegalRepresentativeEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    LegalRepresentativeName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Suppliers", x => x.Id);
                    // Restrict: a country named in a supplier's address cannot be deleted.
                    table.ForeignKey(
                        name: "FK_Suppliers_Countries_Address_CountryId",
                        column: x => x.Address_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade: deleting a category deletes its suppliers, and with them their
                    // evaluations, project links and FinancialReportSection2Details lines.
                    table.ForeignKey(
                        name: "FK_Suppliers_SupplierCategories_SupplierCategoryId",
                        column: x => x.SupplierCategoryId,
                        principalTable: "SupplierCategories",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Issue log for a business: a required text Description, a required RegisteredBy name,
            // and Solved defaulting to false. ClientDocumentIssues, ClientInvoiceIssues,
            // ProjectIssues and ManHoursIssues all share this shape.
            migrationBuilder.CreateTable(
                name: "ClientBusinessIssues",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientBusinessId = table.Column<int>(type: "int", nullable: false),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Solved = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientBusinessIssues", x => x.Id);
                    // Issues go with their business when it is deleted.
                    table.ForeignKey(
                        name: "FK_ClientBusinessIssues_ClientBusinesses_ClientBusinessId",
                        column: x => x.ClientBusinessId,
                        principalTable: "ClientBusinesses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Both required keys cascade, so deleting either the business or the document type
            // deletes the document. Status defaults to 0. FileName is capped at 100 characters and
            // FilePath at 150.
            migrationBuilder.CreateTable(
                name: "ClientDocuments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientBusinessId = table.Column<int>(type: "int", nullable: false),
                    DocumentTypeId = table.Column<int>(type: "int", nullable: false),
                    Description = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FileName = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FilePath = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientDocuments", x => x.Id);
                    // Deleting the business deletes its documents, and then their
                    // ClientDocumentIssues.
                    table.ForeignKey(
                        name: "FK_ClientDocuments_ClientBusinesses_ClientBusinessId",
                        column: x => x.ClientBusinessId,
                        principalTable: "ClientBusinesses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a document type deletes every document of that type.
                    table.ForeignKey(
                        name: "FK_ClientDocuments_ClientDocumentTypes_DocumentTypeId",
                        column: x => x.DocumentTypeId,
                        principalTable: "ClientDocumentTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Needs ClientBusinesses, CurrencyTypes, Employees, SatCfdiUsages, SatPaymentMethods,
            // SatPaymentTypes and TelnelorIssuer to exist for its required keys, and Countries for
            // the optional legal address. Status is an int defaulting to 0. The exchange rates
            // keep 8 decimals, and IvaRate, OtherTaxesRate and FinancialReportSection3MarkupValue
            // keep 4; none of them has a default.
            migrationBuilder.CreateTable(
                name: "ClientInvoiceMasters",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientBusinessId = table.Column<int>(type: "int", nullable: false),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    RequestedByEmployeeId = table.Column<int>(type: "int", nullable: false),
                    SatCfdiUsageId = table.Column<int>(type: "int", nullable: false),
                    SatPaymentMethodId = table.Column<int>(type: "int", nullable: false),
                    SatPaymentTypeId = table.Column<int>(type: "int", nullable: false),
                    TelnelorIssuerId = table.Column<int>(type: "int", nullable: false),
                    ClientName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientRfc = table.Column<string>(type: "varchar(13)", maxLength: 13, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ExchangeRateMxn = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    ExchangeRateUsd = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    FinancialReportSection3MarkupDescription = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FinancialReportSection3MarkupValue = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    InvoiceNumber = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InvoicePdf = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InvoiceXml = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IssuedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    IvaRate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    OtherTaxesRate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    PaymentComplementPdf = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PaymentComplementXml = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    Period = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RequestedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    SentToClientDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    Status = table.Column<int>(type: "int", nullable: false, defaultValue: 0),
                    ClientLegalAddress_CountryId = table.Column<int>(type: "int", nullable: true),
                    ClientLegalAddress_City = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientLegalAddress_District = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientLegalAddress_Ext = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientLegalAddress_Int = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientLegalAddress_State = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientLegalAddress_Street = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientLegalAddress_ZipCode = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientInvoiceMasters", x => x.Id);
                    // Deleting the business deletes its invoice masters. A ProjectClientPayments
                    // row that still points at one of them blocks that delete, because its key has
                    // no delete action.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_ClientBusinesses_ClientBusinessId",
                        column: x => x.ClientBusinessId,
                        principalTable: "ClientBusinesses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The only optional key on this table. It has no delete action, so a country
                    // used in a legal address cannot be deleted.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_Countries_ClientLegalAddress_CountryId",
                        column: x => x.ClientLegalAddress_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                    // Cascade: deleting a currency deletes the invoice masters issued in it.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting the requesting employee deletes the invoice masters they
                    // requested, together with those masters' details, issues, cancellations and
                    // report lines.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_Employees_RequestedByEmployeeId",
                        column: x => x.RequestedByEmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from the usage lookup.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_SatCfdiUsages_SatCfdiUsageId",
                        column: x => x.SatCfdiUsageId,
                        principalTable: "SatCfdiUsages",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from the payment-method lookup.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_SatPaymentMethods_SatPaymentMethodId",
                        column: x => x.SatPaymentMethodId,
                        principalTable: "SatPaymentMethods",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from the payment-type lookup.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_SatPaymentTypes_SatPaymentTypeId",
                        column: x => x.SatPaymentTypeId,
                        principalTable: "SatPaymentTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from TelnelorIssuer, which this migration leaves empty.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceMasters_TelnelorIssuer_TelnelorIssuerId",
                        column: x => x.TelnelorIssuerId,
                        principalTable: "TelnelorIssuer",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // EmployeeId is the whole key and also a cascading foreign key to Employees.
            // DeregisterDate and PaymentDate are required. The returned-item, benefits and
            // Rehirable columns are nullable bools, so each can be true, false or null.
            migrationBuilder.CreateTable(
                name: "DeregisteredEmployees",
                columns: table => new
                {
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    DeregisterTypeId = table.Column<int>(type: "int", nullable: false),
                    CelReturned = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ComputerReturned = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    DeregisterDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    DeregisteredFromBenefits = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    PaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    PersonalProtectionKitReturned = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    Rehirable = table.Column<bool>(type: "tinyint(1)", nullable: true)
                },
                constraints: table =>
                {
                    // The key is EmployeeId alone, so a second deregistration for the same
                    // employee fails.
                    table.PrimaryKey("PK_DeregisteredEmployees", x => x.EmployeeId);
                    // Deleting a deregistration type deletes every record that uses it.
                    table.ForeignKey(
                        name: "FK_DeregisteredEmployees_DeregisterTypes_DeregisterTypeId",
                        column: x => x.DeregisterTypeId,
                        principalTable: "DeregisterTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The record goes when its employee does.
                    table.ForeignKey(
                        name: "FK_DeregisteredEmployees_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Both required keys cascade. FileName is capped at 100 characters and FilePath at
            // 150, as in ClientDocuments.
            migrationBuilder.CreateTable(
                name: "EmployeeDocuments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    DocumentTypeId = table.Column<int>(type: "int", nullable: false),
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FileName = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FilePath = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeDocuments", x => x.Id);
                    // Deleting a document type deletes the employee documents of that type.
                    table.ForeignKey(
                        name: "FK_EmployeeDocuments_EmployeeDocumentTypes_DocumentTypeId",
                        column: x => x.DocumentTypeId,
                        principalTable: "EmployeeDocumentTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Documents go with their employee.
                    table.ForeignKey(
                        name: "FK_EmployeeDocuments_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Join table that gives an employee extra profiles beyond Employees.ProfileId.
            migrationBuilder.CreateTable(
                name: "EmployeeExtraProfile",
                columns: table => new
                {
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    ProfileId = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key (EmployeeId, ProfileId) makes adding the same profile
                    // twice to one employee fail. Because EmployeeId leads the key, only ProfileId
                    // gets a separate index below.
                    table.PrimaryKey("PK_EmployeeExtraProfile", x => new { x.EmployeeId, x.ProfileId });
                    // The link goes with its employee.
                    table.ForeignKey(
                        name: "FK_EmployeeExtraProfile_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The link also goes with its profile.
                    table.ForeignKey(
                        name: "FK_EmployeeExtraProfile_Profiles_ProfileId",
                        column: x => x.ProfileId,
                        principalTable: "Profiles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // EmployeeAdminId and LeaderId both default to 1, the system employee seeded below, so
            // an insert that omits them needs that employee to exist. Description is required and
            // holds up to 150 characters.
            migrationBuilder.CreateTable(
                name: "TelnelorBusinessUnits",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    EmployeeAdminId = table.Column<int>(type: "int", nullable: false, defaultValue: 1),
                    LeaderId = table.Column<int>(type: "int", nullable: false, defaultValue: 1),
                    Description = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TelnelorBusinessUnits", x => x.Id);
                    // Cascade: deleting the employee set as a unit's admin deletes the unit. With
                    // it go the EmployeeExtensions, ManHoursEmployees and Projects rows of that
                    // unit.
                    table.ForeignKey(
                        name: "FK_TelnelorBusinessUnits_Employees_EmployeeAdminId",
                        column: x => x.EmployeeAdminId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // The same cascade applies to the employee set as leader.
                    table.ForeignKey(
                        name: "FK_TelnelorBusinessUnits_Employees_LeaderId",
                        column: x => x.LeaderId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // EmployeeId is required, cascades from Employees and gets a unique index below.
            // Status defaults to 0. Username and Password are each varchar(50).
            migrationBuilder.CreateTable(
                name: "Users",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    Password = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0),
                    Username = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Users", x => x.Id);
                    // Deleting the employee deletes their user and, through UserNotifications,
                    // their notification states.
                    table.ForeignKey(
                        name: "FK_Users_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Every score column is tinyint unsigned, so the database accepts 0 to 255; maxLength
            // 1 does not narrow that range. EvaluationDate, Location and ProjectName are required,
            // and ProjectClosedDate is optional.
            migrationBuilder.CreateTable(
                name: "SupplierEvaluations",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    SupplierId = table.Column<int>(type: "int", nullable: false),
                    Availability = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    DeliverTime = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    EvaluationDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    FinancialEvaluation = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    Flexibility = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    Location = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PolicyCompliance = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    Price = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false),
                    ProjectClosedDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    ProjectName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Quality = table.Column<byte>(type: "tinyint unsigned", maxLength: 1, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SupplierEvaluations", x => x.Id);
                    // Evaluations go with their supplier.
                    table.ForeignKey(
                        name: "FK_SupplierEvaluations_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Issue log for a client document, shaped like ClientBusinessIssues.
            migrationBuilder.CreateTable(
                name: "ClientDocumentIssues",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientDocumentId = table.Column<int>(type: "int", nullable: false),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Solved = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientDocumentIssues", x => x.Id);
                    // Issues go with their document.
                    table.ForeignKey(
                        name: "FK_ClientDocumentIssues_ClientDocuments_ClientDocumentId",
                        column: x => x.ClientDocumentId,
                        principalTable: "ClientDocuments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Created after ClientInvoiceMasters because both its keys point there.
            // ClientInvoiceId is the whole primary key, so an invoice has at most one cancellation
            // row. CanceledDate is datetime(6) and keeps microseconds, whereas the other dates in
            // this migration are datetime(0). SupportEmailFile is an optional varchar(180).
            migrationBuilder.CreateTable(
                name: "ClientInvoiceCancellations",
                columns: table => new
                {
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: false),
                    ClientReInvoiceId = table.Column<int>(type: "int", nullable: true),
                    CanceledDate = table.Column<DateTime>(type: "datetime(6)", nullable: false),
        RequireCorrectByLeader = table.Column<bool>(type: "tinyint(1)", nullable: false),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SupportEmailFile = table.Column<string>(type: "varchar(180)", maxLength: 180, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientInvoiceCancellations", x => x.ClientInvoiceId);
                    // Deleting the cancelled invoice deletes this row.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceCancellations_ClientInvoiceMasters_ClientInvoic~",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // SetNull: deleting the replacement invoice keeps this row and clears
                    // ClientReInvoiceId. That action needs the column to be nullable, which it is.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceCancellations_ClientInvoiceMasters_ClientReInvo~",
                        column: x => x.ClientReInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Amount is decimal(18,4), so it holds up to 14 digits before the point and 4 after,
            // as in 12345.6789. Description is required text.
            migrationBuilder.CreateTable(
                name: "ClientInvoiceDetails",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    InvoiceMasterId = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientInvoiceDetails", x => x.Id);
                    // Lines go with their invoice master.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceDetails_ClientInvoiceMasters_InvoiceMasterId",
                        column: x => x.InvoiceMasterId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Issue log for a client invoice, shaped like ClientBusinessIssues.
            migrationBuilder.CreateTable(
                name: "ClientInvoiceIssues",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: false),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Solved = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientInvoiceIssues", x => x.Id);
                    // Issues go with their invoice master.
                    table.ForeignKey(
                        name: "FK_ClientInvoiceIssues_ClientInvoiceMasters_ClientInvoiceId",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Links an invoice master to suppliers. Invoice, InvoiceDate and Description are
            // optional; Amount is required and keeps 4 decimals.
            migrationBuilder.CreateTable(
                name: "FinancialReportSection2Details",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    InvoiceMasterId = table.Column<int>(type: "int", nullable: false),
                    SupplierId = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Invoice = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InvoiceDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FinancialReportSection2Details", x => x.Id);
                    // Lines go with their invoice master.
                    table.ForeignKey(
                        name: "FK_FinancialReportSection2Details_ClientInvoiceMasters_InvoiceM~",
                        column: x => x.InvoiceMasterId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Lines go with their supplier.
                    table.ForeignKey(
                        name: "FK_FinancialReportSection2Details_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Extends Employees one to one: EmployeeId is the key and cascades from Employees.
            // Required keys (business unit, currency, job title, unit) cascade. Optional keys
            // (benefit, computer supplier, contract type, job level, saving fund, address country)
            // have no delete action. DateOfBirth, EntryDate, IdRH and both salary columns are
            // required with no default. The three Responsive columns default to 0.
            migrationBuilder.CreateTable(
                name: "EmployeeExtensions",
                columns: table => new
                {
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    BenefitId = table.Column<int>(type: "int", nullable: true),
                    BusinessUnitId = table.Column<int>(type: "int", nullable: false),
                    ComputerSupplierId = table.Column<int>(type: "int", nullable: true),
                    ContractTypeId = table.Column<int>(type: "int", nullable: true),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    EmployeeJobLevelId = table.Column<int>(type: "int", nullable: true),
                    EmployeeJobTitleId = table.Column<int>(type: "int", nullable: false),
                    SavingFundId = table.Column<int>(type: "int", nullable: true),
                    TelnelorUnitId = table.Column<int>(type: "int", nullable: false),
                    Ailments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Allergies = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CURP = table.Column<string>(type: "varchar(18)", maxLength: 18, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ContractDue = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    DateOfBirth = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    EntryDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    FirstEmergencyContactName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FirstEmergencyContactPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FirstEmergencyContactRelationship = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FuelCard = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IMEICel = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IdRH = table.Column<int>(type: "int", nullable: false),
                    InterbankAccount = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    MaritalStatus = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    Nationality = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PayrollMoveDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: true),
                    PlaceOfBirth = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RFC = table.Column<string>(type: "varchar(13)", maxLength: 13, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Relocation = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ResponsiveCel = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0),
                    ResponsiveComputer = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0),
                    ResponsiveProtectionKit = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0),
                    RiskImss = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RiskSyndicate = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SalaryNorvatec = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    SalaryTelnelor = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    SecondEmergencyContactName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SecondEmergencyContactPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SecondEmergencyContactRelationship = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Sex = table.Column<string>(type: "varchar(1)", maxLength: 1, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    SocialSecurityNumber = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Studies = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    TemporalEmail = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ThirdEmergencyContactName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ThirdEmergencyContactPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ThirdEmergencyContactRelationship = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PersonalCellPhone = table.Column<string>(type: "varchar(15)", maxLength: 15, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PersonalContactComments = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PersonalEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_CountryId = table.Column<int>(type: "int", nullable: true),
                    Address_City = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_District = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Ext = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Int = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_State = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_Street = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Address_ZipCode = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // Sharing the employee's id as its key allows one extension per employee.
                    // EmployeeComputerSupplyLog points at this column.
                    table.PrimaryKey("PK_EmployeeExtensions", x => x.EmployeeId);
                    // Optional with no delete action, so a computer supplier in use cannot be
                    // deleted.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_ComputerSupplier_ComputerSupplierId",
                        column: x => x.ComputerSupplierId,
                        principalTable: "ComputerSupplier",
                        principalColumn: "Id");
                    // Optional address country with no delete action.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_Countries_Address_CountryId",
                        column: x => x.Address_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id");
                    // Required and cascading: deleting a currency deletes the extensions that use
                    // it.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Optional with no delete action, so a benefit in use cannot be deleted.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_EmployeeBenefit_BenefitId",
                        column: x => x.BenefitId,
                        principalTable: "EmployeeBenefit",
                        principalColumn: "Id");
                    // Optional with no delete action.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_EmployeeContractType_ContractTypeId",
                        column: x => x.ContractTypeId,
                        principalTable: "EmployeeContractType",
                        principalColumn: "Id");
                    // Optional with no delete action.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_EmployeeJobLevels_EmployeeJobLevelId",
                        column: x => x.EmployeeJobLevelId,
                        principalTable: "EmployeeJobLevels",
                        principalColumn: "Id");
                    // Required and cascading from the job title.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_EmployeeJobTitles_EmployeeJobTitleId",
                        column: x => x.EmployeeJobTitleId,
                        principalTable: "EmployeeJobTitles",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Optional with no delete action.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_EmployeeSavingFund_SavingFundId",
                        column: x => x.SavingFundId,
                        principalTable: "EmployeeSavingFund",
                        principalColumn: "Id");
                    // The extension goes with its employee.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Required and cascading: deleting a business unit deletes the extensions
                    // assigned to it.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_TelnelorBusinessUnits_BusinessUnitId",
                        column: x => x.BusinessUnitId,
                        principalTable: "TelnelorBusinessUnits",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Required and cascading from TelnelorUnits.
                    table.ForeignKey(
                        name: "FK_EmployeeExtensions_TelnelorUnits_TelnelorUnitId",
                        column: x => x.TelnelorUnitId,
                        principalTable: "TelnelorUnits",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Keyed by its own identity Id, with no unique pair of period and employee. The unit
            // name, job title, status and scheme are stored as text beside the keys. CurrencyType
            // is a varchar(5) defaulting to "MXN", not a key to CurrencyTypes; ExchangeUsd keeps 8
            // decimals. One salary column defaults to 0 and the other has no default.
            // CanRegisterHH defaults to false.
            migrationBuilder.CreateTable(
                name: "ManHoursEmployees",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    EmployeeBusinessUnitId = table.Column<int>(type: "int", nullable: false),
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    ManHoursPeriodId = table.Column<int>(type: "int", nullable: false),
                    CanRegisterHH = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false),
                    CurrencyType = table.Column<string>(type: "varchar(5)", maxLength: 5, nullable: false, defaultValue: "MXN")
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EmployeeBusinessUnitName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EmployeeJobTitle = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EmployeeStatus = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ExchangeUsd = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    RhId = table.Column<int>(type: "int", nullable: false),
                    SalaryNorvatec = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0m),
                    SalaryTelnelor = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Scheme = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ManHoursEmployees", x => x.Id);
                    // Cascade: deleting the employee deletes their man-hours rows and, through
                    // ManHoursDetails, their hour entries and issues.
                    table.ForeignKey(
                        name: "FK_ManHoursEmployees_Employees_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting a period deletes all its employee rows, along with their
                    // details and issues.
                    table.ForeignKey(
                        name: "FK_ManHoursEmployees_ManHoursPeriods_ManHoursPeriodId",
                        column: x => x.ManHoursPeriodId,
                        principalTable: "ManHoursPeriods",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from the business unit.
                    table.ForeignKey(
                        name: "FK_ManHoursEmployees_TelnelorBusinessUnits_EmployeeBusinessUnit~",
                        column: x => x.EmployeeBusinessUnitId,
                        principalTable: "TelnelorBusinessUnits",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Needs seven principal tables first for its nine required keys: Clients, Employees in
            // three roles, ProjectAssignments, ProjectTypes, Regions, TelnelorBusinessUnits and
            // TelnelorUnits. Countries serves the optional location. The three work-modality
            // columns default to 1 and Referral to false. The CClient, CConfidentialInfo,
            // CInvoiceDelivery, CLegal and CPayments column groups each hold an optional name,
            // email, cell phone and comments.
            migrationBuilder.CreateTable(
                name: "Projects",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    AssignmentId = table.Column<int>(type: "int", nullable: false),
                    ClientId = table.Column<int>(type: "int", nullable: false),
                    DirectorId = table.Column<int>(type: "int", nullable: false),
                    PMLeaderId = table.Column<int>(type: "int", nullable: false),
                    ProjectTypeId = table.Column<int>(type: "int", nullable: false),
                    RegionId = table.Column<int>(type: "int", nullable: false),
                    SubdirectorId = table.Column<int>(type: "int", nullable: false),
                    TelnelorBusinessUnitId = table.Column<int>(type: "int", nullable: false),
                    TelnelorUnitId = table.Column<int>(type: "int", nullable: false),
                    AccountingId = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Broker = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientAcceptanceBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ClientPaymentTerms = table.Column<short>(type: "smallint", nullable: false),
                    DirectorWorkModality = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    EntityStatus = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    EstimatedEndDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    HardCosts = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Notes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PmLeaderWorkModality = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    ProjectName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ProjectProcurementType = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    Referral = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false),
                    SoftCosts = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    SquareMeters = table.Column<int>(type: "int", nullable: false),
                    StartDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    SubDirectorWorkModality = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1),
                    CClientCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CClientComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CClientEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CClientName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CConfidentialInfoCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CConfidentialInfoComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CConfidentialInfoEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CConfidentialInfoName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CInvoiceDeliveryCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CInvoiceDeliveryComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CInvoiceDeliveryEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CInvoiceDeliveryName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CLegalCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CLegalComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CLegalEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CLegalName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_CountryId = table.Column<int>(type: "int", nullable: true),
                    Location_City = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_District = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_Ext = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_Int = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_State = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_Street = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Location_ZipCode = table.Column<string>(type: "char(10)", fixedLength: true, maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CPaymentsCellPhone = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CPaymentsComments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CPaymentsEmail = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CPaymentsName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Projects", x => x.Id);
                    // Cascade: deleting the client deletes its projects.
                    table.ForeignKey(
                        name: "FK_Projects_Clients_ClientId",
                        column: x => x.ClientId,
                        principalTable: "Clients",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Restrict: a country used as a project location cannot be deleted.
                    table.ForeignKey(
                        name: "FK_Projects_Countries_Location_CountryId",
                        column: x => x.Location_CountryId,
                        principalTable: "Countries",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict: an employee who is a project's director cannot be deleted while
                    // that project still points at them.
                    table.ForeignKey(
                        name: "FK_Projects_Employees_DirectorId",
                        column: x => x.DirectorId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict applies in the same way to the PM leader.
                    table.ForeignKey(
                        name: "FK_Projects_Employees_PMLeaderId",
                        column: x => x.PMLeaderId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Restrict applies in the same way to the subdirector.
                    table.ForeignKey(
                        name: "FK_Projects_Employees_SubdirectorId",
                        column: x => x.SubdirectorId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Restrict);
                    // Cascade from ProjectAssignments.
                    table.ForeignKey(
                        name: "FK_Projects_ProjectAssignments_AssignmentId",
                        column: x => x.AssignmentId,
                        principalTable: "ProjectAssignments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from ProjectTypes.
                    table.ForeignKey(
                        name: "FK_Projects_ProjectTypes_ProjectTypeId",
                        column: x => x.ProjectTypeId,
                        principalTable: "ProjectTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from Regions.
                    table.ForeignKey(
                        name: "FK_Projects_Regions_RegionId",
                        column: x => x.RegionId,
                        principalTable: "Regions",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from TelnelorBusinessUnits.
                    table.ForeignKey(
                        name: "FK_Projects_TelnelorBusinessUnits_TelnelorBusinessUnitId",
                        column: x => x.TelnelorBusinessUnitId,
                        principalTable: "TelnelorBusinessUnits",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from TelnelorUnits.
                    table.ForeignKey(
                        name: "FK_Projects_TelnelorUnits_TelnelorUnitId",
                        column: x => x.TelnelorUnitId,
                        principalTable: "TelnelorUnits",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Holds each user's state for a notification. DateTimeRead is required with no
            // default, so even a row that is still unread (Read defaults to false) must be given a
            // date.
            migrationBuilder.CreateTable(
                name: "UserNotifications",
                columns: table => new
                {
                    UserId = table.Column<int>(type: "int", nullable: false),
                    NotificationId = table.Column<long>(type: "bigint", nullable: false),
                    DateTimeRead = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Read = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    // Composite key: a user has at most one row per notification. UserId leads the
                    // key, so only NotificationId gets its own index below.
                    table.PrimaryKey("PK_UserNotifications", x => new { x.UserId, x.NotificationId });
                    // Deleting a notification deletes every user's row for it.
                    table.ForeignKey(
                        name: "FK_UserNotifications_Notifications_NotificationId",
                        column: x => x.NotificationId,
                        principalTable: "Notifications",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a user deletes their rows.
                    table.ForeignKey(
                        name: "FK_UserNotifications_Users_UserId",
                        column: x => x.UserId,
                        principalTable: "Users",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // EmployeeId here points at EmployeeExtensions.EmployeeId, not Employees.Id. The table
            // must therefore come after EmployeeExtensions, and an employee needs an extension row
            // before a log entry can be added.
            migrationBuilder.CreateTable(
                name: "EmployeeComputerSupplyLog",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ComputerSupply = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    EmployeeId = table.Column<int>(type: "int", nullable: false),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmployeeComputerSupplyLog", x => x.Id);
                    // Cascade: the log goes with the extension, and so with the employee.
                    table.ForeignKey(
                        name: "FK_EmployeeComputerSupplyLog_EmployeeExtensions_EmployeeId",
                        column: x => x.EmployeeId,
                        principalTable: "EmployeeExtensions",
                        principalColumn: "EmployeeId",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // BusinessUnitId is a plain required int with no foreign key, stored next to
            // BusinessUnitName as text. Deleting a business unit leaves these lines untouched.
            migrationBuilder.CreateTable(
                name: "FinancialReportSection1Details",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    InvoiceMasterId = table.Column<int>(type: "int", nullable: false),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    Amount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    BusinessUnitId = table.Column<int>(type: "int", nullable: false),
                    BusinessUnitName = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_FinancialReportSection1Details", x => x.Id);
                    // Lines go with their invoice master.
                    table.ForeignKey(
                        name: "FK_FinancialReportSection1Details_ClientInvoiceMasters_InvoiceM~",
                        column: x => x.InvoiceMasterId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Lines go with their project.
                    table.ForeignKey(
                        name: "FK_FinancialReportSection1Details_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Hours is tinyint unsigned, so one row holds 0 to 255. Director, PmLeader,
            // SubDirector and ProjectStatus are stored as text, not keys, so they stay as written
            // when the project's own fields change. RegisteredDate and Status are required with no
            // default.
            migrationBuilder.CreateTable(
                name: "ManHoursDetails",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ManHoursEmployeeId = table.Column<int>(type: "int", nullable: false),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Director = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Hours = table.Column<byte>(type: "tinyint unsigned", maxLength: 3, nullable: false),
                    PmLeader = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    ProjectStatus = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisteredDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    SubDirector = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ManHoursDetails", x => x.Id);
                    // Cascade: deleting the man-hours employee row deletes its details and their
                    // ManHoursIssues.
                    table.ForeignKey(
                        name: "FK_ManHoursDetails_ManHoursEmployees_ManHoursEmployeeId",
                        column: x => x.ManHoursEmployeeId,
                        principalTable: "ManHoursEmployees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from Projects.
                    table.ForeignKey(
                        name: "FK_ManHoursDetails_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ClientBusinessId is optional with no delete action; the other four keys are required
            // and cascade. The exchange rates keep 8 decimals, and DocumentAmount and IVARate keep
            // 4. Status defaults to 0.
            migrationBuilder.CreateTable(
                name: "ProjectClientLegalDocuments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientBusinessId = table.Column<int>(type: "int", nullable: true),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    DocumentLegalStatusId = table.Column<int>(type: "int", nullable: false),
                    LegalDocumentTypeId = table.Column<int>(type: "int", nullable: false),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    DocumentAmount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    ExchangeRateMXN = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    ExchangeRateUSD = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    Folio = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IVARate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Notes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisterDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectClientLegalDocuments", x => x.Id);
                    // Optional with no delete action, so a business named here cannot be deleted
                    // while this row exists.
                    table.ForeignKey(
                        name: "FK_ProjectClientLegalDocuments_ClientBusinesses_ClientBusinessId",
                        column: x => x.ClientBusinessId,
                        principalTable: "ClientBusinesses",
                        principalColumn: "Id");
                    // Cascade from CurrencyTypes.
                    table.ForeignKey(
                        name: "FK_ProjectClientLegalDocuments_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from LegalDocumentStatuses.
                    table.ForeignKey(
                        name: "FK_ProjectClientLegalDocuments_LegalDocumentStatuses_DocumentLe~",
                        column: x => x.DocumentLegalStatusId,
                        principalTable: "LegalDocumentStatuses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from LegalDocumentTypes.
                    table.ForeignKey(
                        name: "FK_ProjectClientLegalDocuments_LegalDocumentTypes_LegalDocument~",
                        column: x => x.LegalDocumentTypeId,
                        principalTable: "LegalDocumentTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting the project deletes its client legal documents, and with
                    // them their files and payments.
                    table.ForeignKey(
                        name: "FK_ProjectClientLegalDocuments_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // All three keys are required and cascade. ClientCost, EstimatedSupplierPayment and
            // RealSupplierPayment default to 0. The exchange rates, ExpenseType and RegisterDate
            // have no default.
            migrationBuilder.CreateTable(
                name: "ProjectExpenses",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    ExpenseId = table.Column<int>(type: "int", nullable: false),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    ClientCost = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0m),
                    EstimatedSupplierPayment = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0m),
                    ExchangeRateMXN = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    ExchangeRateUSD = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    ExpenseType = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    Notes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RealSupplierPayment = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false, defaultValue: 0m),
                    RegisterDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectExpenses", x => x.Id);
                    // Cascade from CurrencyTypes.
                    table.ForeignKey(
                        name: "FK_ProjectExpenses_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from Expenses.
                    table.ForeignKey(
                        name: "FK_ProjectExpenses_Expenses_ExpenseId",
                        column: x => x.ExpenseId,
                        principalTable: "Expenses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from Projects.
                    table.ForeignKey(
                        name: "FK_ProjectExpenses_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Issue log for a project, shaped like ClientBusinessIssues.
            migrationBuilder.CreateTable(
                name: "ProjectIssues",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Solved = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectIssues", x => x.Id);
                    // Issues go with their project.
                    table.ForeignKey(
                        name: "FK_ProjectIssues_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Join of projects and the employees who support them. ProjectWorkModality defaults to
            // 1, like the work-modality columns on Projects.
            migrationBuilder.CreateTable(
                name: "ProjectPMSupports",
                columns: table => new
                {
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    PMSupportId = table.Column<int>(type: "int", nullable: false),
                    ProjectWorkModality = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)1)
                },
                constraints: table =>
                {
                    // Composite key (ProjectId, PMSupportId): an employee supports a given project
                    // at most once. ProjectId leads the key, so only PMSupportId gets its own
                    // index below.
                    table.PrimaryKey("PK_ProjectPMSupports", x => new { x.ProjectId, x.PMSupportId });
                    // Cascade: deleting the employee removes their support assignments.
                    table.ForeignKey(
                        name: "FK_ProjectPMSupports_Employees_PMSupportId",
                        column: x => x.PMSupportId,
                        principalTable: "Employees",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting the project removes its support assignments.
                    table.ForeignKey(
                        name: "FK_ProjectPMSupports_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Keyed by its own identity Id, with no unique pair of project and supplier, so one
            // supplier can be linked to one project more than once. PaymentDays is a required
            // smallint, and Service is optional.
            migrationBuilder.CreateTable(
                name: "ProjectSuppliers",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ProjectId = table.Column<int>(type: "int", nullable: false),
                    SupplierId = table.Column<int>(type: "int", nullable: false),
                    PaymentDays = table.Column<short>(type: "smallint", nullable: false),
                    Service = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectSuppliers", x => x.Id);
                    // Cascade from Projects.
                    table.ForeignKey(
                        name: "FK_ProjectSuppliers_Projects_ProjectId",
                        column: x => x.ProjectId,
                        principalTable: "Projects",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from Suppliers.
                    table.ForeignKey(
                        name: "FK_ProjectSuppliers_Suppliers_SupplierId",
                        column: x => x.SupplierId,
                        principalTable: "Suppliers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Issue log whose ManHoursId points at ManHoursDetails.Id, shaped like
            // ClientBusinessIssues.
            migrationBuilder.CreateTable(
                name: "ManHoursIssues",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ManHoursId = table.Column<int>(type: "int", nullable: false),
                    DateTime = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Description = table.Column<string>(type: "text", nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    RegisteredBy = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Solved = table.Column<bool>(type: "tinyint(1)", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ManHoursIssues", x => x.Id);
                    // Issues go with their man-hours detail.
                    table.ForeignKey(
                        name: "FK_ManHoursIssues_ManHoursDetails_ManHoursId",
                        column: x => x.ManHoursId,
                        principalTable: "ManHoursDetails",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Files for a client legal document. FileName is optional and holds up to 192
            // characters.
            migrationBuilder.CreateTable(
                name: "ClientLegalDocumentFiles",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientLegalDocumentId = table.Column<int>(type: "int", nullable: false),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    FileName = table.Column<string>(type: "varchar(192)", maxLength: 192, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ClientLegalDocumentFiles", x => x.Id);
                    // Files go with their legal document.
                    table.ForeignKey(
                        name: "FK_ClientLegalDocumentFiles_ProjectClientLegalDocuments_ClientL~",
                        column: x => x.ClientLegalDocumentId,
                        principalTable: "ProjectClientLegalDocuments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ClientInvoiceId is optional with no delete action, while LegalDocumentId is required
            // and cascades. Month is a required varchar(50) and Year a smallint. Status and
            // SubTotal have no default.
            migrationBuilder.CreateTable(
                name: "ProjectClientPayments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    ClientInvoiceId = table.Column<int>(type: "int", nullable: true),
                    LegalDocumentId = table.Column<int>(type: "int", nullable: false),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Concept = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Month = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Period = table.Column<string>(type: "varchar(6)", maxLength: 6, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    SubTotal = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Year = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectClientPayments", x => x.Id);
                    // No delete action: an invoice master still referenced by a payment cannot be
                    // deleted, not even through a cascade from above.
                    table.ForeignKey(
                        name: "FK_ProjectClientPayments_ClientInvoiceMasters_ClientInvoiceId",
                        column: x => x.ClientInvoiceId,
                        principalTable: "ClientInvoiceMasters",
                        principalColumn: "Id");
                    // Payments go with their legal document.
                    table.ForeignKey(
                        name: "FK_ProjectClientPayments_ProjectClientLegalDocuments_LegalDocum~",
                        column: x => x.LegalDocumentId,
                        principalTable: "ProjectClientLegalDocuments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Hangs off ProjectSuppliers rather than Projects. All four keys are required and
            // cascade. FileName holds up to 222 characters, and OtherTaxesRate is present on this
            // table. Status defaults to 0.
            migrationBuilder.CreateTable(
                name: "ProjectSupplierLegalDocuments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    CurrencyTypeId = table.Column<int>(type: "int", nullable: false),
                    LegalDocumentStatusId = table.Column<int>(type: "int", nullable: false),
                    LegalDocumentTypeId = table.Column<int>(type: "int", nullable: false),
                    ProjectSupplierId = table.Column<int>(type: "int", nullable: false),
                    DocumentAmount = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    ExchangeRateMXN = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    ExchangeRateUSD = table.Column<decimal>(type: "decimal(18,8)", precision: 18, scale: 8, nullable: false),
                    FileName = table.Column<string>(type: "varchar(222)", maxLength: 222, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Folio = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    IVARate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    Notes = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    OtherTaxesRate = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    RegisterDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false, defaultValue: (byte)0)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectSupplierLegalDocuments", x => x.Id);
                    // Cascade from CurrencyTypes.
                    table.ForeignKey(
                        name: "FK_ProjectSupplierLegalDocuments_CurrencyTypes_CurrencyTypeId",
                        column: x => x.CurrencyTypeId,
                        principalTable: "CurrencyTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from LegalDocumentStatuses.
                    table.ForeignKey(
                        name: "FK_ProjectSupplierLegalDocuments_LegalDocumentStatuses_LegalDoc~",
                        column: x => x.LegalDocumentStatusId,
                        principalTable: "LegalDocumentStatuses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade from LegalDocumentTypes.
                    table.ForeignKey(
                        name: "FK_ProjectSupplierLegalDocuments_LegalDocumentTypes_LegalDocume~",
                        column: x => x.LegalDocumentTypeId,
                        principalTable: "LegalDocumentTypes",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting the project-supplier link deletes its legal documents and
                    // their payments.
                    table.ForeignKey(
                        name: "FK_ProjectSupplierLegalDocuments_ProjectSuppliers_ProjectSuppli~",
                        column: x => x.ProjectSupplierId,
                        principalTable: "ProjectSuppliers",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // EstimatedPaymentDate, InvoiceStatusDate and PaymentDate are all required with no
            // default, and neither Status nor SubTotal has one. Both keys are required and
            // cascade.
            migrationBuilder.CreateTable(
                name: "ProjectSupplierPayments",
                columns: table => new
                {
                    Id = table.Column<int>(type: "int", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    InvoiceStatusId = table.Column<int>(type: "int", nullable: false),
                    LegalDocumentId = table.Column<int>(type: "int", nullable: false),
                    AdmonReceiptFolio = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    CWInvoice = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Comments = table.Column<string>(type: "text", nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Concept = table.Column<string>(type: "varchar(150)", maxLength: 150, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    EstimatedPaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    GRCW = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    InvoiceStatusDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Month = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    PaymentDate = table.Column<DateTime>(type: "datetime(0)", precision: 0, nullable: false),
                    Status = table.Column<byte>(type: "tinyint unsigned", nullable: false),
                    SubTotal = table.Column<decimal>(type: "decimal(18,4)", precision: 18, scale: 4, nullable: false),
                    SupplierInvoice = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    Year = table.Column<short>(type: "smallint", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ProjectSupplierPayments", x => x.Id);
                    // Cascade from PaymentInvoiceStatuses.
                    table.ForeignKey(
                        name: "FK_ProjectSupplierPayments_PaymentInvoiceStatuses_InvoiceStatus~",
                        column: x => x.InvoiceStatusId,
                        principalTable: "PaymentInvoiceStatuses",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade: deleting the legal document deletes its payments.
                    table.ForeignKey(
                        name: "FK_ProjectSupplierPayments_ProjectSupplierLegalDocuments_LegalD~",
                        column: x => x.LegalDocumentId,
                        principalTable: "ProjectSupplierLegalDocuments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Seed rows carry explicit ids. MySQL accepts explicit values in an AUTO_INCREMENT
            // column and moves its counter past the highest one, so the next generated Id here is
            // 5. No column types are passed, so they are left for the SQL generator to resolve.
            migrationBuilder.InsertData(
                table: "ClientAcceptanceBys",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Mail", (byte)1 },
                    { 2, "OC", (byte)1 },
                    { 3, "Contrato", (byte)1 },
                    { 4, "Otro. Especifique", (byte)1 }
                });

            // Eight document types with ids 1 to 8; only Id 2 is not required.
            migrationBuilder.InsertData(
                table: "ClientDocumentTypes",
                columns: new[] { "Id", "Description", "Required", "Status" },
                values: new object[,]
                {
                    { 1, "Acta constitutiva", true, (byte)1 },
                    { 2, "Poder Notarial", false, (byte)1 },
                    { 3, "Identificación", true, (byte)1 },
                    { 4, "Opinión de cumplimiento", true, (byte)1 },
                    { 5, "Estado de cuenta", true, (byte)1 },
                    { 6, "Comprobante de domicilio", true, (byte)1 },
                    { 7, "RFC", true, (byte)1 },
                    { 8, "Propuesta", true, (byte)1 }
                });

            // Four rows with ids 1 to 4.
            migrationBuilder.InsertData(
                table: "ComputerSupplier",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Oficial C&W", (byte)1 },
                    { 2, "APT", (byte)1 },
                    { 3, "KC", (byte)1 },
                    { 4, "Personal", (byte)1 }
                });

            // Status is set explicitly because Countries has no default for it. Ids 1 and 2 are
            // the only countries seeded.
            migrationBuilder.InsertData(
                table: "Countries",
                columns: new[] { "Id", "Abbrev", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "MX", "México", (byte)1 },
                    { 2, "CR", "Costa Rica", (byte)1 }
                });

            // Each LastUpdate is a fixed literal of kind Local plus a few ticks, and the
            // datetime(0) column keeps no sub-second part. The USD row holds 1 as its UsdExchange.
            migrationBuilder.InsertData(
                table: "CurrencyTypes",
                columns: new[] { "Id", "Description", "LastUpdate", "ShortDescription", "Status", "UsdExchange" },
                values: new object[,]
                {
                    { 1, "Peso Mexicano", new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(1293), "MXN", (byte)1, 0.047m },
                    { 2, "Dólar Americano", new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2319), "USD", (byte)1, 1m },
                    { 3, "Colón Costarricense", new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2332), "CRC", (byte)1, 0.0016m },
                    { 4, "Euro", new DateTime(2022, 12, 22, 23, 30, 34, 403, DateTimeKind.Local).AddTicks(2336), "EUR", (byte)1, 1.09m }
                });

            // Two rows, ids 1 and 2.
            migrationBuilder.InsertData(
                table: "DeregisterTypes",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Involuntaria", (byte)1 },
                    { 2, "Voluntaria", (byte)1 }
                });

            // Three rows with ids 1 to 3; Id 3 holds "N/A".
            migrationBuilder.InsertData(
                table: "EmployeeBenefit",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Seguro de Vida y Gastos Médicos Mayores Básico", (byte)1 },
                    { 2, "Benefit Plan", (byte)1 },
                    { 3, "N/A", (byte)1 }
                });

            // Five rows with ids 1 to 5.
            migrationBuilder.InsertData(
                table: "EmployeeContractType",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Obra determinada", (byte)1 },
                    { 2, "Tiempo Determinado", (byte)1 },
                    { 3, "Indeterminado", (byte)1 },
                    { 4, "Honorarios", (byte)1 },
                    { 5, "Temporal", (byte)1 }
                });

            // This table is seeded in five calls because its rows set different columns. This row
            // leaves out Required, so it gets the default false.
            migrationBuilder.InsertData(
                table: "EmployeeDocumentTypes",
                columns: new[] { "Id", "AvailableIn", "Description", "Status" },
                values: new object[] { 1, (byte)1, "Comprobante de domicilio", (byte)1 });

            // Ids 2 and 3 set Required to true.
            migrationBuilder.InsertData(
                table: "EmployeeDocumentTypes",
                columns: new[] { "Id", "AvailableIn", "Description", "Required", "Status" },
                values: new object[,]
                {
                    { 2, (byte)1, "Registro RFC", true, (byte)1 },
                    { 3, (byte)1, "CURP", true, (byte)1 }
                });

            // Ids 4 to 8 leave out Required and get false. AvailableIn takes the values 1, 2 and 3
            // here.
            migrationBuilder.InsertData(
                table: "EmployeeDocumentTypes",
                columns: new[] { "Id", "AvailableIn", "Description", "Status" },
                values: new object[,]
                {
                    { 4, (byte)1, "Acta de nacimiento", (byte)1 },
                    { 5, (byte)2, "Acta administrativa", (byte)1 },
                    { 6, (byte)2, "Discapacidad", (byte)1 },
                    { 7, (byte)3, "Carta de finiquito", (byte)1 },
                    { 8, (byte)3, "Carta de renuncia", (byte)1 }
                });

            // Ids 9 and 10 set Required to true.
            migrationBuilder.InsertData(
                table: "EmployeeDocumentTypes",
                columns: new[] { "Id", "AvailableIn", "Description", "Required", "Status" },
                values: new object[,]
                {
                    { 9, (byte)1, "Foto", true, (byte)1 },
                    { 10, (byte)1, "Carta de recomendación", true, (byte)1 }
                });

            // Id 11 leaves out both AvailableIn and Required, so it gets 1 and false from the
            // defaults, which completes ids 1 to 11.
            migrationBuilder.InsertData(
                table: "EmployeeDocumentTypes",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[] { 11, "Otros", (byte)1 });

            // Four job levels with ids 1 to 4.
            migrationBuilder.InsertData(
                table: "EmployeeJobLevels",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "A", (byte)1 },
                    { 2, "B", (byte)1 },
                    { 3, "C", (byte)1 },
                    { 4, "Jr.", (byte)1 }
                });

            // Thirty-six job titles with ids 1 to 36. EmployeeExtensions.EmployeeJobTitleId must
            // name one of them.
            migrationBuilder.InsertData(
                table: "EmployeeJobTitles",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Project Management Director", (byte)1 },
                    { 2, "Project Management Sub-Director", (byte)1 },
                    { 3, "Senior Project Manager", (byte)1 },
                    { 4, "Project Manager Leader", (byte)1 },
                    { 5, "Project Manager HSE", (byte)1 },
                    { 6, "Project Manager", (byte)1 },
                    { 7, "Project Manager MEP", (byte)1 },
                    { 8, "Sustainability Manager", (byte)1 },
                    { 9, "Commercial Manager", (byte)1 },
                    { 10, "Project Manager Jr.", (byte)1 },
                    { 11, "Analista de comunicación", (byte)1 },
                    { 12, "Auxiliar legal", (byte)1 },
                    { 13, "Becario Data Analista", (byte)1 },
                    { 14, "Change Management Leader", (byte)1 },
                    { 15, "Contractual Follow up Representative", (byte)1 },
                    { 16, "Energy Associate", (byte)1 },
                    { 17, "Generalista RH", (byte)1 },
                    { 18, "HR COORDINATOR JR.", (byte)1 },
                    { 19, "HRBP", (byte)1 },
                    { 20, "Human Resources Coordinator", (byte)1 },
                    { 21, "Operational Administration", (byte)1 },
                    { 22, "Operational Administrative", (byte)1 },
                    { 23, "NORVATEC Commercial Manager", (byte)1 },
                    { 24, "NORVATEC Commercial Manager Intern", (byte)1 },
                    { 25, "NORVATEC Communications Analyst", (byte)1 },
                    { 26, "NORVATEC Financial Controller", (byte)1 },
                    { 27, "NORVATEC HR Coordinator", (byte)1 },
                    { 28, "Project Management Regional Leader", (byte)1 },
                    { 29, "Project Manager EHS", (byte)1 },
                    { 30, "Project Manager Jr MEP", (byte)1 },
                    { 31, "Project Manager Leader MEP", (byte)1 },
                    { 32, "Project Manganer Comercial", (byte)1 },
                    { 33, "Senior Project Management/ Regional Leader", (byte)1 },
                    { 34, "Senior Project Manager/ Industrial Leader", (byte)1 },
                    { 35, "Sustainability Manager Leader", (byte)1 },
                    { 36, "Sustainability Services Director", (byte)1 }
                });

            // Three rows; Id 3 holds "N/A".
            migrationBuilder.InsertData(
                table: "EmployeeSavingFund",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "1%", (byte)1 },
                    { 2, "3%", (byte)1 },
                    { 3, "N/A", (byte)1 }
                });

            // The single configuration row, Id 1. Its DefaultExchangeIVA of 0.1600 equals the
            // RateValue of the 16% row in IVARates.
            migrationBuilder.InsertData(
                table: "GeneralConfigurations",
                columns: new[] { "Id", "DefaultExchangeIVA", "ExchangeRateUSD" },
                values: new object[] { 1, 0.1600m, 20.9000m });

            // GlobalExpenses is seeded in three calls because only Id 3 sets OnlyForPSPM. Ids 1
            // and 2 here get false.
            migrationBuilder.InsertData(
                table: "GlobalExpenses",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Hospedaje", (byte)1 },
                    { 2, "Viajes/Tickets de vuelo", (byte)1 }
                });

            // Only Id 3 sets OnlyForPSPM to true.
            migrationBuilder.InsertData(
                table: "GlobalExpenses",
                columns: new[] { "Id", "Description", "OnlyForPSPM", "Status" },
                values: new object[] { 3, "Pago a proveedores", true, (byte)1 });

            // Id 4 gets false by default. All four ids must exist before the Expenses seed, whose
            // GlobalExpenseId values range over 1 to 4.
            migrationBuilder.InsertData(
                table: "GlobalExpenses",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[] { 4, "Otros", (byte)1 });

            // The rates are stored as fractions 0, 0.08, 0.13 and 0.16, under the labels 0%, 8%,
            // 13% and 16%.
            migrationBuilder.InsertData(
                table: "IVARates",
                columns: new[] { "Id", "RateName", "RateValue", "Status" },
                values: new object[,]
                {
                    { 1, "0%", 0.0000m, (byte)1 },
                    { 2, "8%", 0.0800m, (byte)1 },
                    { 3, "13%", 0.1300m, (byte)1 },
                    { 4, "16%", 0.1600m, (byte)1 }
                });

            // Six statuses with ids 1 to 6.
            migrationBuilder.InsertData(
                table: "LegalDocumentStatuses",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "En elaboración", (byte)1 },
                    { 2, "En revisión por cliente", (byte)1 },
                    { 3, "En revisión con BELROREN", (byte)1 },
                    { 4, "En firma con el cliente", (byte)1 },
                    { 5, "En firma con BELROREN", (byte)1 },
                    { 6, "Completo / Firmado por ambas partes", (byte)1 }
                });

            // Three types with ids 1 to 3, each set as required.
            migrationBuilder.InsertData(
                table: "LegalDocumentTypes",
                columns: new[] { "Id", "Description", "Required", "Status" },
                values: new object[,]
                {
                    { 1, "Contract / Contrato", true, (byte)1 },
                    { 2, "PO / Orden de compra", true, (byte)1 },
                    { 3, "Adenda", true, (byte)1 }
                });

            // Ids are given because this table has no value generation; five rows, 1 to 5.
            migrationBuilder.InsertData(
                table: "PaymentInvoiceStatuses",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "Sin factura", (byte)1 },
                    { 2, "Solicitada", (byte)1 },
                    { 3, "Pendiente de entrega", (byte)1 },
                    { 4, "Entregada", (byte)1 },
                    { 5, "Pagada", (byte)1 }
                });

            // Eleven profiles. Id 1 must exist before the system employee row below, whose
            // ProfileId is 1. Profiles has no Status column, so none is set.
            migrationBuilder.InsertData(
                table: "Profiles",
                columns: new[] { "Id", "Description", "ShortName" },
                values: new object[,]
                {
                    { 1, "Acceso Universal", "Admin" },
                    { 2, "Director", "Director" },
                    { 3, "Sub Director", "SubDirector" },
                    { 4, "PM Líder", "PMLeader" },
                    { 5, "PM Soporte", "PMSupport" },
                    { 6, "Operational Administrative", "Operational_Admin" },
                    { 7, "NORVATEC Administrative Manager", "NORVATEC_Admin_Manager" },
                    { 8, "Accounts Receivable and Payable", "Acc_Rec_Payable" },
                    { 9, "NORVATEC Contractual Follow up Representative", "Contractual" },
                    { 10, "NORVATEC Human Resources Coordinator", "NORVATEC_RH_Coord" },
                    { 11, "Operational Administrative Responsable de HH", "Operational_Admin_HH" }
                });

            // Five assignments with ids 1 to 5.
            migrationBuilder.InsertData(
                table: "ProjectAssignments",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "NORVATEC Comercial", (byte)1 },
                    { 2, "NORVATEC Industrial", (byte)1 },
                    { 3, "Deal W/Broker", (byte)1 },
                    { 4, "GOS", (byte)1 },
                    { 5, "Other", (byte)1 }
                });

            // Ten project types with ids 1 to 10.
            migrationBuilder.InsertData(
                table: "ProjectTypes",
                columns: new[] { "Id", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "CE / Corporate Environment", (byte)1 },
                    { 2, "CS / PJM New Construction - Core & Shell", (byte)1 },
                    { 3, "DC / Development Consulting", (byte)1 },
                    { 4, "EDU / Educational", (byte)1 },
                    { 5, "IND / PJM Industrial", (byte)1 },
                    { 6, "INT / PJM Interiores", (byte)1 },
                    { 7, "MM / Move Management", (byte)1 },
                    { 8, "RET / PJM Retail", (byte)1 },
                    { 9, "SUST / Sustainabulity - Accessibility", (byte)1 },
                    { 10, "OT / Other", (byte)1 }
                });

            // Six regions with ids 1 to 6.
            migrationBuilder.InsertData(
                table: "Regions",
                columns: new[] { "Id", "Description", "ShortDescription", "Status" },
                values: new object[,]
                {
                    { 1, "México Napoles PJM Region", "MEX-PJM", (byte)1 },
                    { 2, "Mexico National", "MX-NATIONAL", (byte)1 },
                    { 3, "Monterrey", "MEX-MTY", (byte)1 },
                    { 4, "Guadalajara", "MEX-GDL", (byte)1 },
                    { 5, "Tijuana", "MEX-TIJ", (byte)1 },
                    { 6, "Costa Rica", "CR-PJM", (byte)1 }
                });

            // A single row, so right after this migration an invoice master can only use
            // SatCfdiUsageId 1.
            migrationBuilder.InsertData(
                table: "SatCfdiUsages",
                columns: new[] { "Id", "Description", "Key", "Status" },
                values: new object[] { 1, "Gastos en general", "03", (byte)1 });

            // Likewise one row, so SatPaymentMethodId can only be 1 at first.
            migrationBuilder.InsertData(
                table: "SatPaymentMethods",
                columns: new[] { "Id", "Description", "Key", "Status" },
                values: new object[] { 1, "Pago en parcialidades o diferido", "PPD", (byte)1 });

            // Likewise one row, so SatPaymentTypeId can only be 1 at first.
            migrationBuilder.InsertData(
                table: "SatPaymentTypes",
                columns: new[] { "Id", "Description", "Key", "Status" },
                values: new object[] { 1, "Otros", "99", (byte)1 });

            // Thirteen categories with ids 1 to 13. The Abbrev values "CON" and "MI" each appear
            // twice.
            migrationBuilder.InsertData(
                table: "SupplierCategories",
                columns: new[] { "Id", "Abbrev", "Description", "Status" },
                values: new object[,]
                {
                    { 1, "C", "Construcción", (byte)1 },
                    { 2, "D", "Diseño", (byte)1 },
                    { 3, "MO", "Mobiliario", (byte)1 },
                    { 4, "A", "Acabados", (byte)1 },
                    { 5, "ING", "Ingenierías", (byte)1 },
                    { 6, "T", "Tecnología", (byte)1 },
                    { 7, "G", "Gestores", (byte)1 },
                    { 8, "IME", "Inst. Mecánico-Eléctricas", (byte)1 },
                    { 9, "MI", "Misceláneos PM", (byte)1 },
                    { 10, "CON", "Consultores PM", (byte)1 },
                    { 11, "CON", "Consultores soporte", (byte)1 },
                    { 12, "MI", "Misceláneos", (byte)1 },
                    { 13, "H", "Honorarios", (byte)1 }
                });

            // Seven units with ids 1 to 7, each with ShortName null. GallenixUnitsEnum refers to
            // ids 1, 2 and 7 of these rows, so those ids must stay as they are.
            migrationBuilder.InsertData(
                table: "TelnelorUnits",
                columns: new[] { "Id", "CommercialName", "ShortName", "Status" },
                values: new object[,]
                {
                    { 1, "TELNELOR & GALROTRO SERVICIOS S DE RL DE CV", null, (byte)1 },
                    { 2, "C&W ADMINISTRACIÓN S DE RL DE CV", null, (byte)1 },
                    { 3, "TELNELOR & GALROTRO COSTA RICA LIMITADA", null, (byte)1 },
                    { 4, "EI PELNEVEL", null, (byte)1 },
                    { 5, "EE SERVICIOS TOPOGRÁFICOS SA DE CV", null, (byte)1 },
                    { 6, "HONORARIOS", null, (byte)1 },
                    { 7, "ADMINISTRACIÓN Y MANTENIMIENTO DE PLANTAS DE LUZ SA DE CV", null, (byte)1 }
                });

            // The system employee, with Id 1, ProfileId 1 and Status 2. It must come after the
            // Profiles seed and before the TelnelorBusinessUnits and Users seeds, which all point
            // at Id 1.
            migrationBuilder.InsertData(
                table: "Employees",
                columns: new[] { "Id", "FatherLastName", "MotherLastName", "Name", "ProfileId", "ShortName", "Status" },
                values: new object[] { 1, "Administrator", null, "System", 1, "Sys Admin", (byte)2 });

            // Twenty expenses whose GlobalExpenseId values lie between 1 and 4. They are placed
            // after the GlobalExpenses seeds so that each key resolves.
            migrationBuilder.InsertData(
                table: "Expenses",
                columns: new[] { "Id", "Description", "GlobalExpenseId", "Status" },
                values: new object[,]
                {
                    { 1, "PM (Horas Hombres)", 4, (byte)1 },
                    { 2, "Diseño", 3, (byte)1 },
                    { 3, "Ingenierías", 3, (byte)1 },
                    { 4, "Construcción", 3, (byte)1 },
                    { 5, "Mobiliario", 3, (byte)1 },
                    { 6, "Mudanza", 3, (byte)1 },
                    { 7, "Alfombra", 3, (byte)1 },
                    { 8, "Piso", 3, (byte)1 },
                    { 9, "Señalización", 3, (byte)1 },
                    { 10, "Reembolsos", 4, (byte)1 },
                    { 11, "Reubicación", 1, (byte)1 },
                    { 12, "TRANSPORTE (AEREO O TERRESTRE)", 2, (byte)1 },
                    { 13, "Commissioning", 3, (byte)1 },
                    { 14, "MODELADO ENERGÉTICO", 3, (byte)1 },
                    { 15, "CHANGE MANAGEMENT", 3, (byte)1 },
                    { 16, "REGISTRO", 3, (byte)1 },
                    { 17, "CERTIFICADOS", 3, (byte)1 },
                    { 18, "PLACAS", 3, (byte)1 },
                    { 19, "ACCESIBILIDAD", 3, (byte)1 },
                    { 20, "Otros", 4, (byte)1 }
                });

            // Fifteen business units with ids 1 to 15, each with admin and leader set to employee
            // 1. This insert fails unless the Employees seed above has already run.
            migrationBuilder.InsertData(
                table: "TelnelorBusinessUnits",
                columns: new[] { "Id", "Description", "EmployeeAdminId", "LeaderId", "Status" },
                values: new object[,]
                {
                    { 1, "Laura Vidal", 1, 1, (byte)1 },
                    { 2, "Diego Ortega", 1, 1, (byte)1 },
                    { 3, "Tomás Rivera", 1, 1, (byte)1 },
                    { 4, "Irene Castillo", 1, 1, (byte)1 },
                    { 5, "Pablo Medina", 1, 1, (byte)1 },
                    { 6, "Sofía Herrera", 1, 1, (byte)1 },
                    { 7, "Nora Delgado", 1, 1, (byte)1 },
                    { 8, "Lucía Fuentes", 1, 1, (byte)1 },
                    { 9, "Marcos Ibarra", 1, 1, (byte)1 },
                    { 10, "Raúl Campos", 1, 1, (byte)1 },
                    { 11, "Elena Suárez", 1, 1, (byte)1 },
                    { 12, "Carmen Robles", 1, 1, (byte)1 },
                    { 13, "Hugo Salinas", 1, 1, (byte)1 },
                    { 14, "Víctor Quintero", 1, 1, (byte)1 },
                    { 15, "Iván Lozano", 1, 1, (byte)1 }
                });

            // The single user, tied to employee 1, with Status set to 1 over the default 0. The
            // unique index on Users.EmployeeId created below would reject a second user for that
            // employee.
            migrationBuilder.InsertData(
                table: "Users",
                columns: new[] { "Id", "EmployeeId", "Password", "Status", "Username" },
                values: new object[] { 1, 1, "ADMIN_PASSWORD_HASH_PLACEHOLDER", (byte)1, "admin" });

            // The named indexes start here, after all inserts. This one serves lookups of
            // businesses by address country and the check made when a country is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ClientBusinesses_Address_CountryId",
                table: "ClientBusinesses",
                column: "Address_CountryId");

            // Finds a client's businesses, which the cascade from Clients also needs.
            migrationBuilder.CreateIndex(
                name: "IX_ClientBusinesses_ClientId",
                table: "ClientBusinesses",
                column: "ClientId");

            // Finds a business's issues, which the cascade from ClientBusinesses also needs.
            migrationBuilder.CreateIndex(
                name: "IX_ClientBusinessIssues_ClientBusinessId",
                table: "ClientBusinessIssues",
                column: "ClientBusinessId");

            // Finds a document's issues.
            migrationBuilder.CreateIndex(
                name: "IX_ClientDocumentIssues_ClientDocumentId",
                table: "ClientDocumentIssues",
                column: "ClientDocumentId");

            // Finds a business's documents.
            migrationBuilder.CreateIndex(
                name: "IX_ClientDocuments_ClientBusinessId",
                table: "ClientDocuments",
                column: "ClientBusinessId");

            // Finds the documents of a type when that type is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ClientDocuments_DocumentTypeId",
                table: "ClientDocuments",
                column: "DocumentTypeId");

            // Only ClientReInvoiceId needs an index here, because ClientInvoiceId is already the
            // primary key.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceCancellations_ClientReInvoiceId",
                table: "ClientInvoiceCancellations",
                column: "ClientReInvoiceId");

            // Finds an invoice master's lines.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceDetails_InvoiceMasterId",
                table: "ClientInvoiceDetails",
                column: "InvoiceMasterId");

            // Finds an invoice master's issues.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceIssues_ClientInvoiceId",
                table: "ClientInvoiceIssues",
                column: "ClientInvoiceId");

            // Finds a business's invoice masters.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_ClientBusinessId",
                table: "ClientInvoiceMasters",
                column: "ClientBusinessId");

            // Serves the no-action check when a country is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_ClientLegalAddress_CountryId",
                table: "ClientInvoiceMasters",
                column: "ClientLegalAddress_CountryId");

            // Lets a currency delete find the invoice masters it cascades to.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_CurrencyTypeId",
                table: "ClientInvoiceMasters",
                column: "CurrencyTypeId");

            // Finds the invoice masters an employee requested.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_RequestedByEmployeeId",
                table: "ClientInvoiceMasters",
                column: "RequestedByEmployeeId");

            // Serves the cascade from SatCfdiUsages.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_SatCfdiUsageId",
                table: "ClientInvoiceMasters",
                column: "SatCfdiUsageId");

            // Serves the cascade from SatPaymentMethods.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_SatPaymentMethodId",
                table: "ClientInvoiceMasters",
                column: "SatPaymentMethodId");

            // Serves the cascade from SatPaymentTypes.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_SatPaymentTypeId",
                table: "ClientInvoiceMasters",
                column: "SatPaymentTypeId");

            // Serves the cascade from TelnelorIssuer.
            migrationBuilder.CreateIndex(
                name: "IX_ClientInvoiceMasters_TelnelorIssuerId",
                table: "ClientInvoiceMasters",
                column: "TelnelorIssuerId");

            // Finds a legal document's files.
            migrationBuilder.CreateIndex(
                name: "IX_ClientLegalDocumentFiles_ClientLegalDocumentId",
                table: "ClientLegalDocumentFiles",
                column: "ClientLegalDocumentId");

            // Only DeregisterTypeId needs an index, because EmployeeId is already the primary key.
            migrationBuilder.CreateIndex(
                name: "IX_DeregisteredEmployees_DeregisterTypeId",
                table: "DeregisteredEmployees",
                column: "DeregisterTypeId");

            // Finds an employee's computer supply log through its EmployeeExtensions key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeComputerSupplyLog_EmployeeId",
                table: "EmployeeComputerSupplyLog",
                column: "EmployeeId");

            // Finds the employee documents of a type.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeDocuments_DocumentTypeId",
                table: "EmployeeDocuments",
                column: "DocumentTypeId");

            // Finds an employee's documents.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeDocuments_EmployeeId",
                table: "EmployeeDocuments",
                column: "EmployeeId");

            // EmployeeExtensions gets an index for each key column except EmployeeId, which is
            // already its primary key; this one is for the address country.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_Address_CountryId",
                table: "EmployeeExtensions",
                column: "Address_CountryId");

            // Index for the benefit key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_BenefitId",
                table: "EmployeeExtensions",
                column: "BenefitId");

            // Finds the extensions assigned to a business unit.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_BusinessUnitId",
                table: "EmployeeExtensions",
                column: "BusinessUnitId");

            // Index for the computer supplier key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_ComputerSupplierId",
                table: "EmployeeExtensions",
                column: "ComputerSupplierId");

            // Index for the contract type key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_ContractTypeId",
                table: "EmployeeExtensions",
                column: "ContractTypeId");

            // Index for the currency key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_CurrencyTypeId",
                table: "EmployeeExtensions",
                column: "CurrencyTypeId");

            // Index for the job level key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_EmployeeJobLevelId",
                table: "EmployeeExtensions",
                column: "EmployeeJobLevelId");

            // Index for the job title key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_EmployeeJobTitleId",
                table: "EmployeeExtensions",
                column: "EmployeeJobTitleId");

            // Index for the saving fund key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_SavingFundId",
                table: "EmployeeExtensions",
                column: "SavingFundId");

            // Index for the unit key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtensions_TelnelorUnitId",
                table: "EmployeeExtensions",
                column: "TelnelorUnitId");

            // Only ProfileId needs an index, because EmployeeId already leads the composite
            // primary key.
            migrationBuilder.CreateIndex(
                name: "IX_EmployeeExtraProfile_ProfileId",
                table: "EmployeeExtraProfile",
                column: "ProfileId");

            // Finds the employees whose main profile is a given one.
            migrationBuilder.CreateIndex(
                name: "IX_Employees_ProfileId",
                table: "Employees",
                column: "ProfileId");

            // Finds a global group's expenses.
            migrationBuilder.CreateIndex(
                name: "IX_Expenses_GlobalExpenseId",
                table: "Expenses",
                column: "GlobalExpenseId");

            // Finds an invoice master's section 1 lines.
            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection1Details_InvoiceMasterId",
                table: "FinancialReportSection1Details",
                column: "InvoiceMasterId");

            // Finds a project's section 1 lines.
            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection1Details_ProjectId",
                table: "FinancialReportSection1Details",
                column: "ProjectId");

            // Finds an invoice master's section 2 lines.
            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection2Details_InvoiceMasterId",
                table: "FinancialReportSection2Details",
                column: "InvoiceMasterId");

            // Finds a supplier's section 2 lines.
            migrationBuilder.CreateIndex(
                name: "IX_FinancialReportSection2Details_SupplierId",
                table: "FinancialReportSection2Details",
                column: "SupplierId");

            // Logs has no foreign keys; this index serves queries by creation time, such as date
            // ranges.
            migrationBuilder.CreateIndex(
                name: "IX_Logs_CreatedDate",
                table: "Logs",
                column: "CreatedDate");

            // Columns are ordered EntityType then EntityId, so a query by type alone, or by type
            // and id, can use it; a query by EntityId alone cannot.
            migrationBuilder.CreateIndex(
                name: "IX_Logs_EntityType_EntityId",
                table: "Logs",
                columns: new[] { "EntityType", "EntityId" });

            // Finds the hour entries of a man-hours employee row.
            migrationBuilder.CreateIndex(
                name: "IX_ManHoursDetails_ManHoursEmployeeId",
                table: "ManHoursDetails",
                column: "ManHoursEmployeeId");

            // Finds a project's hour entries.
            migrationBuilder.CreateIndex(
                name: "IX_ManHoursDetails_ProjectId",
                table: "ManHoursDetails",
                column: "ProjectId");

            // Finds man-hours rows by business unit.
            migrationBuilder.CreateIndex(
                name: "IX_ManHoursEmployees_EmployeeBusinessUnitId",
                table: "ManHoursEmployees",
                column: "EmployeeBusinessUnitId");

            // Finds an employee's man-hours rows across periods.
            migrationBuilder.CreateIndex(
                name: "IX_ManHoursEmployees_EmployeeId",
                table: "ManHoursEmployees",
                column: "EmployeeId");

            // Finds all employee rows of a period.
            migrationBuilder.CreateIndex(
                name: "IX_ManHoursEmployees_ManHoursPeriodId",
                table: "ManHoursEmployees",
                column: "ManHoursPeriodId");

            // Finds a detail's issues.
            migrationBuilder.CreateIndex(
                name: "IX_ManHoursIssues_ManHoursId",
                table: "ManHoursIssues",
                column: "ManHoursId");

            // Serves the no-action check when a business is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientLegalDocuments_ClientBusinessId",
                table: "ProjectClientLegalDocuments",
                column: "ClientBusinessId");

            // Index for the currency key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientLegalDocuments_CurrencyTypeId",
                table: "ProjectClientLegalDocuments",
                column: "CurrencyTypeId");

            // Index for the legal status key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientLegalDocuments_DocumentLegalStatusId",
                table: "ProjectClientLegalDocuments",
                column: "DocumentLegalStatusId");

            // Index for the legal document type key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientLegalDocuments_LegalDocumentTypeId",
                table: "ProjectClientLegalDocuments",
                column: "LegalDocumentTypeId");

            // Finds a project's client legal documents.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientLegalDocuments_ProjectId",
                table: "ProjectClientLegalDocuments",
                column: "ProjectId");

            // Serves the no-action check when an invoice master is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientPayments_ClientInvoiceId",
                table: "ProjectClientPayments",
                column: "ClientInvoiceId");

            // Finds a legal document's payments.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectClientPayments_LegalDocumentId",
                table: "ProjectClientPayments",
                column: "LegalDocumentId");

            // Index for the currency key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectExpenses_CurrencyTypeId",
                table: "ProjectExpenses",
                column: "CurrencyTypeId");

            // Index for the expense key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectExpenses_ExpenseId",
                table: "ProjectExpenses",
                column: "ExpenseId");

            // Finds a project's expenses.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectExpenses_ProjectId",
                table: "ProjectExpenses",
                column: "ProjectId");

            // Finds a project's issues.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectIssues_ProjectId",
                table: "ProjectIssues",
                column: "ProjectId");

            // Only PMSupportId needs an index, because ProjectId already leads the composite
            // primary key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectPMSupports_PMSupportId",
                table: "ProjectPMSupports",
                column: "PMSupportId");

            // Index for the assignment key.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_AssignmentId",
                table: "Projects",
                column: "AssignmentId");

            // Finds a client's projects.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_ClientId",
                table: "Projects",
                column: "ClientId");

            // Finds the projects an employee directs, which the Restrict check also needs.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_DirectorId",
                table: "Projects",
                column: "DirectorId");

            // Serves the Restrict check when a country is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_Location_CountryId",
                table: "Projects",
                column: "Location_CountryId");

            // Finds the projects an employee leads as PM leader.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_PMLeaderId",
                table: "Projects",
                column: "PMLeaderId");

            // Index for the project type key.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_ProjectTypeId",
                table: "Projects",
                column: "ProjectTypeId");

            // Index for the region key.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_RegionId",
                table: "Projects",
                column: "RegionId");

            // Finds the projects an employee subdirects.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_SubdirectorId",
                table: "Projects",
                column: "SubdirectorId");

            // Finds a business unit's projects.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_TelnelorBusinessUnitId",
                table: "Projects",
                column: "TelnelorBusinessUnitId");

            // Finds a unit's projects.
            migrationBuilder.CreateIndex(
                name: "IX_Projects_TelnelorUnitId",
                table: "Projects",
                column: "TelnelorUnitId");

            // Index for the currency key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierLegalDocuments_CurrencyTypeId",
                table: "ProjectSupplierLegalDocuments",
                column: "CurrencyTypeId");

            // Index for the legal status key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierLegalDocuments_LegalDocumentStatusId",
                table: "ProjectSupplierLegalDocuments",
                column: "LegalDocumentStatusId");

            // Index for the legal document type key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierLegalDocuments_LegalDocumentTypeId",
                table: "ProjectSupplierLegalDocuments",
                column: "LegalDocumentTypeId");

            // Finds the legal documents of a project-supplier link.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierLegalDocuments_ProjectSupplierId",
                table: "ProjectSupplierLegalDocuments",
                column: "ProjectSupplierId");

            // Index for the invoice status key.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierPayments_InvoiceStatusId",
                table: "ProjectSupplierPayments",
                column: "InvoiceStatusId");

            // Finds a supplier legal document's payments.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSupplierPayments_LegalDocumentId",
                table: "ProjectSupplierPayments",
                column: "LegalDocumentId");

            // Finds a project's suppliers.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSuppliers_ProjectId",
                table: "ProjectSuppliers",
                column: "ProjectId");

            // Finds the projects a supplier is linked to.
            migrationBuilder.CreateIndex(
                name: "IX_ProjectSuppliers_SupplierId",
                table: "ProjectSuppliers",
                column: "SupplierId");

            // Finds a supplier's evaluations.
            migrationBuilder.CreateIndex(
                name: "IX_SupplierEvaluations_SupplierId",
                table: "SupplierEvaluations",
                column: "SupplierId");

            // Serves the Restrict check when a country is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Suppliers_Address_CountryId",
                table: "Suppliers",
                column: "Address_CountryId");

            // Finds the suppliers in a category.
            migrationBuilder.CreateIndex(
                name: "IX_Suppliers_SupplierCategoryId",
                table: "Suppliers",
                column: "SupplierCategoryId");

            // Finds the units an employee administers.
            migrationBuilder.CreateIndex(
                name: "IX_TelnelorBusinessUnits_EmployeeAdminId",
                table: "TelnelorBusinessUnits",
                column: "EmployeeAdminId");

            // Finds the units an employee leads.
            migrationBuilder.CreateIndex(
                name: "IX_TelnelorBusinessUnits_LeaderId",
                table: "TelnelorBusinessUnits",
                column: "LeaderId");

            // Only NotificationId needs an index, because UserId already leads the composite
            // primary key.
            migrationBuilder.CreateIndex(
                name: "IX_UserNotifications_NotificationId",
                table: "UserNotifications",
                column: "NotificationId");

            // Unique, so a second Users row for the same employee fails; this index is what limits
            // each employee to one user.
            migrationBuilder.CreateIndex(
                name: "IX_Users_EmployeeId",
                table: "Users",
                column: "EmployeeId",
                unique: true);
        }

        /// <summary>
        /// Reverses the initial schema by dropping every table it created. The order matters: a
        /// table that another table references through a foreign key can only be dropped once that
        /// other table is gone, or MySQL rejects the drop and the rollback stops partway.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The tables from here to UserNotifications come first because nothing later in this
            // list needs them to be gone before it can be dropped. Moving any of them below a
            // table they point to would break the rollback.
            migrationBuilder.DropTable(
                name: "ClientAcceptanceBys");

            // Refers only to ClientBusinesses, which is dropped much later.
            migrationBuilder.DropTable(
                name: "ClientBusinessIssues");

            // Refers to ClientDocuments, so it must go before that table.
            migrationBuilder.DropTable(
                name: "ClientDocumentIssues");

            // Both its keys point at ClientInvoiceMasters, which is dropped further down.
            migrationBuilder.DropTable(
                name: "ClientInvoiceCancellations");

            // Refers to ClientInvoiceMasters.
            migrationBuilder.DropTable(
                name: "ClientInvoiceDetails");

            // Refers to ClientInvoiceMasters.
            migrationBuilder.DropTable(
                name: "ClientInvoiceIssues");

            // Refers to ProjectClientLegalDocuments, so it must precede that table.
            migrationBuilder.DropTable(
                name: "ClientLegalDocumentFiles");

            // Refers to Employees and DeregisterTypes, which are both dropped later.
            migrationBuilder.DropTable(
                name: "DeregisteredEmployees");

            // Must go before EmployeeExtensions, which its EmployeeId points at.
            migrationBuilder.DropTable(
                name: "EmployeeComputerSupplyLog");

            // Refers to Employees and EmployeeDocumentTypes.
            migrationBuilder.DropTable(
                name: "EmployeeDocuments");

            // Refers to Employees and Profiles, the last two tables dropped.
            migrationBuilder.DropTable(
                name: "EmployeeExtraProfile");

            // Refers to ClientInvoiceMasters and Projects.
            migrationBuilder.DropTable(
                name: "FinancialReportSection1Details");

            // Refers to ClientInvoiceMasters and Suppliers.
            migrationBuilder.DropTable(
                name: "FinancialReportSection2Details");

            // Has no keys in or out, so its place in the order does not matter.
            migrationBuilder.DropTable(
                name: "GeneralConfigurations");

            // Has no keys in or out.
            migrationBuilder.DropTable(
                name: "IVARates");

            // Has no keys in or out.
            migrationBuilder.DropTable(
                name: "Logs");

            // Must precede ManHoursDetails, which it points at.
            migrationBuilder.DropTable(
                name: "ManHoursIssues");

            // Refers to ClientInvoiceMasters and ProjectClientLegalDocuments.
            migrationBuilder.DropTable(
                name: "ProjectClientPayments");

            // Refers to CurrencyTypes, Expenses and Projects.
            migrationBuilder.DropTable(
                name: "ProjectExpenses");

            // Refers to Projects.
            migrationBuilder.DropTable(
                name: "ProjectIssues");

            // Refers to Projects and Employees.
            migrationBuilder.DropTable(
                name: "ProjectPMSupports");

            // Refers to PaymentInvoiceStatuses and ProjectSupplierLegalDocuments.
            migrationBuilder.DropTable(
                name: "ProjectSupplierPayments");

            // Refers to Suppliers.
            migrationBuilder.DropTable(
                name: "SupplierEvaluations");

            // Refers to Users and Notifications, which both come later.
            migrationBuilder.DropTable(
                name: "UserNotifications");

            // From here on, each table is dropped only after the tables above that may hold keys
            // into it. For example, ClientDocuments goes after ClientDocumentIssues and
            // ClientLegalDocumentFiles.
            migrationBuilder.DropTable(
                name: "ClientDocuments");

            // Its only dependent, DeregisteredEmployees, is already gone.
            migrationBuilder.DropTable(
                name: "DeregisterTypes");

            // Its only dependent, EmployeeComputerSupplyLog, is gone. The lookups, units and
            // Employees it points at are dropped later.
            migrationBuilder.DropTable(
                name: "EmployeeExtensions");

            // EmployeeDocuments, which pointed here, is gone.
            migrationBuilder.DropTable(
                name: "EmployeeDocumentTypes");

            // ManHoursIssues is gone. This table must precede ManHoursEmployees and Projects.
            migrationBuilder.DropTable(
                name: "ManHoursDetails");

            // Its dependents are all gone: cancellations, details, issues, both report detail
            // tables and ProjectClientPayments.
            migrationBuilder.DropTable(
                name: "ClientInvoiceMasters");

            // ClientLegalDocumentFiles and ProjectClientPayments are gone.
            migrationBuilder.DropTable(
                name: "ProjectClientLegalDocuments");

            // ProjectExpenses is gone; GlobalExpenses follows later.
            migrationBuilder.DropTable(
                name: "Expenses");

            // ProjectSupplierPayments, its only dependent, is gone.
            migrationBuilder.DropTable(
                name: "PaymentInvoiceStatuses");

            // ProjectSupplierPayments is gone; ProjectSuppliers follows later.
            migrationBuilder.DropTable(
                name: "ProjectSupplierLegalDocuments");

            // UserNotifications is gone.
            migrationBuilder.DropTable(
                name: "Notifications");

            // Users stays below UserNotifications and Logs, so any rows pointing at a user are
            // already gone.
            migrationBuilder.DropTable(
                name: "Users");

            // ClientDocuments is gone.
            migrationBuilder.DropTable(
                name: "ClientDocumentTypes");

            // EmployeeExtensions, its only dependent, is gone.
            migrationBuilder.DropTable(
                name: "ComputerSupplier");

            // EmployeeExtensions is gone.
            migrationBuilder.DropTable(
                name: "EmployeeBenefit");

            // EmployeeExtensions is gone.
            migrationBuilder.DropTable(
                name: "EmployeeContractType");

            // EmployeeExtensions is gone.
            migrationBuilder.DropTable(
                name: "EmployeeJobLevels");

            // EmployeeExtensions is gone.
            migrationBuilder.DropTable(
                name: "EmployeeJobTitles");

            // EmployeeExtensions is gone.
            migrationBuilder.DropTable(
                name: "EmployeeSavingFund");

            // ManHoursDetails is gone. This table must precede ManHoursPeriods,
            // TelnelorBusinessUnits and Employees.
            migrationBuilder.DropTable(
                name: "ManHoursEmployees");

            // ClientInvoiceMasters is gone.
            migrationBuilder.DropTable(
                name: "SatCfdiUsages");

            // ClientInvoiceMasters is gone.
            migrationBuilder.DropTable(
                name: "SatPaymentMethods");

            // ClientInvoiceMasters is gone.
            migrationBuilder.DropTable(
                name: "SatPaymentTypes");

            // ClientBusinesses follows ClientBusinessIssues and the client invoice tables so
            // nothing still refers to it.
            migrationBuilder.DropTable(
                name: "ClientBusinesses");

            // Expenses is gone.
            migrationBuilder.DropTable(
                name: "GlobalExpenses");

            // All five tables that referenced it are gone.
            migrationBuilder.DropTable(
                name: "CurrencyTypes");

            // Both legal document tables are gone.
            migrationBuilder.DropTable(
                name: "LegalDocumentStatuses");

            // Both legal document tables are gone.
            migrationBuilder.DropTable(
                name: "LegalDocumentTypes");

            // ProjectSupplierLegalDocuments is gone. This table must precede Projects and
            // Suppliers.
            migrationBuilder.DropTable(
                name: "ProjectSuppliers");

            // ManHoursEmployees is gone.
            migrationBuilder.DropTable(
                name: "ManHoursPeriods");

            // Projects is dropped only after every Project* detail, payment, expense and issue
            // table above it.
            migrationBuilder.DropTable(
                name: "Projects");

            // SupplierEvaluations, FinancialReportSection2Details and ProjectSuppliers are gone.
            // This table must precede SupplierCategories and Countries.
            migrationBuilder.DropTable(
                name: "Suppliers");

            // Clients goes after ClientBusinesses and the client document and invoice tables that
            // may reference it.
            migrationBuilder.DropTable(
                name: "Clients");

            // EmployeeExtensions, ManHoursEmployees and Projects are gone. This table must precede
            // Employees.
            migrationBuilder.DropTable(
                name: "TelnelorBusinessUnits");

            // EmployeeExtensions and Projects are gone.
            migrationBuilder.DropTable(
                name: "TelnelorUnits");

            // Projects is gone.
            migrationBuilder.DropTable(
                name: "ProjectAssignments");

            // Projects is gone.
            migrationBuilder.DropTable(
                name: "ProjectTypes");

            // ClientInvoiceMasters is gone.
            migrationBuilder.DropTable(
                name: "TelnelorIssuer");

            // Projects is gone.
            migrationBuilder.DropTable(
                name: "Regions");

            // Every table with an address country column is gone.
            migrationBuilder.DropTable(
                name: "Countries");

            // Suppliers is gone.
            migrationBuilder.DropTable(
                name: "SupplierCategories");

            // Employees is near the end because many employee, payroll-hour and project tables
            // above may point at it.
            migrationBuilder.DropTable(
                name: "Employees");

            // Profiles is dropped last, so every table that might still reference it has already
            // been removed.
            migrationBuilder.DropTable(
                name: "Profiles");
        }
    }
}
