using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240509234454_PartialUpdate202405091944")]
    public partial class PartialUpdate202405091944 : Migration
    {
    }
}
