/*
 * Declares an asynchronous login that returns a Guid.
 */
using System;
namespace jasmin.api.system
{
    public interface ISession
    {
        System.Threading.Tasks.Task<Guid> LoginAsync();
    }
}
