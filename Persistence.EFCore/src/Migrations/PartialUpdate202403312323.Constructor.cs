/*
 * Gives the PartialUpdate202403312323 EF Core migration a public parameterless constructor that
 * does no setup.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202403312323 : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a public parameterless constructor, so keep this one
        /// public and argument-free.
        /// </summary>
        public PartialUpdate202403312323()
        {
        }
    }
}
