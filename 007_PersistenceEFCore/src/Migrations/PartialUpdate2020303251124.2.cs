using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate2020303251124 : Migration
    {
    }
}
