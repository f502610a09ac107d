using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240325034354_PartialUpdate202403242343")]
    public partial class PartialUpdate202403242343 : Migration
    {
    }
}
