using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240117044058_PartialUpdate202401162340")]
    public partial class PartialUpdate202401162340 : Migration
    {
    }
}
