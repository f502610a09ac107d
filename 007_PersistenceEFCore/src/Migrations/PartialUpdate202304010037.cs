using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230401043901_PartialUpdate202304010037")]
    public partial class PartialUpdate202304010037 : Migration
    {
    }
}
