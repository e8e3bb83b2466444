/*
 * Exposes the LiteDB database that repositories read and write through.
 */
using LiteDB;

namespace jasmin.api.system.data.litedb
{
    public interface ILiteDbContext
    {
        LiteDatabase Database { get; }
    }
}
