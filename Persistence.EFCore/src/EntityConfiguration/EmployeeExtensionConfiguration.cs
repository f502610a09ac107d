/*
 * Maps EmployeeExtension as a one-to-one companion of Employee that shares Employee's key. The
 * extension's personal contact info and address are stored as owned types, and its catalog links
 * are declared as foreign keys. The fluent calls set column sizes, text column types and date
 * precision, and give defaults to the responsive-letter fields. The extension is also the
 * principal for ComputerSupplyLogs, and its delete rule on DifferentialScheme differs from the
 * rest of the relationships.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Persistence.EFCore.EntityConfiguration;

public class EmployeeExtensionConfiguration : IEntityTypeConfiguration<EmployeeExtension>
{
    public void Configure(EntityTypeBuilder<EmployeeExtension> builder)
    {
        // Using EmployeeId as the primary key makes it both the key and the foreign key to
        // Employee. As a result, each Employee can have at most one extension row.
        builder.HasKey(e => e.EmployeeId);

        // Configuración para el id rh
        builder.HasOne(e => e.Employee)
            .WithOne(e => e.EmployeeExtension)
            .HasForeignKey<EmployeeExtension>(e => e.EmployeeId);
        builder.Property(p => p.IdRH).HasMaxLength(50).IsRequired();

        // Configuraciones para la información de contacto
        builder.OwnsOne(o => o.PersonalContactInfo, c => {
            // HasColumnName gives these owned-type columns a "Personal" prefix in place of EF's
            // default Navigation_Property naming. CellPhone is the only required column among
            // them.
            c.Property(p => p.CellPhone).HasMaxLength(15).HasColumnName("PersonalCellPhone").IsRequired();
            c.Property(p => p.Email).HasMaxLength(50).HasColumnName("PersonalEmail");
            c.Property(p => p.Comments).HasMaxLength(255).HasColumnName("PersonalContactComments");
        });
        // The Address properties keep EF's default owned-column names, for example Address_Street.
        builder.OwnsOne(o => o.Address, a => { 
            
            a.Property(p => p.Street).HasMaxLength(150);
            a.Property(p => p.Ext).HasMaxLength(50);
            a.Property(p => p.Int).HasMaxLength(50);
            a.Property(p => p.District).HasMaxLength(150);
            a.Property(p => p.City).HasMaxLength(150);
            a.Property(p => p.State).HasMaxLength(150);
            // An owned type can still hold a reference: many addresses can point at one Country.
            // WithMany() is called with no collection, so Country has no navigation back to
            // addresses.
            a.HasOne(p => p.Country).WithMany().HasForeignKey(p => p.CountryId);
            a.Property(p => p.ZipCode).HasMaxLength(10);
        });

        builder.Property(p => p.Location).HasMaxLength(150);
        builder.Property(p => p.Relocation).HasMaxLength(150);
        builder.Property(p => p.SocialSecurityNumber).HasMaxLength(50);
        builder.Property(p => p.RFC).HasMaxLength(30);
        builder.Property(p => p.CURP).HasMaxLength(18);
        // With a maximum length of 1, this column holds a single character.
        builder.Property(p => p.Sex).HasMaxLength(1);

        // Configuraciones para Nominas, Equipo de computo e información general
        builder.HasOne(e => e.BusinessUnit).WithMany().HasForeignKey(e => e.BusinessUnitId);
        // Each WithMany() call without an argument makes the relationship one-directional, so the
        // catalog type gets no navigation back to employee extensions.
        builder.HasOne(e => e.TelnelorUnit).WithMany().HasForeignKey(e => e.TelnelorUnitId);
        builder.HasOne(e => e.EmployeeJobTitle).WithMany().HasForeignKey(e => e.EmployeeJobTitleId);
        builder.HasOne(e => e.EmployeeJobLevel).WithMany().HasForeignKey(e => e.EmployeeJobLevelId);
        builder.HasOne(p => p.ComputerSupplier).WithMany().HasForeignKey(p => p.ComputerSupplierId);
        // These three responsive-letter columns are non-nullable, and each defaults to NoAssigned
        // when the insert leaves it at its CLR default.
        builder.Property(p => p.ResponsiveComputer).IsRequired().HasDefaultValue(ResponsiveLetterEnum.NoAssigned);
        builder.Property(p => p.ResponsiveCel).IsRequired().HasDefaultValue(ResponsiveLetterEnum.NoAssigned);
        builder.Property(p => p.ResponsiveProtectionKit).IsRequired().HasDefaultValue(ResponsiveLetterEnum.NoAssigned);
        builder.Property(p => p.IMEICel).HasMaxLength(50);

        builder.HasOne(p => p.ContractType).WithMany().HasForeignKey(p => p.ContractTypeId);
        builder.HasOne(p => p.Benefit).WithMany().HasForeignKey(p => p.BenefitId);

        builder.Property(p => p.FuelCard).HasMaxLength(50);
        builder.Property(p => p.FirstEmergencyContactName).HasMaxLength(150);
        builder.Property(p => p.FirstEmergencyContactRelationship).HasMaxLength(150);
        builder.Property(p => p.FirstEmergencyContactPhone).HasMaxLength(50);
        builder.Property(p => p.SecondEmergencyContactName).HasMaxLength(150);
        builder.Property(p => p.SecondEmergencyContactRelationship).HasMaxLength(150);
        builder.Property(p => p.SecondEmergencyContactPhone).HasMaxLength(50);
        builder.Property(p => p.ThirdEmergencyContactName).HasMaxLength(150);
        builder.Property(p => p.ThirdEmergencyContactRelationship).HasMaxLength(150);
        builder.Property(p => p.ThirdEmergencyContactPhone).HasMaxLength(50);
        builder.Property(p => p.Nationality).HasMaxLength(150);
        builder.Property(p => p.PlaceOfBirth).HasMaxLength(150);
        builder.Property(p => p.InterbankAccount).HasMaxLength(50);
        // Setting precision to 0 on this date/time column stores no fractional seconds, so values
        // are kept to the whole second. The same rule is applied to the other date columns below.
        builder.Property(p => p.EntryDate).HasPrecision(0);
        builder.Property(p => p.PayrollMoveDate).HasPrecision(0);
        builder.Property(p => p.DateOfBirth).HasPrecision(0);
        builder.Property(p => p.TemporalEmail).HasMaxLength(150);
        // "text" is a provider-specific column type without a length limit, used here for
        // free-form fields.
        builder.Property(p => p.Studies).HasColumnType("text");
        builder.Property(p => p.ContractDue).HasPrecision(0);
        builder.Property(p => p.SavingFund).HasMaxLength(50);
        builder.Property(p => p.Allergies).HasColumnType("text");
        builder.Property(p => p.Ailments).HasColumnType("text");
        builder.Property(p => p.RiskImss).HasColumnType("text");
        builder.Property(p => p.RiskSyndicate).HasColumnType("text");

        // Configuraciones para las relaciones
        builder.HasMany(p => p.ComputerSupplyLogs).WithOne().HasForeignKey(p => p.EmployeeId);
        builder.HasOne(p => p.CurrencyType).WithMany().HasForeignKey(p => p.CurrencyTypeId);
        // SetNull means that deleting a DifferentialScheme clears DifferentialSchemeId on related
        // extensions instead of deleting them, which requires that column to be nullable. The
        // other relationships in this file keep EF's convention-based delete behavior.
        builder.HasOne(e => e.DifferentialScheme).WithMany().HasForeignKey(e => e.DifferentialSchemeId).OnDelete(DeleteBehavior.SetNull);
    }
}
