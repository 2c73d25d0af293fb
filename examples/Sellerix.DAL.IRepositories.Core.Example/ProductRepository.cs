/*
 * Implements the generic repository contract for products on top of the shared context. Each key
 * lookup goes through ById, which filters Products by Id and can skip change tracking. Add,
 * AddRange and Remove only stage changes in the context, so nothing reaches the database until the
 * context is saved. Queries read the database, so a product that has been added but not yet saved
 * is not found by Find, Any or Count.
 */
using Microsoft.EntityFrameworkCore;

namespace Sellerix.DAL.IRepositories.Core.Example;

public class ProductRepository(ShopDbContext context) : IRepository<Product, int>
{
    public int Count() => context.Products.Count();

    /// <summary>
    /// A null token becomes default, which is CancellationToken.None. The same applies to every
    /// async method in this class.
    /// </summary>
    public Task<int> CountAsync(CancellationToken? cancellationToken = null)
        => context.Products.CountAsync(cancellationToken ?? default);

    public Product Add(Product entry) => context.Products.Add(entry).Entity;

    public void AddRange(IEnumerable<Product> entries) => context.Products.AddRange(entries);

    public Product Remove(Product entry) => context.Products.Remove(entry).Entity;

    public void Remove(IEnumerable<Product> entries) => context.Products.RemoveRange(entries);

    public bool Any(int pk) => ById(pk).Any();

    public Task<bool> AnyAsync(int pk, CancellationToken? cancellationToken = null)
        => ById(pk).AnyAsync(cancellationToken ?? default);

    /// <summary>
    /// Filters on Id, the key by EF convention, so the count is 0 or 1.
    /// </summary>
    public int Count(int pk) => ById(pk).Count();

    public Task<int> CountAsync(int pk, CancellationToken? cancellationToken = null)
        => ById(pk).CountAsync(cancellationToken ?? default);

    public Product? Find(int pk, bool asNoTracking = false) => ById(pk, asNoTracking).FirstOrDefault();

    public Task<Product?> FindAsync(int pk, bool asNoTracking = false, CancellationToken? cancellationToken = null)
        => ById(pk, asNoTracking).FirstOrDefaultAsync(cancellationToken ?? default);

    /// <summary>
    /// Returns the same result as Find: the single product with that key, or null.
    /// </summary>
    public Product? FindAll(int pk, bool asNoTracking = false) => Find(pk, asNoTracking);

    public Task<Product?> FindAllAsync(int pk, bool asNoTracking = false, CancellationToken? cancellationToken = null)
        => FindAsync(pk, asNoTracking, cancellationToken);

    /// <summary>
    /// If no saved row has this key, a new Product with an empty Name is tracked as Added and
    /// returned. It is written only on the next save. For example, FindOrCreate(3) on an empty
    /// table returns Product { Id = 3, Name = "" }.
    /// </summary>
    public Product? FindOrCreate(int pk) => Find(pk) ?? Add(new Product { Id = pk });

    public async Task<Product?> FindOrCreateAsync(int pk, CancellationToken? cancellationToken = null)
        => await FindAsync(pk, cancellationToken: cancellationToken) ?? Add(new Product { Id = pk });

    /// <summary>
    /// Uses a tracking Find so the entity can be marked Deleted. A missing key returns null and
    /// stages nothing.
    /// </summary>
    public Product? Remove(int pk) => Find(pk) is { } product ? Remove(product) : null;

    public async Task<Product?> RemoveAsync(int pk, CancellationToken? cancellationToken = null)
        => await FindAsync(pk, cancellationToken: cancellationToken) is { } product ? Remove(product) : null;

    /// <summary>
    /// Without asNoTracking, results are attached to the context.
    /// </summary>
    private IQueryable<Product> ById(int pk, bool asNoTracking = false)
        => (asNoTracking ? context.Products.AsNoTracking() : context.Products).Where(product => product.Id == pk);
}
