/*
 * Registers the InitialCreate migration with EF Core, tying it to TelnelorContext and a migration
 * identifier through attributes.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20221209001935_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        /// <summary>
        /// EF Core creates migrations by reflection, using this public parameterless constructor,
        /// which needs no setup.
        /// </summary>
        public InitialCreate()
        {
        }
    }
}
