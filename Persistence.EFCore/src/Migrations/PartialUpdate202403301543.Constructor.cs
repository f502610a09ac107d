#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
#pragma warning disable CA1861 // Avoid Constant arrays as arguments

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202403301543 : Migration
    {
        #region Public Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public PartialUpdate202403301543()
        {
        }

        #endregion
    }
}
