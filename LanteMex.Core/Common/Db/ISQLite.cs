namespace LanteMex.Core.Common.Db
{
    /// <summary>
    /// Marks the class that gives access to the SQLite database.
    /// </summary>
    public interface ISQLite
    {
    }
}
