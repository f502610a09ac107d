using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202212152325 : Migration
    {
    }
}
