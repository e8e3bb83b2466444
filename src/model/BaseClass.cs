using System;

namespace jasmin.model
{
    /// <summary>
    /// Base of every stored entity; Id is the document's key.
    /// </summary>
    public class BaseClass : IBaseClass
    {
        public Guid Id { get; set; }
    }
}
