/*
 * Declares part of an Entity Framework Core migration class and gives it an empty public
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable


namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202405082011 : Migration
    {
        /// <summary>
        /// The body adds no work of its own to the implicit base Migration constructor call.
        /// </summary>
        public PartialUpdate202405082011()
        {
            
        }
    }
}
