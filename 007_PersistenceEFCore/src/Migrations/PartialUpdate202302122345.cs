using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230213044525_PartialUpdate202302122345")]
    public partial class PartialUpdate202302122345 : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
