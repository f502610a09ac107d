/*
 * Gives this partial EF Core migration an explicit public parameterless constructor, with nullable
 * reference annotations disabled.
 */
#nullable disable
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202212261416 : Migration
    {
        /// <summary>
        /// The body is empty, so construction only runs the implicit base Migration constructor.
        /// </summary>
        public PartialUpdate202212261416()
        {
        }
    }
}
