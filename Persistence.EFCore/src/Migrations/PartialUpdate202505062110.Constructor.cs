/*
 * Declares this EF Core migration class as partial and gives it an empty public parameterless
 * constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202505062110 : Migration
    {
        /// <summary>
        /// The body is empty, so constructing the migration sets no state of its own.
        /// </summary>
        public PartialUpdate202505062110()
        {
        }
    }
}
