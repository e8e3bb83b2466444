using LiteDB;

namespace jasmin.api.system.data.litedb
{
    public class LiteDbContext : ILiteDbContext
    {
        public LiteDatabase Database { get; }

        public LiteDbContext()
            : this("jasmin.jdb")
        {
        }

        public LiteDbContext(string DatabaseName)
        {
            // The global mapper is process-wide, so this registration is repeated on each
            // construction.
            BsonMapper.Global
                .Entity<model.BaseClass>()
                .Id(x => x.Id, true);            

            Database = new LiteDatabase(new ConnectionString(DatabaseName) { Connection = ConnectionType.Shared });
        }
    }
}
