using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(Persistence.EFCore.DataContext.TelnelorContext))]
    [Migration("20230301060632_PartialUpdate20230301")]
    public partial class PartialUpdate20230301 : Migration
    {
    }
}
