using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace Evtetor
{
    // MySql.Data.Entity 6.9.5 (the only version served) writes Contains/StartsWith/EndsWith on a variable as
    // LIKE '%p__linq__0%', the parameter's name inside the pattern; this puts the parameter's value there.
    public class LikeParameterInterceptor : DbCommandInterceptor
    {
        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            command.CommandText = Regex.Replace(command.CommandText, @"LIKE '(%?)(p__linq__\d+)(%?)'", "LIKE CONCAT('$1', @$2, '$3')");
        }
    }
}
