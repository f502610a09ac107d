using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20250507011033_PartialUpdate202505062110")]
    /// <inheritdoc />
    public partial class PartialUpdate202505062110 : Migration
    {
        /// <summary>
        /// EF Core instantiates migrations reflectively, so keep this constructor public and
        /// parameterless.
        /// </summary>
        public PartialUpdate202505062110()
        {
        }
    }
}
