using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202402282329 : Migration
    {
    }
}
