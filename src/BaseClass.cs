/*
 * Generic async CRUD repository over the LiteDB collection for T, keyed on each entity's Guid Id.
 * Every method awaits a one-millisecond delay, then makes a synchronous LiteDB call, so callers
 * get a Task even though the work itself is synchronous. Each catch block rethrows unchanged, so
 * LiteDB exceptions reach the caller as they are. RemoveRangeAsync deletes through RemoveByIdAsync
 * one item at a time, and UpdateRangeAsync forwards to the list overload of UpdateAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using jasmin.model;
using jasmin.api.system.data.litedb;

namespace jasmin.api
{
    /// <summary>
    /// Each repository opens its own LiteDatabase on the default file in shared mode, so the
    /// repositories of every entity type see each other's writes to the same file.
    /// </summary>
    public abstract class BaseClass<T> : IBaseClass<T>
        where T : model.BaseClass, new()
    {
        private LiteDbContext LiteDbContext;

        public BaseClass()
        {
            // The database file is opened as soon as a repository is constructed.
            LiteDbContext = new LiteDbContext();
        }

        public virtual async Task<List<T>> GetAllAsync()
        {
            await Task.Delay(1);
            try
            {
                return LiteDbContext.Database.GetCollection<T>().FindAll().ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<T> GetByIdAsync(Guid Id)
        {
            await Task.Delay(1);
            try
            {
                // FindById yields null when no document has this Id.
                return LiteDbContext.Database.GetCollection<T>().FindById(Id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> AddAsync(T Entity)
        {
            await Task.Delay(1);
            try
            {
                LiteDbContext.Database.GetCollection<T>().Insert(Entity);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> AddRangeAsync(List<T> Entitys)
        {
            await Task.Delay(1);
            try
            {
                // The inserted count is discarded, so true only means nothing threw.
                LiteDbContext.Database.GetCollection<T>().Insert(Entitys);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> RemoveByIdAsync(Guid Id)
        {
            await Task.Delay(1);
            try
            {
                // False when no document had this Id.
                return LiteDbContext.Database.GetCollection<T>().Delete(Id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> RemoveRangeAsync(List<T> Entitys)
        {
            await Task.Delay(1);

            try
            {
                // The items are not deleted in one transaction, so a throw midway leaves the
                // earlier deletions in place, and ids that are not found are skipped silently.
                foreach (var item in Entitys)
                {
                    await RemoveByIdAsync(item.Id);
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> RemoveAllAsync()
        {
            await Task.Delay(1);
            try
            {
                LiteDbContext.Database.GetCollection<T>().DeleteAll();
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> UpdateAsync(T Entity)
        {
            await Task.Delay(1);
            try
            {
                // False when no stored document matches the entity's Id.
                return LiteDbContext.Database.GetCollection<T>().Update(Entity);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual async Task<bool> UpdateAsync(List<T> Entitys)
        {
            await Task.Delay(1);
            try
            {
                // The updated count is discarded, so this returns true even if no entity matched.
                LiteDbContext.Database.GetCollection<T>().Update(Entitys);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public virtual Task<bool> UpdateRangeAsync(List<T> Entitys) => UpdateAsync(Entitys);
    }
}
