/*
 * Gives this partial migration class an explicit, empty public parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;


namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202212300340 : Migration
    {
        public PartialUpdate202212300340()
        {
        }
    }
}
