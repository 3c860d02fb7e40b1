// Part of the stand-in EF6 provider for SQLite (see SqliteProviderServices.cs): SQL for the
// command trees EF builds from the site's queries and inserts. Every relational node becomes a
// SELECT whose columns are the leaves of its element type, named by their property path, so that
// var.a.b reads "var"."a.b". Every value goes into the command as a parameter. Any other node
// throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Common.CommandTrees.ExpressionBuilder;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using Mono.Data.Sqlite;

namespace Stubs.Sqlite
{
    class SqlGenerator
    {
        readonly DbCommand command;
        /// <summary>Variables that stand for the same rows as another: a group's, or a projection's merged with its sort.</summary>
        readonly Dictionary<string, string> sameAs = new Dictionary<string, string>();

        public SqlGenerator(DbCommand command)
        {
            this.command = command;
        }

        public static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        /// <summary>
        /// Only query and insert trees become SQL here; update, delete and function command trees
        /// throw NotSupportedException, whereas a full EF6 provider generates UPDATE, DELETE and
        /// function calls for them.
        /// </summary>
        public string Generate(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query)
            {
                return Select(query.Query);
            }
            if (tree is DbInsertCommandTree insert)
            {
                var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                string sql = "INSERT INTO " + Table(((DbScanExpression)insert.Target.Expression).Target)
                    + " (" + string.Join(", ", sets.Select(s => Quote(((DbPropertyExpression)s.Property).Property.Name)))
                    + ") VALUES (" + string.Join(", ", sets.Select(s => Sql(s.Value))) + ")";
                if (insert.Returning is DbNewInstanceExpression returning)
                {
                    sql += " RETURNING " + string.Join(", ", returning.Arguments.Select(a => Quote(((DbPropertyExpression)a).Property.Name)));
                }
                return sql;
            }
            throw new NotSupportedException(tree.GetType().Name);
        }

        static string Table(EntitySetBase set) => Quote(((EntitySet)set).Table ?? set.Name);

        string Select(DbExpression expression)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Table(scan.Target);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbProjectExpression project when project.Input.Expression is DbSortExpression sort:
                    sameAs[project.Input.VariableName] = sort.Input.VariableName;
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(sort.Input) + OrderBy(sort);
                case DbProjectExpression project:
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbSortExpression sort:
                    return "SELECT * FROM " + From(sort.Input) + OrderBy(sort);
                case DbLimitExpression limit:
                    return Select(limit.Argument) + " LIMIT " + Sql(limit.Limit);
                case DbJoinExpression join when join.ExpressionKind != DbExpressionKind.FullOuterJoin:
                    return "SELECT " + Columns(join.Left.Variable, join.Left.VariableName) + ", " + Columns(join.Right.Variable, join.Right.VariableName)
                        + " FROM " + From(join.Left) + (join.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ")
                        + From(join.Right) + " ON " + Sql(join.JoinCondition);
                case DbGroupByExpression group:
                    sameAs[group.Input.GroupVariableName] = group.Input.VariableName;
                    var names = ((RowType)((CollectionType)group.ResultType.EdmType).TypeUsage.EdmType).Properties.Select(p => Quote(p.Name));
                    var keys = group.Keys.Select(Sql).ToList();
                    // Only Count and Sum aggregates are written; any other, such as Max, Min or
                    // Avg, throws NotSupportedException here, where a full EF6 provider translates
                    // them.
                    var aggregates = group.Aggregates.Select(a => a is DbFunctionAggregate f && (f.Function.Name == "Count" || f.Function.Name == "Sum")
                        ? f.Function.Name.ToUpperInvariant() + "(" + (f.Distinct ? "DISTINCT " : "") + Sql(f.Arguments[0]) + ")"
                        : throw new NotSupportedException(a.GetType().Name));
                    return "SELECT " + string.Join(", ", keys.Concat(aggregates).Zip(names, (value, name) => value + " AS " + name))
                        + " FROM " + From(group.Input.Expression, group.Input.VariableName) + (keys.Count > 0 ? " GROUP BY " + string.Join(", ", keys) : "");
            }
            // Full outer joins, cross joins, apply, distinct and skip nodes all reach this throw,
            // unlike a full EF6 provider, which writes SQL for each of them.
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        string From(DbExpressionBinding binding) => From(binding.Expression, binding.VariableName);

        string From(DbExpression input, string variable) =>
            (input is DbScanExpression scan ? Table(scan.Target) : "(" + Select(input) + ")") + " AS " + Quote(variable);

        string OrderBy(DbSortExpression sort) =>
            " ORDER BY " + string.Join(", ", sort.SortOrder.Select(k => Sql(k.Expression) + (k.Ascending ? "" : " DESC")));

        string Columns(DbExpression expression, string path = "") => string.Join(", ", Leaves(expression, path));

        IEnumerable<string> Leaves(DbExpression expression, string path)
        {
            if (expression is DbNewInstanceExpression row && row.ResultType.EdmType is RowType rowType)
            {
                return row.Arguments.Zip(rowType.Properties, (a, p) => Leaves(a, Path(path, p.Name))).SelectMany(l => l);
            }
            if (expression.ResultType.EdmType is StructuralType type)
            {
                return type.Members.OfType<EdmProperty>().SelectMany(p => Leaves(expression.Property(p.Name), Path(path, p.Name)));
            }
            return new[] { Sql(expression) + " AS " + Quote(path == "" ? "X" : path) };
        }

        static string Path(string path, string name) => path == "" ? name : path + "." + name;

        string Sql(DbExpression expression)
        {
            switch (expression)
            {
                case DbVariableReferenceExpression _:
                case DbPropertyExpression _:
                    var names = new List<string>();
                    for (; expression is DbPropertyExpression property; expression = property.Instance)
                    {
                        names.Insert(0, property.Property.Name);
                    }
                    string variable = ((DbVariableReferenceExpression)expression).VariableName;
                    return Quote(sameAs.TryGetValue(variable, out var same) ? same : variable) + "." + Quote(names.Count == 0 ? "X" : string.Join(".", names));
                case DbConstantExpression constant:
                    var parameter = new SqliteParameter("c" + command.Parameters.Count, constant.Value);
                    command.Parameters.Add(parameter);
                    return "@" + parameter.ParameterName;
                case DbParameterReferenceExpression parameterReference:
                    return "@" + parameterReference.ParameterName;
                case DbNullExpression _:
                    return "NULL";
                case DbCastExpression cast:
                    return Sql(cast.Argument);
                case DbElementExpression element:
                    return "(" + Select(element.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + Sql(isNull.Argument) + " IS NULL)";
                case DbNotExpression not:
                    return "(NOT " + Sql(not.Argument) + ")";
                case DbAndExpression and:
                    return "(" + Sql(and.Left) + " AND " + Sql(and.Right) + ")";
                case DbOrExpression or:
                    return "(" + Sql(or.Left) + " OR " + Sql(or.Right) + ")";
                case DbComparisonExpression comparison:
                    return "(" + Sql(comparison.Left) + Operators[comparison.ExpressionKind] + Sql(comparison.Right) + ")";
                case DbArithmeticExpression arithmetic when arithmetic.ExpressionKind == DbExpressionKind.UnaryMinus:
                    return "(-" + Sql(arithmetic.Arguments[0]) + ")";
                case DbArithmeticExpression arithmetic:
                    return "(" + Sql(arithmetic.Arguments[0]) + Operators[arithmetic.ExpressionKind] + Sql(arithmetic.Arguments[1]) + ")";
                case DbCaseExpression caseExpression:
                    return "(CASE" + string.Concat(caseExpression.When.Zip(caseExpression.Then, (w, t) => " WHEN " + Sql(w) + " THEN " + Sql(t)))
                        + " ELSE " + Sql(caseExpression.Else) + " END)";
            }
            // Function calls, LIKE and IN expressions reach this throw, so canonical functions
            // such as string or date operations fail here, whereas a full EF6 provider translates
            // them.
            throw new NotSupportedException(expression.ExpressionKind.ToString());
        }

        static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            [DbExpressionKind.Equals] = " = ", [DbExpressionKind.NotEquals] = " <> ",
            [DbExpressionKind.LessThan] = " < ", [DbExpressionKind.LessThanOrEquals] = " <= ",
            [DbExpressionKind.GreaterThan] = " > ", [DbExpressionKind.GreaterThanOrEquals] = " >= ",
            [DbExpressionKind.Plus] = " + ", [DbExpressionKind.Minus] = " - ", [DbExpressionKind.Multiply] = " * ",
            [DbExpressionKind.Divide] = " / ", [DbExpressionKind.Modulo] = " % ",
        };
    }
}
