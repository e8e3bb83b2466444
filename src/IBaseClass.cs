using jasmin.model;

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace jasmin.api
{
    /// <summary>
    /// Fonction basics pour les classe dans l'api
    /// </summary>
    public interface IBaseClass<T> where T : IBaseClass, new()
    {
        /// <summary>
        /// Up tout le contenue de la databade
        /// </summary>
        public Task<List<T>> GetAllAsync();
        /// <summary>
        /// Obtein une classe par c'est guid
        /// </summary>
        public Task<T> GetByIdAsync(Guid Id);


        /// <summary>
        /// ajoute un enitter
        /// </summary>
        public Task<bool> AddAsync(T Entity);
        /// <summary>
        /// Ajoute je range
        /// </summary>
        public Task<bool> AddRangeAsync(List<T> Entitys);



        /// <summary>
        /// Remove by id
        /// </summary>
        public Task<bool> RemoveByIdAsync(Guid Id);
        /// <summary>
        /// Remve All
        /// </summary>
        public Task<bool> RemoveAllAsync();


        /// <summary>
        /// update a LB
        /// </summary>
        public Task<bool> UpdateAsync(T Entity);
        /// <summary>
        /// update de LB
        /// </summary>
        public Task<bool> UpdateRangeAsync(List<T> Entitys);
    }
}
