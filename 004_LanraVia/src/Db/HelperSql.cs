/*
 * Rewrites SQL text before it is run: one method adds a soft-delete filter to a query, one adds a
 * Modified timestamp to an update command and shifts the argument array to match, and one joins
 * optional predicates with AND.
 */
using System;
using System.Linq;

namespace LanraVia.Db
{
    public class HelperSql
    {
        public static string InjectDeletedCondition(string query, bool deleted)
        {
            if (query.ContainsCaseInvariant("deleted=")
               && !query.ContainsCaseInvariant("false")
               && !query.ContainsCaseInvariant("true"))
                System.Diagnostics.Trace.WriteLine("Warning: old. deleted. Use '2' instead.");
            // A query that already names deleted= is returned unchanged, so an explicit filter is
            // never doubled.
            if (query.ContainsCaseInvariant("deleted=")) return query;
            var deletedkey = deleted ? "deleted=1" : "(deleted=0 OR deleted IS NULL)"; // null is occurring
            var sql = string.Empty;
            var k = query.IndexOfCaseInvariant(" WHERE ");
            if (k<0) sql = query + " WHERE " + deletedkey;
            else
            {
                // e is the first GROUP BY, HAVING, ORDER BY or LIMIT that comes after WHERE, or
                // the query length if there is none, so the original condition can be wrapped in
                // parentheses up to that point.
                var e = new[] { " GROUP BY ", " HAVING ", " ORDER BY ", " LIMIT " }
                    .Select(t => query.IndexOfCaseInvariant(t)).Where(i => i > k).DefaultIfEmpty(query.Length).Min();
                // The ")" goes in first at the later index e, so k+7 (just past the 7-character "
                // WHERE ") is still valid. For example, "... WHERE a=1 ORDER BY x" with
                // deleted=true becomes "... WHERE deleted=1 AND (a=1) ORDER BY x".
                sql = query.Insert(e, ")").Insert(k + 7, deletedkey + " AND (");
            }
            return sql;
        }

        public static string InjectModified(string command, ref object[] args)
        {
            var sql = command.Replace(" SET ", " SET Modified=?, "); // warn: any space or unxpected colon => will not inject. nbd.
            var arglist = args.ToList();
            // The timestamp goes first because the inserted Modified=? comes right after SET,
            // ahead of the placeholders that follow it. The caller's array is replaced through
            // ref.
            arglist.Insert(0, DateTime.Now);
            args = arglist.ToArray();
            return sql;
        }

        /// <summary>
        /// Conditions are not put in parentheses. ("a=1", null, "b=2") gives "a=1 AND b=2", and
        /// all-empty input gives "".
        /// </summary>
        public static string CombineWhere(params string[] conditions)
        {
            // ignore nulls & empties
            var predicates = conditions.Where(c => !string.IsNullOrEmpty(c));
            // join
            return string.Join(" AND ", predicates);
        }
    }
}
