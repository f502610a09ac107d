using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Persistence.EFCore.DataContext.TelnelorContext))]
    [Migration("20230325154108_PartialUpdate2020303251124")]
    public partial class PartialUpdate2020303251124 : Migration
    {
    }
}
