using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations {
public partial class PartialUpdate202401162334 :
    Migration
{
  public PartialUpdate202401162334() {}
}
}
