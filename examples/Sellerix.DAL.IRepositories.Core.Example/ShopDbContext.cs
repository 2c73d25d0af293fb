/*
 * Provides the EF Core context that serves as the example's unit of work. It offers raw SQL
 * execution with positional or named parameters, transaction control keyed by transaction id, and
 * a helper that runs a procedure inside a transaction under the database's execution strategy. The
 * transaction helper begins, commits or rolls back through the other members of this class.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace Sellerix.DAL.IRepositories.Core.Example;

/// <summary>
/// The context and unit of work of the example, on a SQLite connection that the caller opens and owns.
/// </summary>
public class ShopDbContext(SqliteConnection connection)
    : DbContext, IBaseDbContext, IUnitOfWorkWithExecutionStrategy
{
    public DbSet<Product> Products => Set<Product>();

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        => optionsBuilder.UseSqlite(connection);

    public int ExecuteSql(string sql, params object[] parameters)
        => Database.ExecuteSqlRaw(sql, parameters);

    public Task<int> ExecuteSqlAsync(string sql, CancellationToken cancellationToken, params object[] parameters)
        => Database.ExecuteSqlRawAsync(sql, parameters, cancellationToken);

    /// <summary>
    /// Each dictionary key becomes a parameter name and each value becomes its value.
    /// </summary>
    public int ExecuteSql(string sql, Dictionary<string, object> dictionary)
        => Database.ExecuteSqlRaw(sql, ToParameters(dictionary));

    public Task<int> ExecuteSqlAsync(string sql, Dictionary<string, object> dictionary, CancellationToken cancellationToken)
        => Database.ExecuteSqlRawAsync(sql, ToParameters(dictionary), cancellationToken);

    /// <summary>
    /// Returns true whenever saving succeeds. A failure surfaces as an exception rather than false.
    /// </summary>
    public async Task<bool> SaveEntitiesAsync(CancellationToken cancellationToken = default)
    {
        await SaveChangesAsync(cancellationToken);
        return true;
    }

    /// <summary>
    /// The transaction stays open as Database.CurrentTransaction until it is committed or rolled
    /// back.
    /// </summary>
    public async Task<Guid> BeginTransactionAsync()
        => (await Database.BeginTransactionAsync()).TransactionId;

    public async Task CommitTransactionAsync(Guid transactionId)
    {
        // With no open transaction, the current id is null, so this also throws.
        if (Database.CurrentTransaction?.TransactionId != transactionId)
        {
            throw new InvalidOperationException($"Transaction {transactionId} is not the current transaction.");
        }

        // Saving before committing writes pending tracked changes inside the transaction. This
        // lets a procedure that only calls Add still persist its work.
        await SaveChangesAsync();
        await Database.CommitTransactionAsync();
    }

    public Task RollbackTransactionAsync() => Database.RollbackTransactionAsync();

    /// <summary>
    /// Begin, procedure and commit all run inside the strategy's delegate, so a retry would replay
    /// the whole unit. If the procedure or the commit throws, the transaction is rolled back and
    /// the original exception is rethrown unchanged.
    /// </summary>
    public Task<TransactionExecutionResult<T>> ExecuteTransactionWithDefaultStrategy<T>(
        Func<CancellationToken, Task<T>> transactionProcedure, CancellationToken cancellationToken)
        => Database.CreateExecutionStrategy().ExecuteAsync(async () =>
        {
            var transactionId = await BeginTransactionAsync();
            try
            {
                var result = await transactionProcedure(cancellationToken);
                await CommitTransactionAsync(transactionId);
                return new TransactionExecutionResult<T>(transactionId, result);
            }
            catch
            {
                await RollbackTransactionAsync();
                throw;
            }
        });

    private static IEnumerable<object> ToParameters(Dictionary<string, object> dictionary)
        => dictionary.Select(entry => new SqliteParameter(entry.Key, entry.Value));
}
