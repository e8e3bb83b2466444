namespace jasmin.model
{
    /// <summary>
    /// Marks the entities that the api's repositories store.
    /// </summary>
    public interface IBaseClass
    {
    }
}
