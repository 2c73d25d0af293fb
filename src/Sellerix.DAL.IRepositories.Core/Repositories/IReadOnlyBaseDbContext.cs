namespace Sellerix.DAL.IRepositories.Core;

/// <summary>
/// Named read-only, but every member executes SQL as a Command. IBaseDbContext inherits these and
/// adds SaveChanges. Parameters come either positionally as an array or by name in a dictionary.
/// </summary>
public interface IReadOnlyBaseDbContext {
    /// <summary>
    /// Executes sql
    /// type: Command
    /// token-bucket(when delegated to standard SaveChanges): 20,000
    /// </summary>
    int ExecuteSql(string sql, params object[] parameters);

    /// <summary>
    /// Executes sql
    /// type: Command
    /// token-bucket(when delegated to standard SaveChangesAsync): 20,000
    /// </summary>
    Task<int> ExecuteSqlAsync(string sql, CancellationToken cancellationToken, params object[] parameters);

    /// <summary>
    /// Executes sql
    /// type: Command
    /// token-bucket(when delegated to standard SaveChanges): 20,000
    /// </summary>
    int ExecuteSql(string sql, Dictionary<string, object> dictionary);

    /// <summary>
    /// Executes sql
    /// type: Command
    /// token-bucket(when delegated to standard SaveChangesAsync): 20,000
    /// </summary>
    Task<int> ExecuteSqlAsync(string sql, Dictionary<string, object> dictionary, CancellationToken cancellationToken);
}
