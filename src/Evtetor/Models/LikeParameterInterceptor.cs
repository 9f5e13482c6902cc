using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace Evtetor.Models
{
    // MySql.Data.Entity 6.9.5 writes LINQ's Contains(value) and StartsWith(value) as LIKE '%p__linq__0%'
    // and LIKE 'p__linq__0%': the parameter's name inside a literal, so nothing matches. This puts the
    // parameter back in its place before the command runs.
    public class LikeParameterInterceptor : DbCommandInterceptor
    {
        static readonly Regex LikeLiteral = new Regex("LIKE '(%?)(p__linq__\\d+)(%?)'");

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = LikeLiteral.Replace(command.CommandText, "LIKE CONCAT('$1', @$2, '$3')");
        }
    }
}
