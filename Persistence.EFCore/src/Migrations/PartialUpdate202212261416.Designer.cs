using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
// ReSharper disable InconsistentNaming

namespace Persistence.EFCore.Migrations
{
    partial class PartialUpdate202212261416
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("Relational:MaxIdentifierLength", 64)
                .HasAnnotation("ProductVersion", "5.0.10");

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.ClientAcceptanceBy", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("ClientAcceptanceBys");

                    b.HasData(
                        new { Id = 1, Description = "Mail", Status = (byte)1 },
                        new { Id = 2, Description = "OC", Status = (byte)1 },
                        new { Id = 3, Description = "Contrato", Status = (byte)1 },
                        new { Id = 4, Description = "Otro. Especifique", Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.ClientDocumentType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Required")
                    .HasColumnType("tinyint(1)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("ClientDocumentTypes");

                    b.HasData(
                        new { Id = 1, Description = "Acta constitutiva", Required = true, Status = (byte)1 },
                        new { Id = 2, Description = "Poder Notarial", Required = false, Status = (byte)1 },
                        new { Id = 3, Description = "Identificación", Required = true, Status = (byte)1 },
                        new { Id = 4, Description = "Opinión de cumplimiento", Required = true, Status = (byte)1 },
                        new { Id = 5, Description = "Estado de cuenta", Required = true, Status = (byte)1 },
                        new { Id = 6, Description = "Comprobante de domicilio", Required = true, Status = (byte)1 },
                        new { Id = 7, Description = "RFC", Required = true, Status = (byte)1 },
                        new { Id = 8, Description = "Propuesta", Required = true, Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.ComputerSupplier", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("ComputerSupplier");

                    b.HasData(
                        new { Id = 1, Description = "Oficial C&W", Status = (byte)1 },
                        new { Id = 2, Description = "APT", Status = (byte)1 },
                        new { Id = 3, Description = "KC", Status = (byte)1 },
                        new { Id = 4, Description = "Personal", Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Country", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Abbrev")
                    .IsRequired()
                    .HasMaxLength(5)
                    .HasColumnType("varchar(5)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("Countries");

                    b.HasData(
                        new { Id = 1, Abbrev = "MX", Description = "México", Status = (byte)1 },
                        new { Id = 2, Abbrev = "CR", Description = "Costa Rica", Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<DateTime>("LastUpdate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("ShortDescription")
                    .IsRequired()
                    .HasMaxLength(3)
                    .HasColumnType("varchar(3)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<decimal>("UsdExchange")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1m)
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.HasKey("Id");

                    b.ToTable("CurrencyTypes");

                    b.HasData(
                        new
                        {
                            Id = 1,
                            Description = "Peso Mexicano",
                            LastUpdate = new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(3158),
                            ShortDescription = "MXN",
                            Status = (byte)1,
                            UsdExchange = 0.047m
                        },
                        new
                        {
                            Id = 2,
                            Description = "Dólar Americano",
                            LastUpdate = new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4574),
                            ShortDescription = "USD",
                            Status = (byte)1,
                            UsdExchange = 1m
                        },
                        new
                        {
                            Id = 3,
                            Description = "Colón Costarricense",
                            LastUpdate = new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4587),
                            ShortDescription = "CRC",
                            Status = (byte)1,
                            UsdExchange = 0.0016m
                        },
                        new
                        {
                            Id = 4,
                            Description = "Euro",
                            LastUpdate = new DateTime(2022, 12, 26, 14, 16, 13, 472, DateTimeKind.Local).AddTicks(4590),
                            ShortDescription = "EUR",
                            Status = (byte)1,
                            UsdExchange = 1.09m
                        }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("EmployeeAdminId")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1)
                    .HasColumnType("int");

                    b.Property<int>("LeaderId")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1)
                    .HasColumnType("int");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("EmployeeAdminId");

                    b.HasIndex("LeaderId");

                    b.ToTable("TelnelorBusinessUnits");

                    b.HasData(
                        new { Id = 1, Description = "Lucía Herrera", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 2, Description = "Tomás Vidal", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 3, Description = "Ramón Quiroga", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 4, Description = "Iván Solís", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 5, Description = "Marta Ibáñez", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 6, Description = "Clara Ruiz", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 7, Description = "Nora Campos", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 8, Description = "Paula Lozano", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 9, Description = "Hugo Benítez", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 10, Description = "Óscar Rivas", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 11, Description = "Diego Salas", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 12, Description = "Irene Vega", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 13, Description = "Pablo Duarte", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 14, Description = "Emilio Cordero", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 },
                        new { Id = 15, Description = "Sergio Nieto", EmployeeAdminId = 1, LeaderId = 1, Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ShortName")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("TelnelorIssuers");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("CommercialName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ShortName")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("TelnelorUnits");

                    b.HasData(
                        new { Id = 1, CommercialName = "TELNELOR & GALROTRO SERVICIOS S DE RL DE CV", Status = (byte)1 },
                        new { Id = 2, CommercialName = "C&W ADMINISTRACIÓN S DE RL DE CV", Status = (byte)1 },
                        new { Id = 3, CommercialName = "TELNELOR & GALROTRO COSTA RICA LIMITADA", Status = (byte)1 },
                        new { Id = 4, CommercialName = "EI VALLEALTO", Status = (byte)1 },
                        new { Id = 5, CommercialName = "EE SERVICIOS TOPOGRÁFICOS SA DE CV", Status = (byte)1 },
                        new { Id = 6, CommercialName = "HONORARIOS", Status = (byte)1 },
                        new { Id = 7, CommercialName = "ADMINISTRACIÓN Y MANTENIMIENTO DE PLANTAS DE LUZ SA DE CV", Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.DeregisterType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("DeregisterTypes");

                    b.HasData(
                        new { Id = 1, Description = "Involuntaria", Status = (byte)1 },
                        new { Id = 2, Description = "Voluntaria", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeBenefit", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("EmployeeBenefit");

                    b.HasData(
                        new { Id = 1, Description = "Seguro de Vida y Gastos Médicos Mayores Básico", Status = (byte)1 },
                        new { Id = 2, Description = "Benefit Plan", Status = (byte)1 },
                        new { Id = 3, Description = "N/A", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeContractType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("EmployeeContractType");

                    b.HasData(
                        new { Id = 1, Description = "Obra determinada", Status = (byte)1 },
                        new { Id = 2, Description = "Tiempo Determinado", Status = (byte)1 },
                        new { Id = 3, Description = "Indeterminado", Status = (byte)1 },
                        new { Id = 4, Description = "Honorarios", Status = (byte)1 },
                        new { Id = 5, Description = "Temporal", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeDocumentType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<byte>("AvailableIn")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Required")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("EmployeeDocumentTypes");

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
                        }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobLevel", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("EmployeeJobLevels");

                    b.HasData(
                        new { Id = 1, Description = "A", Status = (byte)1 },
                        new { Id = 2, Description = "B", Status = (byte)1 },
                        new { Id = 3, Description = "C", Status = (byte)1 },
                        new { Id = 4, Description = "Jr.", Status = (byte)1 }
                    );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobTitle", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("EmployeeJobTitles");

                    b.HasData(
                        new { Id = 1, Description = "Project Management Director", Status = (byte)1 },
                        new { Id = 2, Description = "Project Management Sub-Director", Status = (byte)1 },
                        new { Id = 3, Description = "Senior Project Manager", Status = (byte)1 },
                        new { Id = 4, Description = "Project Manager Leader", Status = (byte)1 },
                        new { Id = 5, Description = "Project Manager HSE", Status = (byte)1 },
                        new { Id = 6, Description = "Project Manager", Status = (byte)1 },
                        new { Id = 7, Description = "Project Manager MEP", Status = (byte)1 },
                        new { Id = 8, Description = "Sustainability Manager", Status = (byte)1 },
                        new { Id = 9, Description = "Commercial Manager", Status = (byte)1 },
                        new { Id = 10, Description = "Project Manager Jr.", Status = (byte)1 },
                        new { Id = 11, Description = "Analista de comunicación", Status = (byte)1 },
                        new { Id = 12, Description = "Auxiliar legal", Status = (byte)1 },
                        new { Id = 13, Description = "Becario Data Analista", Status = (byte)1 },
                        new { Id = 14, Description = "Change Management Leader", Status = (byte)1 },
                        new { Id = 15, Description = "Contractual Follow up Representative", Status = (byte)1 },
                        new { Id = 16, Description = "Energy Associate", Status = (byte)1 },
                        new { Id = 17, Description = "Generalista RH", Status = (byte)1 },
                        new { Id = 18, Description = "HR COORDINATOR JR.", Status = (byte)1 },
                        new { Id = 19, Description = "HRBP", Status = (byte)1 },
                        new { Id = 20, Description = "Human Resources Coordinator", Status = (byte)1 },
                        new { Id = 21, Description = "Operational Administration", Status = (byte)1 },
                        new { Id = 22, Description = "Operational Administrative", Status = (byte)1 },
                        new { Id = 23, Description = "NORVATEC Commercial Manager", Status = (byte)1 },
                        new { Id = 24, Description = "NORVATEC Commercial Manager Intern", Status = (byte)1 },
                        new { Id = 25, Description = "NORVATEC Communications Analyst", Status = (byte)1 },
                        new { Id = 26, Description = "NORVATEC Financial Controller", Status = (byte)1 },
                        new { Id = 27, Description = "NORVATEC HR Coordinator", Status = (byte)1 },
                        new { Id = 28, Description = "Project Management Regional Leader", Status = (byte)1 },
                        new { Id = 29, Description = "Project Manager EHS", Status = (byte)1 },
                        new { Id = 30, Description = "Project Manager Jr MEP", Status = (byte)1 },
                        new { Id = 31, Description = "Project Manager Leader MEP", Status = (byte)1 },
                        new { Id = 32, Description = "Project Manganer Comercial", Status = (byte)1 },
                        new { Id = 33, Description = "Senior Project Management/ Regional Leader", Status = (byte)1 },
                        new { Id = 34, Description = "Senior Project Manager/ Industrial Leader", Status = (byte)1 },
                        new { Id = 35, Description = "Sustainability Manager Leader", Status = (byte)1 },
                        new { Id = 36, Description = "Sustainability Services Director", Status = (byte)1 }
                        );

                    });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeSavingFund", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("EmployeeSavingFund");

                    b.HasData(
                        new { Id = 1, Description = "1%", Status = (byte)1 },
                        new { Id = 2, Description = "3%", Status = (byte)1 },
                        new { Id = 3, Description = "N/A", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Expense", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("GlobalExpenseId")
                    .HasColumnType("int");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("GlobalExpenseId");

                    b.ToTable("Expenses");

                    b.HasData(
                        new { Id = 1, Description = "PM (Horas Hombres)", GlobalExpenseId = 4, Status = (byte)1 },
                        new { Id = 2, Description = "Diseño", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 3, Description = "Ingenierías", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 4, Description = "Construcción", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 5, Description = "Mobiliario", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 6, Description = "Mudanza", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 7, Description = "Alfombra", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 8, Description = "Piso", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 9, Description = "Señalización", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 10, Description = "Reembolsos", GlobalExpenseId = 4, Status = (byte)1 },
                        new { Id = 11, Description = "Reubicación", GlobalExpenseId = 1, Status = (byte)1 },
                        new { Id = 12, Description = "TRANSPORTE (AEREO O TERRESTRE)", GlobalExpenseId = 2, Status = (byte)1 },
                        new { Id = 13, Description = "Commissioning", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 14, Description = "MODELADO ENERGÉTICO", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 15, Description = "CHANGE MANAGEMENT", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 16, Description = "REGISTRO", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 17, Description = "CERTIFICADOS", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 18, Description = "PLACAS", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 19, Description = "ACCESIBILIDAD", GlobalExpenseId = 3, Status = (byte)1 },
                        new { Id = 20, Description = "Otros", GlobalExpenseId = 4, Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.GlobalExpense", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("OnlyForPSPM")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("GlobalExpenses");

                    b.HasData(
                        new { Id = 1, Description = "Hospedaje", OnlyForPSPM = false, Status = (byte)1 },
                        new { Id = 2, Description = "Viajes/Tickets de vuelo", OnlyForPSPM = false, Status = (byte)1 },
                        new { Id = 3, Description = "Pago a proveedores", OnlyForPSPM = true, Status = (byte)1 },
                        new { Id = 4, Description = "Otros", OnlyForPSPM = false, Status = (byte)1 }
                        );

                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.IVARate", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("RateName")
                    .IsRequired()
                    .HasMaxLength(10)
                    .HasColumnType("varchar(10)");

                    b.Property<decimal>("RateValue")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("IVARates");

                    b.HasData(
                        new { Id = 1, RateName = "0%", RateValue = 0m, Status = (byte)1 },
                        new { Id = 2, RateName = "8%", RateValue = 0.08m, Status = (byte)1 },
                        new { Id = 3, RateName = "13%", RateValue = 0.13m, Status = (byte)1 },
                        new { Id = 4, RateName = "16%", RateValue = 0.16m, Status = (byte)1 }
                                );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("LegalDocumentStatuses");

                    b.HasData(
                        new { Id = 1, Description = "En elaboración", Status = (byte)1 },
                        new { Id = 2, Description = "En revisión por cliente", Status = (byte)1 },
                        new { Id = 3, Description = "En revisión con BELROREN", Status = (byte)1 },
                        new { Id = 4, Description = "En firma con el cliente", Status = (byte)1 },
                        new { Id = 5, Description = "En firma con BELROREN", Status = (byte)1 },
                        new { Id = 6, Description = "Completo / Firmado por ambas partes", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Required")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(true)
                    .HasColumnType("tinyint(1)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("LegalDocumentTypes");

                    b.HasData(
                        new { Id = 1, Description = "Contract / Contrato", Required = true, Status = (byte)1 },
                        new { Id = 2, Description = "PO / Orden de compra", Required = true, Status = (byte)1 },
                        new { Id = 3, Description = "Adenda", Required = true, Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.PaymentInvoiceStatus", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("PaymentInvoiceStatuses");
                    b.HasData(
                        new { Id = 1, Description = "Sin factura", Status = (byte)1 },
                        new { Id = 2, Description = "Solicitada", Status = (byte)1 },
                        new { Id = 3, Description = "Pendiente de entrega", Status = (byte)1 },
                        new { Id = 4, Description = "Entregada", Status = (byte)1 },
                        new { Id = 5, Description = "Pagada", Status = (byte)1 }
                        );
                    });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Profile", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ShortName")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.HasKey("Id");

                    b.ToTable("Profiles");
                    b.HasData(
                        new { Id = 1, Description = "Acceso Universal", ShortName = "Admin" },
                        new { Id = 2, Description = "Director", ShortName = "Director" },
                        new { Id = 3, Description = "Sub Director", ShortName = "SubDirector" },
                        new { Id = 4, Description = "PM Líder", ShortName = "PMLeader" },
                        new { Id = 5, Description = "PM Soporte", ShortName = "PMSupport" },
                        new { Id = 6, Description = "Operational Administrative", ShortName = "Operational_Admin" },
                        new { Id = 7, Description = "NORVATEC Administrative Manager", ShortName = "NORVATEC_Admin_Manager" },
                        new { Id = 8, Description = "Accounts Receivable and Payable", ShortName = "Acc_Rec_Payable" },
                        new { Id = 9, Description = "NORVATEC Contractual Follow up Representative", ShortName = "Contractual" },
                        new { Id = 10, Description = "NORVATEC Human Resources Coordinator", ShortName = "NORVATEC_RH_Coord" },
                        new { Id = 11, Description = "Operational Administrative Responsable de HH", ShortName = "Operational_Admin_HH" }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectAssignment", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("ProjectAssignments");

                    b.HasData(
                        new { Id = 1, Description = "NORVATEC Comercial", Status = (byte)1 },
                        new { Id = 2, Description = "NORVATEC Industrial", Status = (byte)1 },
                        new { Id = 3, Description = "Deal W/Broker", Status = (byte)1 },
                        new { Id = 4, Description = "GOS", Status = (byte)1 },
                        new { Id = 5, Description = "Other", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("ProjectTypes");
                    b.HasData(
                        new { Id = 1, Description = "CE / Corporate Environment", Status = (byte)1 },
                        new { Id = 2, Description = "CS / PJM New Construction - Core & Shell", Status = (byte)1 },
                        new { Id = 3, Description = "DC / Development Consulting", Status = (byte)1 },
                        new { Id = 4, Description = "EDU / Educational", Status = (byte)1 },
                        new { Id = 5, Description = "IND / PJM Industrial", Status = (byte)1 },
                        new { Id = 6, Description = "INT / PJM Interiores", Status = (byte)1 },
                        new { Id = 7, Description = "MM / Move Management", Status = (byte)1 },
                        new { Id = 8, Description = "RET / PJM Retail", Status = (byte)1 },
                        new { Id = 9, Description = "SUST / Sustainabulity - Accessibility", Status = (byte)1 },
                        new { Id = 10, Description = "OT / Other", Status = (byte)1 }
                        );

                    });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Region", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ShortDescription")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("Regions");
                    b.HasData(
                        new { Id = 1, Description = "México Napoles PJM Region", ShortDescription = "MEX-PJM", Status = (byte)1 },
                        new { Id = 2, Description = "Mexico National", ShortDescription = "MX-NATIONAL", Status = (byte)1 },
                        new { Id = 3, Description = "Monterrey", ShortDescription = "MEX-MTY", Status = (byte)1 },
                        new { Id = 4, Description = "Guadalajara", ShortDescription = "MEX-GDL", Status = (byte)1 },
                        new { Id = 5, Description = "Tijuana", ShortDescription = "MEX-TIJ", Status = (byte)1 }
                        , new { Id = 6, Description = "Costa Rica", ShortDescription = "CR-PJM", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.SatCfdiUsage", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("varchar(150)");

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue((byte)1)
                        .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("SatCfdiUsages");

                    b.HasData(
                        new { Id = 1, Description = "Gastos en general", Key = "03", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentMethod", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("varchar(150)");

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue((byte)1)
                        .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("SatPaymentMethods");
                    b.HasData(
                        new { Id = 1, Description = "Pago en parcialidades o diferido", Key = "PPD", Status = (byte)1 }
                        );

                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentType", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasMaxLength(150)
                        .HasColumnType("varchar(150)");

                    b.Property<string>("Key")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                        .ValueGeneratedOnAdd()
                        .HasDefaultValue((byte)1)
                        .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("SatPaymentTypes");

                    b.HasData(
                        new { Id = 1, Description = "Otros", Key = "99", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.SupplierCategory", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Abbrev")
                    .IsRequired()
                    .HasMaxLength(10)
                    .HasColumnType("varchar(10)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("SupplierCategories");

                    b.HasData(
                        new { Id = 1, Abbrev = "C", Description = "Construcción", Status = (byte)1 },
                        new { Id = 2, Abbrev = "D", Description = "Diseño", Status = (byte)1 },
                        new { Id = 3, Abbrev = "MO", Description = "Mobiliario", Status = (byte)1 },
                        new { Id = 4, Abbrev = "A", Description = "Acabados", Status = (byte)1 },
                        new { Id = 5, Abbrev = "ING", Description = "Ingenierías", Status = (byte)1 },
                        new { Id = 6, Abbrev = "T", Description = "Tecnología", Status = (byte)1 },
                        new { Id = 7, Abbrev = "G", Description = "Gestores", Status = (byte)1 },
                        new { Id = 8, Abbrev = "IME", Description = "Inst. Mecánico-Eléctricas", Status = (byte)1 },
                        new { Id = 9, Abbrev = "MI", Description = "Misceláneos PM", Status = (byte)1 },
                        new { Id = 10, Abbrev = "CON", Description = "Consultores PM", Status = (byte)1 },
                        new { Id = 11, Abbrev = "CON", Description = "Consultores soporte", Status = (byte)1 },
                        new { Id = 12, Abbrev = "MI", Description = "Misceláneos", Status = (byte)1 },
                        new { Id = 13, Abbrev = "H", Description = "Honorarios", Status = (byte)1 }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.Client", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("Notes")
                    .HasColumnType("text");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.ToTable("Clients");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientBusiness", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientId")
                    .HasColumnType("int");

                    b.Property<string>("CommercialName")
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnType("varchar(255)");

                    b.Property<string>("Description")
                    .HasColumnType("text");

                    b.Property<byte>("EntityStatus")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("Notes")
                    .HasColumnType("text");

                    b.Property<string>("RFC")
                    .IsRequired()
                    .HasMaxLength(13)
                    .HasColumnType("varchar(13)");

                    b.HasKey("Id");

                    b.HasIndex("ClientId");

                    b.ToTable("ClientBusinesses");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientBusinessIssue", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientBusinessId")
                    .HasColumnType("int");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<string>("RegisteredBy")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Solved")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.HasKey("Id");

                    b.HasIndex("ClientBusinessId");

                    b.ToTable("ClientBusinessIssues");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientDocument", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientBusinessId")
                    .HasColumnType("int");

                    b.Property<string>("Description")
                    .HasColumnType("text");

                    b.Property<int>("DocumentTypeId")
                    .HasColumnType("int");

                    b.Property<string>("FileName")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("varchar(100)");

                    b.Property<string>("FilePath")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("ClientBusinessId");

                    b.HasIndex("DocumentTypeId");

                    b.ToTable("ClientDocuments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientDocumentIssue", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientDocumentId")
                    .HasColumnType("int");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<string>("RegisteredBy")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Solved")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.HasKey("Id");

                    b.HasIndex("ClientDocumentId");

                    b.ToTable("ClientDocumentIssues");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled", b =>
                {
                    b.Property<int>("ClientInvoiceId")
                    .HasColumnType("int");

                    b.Property<DateTime?>("CanceledDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("CanceledDocument")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.Property<int?>("ClientReInvoiceId")
                    .HasColumnType("int");

                    b.Property<string>("ClientRequest")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<DateTime>("RequestedDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("SupportEmailFile")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.HasKey("ClientInvoiceId");

                    b.HasIndex("ClientReInvoiceId");

                    b.ToTable("ClientInvoiceCancellations");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceDetail", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<decimal>("Amount")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<int>("InvoiceMasterId")
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("InvoiceMasterId");

                    b.ToTable("ClientInvoiceDetails");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceIssue", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientInvoiceId")
                    .HasColumnType("int");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<string>("RegisteredBy")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Solved")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.HasKey("Id");

                    b.HasIndex("ClientInvoiceId");

                    b.ToTable("ClientInvoiceIssues");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientBusinessId")
                    .HasColumnType("int");

                    b.Property<string>("ClientName")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ClientRfc")
                    .HasMaxLength(13)
                    .HasColumnType("varchar(13)");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<int>("CurrencyTypeId")
                    .HasColumnType("int");

                    b.Property<int>("TelnelorIssuerId")
                    .HasColumnType("int");

                    b.Property<decimal>("ExchangeRateMxn")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUsd")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<string>("FinancialReportSection3MarkupDescription")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<decimal>("FinancialReportSection3MarkupValue")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("InvoiceNumber")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("InvoicePdf")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.Property<string>("InvoiceXml")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.Property<DateTime?>("IssuedDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<decimal>("IvaRate")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<decimal>("OtherTaxesRate")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("PaymentComplementPdf")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.Property<string>("PaymentComplementXml")
                    .HasMaxLength(180)
                    .HasColumnType("varchar(180)");

                    b.Property<DateTime?>("PaymentDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Period")
                    .HasMaxLength(6)
                    .HasColumnType("varchar(6)");

                    b.Property<int>("RequestedByEmployeeId")
                    .HasColumnType("int");

                    b.Property<DateTime?>("RequestedDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("SatCfdiUsageId")
                    .HasColumnType("int");

                    b.Property<int>("SatPaymentMethodId")
                    .HasColumnType("int");

                    b.Property<int>("SatPaymentTypeId")
                    .HasColumnType("int");

                    b.Property<DateTime?>("SentToClientDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0)
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("ClientBusinessId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("TelnelorIssuerId");

                    b.HasIndex("RequestedByEmployeeId");

                    b.HasIndex("SatCfdiUsageId");

                    b.HasIndex("SatPaymentMethodId");

                    b.HasIndex("SatPaymentTypeId");

                    b.ToTable("ClientInvoiceMasters");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<decimal>("Amount")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("BusinessUnitId")
                    .HasColumnType("int");

                    b.Property<string>("BusinessUnitName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<int>("InvoiceMasterId")
                    .HasColumnType("int");

                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("InvoiceMasterId");

                    b.HasIndex("ProjectId");

                    b.ToTable("FinancialReportSection1Details");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<decimal>("Amount")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("Description")
                    .HasColumnType("text");

                    b.Property<string>("Invoice")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<DateTime?>("InvoiceDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("InvoiceMasterId")
                    .HasColumnType("int");

                    b.Property<int>("SupplierId")
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("InvoiceMasterId");

                    b.HasIndex("SupplierId");

                    b.ToTable("FinancialReportSection2Details");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.GeneralConfiguration", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<decimal>("DefaultExchangeIVA")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<decimal>("ExchangeRateUSD")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.HasKey("Id");

                    b.ToTable("GeneralConfigurations");
                    b.HasData(
                        new { Id = 1, DefaultExchangeIVA = 0.16m, ExchangeRateUSD = 20.9m }
                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.DeregisteredEmployee", b =>
                {
                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<bool?>("CelReturned")
                    .HasColumnType("tinyint(1)");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<bool?>("ComputerReturned")
                    .HasColumnType("tinyint(1)");

                    b.Property<DateTime>("DeregisterDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("DeregisterTypeId")
                    .HasColumnType("int");

                    b.Property<bool?>("DeregisteredFromBenefits")
                    .HasColumnType("tinyint(1)");

                    b.Property<DateTime>("PaymentDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<bool?>("PersonalProtectionKitReturned")
                    .HasColumnType("tinyint(1)");

                    b.Property<bool?>("Rehirable")
                    .HasColumnType("tinyint(1)");

                    b.HasKey("EmployeeId");

                    b.HasIndex("DeregisterTypeId");

                    b.ToTable("DeregisteredEmployees");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.Employee", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("FatherLastName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("HasUserAccount")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.Property<string>("MotherLastName")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int?>("ProfileId")
                    .HasColumnType("int");

                    b.Property<string>("ShortName")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("ProfileId");

                    b.ToTable("Employees");

                    b.HasData(
                        new { Id = 1, FatherLastName = "Administrator", HasUserAccount = false, MotherLastName = "System", Name = "System", ProfileId = 1, ShortName = "Sys Admin", Status = (byte)2 }

                        );
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeComputerSupplyLog", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("ComputerSupply")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<string>("RegisteredBy")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.HasKey("Id");

                    b.HasIndex("EmployeeId");

                    b.ToTable("EmployeeComputerSupplyLog");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeDocument", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<int>("DocumentTypeId")
                    .HasColumnType("int");

                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<string>("FileName")
                    .IsRequired()
                    .HasMaxLength(100)
                    .HasColumnType("varchar(100)");

                    b.Property<string>("FilePath")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.HasKey("Id");

                    b.HasIndex("DocumentTypeId");

                    b.HasIndex("EmployeeId");

                    b.ToTable("EmployeeDocuments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension", b =>
                {
                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<string>("Ailments")
                    .HasColumnType("text");

                    b.Property<string>("Allergies")
                    .HasColumnType("text");

                    b.Property<int?>("BenefitId")
                    .HasColumnType("int");

                    b.Property<int>("BusinessUnitId")
                    .HasColumnType("int");

                    b.Property<string>("CURP")
                    .HasMaxLength(18)
                    .HasColumnType("varchar(18)");

                    b.Property<int?>("ComputerSupplierId")
                    .HasColumnType("int");

                    b.Property<DateTime?>("ContractDue")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int?>("ContractTypeId")
                    .HasColumnType("int");

                    b.Property<int>("CurrencyTypeId")
                    .HasColumnType("int");

                    b.Property<int>("TelnelorUnitId")
                    .HasColumnType("int");

                    b.Property<DateTime>("DateOfBirth")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int?>("EmployeeJobLevelId")
                    .HasColumnType("int");

                    b.Property<int>("EmployeeJobTitleId")
                    .HasColumnType("int");

                    b.Property<DateTime>("EntryDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("FirstEmergencyContactName")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("FirstEmergencyContactPhone")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("FirstEmergencyContactRelationship")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("FuelCard")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("IMEICel")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<int>("IdRH")
                    .HasColumnType("int");

                    b.Property<string>("InterbankAccount")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Location")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("MaritalStatus")
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("Nationality")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<DateTime?>("PayrollMoveDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("PlaceOfBirth")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("RFC")
                    .HasMaxLength(13)
                    .HasColumnType("varchar(13)");

                    b.Property<string>("Relocation")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("ResponsiveCel")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("ResponsiveComputer")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("ResponsiveProtectionKit")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("RiskImss")
                    .HasColumnType("text");

                    b.Property<string>("RiskSyndicate")
                    .HasColumnType("text");

                    b.Property<decimal>("SalaryTelnelor")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<decimal>("SalaryNorvatec")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int?>("SavingFundId")
                    .HasColumnType("int");

                    b.Property<string>("SecondEmergencyContactName")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("SecondEmergencyContactPhone")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("SecondEmergencyContactRelationship")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("Sex")
                    .HasMaxLength(1)
                    .HasColumnType("varchar(1)");

                    b.Property<string>("SocialSecurityNumber")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Studies")
                    .HasColumnType("text");

                    b.Property<string>("TemporalEmail")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ThirdEmergencyContactName")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ThirdEmergencyContactPhone")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("ThirdEmergencyContactRelationship")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.HasKey("EmployeeId");

                    b.HasIndex("BenefitId");

                    b.HasIndex("BusinessUnitId");

                    b.HasIndex("ComputerSupplierId");

                    b.HasIndex("ContractTypeId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("TelnelorUnitId");

                    b.HasIndex("EmployeeJobLevelId");

                    b.HasIndex("EmployeeJobTitleId");

                    b.HasIndex("SavingFundId");

                    b.ToTable("EmployeeExtensions");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile", b =>
                {
                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<int>("ProfileId")
                    .HasColumnType("int");

                    b.HasKey("EmployeeId", "ProfileId");

                    b.HasIndex("ProfileId");

                    b.ToTable("EmployeeExtraProfile");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.LogEvent", b =>
                {
                    b.Property<string>("Id")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<DateTime>("CreatedDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("EntityId")
                    .HasColumnType("int");

                    b.Property<short>("EntityType")
                    .HasColumnType("smallint");

                    b.Property<string>("EventSummary")
                    .HasColumnType("text");

                    b.Property<byte>("EventType")
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte[]>("Payload")
                    .IsRequired()
                    .HasColumnType("varbinary(4000)");

                    b.HasKey("Id");

                    b.HasIndex("CreatedDate");

                    b.HasIndex("EntityType", "EntityId");

                    b.ToTable("Logs");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHours", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<string>("Director")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Hours")
                    .HasMaxLength(3)
                    .HasColumnType("tinyint unsigned");

                    b.Property<int>("ManHoursEmployeeId")
                    .HasColumnType("int");

                    b.Property<string>("PmLeader")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.Property<string>("ProjectStatus")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<DateTime>("RegisteredDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("Status")
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("SubDirector")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.HasKey("Id");

                    b.HasIndex("ManHoursEmployeeId");

                    b.HasIndex("ProjectId");

                    b.ToTable("ManHoursDetails");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<bool>("CanRegisterHH")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.Property<string>("CurrencyType")
                    .IsRequired()
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue("MXN")
                    .HasMaxLength(5)
                    .HasColumnType("varchar(5)");

                    b.Property<int>("EmployeeBusinessUnitId")
                    .HasColumnType("int");

                    b.Property<string>("EmployeeBusinessUnitName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<string>("EmployeeJobTitle")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("EmployeeStatus")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<decimal>("ExchangeUsd")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<int>("ManHoursPeriodId")
                    .HasColumnType("int");

                    b.Property<int>("RhId")
                    .HasColumnType("int");

                    b.Property<decimal>("SalaryTelnelor")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<decimal>("SalaryNorvatec")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0.0m)
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("Scheme")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.HasKey("Id");

                    b.HasIndex("EmployeeBusinessUnitId");

                    b.HasIndex("EmployeeId");

                    b.HasIndex("ManHoursPeriodId");

                    b.ToTable("ManHoursEmployees");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursIssue", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<int>("ManHoursId")
                    .HasColumnType("int");

                    b.Property<string>("RegisteredBy")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Solved")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.HasKey("Id");

                    b.HasIndex("ManHoursId");

                    b.ToTable("ManHoursIssues");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<bool>("Closed")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.Property<DateTime>("DueDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("Hours")
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("Month")
                    .HasMaxLength(2)
                    .HasColumnType("tinyint unsigned");

                    b.Property<decimal>("Percent")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0.43m)
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<byte>("ReviewStep")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<short>("Year")
                    .HasMaxLength(4)
                    .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.ToTable("ManHoursPeriods");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Notification", b =>
                {
                    b.Property<long>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bigint");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Message")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<string>("Title")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.HasKey("Id");

                    b.ToTable("Notifications");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ClientLegalDocumentFile", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("ClientLegalDocumentId")
                    .HasColumnType("int");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<string>("FileName")
                    .HasMaxLength(192)
                    .HasColumnType("varchar(192)");

                    b.HasKey("Id");

                    b.HasIndex("ClientLegalDocumentId");

                    b.ToTable("ClientLegalDocumentFiles");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.Project", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("AccountingId")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<int>("AssignmentId")
                    .HasColumnType("int");

                    b.Property<string>("Broker")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("ClientAcceptanceBy")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("ClientId")
                    .HasColumnType("int");

                    b.Property<short>("ClientPaymentTerms")
                    .HasColumnType("smallint");

                    b.Property<int>("CurrencyTypeId")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1)
                    .HasColumnType("int");

                    b.Property<int>("TelnelorBusinessUnitId")
                    .HasColumnType("int");

                    b.Property<int>("TelnelorUnitId")
                    .HasColumnType("int");

                    b.Property<int>("DirectorId")
                    .HasColumnType("int");

                    b.Property<byte>("DirectorWorkModality")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("EntityStatus")
                    .HasColumnType("tinyint unsigned");

                    b.Property<DateTime>("EstimatedEndDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<decimal>("ExchangeRateMxn")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1m)
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUsd")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(1m)
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<decimal>("HardCosts")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("Notes")
                    .HasColumnType("text");

                    b.Property<int>("PMLeaderId")
                    .HasColumnType("int");

                    b.Property<byte>("PmLeaderWorkModality")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("ProjectName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("ProjectProcurementType")
                    .HasColumnType("tinyint unsigned");

                    b.Property<int>("ProjectTypeId")
                    .HasColumnType("int");

                    b.Property<bool>("Referral")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.Property<int>("RegionId")
                    .HasColumnType("int");

                    b.Property<decimal>("SoftCosts")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("SquareMeters")
                    .HasColumnType("int");

                    b.Property<DateTime>("StartDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("SubDirectorWorkModality")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<int>("SubdirectorId")
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("AssignmentId");

                    b.HasIndex("ClientId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("TelnelorBusinessUnitId");

                    b.HasIndex("TelnelorUnitId");

                    b.HasIndex("DirectorId");

                    b.HasIndex("PMLeaderId");

                    b.HasIndex("ProjectTypeId");

                    b.HasIndex("RegionId");

                    b.HasIndex("SubdirectorId");

                    b.ToTable("Projects");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int?>("ClientBusinessId")
                    .HasColumnType("int");

                    b.Property<int>("CurrencyTypeId")
                    .HasColumnType("int");

                    b.Property<decimal>("DocumentAmount")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("DocumentLegalStatusId")
                    .HasColumnType("int");

                    b.Property<decimal>("ExchangeRateMXN")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUSD")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<string>("Folio")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<decimal>("IVARate")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("LegalDocumentTypeId")
                    .HasColumnType("int");

                    b.Property<string>("Notes")
                    .HasColumnType("text");

                    b.Property<decimal>("OtherTaxesRate")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0.0m)
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.Property<DateTime>("RegisterDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("ClientBusinessId");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("DocumentLegalStatusId");

                    b.HasIndex("LegalDocumentTypeId");

                    b.HasIndex("ProjectId");

                    b.ToTable("ProjectClientLegalDocuments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectClientPayment", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int?>("ClientInvoiceId")
                    .HasColumnType("int");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<string>("Concept")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("LegalDocumentId")
                    .HasColumnType("int");

                    b.Property<string>("Month")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Period")
                    .HasMaxLength(6)
                    .HasColumnType("varchar(6)");

                    b.Property<byte>("Status")
                    .HasColumnType("tinyint unsigned");

                    b.Property<decimal>("SubTotal")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<short>("Year")
                    .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("ClientInvoiceId");

                    b.HasIndex("LegalDocumentId");

                    b.ToTable("ProjectClientPayments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectExpense", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<decimal>("ClientCost")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0.0m)
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("CurrencyTypeId")
                    .HasColumnType("int");

                    b.Property<decimal>("EstimatedSupplierPayment")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0.0m)
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<decimal>("ExchangeRateMXN")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUSD")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<int>("ExpenseId")
                    .HasColumnType("int");

                    b.Property<byte>("ExpenseType")
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("Notes")
                    .HasColumnType("text");

                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.Property<decimal>("RealSupplierPayment")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(0.0m)
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<DateTime>("RegisterDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.HasKey("Id");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("ExpenseId");

                    b.HasIndex("ProjectId");

                    b.ToTable("ProjectExpenses");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectIssue", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<DateTime>("DateTime")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("Description")
                    .IsRequired()
                    .HasColumnType("text");

                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.Property<string>("RegisteredBy")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<bool>("Solved")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.ToTable("ProjectIssues");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectPMSupport", b =>
                {
                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.Property<int>("PMSupportId")
                    .HasColumnType("int");

                    b.Property<byte>("ProjectWorkModality")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("ProjectId", "PMSupportId");

                    b.HasIndex("PMSupportId");

                    b.ToTable("ProjectPMSupports");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplier", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<short>("PaymentDays")
                    .HasColumnType("smallint");

                    b.Property<int>("ProjectId")
                    .HasColumnType("int");

                    b.Property<string>("Service")
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<int>("SupplierId")
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("ProjectId");

                    b.HasIndex("SupplierId");

                    b.ToTable("ProjectSuppliers");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("CurrencyTypeId")
                    .HasColumnType("int");

                    b.Property<decimal>("DocumentAmount")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<decimal>("ExchangeRateMXN")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<decimal>("ExchangeRateUSD")
                    .HasColumnType("decimal(18,8)")
                    .HasPrecision(18, 8);

                    b.Property<string>("FileName")
                    .HasMaxLength(222)
                    .HasColumnType("varchar(222)");

                    b.Property<string>("Folio")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<decimal>("IVARate")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("LegalDocumentStatusId")
                    .HasColumnType("int");

                    b.Property<int>("LegalDocumentTypeId")
                    .HasColumnType("int");

                    b.Property<string>("Notes")
                    .HasColumnType("text");

                    b.Property<decimal>("OtherTaxesRate")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<int>("ProjectSupplierId")
                    .HasColumnType("int");

                    b.Property<DateTime>("RegisterDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("CurrencyTypeId");

                    b.HasIndex("LegalDocumentStatusId");

                    b.HasIndex("LegalDocumentTypeId");

                    b.HasIndex("ProjectSupplierId");

                    b.ToTable("ProjectSupplierLegalDocuments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("AdmonReceiptFolio")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("CWInvoice")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<string>("Concept")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<DateTime>("EstimatedPaymentDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("GRCW")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<DateTime>("InvoiceStatusDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<int>("InvoiceStatusId")
                    .HasColumnType("int");

                    b.Property<int>("LegalDocumentId")
                    .HasColumnType("int");

                    b.Property<string>("Month")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<DateTime>("PaymentDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("Status")
                    .HasColumnType("tinyint unsigned");

                    b.Property<decimal>("SubTotal")
                    .HasColumnType("decimal(18,4)")
                    .HasPrecision(18, 4);

                    b.Property<string>("SupplierInvoice")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<short>("Year")
                    .HasColumnType("smallint");

                    b.HasKey("Id");

                    b.HasIndex("InvoiceStatusId");

                    b.HasIndex("LegalDocumentId");

                    b.ToTable("ProjectSupplierPayments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Supplier.Supplier", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<string>("AccountingId")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Bank1")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Bank2")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("BusinessName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("BusinessType")
                    .HasMaxLength(255)
                    .HasColumnType("varchar(255)");

                    b.Property<string>("Comments")
                    .HasColumnType("text");

                    b.Property<string>("ConstitutiveWriting")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("CurrencyType1")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("CurrencyType2")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<byte>("Documents")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("IncompleteDocumentsNotes")
                    .HasColumnType("text");

                    b.Property<string>("InterbankAccount1")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("InterbankAccount2")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("InternalId")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("Name")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<string>("RFC")
                    .IsRequired()
                    .HasMaxLength(13)
                    .HasColumnType("varchar(13)");

                    b.Property<string>("Reference1")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("Reference2")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<bool>("RegisteredInAccounting")
                    .HasColumnType("tinyint(1)");

                    b.Property<short?>("RegisterYear")
                    .HasMaxLength(4)
                    .HasColumnType("smallint");

                    b.Property<byte>("Repse")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)2)
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("SocialSecurity")
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<string>("States")
                    .HasColumnType("text");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<int>("SupplierCategoryId")
                    .HasColumnType("int");

                    b.Property<byte>("TaxpayerType")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.HasKey("Id");

                    b.HasIndex("SupplierCategoryId");

                    b.ToTable("Suppliers");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Supplier.SupplierEvaluation", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<byte>("Availability")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("DeliverTime")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<DateTime>("EvaluationDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<byte>("FinancialEvaluation")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("Flexibility")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("Location")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("PolicyCompliance")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<byte>("Price")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<DateTime?>("ProjectClosedDate")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<string>("ProjectName")
                    .IsRequired()
                    .HasMaxLength(150)
                    .HasColumnType("varchar(150)");

                    b.Property<byte>("Quality")
                    .HasMaxLength(1)
                    .HasColumnType("tinyint unsigned");

                    b.Property<int>("SupplierId")
                    .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("SupplierId");

                    b.ToTable("SupplierEvaluations");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.User", b =>
                {
                    b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                    b.Property<int>("EmployeeId")
                    .HasColumnType("int");

                    b.Property<string>("Password")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.Property<byte>("Status")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue((byte)0)
                    .HasColumnType("tinyint unsigned");

                    b.Property<string>("Username")
                    .IsRequired()
                    .HasMaxLength(50)
                    .HasColumnType("varchar(50)");

                    b.HasKey("Id");

                    b.HasIndex("EmployeeId")
                    .IsUnique();

                    b.ToTable("Users");

                    b.HasData(
                        new { Id = 1, EmployeeId = 1, Password = "ADMIN_PASSWORD_HASH_PLACEHOLDER", Status = (byte)1, Username = "admin" }
                        );
                });
            
            modelBuilder.Entity("BELROREN.Domain.POCOEntities.UserNotification", b =>
                {
                    b.Property<int>("UserId")
                    .HasColumnType("int");

                    b.Property<long>("NotificationId")
                    .HasColumnType("bigint");

                    b.Property<DateTime>("DateTimeRead")
                    .HasPrecision(0)
                    .HasColumnType("datetime(0)");

                    b.Property<bool>("Read")
                    .ValueGeneratedOnAdd()
                    .HasDefaultValue(false)
                    .HasColumnType("tinyint(1)");

                    b.HasKey("UserId", "NotificationId");

                    b.HasIndex("NotificationId");

                    b.ToTable("UserNotifications");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "EmployeeAdmin")
                    .WithMany()
                    .HasForeignKey("EmployeeAdminId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Leader")
                    .WithMany()
                    .HasForeignKey("LeaderId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("EmployeeAdmin");

                    b.Navigation("Leader");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Expense", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.GlobalExpense", "GlobalExpense")
                    .WithMany("Expenses")
                    .HasForeignKey("GlobalExpenseId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("GlobalExpense");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientBusiness", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.Client", "Client")
                    .WithMany("ClientBusinesses")
                    .HasForeignKey("ClientId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Address", b1 =>
                        {
                            b1.Property<int>("ClientBusinessId")
                            .HasColumnType("int");

                            b1.Property<string>("City")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<int?>("CountryId")
                            .HasColumnType("int");

                            b1.Property<string>("District")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Ext")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("Int")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("State")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Street")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("ZipCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("varchar(10)");

                            b1.HasKey("ClientBusinessId");

                            b1.HasIndex("CountryId");

                            b1.ToTable("ClientBusinesses");

                            b1.WithOwner()
                            .HasForeignKey("ClientBusinessId");

                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                            .WithMany()
                            .HasForeignKey("CountryId");

                            b1.Navigation("Country");
                        });

                    b.Navigation("Address");

                    b.Navigation("Client");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientBusinessIssue", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                    .WithMany("ClientBusinessIssues")
                    .HasForeignKey("ClientBusinessId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientBusiness");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientDocument", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                    .WithMany("Documents")
                    .HasForeignKey("ClientBusinessId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ClientDocumentType", "DocumentType")
                    .WithMany()
                    .HasForeignKey("DocumentTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientBusiness");

                    b.Navigation("DocumentType");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientDocumentIssue", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientDocument", "ClientDocument")
                    .WithMany("ClientDocumentIssues")
                    .HasForeignKey("ClientDocumentId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientDocument");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientInvoice")
                    .WithOne("CanceledInfo")
                    .HasForeignKey("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceCanceled", "ClientInvoiceId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientReInvoice")
                    .WithMany("CanceledInvoices")
                    .HasForeignKey("ClientReInvoiceId")
                    .OnDelete(DeleteBehavior.SetNull);

                    b.Navigation("ClientInvoice");

                    b.Navigation("ClientReInvoice");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceDetail", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "InvoiceMaster")
                    .WithMany("Details")
                    .HasForeignKey("InvoiceMasterId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("InvoiceMaster");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceIssue", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientInvoice")
                    .WithMany("Issues")
                    .HasForeignKey("ClientInvoiceId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientInvoice");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                    .WithMany()
                    .HasForeignKey("ClientBusinessId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                    .WithMany()
                    .HasForeignKey("CurrencyTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorIssuer", "TelnelorIssuer")
                    .WithMany()
                    .HasForeignKey("TelnelorIssuerId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "RequestedByEmployee")
                    .WithMany()
                    .HasForeignKey("RequestedByEmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SatCfdiUsage", "SatCfdiUsage")
                    .WithMany()
                    .HasForeignKey("SatCfdiUsageId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentMethod", "SatPaymentMethod")
                    .WithMany()
                    .HasForeignKey("SatPaymentMethodId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SatPaymentType", "SatPaymentType")
                    .WithMany()
                    .HasForeignKey("SatPaymentTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.Address", "ClientLegalAddress", b1 =>
                        {
                            b1.Property<int>("ClientInvoiceMasterId")
                            .HasColumnType("int");

                            b1.Property<string>("City")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<int?>("CountryId")
                            .HasColumnType("int");

                            b1.Property<string>("District")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Ext")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("Int")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("State")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Street")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("ZipCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("varchar(10)");

                            b1.HasKey("ClientInvoiceMasterId");

                            b1.HasIndex("CountryId");

                            b1.ToTable("ClientInvoiceMasters");

                            b1.WithOwner()
                            .HasForeignKey("ClientInvoiceMasterId");

                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                            .WithMany()
                            .HasForeignKey("CountryId");

                            b1.Navigation("Country");
                        });

                    b.Navigation("ClientBusiness");

                    b.Navigation("ClientLegalAddress");

                    b.Navigation("CurrencyType");

                    b.Navigation("TelnelorIssuer");

                    b.Navigation("RequestedByEmployee");

                    b.Navigation("SatCfdiUsage");

                    b.Navigation("SatPaymentMethod");

                    b.Navigation("SatPaymentType");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "InvoiceMaster")
                    .WithMany("Section1")
                    .HasForeignKey("InvoiceMasterId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany()
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("InvoiceMaster");

                    b.Navigation("Project");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "InvoiceMaster")
                    .WithMany("Section2")
                    .HasForeignKey("InvoiceMasterId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Supplier.Supplier", "Supplier")
                    .WithMany()
                    .HasForeignKey("SupplierId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("InvoiceMaster");

                    b.Navigation("Supplier");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.DeregisteredEmployee", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.DeregisterType", "DeregisterType")
                    .WithMany()
                    .HasForeignKey("DeregisterTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                    .WithOne("DeregisteredEmployee")
                    .HasForeignKey("BELROREN.Domain.POCOEntities.HumanResources.DeregisteredEmployee", "EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("DeregisterType");

                    b.Navigation("Employee");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.Employee", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Profile", "Profile")
                    .WithMany("Employees")
                    .HasForeignKey("ProfileId");

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.ContactInfo", "TelnelorContactInfo", b1 =>
                        {
                            b1.Property<int>("EmployeeId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(15)
                            .HasColumnType("varchar(15)")
                            .HasColumnName("TelnelorCellPhone");

                            b1.Property<string>("Comments")
                            .HasMaxLength(255)
                            .HasColumnType("varchar(255)")
                            .HasColumnName("TelnelorContactComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("TelnelorEmail");

                            b1.HasKey("EmployeeId");

                            b1.ToTable("Employees");

                            b1.WithOwner()
                            .HasForeignKey("EmployeeId");
                        });

                    b.Navigation("TelnelorContactInfo");

                    b.Navigation("Profile");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeComputerSupplyLog", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension", null)
                    .WithMany("ComputerSupplyLogs")
                    .HasForeignKey("EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeDocument", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeDocumentType", "DocumentType")
                    .WithMany()
                    .HasForeignKey("DocumentTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                    .WithMany("Documents")
                    .HasForeignKey("EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("DocumentType");

                    b.Navigation("Employee");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeBenefit", "Benefit")
                    .WithMany()
                    .HasForeignKey("BenefitId");

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", "BusinessUnit")
                    .WithMany()
                    .HasForeignKey("BusinessUnitId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ComputerSupplier", "ComputerSupplier")
                    .WithMany()
                    .HasForeignKey("ComputerSupplierId");

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeContractType", "ContractType")
                    .WithMany()
                    .HasForeignKey("ContractTypeId");

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                    .WithMany()
                    .HasForeignKey("CurrencyTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit", "TelnelorUnit")
                    .WithMany()
                    .HasForeignKey("TelnelorUnitId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                    .WithOne("EmployeeExtension")
                    .HasForeignKey("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension", "EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobLevel", "EmployeeJobLevel")
                    .WithMany()
                    .HasForeignKey("EmployeeJobLevelId");

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeJobTitle", "EmployeeJobTitle")
                    .WithMany()
                    .HasForeignKey("EmployeeJobTitleId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.EmployeeSavingFund", "SavingFund")
                    .WithMany()
                    .HasForeignKey("SavingFundId");

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.ContactInfo", "PersonalContactInfo", b1 =>
                        {
                            b1.Property<int>("EmployeeExtensionEmployeeId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .IsRequired()
                            .HasMaxLength(15)
                            .HasColumnType("varchar(15)")
                            .HasColumnName("PersonalCellPhone");

                            b1.Property<string>("Comments")
                            .HasMaxLength(255)
                            .HasColumnType("varchar(255)")
                            .HasColumnName("PersonalContactComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("PersonalEmail");

                            b1.HasKey("EmployeeExtensionEmployeeId");

                            b1.ToTable("EmployeeExtensions");

                            b1.WithOwner()
                            .HasForeignKey("EmployeeExtensionEmployeeId");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Address", b1 =>
                        {
                            b1.Property<int?>("EmployeeExtensionTempId1")
                            .HasColumnType("int");

                            b1.Property<string>("City")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<int?>("CountryId")
                            .HasColumnType("int");

                            b1.Property<string>("District")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Ext")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("Int")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("State")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Street")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("ZipCode")
                            .HasMaxLength(10)
                            .HasColumnType("varchar(10)");

                            b1.HasKey("EmployeeExtensionTempId1");

                            b1.HasIndex("CountryId");

                            b1.ToTable("EmployeeExtensions");

                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                            .WithMany()
                            .HasForeignKey("CountryId");

                            b1.WithOwner()
                            .HasForeignKey("EmployeeExtensionTempId1");

                            b1.Navigation("Country");
                        });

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

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                    .WithMany("ExtraProfiles")
                    .HasForeignKey("EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Profile", "Profile")
                    .WithMany("ExtraProfilesEmployee")
                    .HasForeignKey("ProfileId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Employee");

                    b.Navigation("Profile");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHours", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee", "ManHoursEmployee")
                    .WithMany("ManHours")
                    .HasForeignKey("ManHoursEmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany()
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ManHoursEmployee");

                    b.Navigation("Project");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", "EmployeeBusinessUnit")
                    .WithMany()
                    .HasForeignKey("EmployeeBusinessUnitId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                    .WithMany()
                    .HasForeignKey("EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod", "ManHoursPeriod")
                    .WithMany("Employees")
                    .HasForeignKey("ManHoursPeriodId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Employee");

                    b.Navigation("EmployeeBusinessUnit");

                    b.Navigation("ManHoursPeriod");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursIssue", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ManHours.ManHours", "ManHours")
                    .WithMany()
                    .HasForeignKey("ManHoursId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ManHours");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ClientLegalDocumentFile", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", "ClientLegalDocument")
                    .WithMany("Files")
                    .HasForeignKey("ClientLegalDocumentId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientLegalDocument");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.Project", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectAssignment", "Assignment")
                    .WithMany()
                    .HasForeignKey("AssignmentId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Client.Client", "Client")
                    .WithMany("Projects")
                    .HasForeignKey("ClientId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                    .WithMany()
                    .HasForeignKey("CurrencyTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorBusinessUnit", "TelnelorBusinessUnit")
                    .WithMany()
                    .HasForeignKey("TelnelorBusinessUnitId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.TelnelorUnit", "TelnelorUnit")
                    .WithMany()
                    .HasForeignKey("TelnelorUnitId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Director")
                    .WithMany()
                    .HasForeignKey("DirectorId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "PMLeader")
                    .WithMany()
                    .HasForeignKey("PMLeaderId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType", "ProjectType")
                    .WithMany("Projects")
                    .HasForeignKey("ProjectTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Region", "Region")
                    .WithMany()
                    .HasForeignKey("RegionId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "SubDirector")
                    .WithMany()
                    .HasForeignKey("SubdirectorId")
                    .OnDelete(DeleteBehavior.Restrict)
                    .IsRequired();

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Location", b1 =>
                        {
                            b1.Property<int>("ProjectId")
                            .HasColumnType("int");

                            b1.Property<string>("City")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<int?>("CountryId")
                            .HasColumnType("int");

                            b1.Property<string>("District")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Ext")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("Int")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("State")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Street")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("ZipCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("char(10)")
                            .IsFixedLength(true);

                            b1.HasKey("ProjectId");

                            b1.HasIndex("CountryId");

                            b1.ToTable("Projects");

                            b1.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Country", "Country")
                            .WithMany()
                            .HasForeignKey("CountryId")
                            .OnDelete(DeleteBehavior.Restrict);

                            b1.WithOwner()
                            .HasForeignKey("ProjectId");

                            b1.Navigation("Country");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "ClientContact", b1 =>
                        {
                            b1.Property<int>("ProjectId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CClientCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("CClientComments");

                            b1.Property<string>("Email")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CClientEmail");

                            b1.Property<string>("Name")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("CClientName");

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                            .HasForeignKey("ProjectId");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "ConfidentialInfoContact", b1 =>
                        {
                            b1.Property<int>("ProjectId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CConfidentialInfoCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("CConfidentialInfoComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CConfidentialInfoEmail");

                            b1.Property<string>("Name")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("CConfidentialInfoName");

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                            .HasForeignKey("ProjectId");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "InvoiceDeliveryContact", b1 =>
                        {
                            b1.Property<int>("ProjectId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CInvoiceDeliveryCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("CInvoiceDeliveryComments");

                            b1.Property<string>("Email")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CInvoiceDeliveryEmail");

                            b1.Property<string>("Name")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("CInvoiceDeliveryName");

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                            .HasForeignKey("ProjectId");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "LegalContact", b1 =>
                        {
                            b1.Property<int>("ProjectId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CLegalCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("CLegalComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CLegalEmail");

                            b1.Property<string>("Name")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("CLegalName");

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                            .HasForeignKey("ProjectId");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "PaymentsContact", b1 =>
                        {
                            b1.Property<int>("ProjectId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CPaymentsCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("CPaymentsComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("CPaymentsEmail");

                            b1.Property<string>("Name")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("CPaymentsName");

                            b1.HasKey("ProjectId");

                            b1.ToTable("Projects");

                            b1.WithOwner()
                            .HasForeignKey("ProjectId");
                        });

                    b.Navigation("Assignment");

                    b.Navigation("Client");

                    b.Navigation("ClientContact");

                    b.Navigation("ConfidentialInfoContact");

                    b.Navigation("CurrencyType");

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

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Client.ClientBusiness", "ClientBusiness")
                    .WithMany("ProjectLegalDocuments")
                    .HasForeignKey("ClientBusinessId")
                    .OnDelete(DeleteBehavior.NoAction);

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                    .WithMany()
                    .HasForeignKey("CurrencyTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus", "DocumentLegalStatus")
                    .WithMany()
                    .HasForeignKey("DocumentLegalStatusId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType", "LegalDocumentType")
                    .WithMany()
                    .HasForeignKey("LegalDocumentTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany("ClientLegalDocuments")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientBusiness");

                    b.Navigation("CurrencyType");

                    b.Navigation("DocumentLegalStatus");

                    b.Navigation("LegalDocumentType");

                    b.Navigation("Project");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectClientPayment", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", "ClientInvoice")
                    .WithMany()
                    .HasForeignKey("ClientInvoiceId");

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", "LegalDocument")
                    .WithMany("ClientPayments")
                    .HasForeignKey("LegalDocumentId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("ClientInvoice");

                    b.Navigation("LegalDocument");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectExpense", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                    .WithMany()
                    .HasForeignKey("CurrencyTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.Expense", "Expense")
                    .WithMany("ProjectExpenses")
                    .HasForeignKey("ExpenseId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany("Expenses")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("CurrencyType");

                    b.Navigation("Expense");

                    b.Navigation("Project");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectIssue", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany("ProjectIssues")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Project");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectPMSupport", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "PMSupport")
                    .WithMany()
                    .HasForeignKey("PMSupportId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany("PMSupport")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("PMSupport");

                    b.Navigation("Project");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplier", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Project.Project", "Project")
                    .WithMany("Suppliers")
                    .HasForeignKey("ProjectId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Supplier.Supplier", "Supplier")
                    .WithMany()
                    .HasForeignKey("SupplierId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Project");

                    b.Navigation("Supplier");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType", "CurrencyType")
                    .WithMany()
                    .HasForeignKey("CurrencyTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus", "LegalDocumentStatus")
                    .WithMany()
                    .HasForeignKey("LegalDocumentStatusId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType", "LegalDocumentType")
                    .WithMany()
                    .HasForeignKey("LegalDocumentTypeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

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

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.PaymentInvoiceStatus", "InvoiceStatus")
                    .WithMany()
                    .HasForeignKey("InvoiceStatusId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument", "LegalDocument")
                    .WithMany("SupplierPayments")
                    .HasForeignKey("LegalDocumentId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("InvoiceStatus");

                    b.Navigation("LegalDocument");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Supplier.Supplier", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.CatalogEntities.SupplierCategory", "SupplierCategory")
                    .WithMany()
                    .HasForeignKey("SupplierCategoryId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.Address", "Address", b1 =>
                        {
                            b1.Property<int>("SupplierId")
                            .HasColumnType("int");

                            b1.Property<string>("City")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<int?>("CountryId")
                            .HasColumnType("int");

                            b1.Property<string>("District")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Ext")
                            .IsRequired()
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("Int")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)");

                            b1.Property<string>("State")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("Street")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)");

                            b1.Property<string>("ZipCode")
                            .IsRequired()
                            .HasMaxLength(10)
                            .HasColumnType("char(10)")
                            .IsFixedLength(true);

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

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "Contact", b1 =>
                        {
                            b1.Property<int>("SupplierId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("ContactCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("ContactComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("ContactEmail");

                            b1.Property<string>("Name")
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("ContactName");

                            b1.HasKey("SupplierId");

                            b1.ToTable("Suppliers");

                            b1.WithOwner()
                            .HasForeignKey("SupplierId");
                        });

                    b.OwnsOne("BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo", "LegalRepresentative", b1 =>
                        {
                            b1.Property<int>("SupplierId")
                            .HasColumnType("int");

                            b1.Property<string>("CellPhone")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("LegalRepresentativeCellPhone");

                            b1.Property<string>("Comments")
                            .HasColumnType("text")
                            .HasColumnName("LegalRepresentativeComments");

                            b1.Property<string>("Email")
                            .HasMaxLength(50)
                            .HasColumnType("varchar(50)")
                            .HasColumnName("LegalRepresentativeEmail");

                            b1.Property<string>("Name")
                            .IsRequired()
                            .HasMaxLength(150)
                            .HasColumnType("varchar(150)")
                            .HasColumnName("LegalRepresentativeName");

                            b1.HasKey("SupplierId");

                            b1.ToTable("Suppliers");

                            b1.WithOwner()
                            .HasForeignKey("SupplierId");
                        });

                    b.Navigation("Address");

                    b.Navigation("Contact");

                    b.Navigation("LegalRepresentative");

                    b.Navigation("SupplierCategory");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Supplier.SupplierEvaluation", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Supplier.Supplier", "Supplier")
                    .WithMany("Evaluations")
                    .HasForeignKey("SupplierId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Supplier");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.User", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.HumanResources.Employee", "Employee")
                    .WithOne("UserAccount")
                    .HasForeignKey("BELROREN.Domain.POCOEntities.User", "EmployeeId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Employee");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.UserNotification", b =>
                {
                    b.HasOne("BELROREN.Domain.POCOEntities.Notification", "Notification")
                    .WithMany("Users")
                    .HasForeignKey("NotificationId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.HasOne("BELROREN.Domain.POCOEntities.User", "User")
                    .WithMany("Notifications")
                    .HasForeignKey("UserId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                    b.Navigation("Notification");

                    b.Navigation("User");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Expense", b =>
                {
                    b.Navigation("ProjectExpenses");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.GlobalExpense", b =>
                {
                    b.Navigation("Expenses");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.Profile", b =>
                {
                    b.Navigation("Employees");

                    b.Navigation("ExtraProfilesEmployee");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType", b =>
                {
                    b.Navigation("Projects");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.Client", b =>
                {
                    b.Navigation("ClientBusinesses");

                    b.Navigation("Projects");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientBusiness", b =>
                {
                    b.Navigation("ClientBusinessIssues");

                    b.Navigation("Documents");

                    b.Navigation("ProjectLegalDocuments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Client.ClientDocument", b =>
                {
                    b.Navigation("ClientDocumentIssues");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ClientInvoice.ClientInvoiceMaster", b =>
                {
                    b.Navigation("CanceledInfo");

                    b.Navigation("CanceledInvoices");

                    b.Navigation("Details");

                    b.Navigation("Issues");

                    b.Navigation("Section1");

                    b.Navigation("Section2");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.Employee", b =>
                {
                    b.Navigation("DeregisteredEmployee");

                    b.Navigation("Documents");

                    b.Navigation("EmployeeExtension");

                    b.Navigation("ExtraProfiles");

                    b.Navigation("UserAccount");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension", b =>
                {
                    b.Navigation("ComputerSupplyLogs");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursEmployee", b =>
                {
                    b.Navigation("ManHours");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.ManHours.ManHoursPeriod", b =>
                {
                    b.Navigation("Employees");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Notification", b =>
                {
                    b.Navigation("Users");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.Project", b =>
                {
                    b.Navigation("ClientLegalDocuments");

                    b.Navigation("Expenses");

                    b.Navigation("PMSupport");

                    b.Navigation("ProjectIssues");

                    b.Navigation("Suppliers");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectClientLegalDocument", b =>
                {
                    b.Navigation("ClientPayments");

                    b.Navigation("Files");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplier", b =>
                {
                    b.Navigation("LegalDocuments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument", b =>
                {
                    b.Navigation("SupplierPayments");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.Supplier.Supplier", b =>
                {
                    b.Navigation("Evaluations");
                });

            modelBuilder.Entity("BELROREN.Domain.POCOEntities.User", b =>
                {
                    b.Navigation("Notifications");
                });
#pragma warning restore 612, 618
        }
    }
}
