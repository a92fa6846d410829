// SQL Server stand-in: writes SQLite for the migration operations that DbMigrator.Update emits for this
// component. Table names lose their schema ("dbo."), as the query generator drops it too.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public class SqliteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            return migrationOperations.SelectMany(Generate)
                                      .Select(sql => new MigrationStatement { Sql = sql })
                                      .ToList();
        }

        private static IEnumerable<string> Generate(MigrationOperation operation)
        {
            switch (operation)
            {
                case CreateTableOperation create:
                    yield return "CREATE TABLE " + Name(create.Name) + " (" + string.Join(", ", create.Columns.Select(Column)) + ")";
                    if (create.PrimaryKey != null)
                    {
                        yield return PrimaryKey(create.PrimaryKey);
                    }
                    break;
                case DropTableOperation drop:
                    yield return "DROP TABLE " + Name(drop.Name);
                    break;
                case AddColumnOperation add:
                    yield return "ALTER TABLE " + Name(add.Table) + " ADD COLUMN " + Column(add.Column);
                    break;
                case DropColumnOperation drop:
                    yield return "ALTER TABLE " + Name(drop.Table) + " DROP COLUMN " + Quote(drop.Name);
                    break;
                // A primary key is kept as a unique index, so that a later step can drop and add it again.
                case AddPrimaryKeyOperation add:
                    yield return PrimaryKey(add);
                    break;
                case DropPrimaryKeyOperation drop:
                    yield return "DROP INDEX IF EXISTS " + Quote(drop.Name);
                    break;
                case CreateIndexOperation create:
                    yield return "CREATE " + (create.IsUnique ? "UNIQUE " : "") + "INDEX " + Quote(create.Name) + " ON " + Name(create.Table) + " (" + string.Join(", ", create.Columns.Select(Quote)) + ")";
                    break;
                case DropIndexOperation drop:
                    yield return "DROP INDEX " + Quote(drop.Name);
                    break;
                case RenameTableOperation rename:
                    yield return "ALTER TABLE " + Name(rename.Name) + " RENAME TO " + Name(rename.NewName);
                    break;
                case RenameColumnOperation rename:
                    yield return "ALTER TABLE " + Name(rename.Table) + " RENAME COLUMN " + Quote(rename.Name) + " TO " + Quote(rename.NewName);
                    break;
                case HistoryOperation history:
                    foreach (var commandTree in history.CommandTrees)
                    {
                        yield return WithLiterals(SqlServerStandInServices.Instance.GenerateCommand(commandTree));
                    }
                    break;
                default:
                    // SQL Server's generator also handles operations such as foreign keys, column
                    // changes and raw SQL; each of these throws here instead.
                    throw new NotSupportedException(operation.GetType().Name + " is not supported by the SQL Server stand-in.");
            }
        }

        private static string PrimaryKey(PrimaryKeyOperation primaryKey)
        {
            return "CREATE UNIQUE INDEX " + Quote(primaryKey.Name) + " ON " + Name(primaryKey.Table) + " (" + string.Join(", ", primaryKey.Columns.Select(Quote)) + ")";
        }

        private static string Column(ColumnModel column)
        {
            // Only name, type kind and nullability are written: length, precision, identity and
            // DefaultValueSql, which SQL Server's generator puts into the column, are left out.
            var sql = Quote(column.Name) + " " + TypeName(column.Type);
            if (column.IsNullable == false)
            {
                // Every non-nullable column gets a default here, falling back to the CLR default,
                // also inside CREATE TABLE; SQL Server's generator adds such a fallback default
                // only when a column is added.
                sql += " NOT NULL DEFAULT " + Literal(column.DefaultValue ?? column.ClrDefaultValue);
            }

            return sql;
        }

        private static string TypeName(PrimitiveTypeKind type)
        {
            switch (type)
            {
                case PrimitiveTypeKind.Binary:
                    return "BLOB";
                case PrimitiveTypeKind.Boolean:
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64:
                    return "INTEGER";
                case PrimitiveTypeKind.Single:
                case PrimitiveTypeKind.Double:
                    return "REAL";
                case PrimitiveTypeKind.Decimal:
                    return "NUMERIC";
                default:
                    return "TEXT";
            }
        }

        /// <summary>
        /// The history rows are written as plain statements: each parameter becomes its literal.
        /// </summary>
        private static string WithLiterals(DbCommand command)
        {
            var values = command.Parameters.Cast<DbParameter>().ToDictionary(p => p.ParameterName.TrimStart('@'), p => p.Value);
            return Regex.Replace(command.CommandText, @"@(\w+)", match => Literal(values[match.Groups[1].Value]));
        }

        private static string Literal(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return "NULL";
                case string text:
                    return "'" + text.Replace("'", "''") + "'";
                case bool flag:
                    return flag ? "1" : "0";
                case DateTime date:
                    return "'" + date.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
                case Guid guid:
                    return "'" + guid + "'";
                case byte[] bytes:
                    return "X'" + Convert.ToHexString(bytes) + "'";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        private static string Name(string table)
        {
            return Quote(table.Substring(table.LastIndexOf('.') + 1));
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
