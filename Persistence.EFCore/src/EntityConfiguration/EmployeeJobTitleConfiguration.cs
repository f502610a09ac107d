/*
 * Configures the job title catalog the same way as the other catalog entities. It limits and
 * requires the description, gives the status a database default of active, and seeds a fixed list
 * of 36 titles. EF Core turns these rules into the table schema and the seed list into insert
 * statements in migrations. A freshly migrated database therefore starts with exactly these
 * titles.
 */
namespace Persistence.EFCore.EntityConfiguration
{
    using BELROREN.Domain.Enums;
    using BELROREN.Domain.POCOEntities.CatalogEntities;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /////// <summary>Initial POCO_EntityFrameworkMapping building configuration </summary>
    public class EmployeeJobTitleConfiguration
    : IEntityTypeConfiguration<EmployeeJobTitle>
    {
        /// <summary>
        /// EF Core calls this while it builds the model. The rules and seed rows it registers
        /// affect schema creation and migrations, not individual queries.
        /// </summary>
        public void Configure(EntityTypeBuilder<EmployeeJobTitle> builder)
        {
            // Description maps to a non-nullable column of at most 150 characters, so saving a
            // null or longer description fails at the database. Every seeded title is well under
            // that limit, the longest being about 42 characters.
            builder.Property(p => p.Description)
                .HasMaxLength(150)
                .IsRequired();

            // The default lives in the database schema. When a new row's Status equals the enum's
            // CLR default, EF Core leaves the column out of the insert and the database fills in
            // Active.
            builder.Property(p => p.Status)
                .HasDefaultValue(GeneralStatusEnum.Active)
                .IsRequired();

            // Each seed row carries an explicit Id because EF Core matches seed data by key
            // between migrations. The Ids run from 1 to 36 with no gaps. Editing a description
            // produces an update in the next migration, removing an entry produces a delete, and
            // adding one needs a new unused Id such as 37. Every entry sets Status explicitly, so
            // these rows do not depend on the database default. Descriptions are stored exactly as
            // written here, including their spelling and casing.
            builder.HasData(
                          new EmployeeJobTitle { Id = 1, Description = "Project Management Director", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 2, Description = "Project Management Sub-Director", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 3, Description = "Senior Project Manager", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 4, Description = "Project Manager Leader", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 5, Description = "Project Manager HSE", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 6, Description = "Project Manager", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 7, Description = "Project Manager MEP", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 8, Description = "Sustainability Manager", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 9, Description = "Commercial Manager", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 10, Description = "Project Manager Jr.", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 11, Description = "Analista de comunicación", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 12, Description = "Auxiliar legal", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 13, Description = "Becario Data Analista", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 14, Description = "Change Management Leader", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 15, Description = "Contractual Follow up Representative", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 16, Description = "Energy Associate", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 17, Description = "Generalista RH", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 18, Description = "HR COORDINATOR JR.", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 19, Description = "HRBP", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 20, Description = "Human Resources Coordinator", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 21, Description = "Operational Administration", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 22, Description = "Operational Administrative", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 23, Description = "NORVATEC Commercial Manager", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 24, Description = "NORVATEC Commercial Manager Intern", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 25, Description = "NORVATEC Communications Analyst", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 26, Description = "NORVATEC Financial Controller", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 27, Description = "NORVATEC HR Coordinator", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 28, Description = "Project Management Regional Leader", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 29, Description = "Project Manager EHS", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 30, Description = "Project Manager Jr MEP", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 31, Description = "Project Manager Leader MEP", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 32, Description = "Project Manganer Comercial", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 33, Description = "Senior Project Management/ Regional Leader", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 34, Description = "Senior Project Manager/ Industrial Leader", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 35, Description = "Sustainability Manager Leader", Status = GeneralStatusEnum.Active },
                          new EmployeeJobTitle { Id = 36, Description = "Sustainability Services Director", Status = GeneralStatusEnum.Active }
                          );
        }
    }
}
