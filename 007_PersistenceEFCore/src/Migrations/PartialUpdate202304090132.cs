using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Metadata;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202304090132 : Migration
    {
        /// <summary>
        /// EF Core creates migrations by reflection, so a public parameterless constructor must
        /// stay.
        /// </summary>
        public PartialUpdate202304090132()
        {
        }
    }
}
