/*
 * One row of the table Meta: a named value describing the database.
 */
namespace LanraVia.Db
{
    public class Meta
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
