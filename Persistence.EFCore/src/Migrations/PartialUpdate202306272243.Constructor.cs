/*
 * Gives this EF Core migration a public parameterless constructor that only calls Migration's base
 * constructor.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations {
    public partial class PartialUpdate202306272243 : Migration {
        /// <summary>
        /// EF Core creates migrations through a public parameterless constructor.
        /// </summary>
        public PartialUpdate202306272243() : base()
        {
        }
    }
}
