/*
 * Exercises the example repository and unit of work against a real in-memory SQLite database. The
 * constructor opens a connection, builds the context and schema, and exposes the same context
 * under its two interfaces alongside a repository. xUnit creates a new instance for each test, so
 * every test starts with empty tables. Dispose releases the context first and then the connection,
 * which drops the database.
 */
using Microsoft.Data.Sqlite;
using Sellerix.DAL.IRepositories.Core.Example;

namespace Sellerix.DAL.IRepositories.Core.Tests;

public sealed class ShopTests : IDisposable
{
    private readonly SqliteConnection connection = new("Data Source=:memory:");
    private readonly ShopDbContext shop;
    private readonly IBaseDbContext context;
    private readonly IUnitOfWorkWithExecutionStrategy unitOfWork;
    private readonly IRepository<Product, int> products;

    public ShopTests()
    {
        connection.Open();
        shop = new ShopDbContext(connection);
        shop.Database.EnsureCreated();
        (context, unitOfWork, products) = (shop, shop, new ProductRepository(shop));
    }

    public void Dispose()
    {
        shop.Dispose();
        connection.Dispose();
    }

    [Fact]
    public async Task Repository_adds_counts_creates_and_removes_by_key()
    {
        // Saved rows 1 and 2. FindOrCreateAsync(3) stages row 3 with an empty name. Removing 1
        // succeeds, and removing 4 returns null. After saving, rows 2 and 3 remain, so the count
        // is 2.
        products.AddRange([new Product { Id = 1, Name = "Kettle" }, new Product { Id = 2, Name = "Toaster" }]);
        await context.SaveChangesAsync(CancellationToken.None);
        Assert.Equal(2, await products.CountAsync());

        var created = await products.FindOrCreateAsync(3);
        Assert.Equal((3, ""), (created!.Id, created.Name));

        Assert.Equal("Kettle", (await products.RemoveAsync(1))?.Name);
        Assert.Null(await products.RemoveAsync(4));
        await context.SaveChangesAsync(CancellationToken.None);
        Assert.Equal(2, await products.CountAsync());
        Assert.False(await products.AnyAsync(1));
    }

    [Fact]
    public async Task ExecuteSql_with_named_parameters_changes_the_named_row()
    {
        products.AddRange([new Product { Id = 1, Name = "Kettle" }, new Product { Id = 2, Name = "Toaster" }]);
        context.SaveChanges();

        // The raw UPDATE bypasses the change tracker, so the reads below use AsNoTracking to see
        // database values.
        var changed = context.ExecuteSql("UPDATE Products SET Name = @name WHERE Id = @id",
            new Dictionary<string, object> { ["@name"] = "Electric kettle", ["@id"] = 1 });

        Assert.Equal(1, changed);
        Assert.Equal("Electric kettle", (await products.FindAsync(1, asNoTracking: true))?.Name);
        Assert.Equal("Toaster", (await products.FindAsync(2, asNoTracking: true))?.Name);
    }

    [Fact]
    public async Task ExecuteTransaction_commits_and_returns_the_result()
    {
        // The procedure only stages the product. The commit step saves it.
        var execution = await unitOfWork.ExecuteTransactionWithDefaultStrategy(_ =>
        {
            products.Add(new Product { Id = 1, Name = "Kettle" });
            return Task.FromResult(42);
        }, CancellationToken.None);

        Assert.NotEqual(Guid.Empty, execution.TransactionId);
        Assert.Equal(42, execution.Result);
        // Starting and rolling back a new transaction proves the earlier one was closed, and that
        // a later rollback does not undo the committed row.
        await unitOfWork.BeginTransactionAsync();
        await unitOfWork.RollbackTransactionAsync();
        Assert.True(await products.AnyAsync(1));
    }

    [Fact]
    public async Task ExecuteTransaction_rolls_back_when_the_procedure_throws()
    {
        var error = await Assert.ThrowsAsync<InvalidOperationException>(() =>
            unitOfWork.ExecuteTransactionWithDefaultStrategy<int>(async cancellationToken =>
            {
                // Saving inside the transaction writes the row, and the rollback after the throw
                // must remove it. The count of 0 confirms this, and the message check confirms the
                // procedure's exception passes through.
                products.Add(new Product { Id = 1, Name = "Kettle" });
                await unitOfWork.SaveChangesAsync(cancellationToken);
                throw new InvalidOperationException("out of stock");
            }, CancellationToken.None));

        Assert.Equal("out of stock", error.Message);
        Assert.Equal(0, await products.CountAsync());
    }
}
