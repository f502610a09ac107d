/*
 * Sets the key for the record that links an employee to a profile.
 */
namespace Persistence.EFCore.EntityConfiguration
{
    using BELROREN.Domain.POCOEntities.HumanResources;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    /////// <summary>Initial POCO_EntityFrameworkMapping building configuration </summary>
    public class EmployeeExtraProfileConfiguration
    : IEntityTypeConfiguration<EmployeeExtraProfile>
    {
        public void Configure(EntityTypeBuilder<EmployeeExtraProfile> builder)
        {
            // The composite key orders EmployeeId then ProfileId, and a second row with the same
            // pair is rejected by the key.
            builder.HasKey(p => new { p.EmployeeId, p.ProfileId });
        }
    }
}
