using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations;

[DbContext(typeof(TelnelorContext))]
[Migration("20240117041614_PartialUpdate202401162302")]
public partial class PartialUpdate202401162302 : Migration {
}
