/*
 * Builds a schema in an in-memory SQLite database, inserts two products, and saves them. It then
 * renames one product with raw SQL inside a transaction and prints the transaction id, the
 * affected row count and every row.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Sellerix.DAL.IRepositories.Core;
using Sellerix.DAL.IRepositories.Core.Example;

// The in-memory database exists only while this connection stays open. The context is declared
// after the connection, so it is disposed before it.
using var connection = new SqliteConnection("Data Source=:memory:");
connection.Open();
using var context = new ShopDbContext(connection);
// Creates the tables from the model.
context.Database.EnsureCreated();

IRepository<Product, int> products = new ProductRepository(context);
IUnitOfWorkWithExecutionStrategy unitOfWork = context;
products.AddRange([new Product { Id = 1, Name = "Kettle" }, new Product { Id = 2, Name = "Toaster" }]);
await unitOfWork.SaveEntitiesAsync();

var execution = await unitOfWork.ExecuteTransactionWithDefaultStrategy(
    cancellationToken => context.ExecuteSqlAsync(
        "UPDATE Products SET Name = @name WHERE Id = @id",
        new Dictionary<string, object> { ["@name"] = "Electric kettle", ["@id"] = 1 },
        cancellationToken),
    CancellationToken.None);

Console.WriteLine($"Transaction {execution.TransactionId} changed {execution.Result} row(s).");
// AsNoTracking is needed here. A tracking query would return the already tracked instance, which
// still holds "Kettle" after the raw UPDATE.
foreach (var product in context.Products.AsNoTracking().OrderBy(product => product.Id))
{
    Console.WriteLine($"{product.Id}: {product.Name}");
}
