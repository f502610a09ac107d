using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240424033303_PartialUpdate202404232332")]
    public partial class PartialUpdate202404232332 : Migration
    {
    }
}
