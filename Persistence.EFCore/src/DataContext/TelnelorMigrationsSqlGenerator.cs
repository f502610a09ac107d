/*
 * Fills in the column types that data-seeding migration steps leave out, then lets the MySQL
 * generator write their SQL. Each Generate override fills only the type arrays that are still
 * null, through ColumnTypes, and passes the operation on. ColumnTypes takes each column's store
 * type from a table model if it can. Otherwise it uses the first non-null value in that column,
 * and failing that it uses longtext.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using Microsoft.EntityFrameworkCore.Update;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure.Internal;
using Pomelo.EntityFrameworkCore.MySql.Migrations;

namespace Persistence.EFCore.DataContext;

/// <summary>
/// Most migrations here carry no target model (no BuildTargetModel), and their InsertData,
/// UpdateData and DeleteData steps give no column types. Such a step gets its column types from
/// the given model, else from the current model, else (a column dropped since) from its values.
/// </summary>
public class TelnelorMigrationsSqlGenerator : MySqlMigrationsSqlGenerator
{
    public TelnelorMigrationsSqlGenerator(
        MigrationsSqlGeneratorDependencies dependencies,
        ICommandBatchPreparer commandBatchPreparer,
        IMySqlOptions options)
        : base(dependencies, commandBatchPreparer, options)
    {
    }

    protected override void Generate(InsertDataOperation operation, IModel? model, MigrationCommandListBuilder builder, bool terminate = true)
    {
        // A types array that the migration already supplies is kept as it is.
        operation.ColumnTypes ??= ColumnTypes(operation.Table, operation.Schema, operation.Columns, operation.Values, model);
        base.Generate(operation, model, builder, terminate);
    }

    protected override void Generate(UpdateDataOperation operation, IModel? model, MigrationCommandListBuilder builder)
    {
        // Key columns and value columns are typed separately, one array each.
        operation.KeyColumnTypes ??= ColumnTypes(operation.Table, operation.Schema, operation.KeyColumns, operation.KeyValues, model);
        operation.ColumnTypes ??= ColumnTypes(operation.Table, operation.Schema, operation.Columns, operation.Values, model);
        base.Generate(operation, model, builder);
    }

    protected override void Generate(DeleteDataOperation operation, IModel? model, MigrationCommandListBuilder builder)
    {
        operation.KeyColumnTypes ??= ColumnTypes(operation.Table, operation.Schema, operation.KeyColumns, operation.KeyValues, model);
        base.Generate(operation, model, builder);
    }

    private string[] ColumnTypes(string table, string? schema, string[] columns, object?[,] values, IModel? model)
    {
        // A given model that lacks the table falls back to the design-time model. known stays null
        // when neither model has the table, as for a table dropped since.
        var known = model?.GetRelationalModel().FindTable(table, schema)
            ?? Dependencies.CurrentContext.Context.GetService<IDesignTimeModel>().Model.GetRelationalModel().FindTable(table, schema);
        var types = new string[columns.Length];
        for (var i = 0; i < columns.Length; i++)
        {
            // values is indexed [row, column]. With rows (1, null) and (2, "MX"), column 1 yields
            // "MX", its first non-null entry.
            var value = Enumerable.Range(0, values.GetLength(0)).Select(row => values[row, i]).FirstOrDefault(v => v is not null);
            // A column found in the table model wins. Otherwise the sample value's CLR type picks
            // the store type, and a column holding only nulls gets longtext.
            types[i] = known?.FindColumn(columns[i])?.StoreType
                ?? (value is null ? null : Dependencies.TypeMappingSource.FindMapping(value.GetType())?.StoreType)
                ?? "longtext";
        }

        return types;
    }
}
